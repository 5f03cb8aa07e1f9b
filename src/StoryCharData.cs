/*
 * Keeps story character rows in the static Masters table, taken from the bundled StoryChar asset
 * on the first LoadMasters or replaced by a successful download. Both paths run ReplaceString, so
 * ':' in text is already a line break before any lookup.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using LitJson;

public class StoryCharData {

    public static StoryCharData[] Masters;
    public int id;
    public string name;
    public string text;
    public int image;
    public int rare;
    public int stage;
    public string subName;

    public static void LoadMasters() {
        if (Masters != null) {
            return;
        }

        TextAsset asset = Resources.Load<TextAsset>("StoryChar");
        Masters = JsonMapper.ToObject<StoryCharData[]>(asset.text);

        ReplaceString();
    }
    public static IEnumerator loadFromWWW() {
        Debug.Log(" ------------- dwstart ------------");
		string dataUrl = "http://app.example/res/gkgirl/data/StoryChar.txt?" + TimeHelper.TickSec();
        WWW www = new WWW(dataUrl);
        yield return www;

        if (www.error == null) {
            Masters = JsonMapper.ToObject<StoryCharData[]>(www.text);
            ReplaceString();
        }
    }

    /// <summary>
    /// Only text is rewritten; name and subName keep any ':'. Rows are changed in place and Masters
    /// is rebuilt with the same objects in the same order.
    /// </summary>
    public static void ReplaceString() {
        System.Collections.Generic.List<StoryCharData> list = new System.Collections.Generic.List<StoryCharData>();
        foreach (var master in Masters) {
            master.text = master.text.Replace(":", "\r\n");
            list.Add(master);
        }
        Masters = list.ToArray();
    }

    /// <summary>
    /// Returns the first row with the id, or null; Masters must already be loaded, since Where on a
    /// null array throws.
    /// </summary>
    public static StoryCharData MasterByID(int id) {
        return Masters.Where(m => m.id == id).FirstOrDefault();
	}


    public StoryCharData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }
}
