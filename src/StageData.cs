/*
 * Holds stage definitions in the static Masters table, loaded once from the bundled Stage asset
 * unless already set, or replaced by a successful download; lookups go by id.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using LitJson;

public class StageData {

    public static StageData[] Masters;
    public int id;
    public string name;
    public int clearpoint;
    public string bgimage;
    public string description;
    public string shareText;

    public static void LoadMasters() {
        if (Masters != null) {
            return;
        }

        TextAsset asset = Resources.Load<TextAsset>("Stage");
        Masters = JsonMapper.ToObject<StageData[]>(asset.text);
    }
    public static IEnumerator loadFromWWW() {
        Debug.Log(" ------------- dwstart ------------");
		string dataUrl = "http://app.example/res/gkgirl/data/Stage.txt?" + TimeHelper.TickSec();
            WWW www = new WWW(dataUrl);
            yield return www;

            // A failed request leaves Masters as it was.
            if (www.error == null) {
                Masters = JsonMapper.ToObject<StageData[]>(www.text);
            }
    }

    public static StageData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
	}

    /// <summary>
    /// Finds the row with the smallest id above this one, whatever the array order; with ids 1, 3,
    /// 2 and this id 1, it returns the row with id 2. Returns null for the highest id.
    /// </summary>
    public StageData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }
}
