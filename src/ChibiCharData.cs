/*
 * Keeps a static table mapping a stage and target to a character id, filled from the bundled
 * chibiChar asset or replaced by a download. LoadMasters skips loading once Masters is set, so an
 * earlier successful download is not overwritten by the bundled data.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using LitJson;

public class ChibiCharData {

    public static ChibiCharData[] Masters;
    public int id;
    public int stage;
    public int target;
    public int charId;

    public static void LoadMasters() {
        if (Masters != null) {
            return;
        }

        TextAsset asset = Resources.Load<TextAsset>("chibiChar");
        Masters = JsonMapper.ToObject<ChibiCharData[]>(asset.text);
    }

    public static IEnumerator loadFromWWW() {
        string dataUrl = "http://app.example/res/gkgirl/data/chibiChar.txt?" + TimeHelper.TickSec();
        WWW www = new WWW(dataUrl);
        yield return www;

        // A failed request leaves Masters as it was.
        if (www.error == null) {
            Masters = JsonMapper.ToObject<ChibiCharData[]>(www.text);
        }
    }

    /// <summary>
    /// Takes the first row whose stage and target both match and returns its charId, logging the
    /// inputs and the row found.
    /// </summary>
    public static int GetCharIDByStageAndTarget(int stage, int target) {
        Debug.Log("GetCharId stage:" + stage + " target:" + target);
        var chibi = Masters.Where(m => m.stage == stage && m.target == target).FirstOrDefault();
        Debug.Log("chibi:" + chibi);
        return chibi.charId;
    }

    public static ChibiCharData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
    }

    public ChibiCharData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }
}
