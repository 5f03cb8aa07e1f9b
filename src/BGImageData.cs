/*
 * Loads background-image rows from the bundled bgImageData text asset into the static Masters
 * table once, then looks them up by id, by next id, or by a stage and exp pair.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class BGImageData {

    public static BGImageData[] Masters;
    public int id;
    public string text;
    public int stage;
    public int timing;
    public int exp;

    public static void LoadMasters() {
        if (Masters != null) {
            return;
        }

        TextAsset asset = Resources.Load<TextAsset>("bgImageData");
        Masters = JsonMapper.ToObject<BGImageData[]>(asset.text);
    }

    public static BGImageData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
	}

    public BGImageData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }

    /// <summary>
    /// Returns the first row matching both stage and exp exactly, or null when none does.
    /// </summary>
    public static BGImageData MasterByStageAndExp(int stage, int exp) {
        return Masters.Where(m => m.stage == stage && m.exp == exp).FirstOrDefault();
    }
}
