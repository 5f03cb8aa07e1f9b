/*
 * Loads diary entries from the bundled diaryText asset into the static Masters table once, turns
 * each ':' in their text into a line break, and serves lookups by id.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using LitJson;

public class DiaryTextData {

    public static DiaryTextData[] Masters;
    public int id;
    public string text;
    public int imageNum;

    public static void LoadMasters() {
        if (Masters != null) {
            return;
        }

        TextAsset asset = Resources.Load<TextAsset>("diaryText");
        Masters = JsonMapper.ToObject<DiaryTextData[]>(asset.text);

        ReplaceString();
    }

    /// <summary>
    /// Rewrites each entry's text in place so ':' becomes CRLF; the rebuilt array holds the same
    /// objects in the same order, and a second pass changes nothing since no ':' is left.
    /// </summary>
    public static void ReplaceString() {
        List<DiaryTextData> list = new List<DiaryTextData>();
        foreach (var master in Masters) {
            master.text = master.text.Replace(":", "\r\n");
            list.Add(master);
        }
        Masters = list.ToArray();
    }

    public static DiaryTextData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
	}

    public DiaryTextData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }
}
