using UnityEngine;
using System.Collections;

using LitJson;

public class InfoData {

    public int dispad;
    public string appver;
    public string os;

    public static IEnumerator downloadInfoData() {
        Debug.Log(" ------------- dwstart ------------");

        string infoDataUrl = "http://app.example/res/gkgirl/infodata.txt?" + TimeHelper.TickSec();
        Debug.Log(infoDataUrl);
        WWW www = new WWW(infoDataUrl);
        yield return www;

        if (www.error == null) {
            Debug.Log(www.text);
            InfoData[] infodata = JsonMapper.ToObject<InfoData[]>(www.text);

            string os = "editor";
            string versionName = "1.0.0";
#if UNITY_ANDROID && !UNITY_EDITOR
            os = "android";
            AndroidVersionCheck andVerCheck = new AndroidVersionCheck();
            versionName = andVerCheck.GetAppVersionName_Android();
#endif
            for (int i = 0; i < infodata.Length; i++) {
                if (infodata[i].os == os && infodata[i].appver == versionName) {
                    Main.instance.appInfo = infodata[i];
                    break;
                }
            }

            Debug.Log("VersionName:" + versionName);
            if (Main.instance.appInfo == null) {
                Debug.Log("infodata is Null");
            } else {
                Debug.Log("dispad:" + Main.instance.appInfo.dispad);
            }
        }
    }
}
