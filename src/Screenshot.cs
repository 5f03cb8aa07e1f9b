using UnityEngine;
using System.Collections;
using System.IO;

public class Screenshot : MonoBehaviour {

    public static Screenshot instance;
    public int scrMode;

    void Awake() {
        instance = this;
    }

    public void SSStart() {
        StartCoroutine(TakeScreenshot());
    }

    IEnumerator TakeScreenshot() {
        string fileName = "screenshot.png";
        string imagePath = Path.Combine(Application.persistentDataPath, fileName);
        File.Delete(imagePath);
        Application.CaptureScreenshot(fileName);

        // The capture is written at the end of the frame: wait until the file stands there.
        while (!File.Exists(imagePath)) {
            yield return null;
        }
        Debug.Log("screenshot:" + imagePath);

        if (scrMode == 0) {
            SocialConnector.SocialConnector.Share(null, null, imagePath);
        }
    }
}
