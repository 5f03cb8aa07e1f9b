// Stand-in of the share plugin and of the device's share sheet behind it, which are not rebuilt: Share logs what it is handed.
namespace SocialConnector {

    public class SocialConnector {

        public static void Share(string text, string url, string textureUrl) {
            UnityEngine.Debug.Log("share sheet: text:" + text + " url:" + url + " image:" + textureUrl);
        }
    }
}
