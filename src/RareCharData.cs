/*
 * Keeps rare character rows in the static Masters table, loaded from the bundled RareChar asset or
 * replaced by a download, and runs ReplaceString after either load so ':' in text becomes CRLF.
 * Queries filter by rarity or id, or step to the next id.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using LitJson;

public class RareCharData {

    public static RareCharData[] Masters;
    public int id;
    public string name;
    public string subName;
    public string text;
    public string chihiro;
    public string akari;
    public int rare;
	public int turnFix;

    public static void LoadMasters() {
        if (Masters != null) {
            return;
        }

        TextAsset asset = Resources.Load<TextAsset>("RareChar");
        Masters = JsonMapper.ToObject<RareCharData[]>(asset.text);

        ReplaceString();
    }

	/// <summary>
	/// Only a successful download replaces Masters and reruns ReplaceString; on failure the
	/// previous table stays.
	/// </summary>
	public static IEnumerator loadFromWWW() {
		Debug.Log(" ------------- dwstart ------------");
		string dataUrl = "http://app.example/res/gkgirl/data/RareChar.txt?" + TimeHelper.TickSec();
        WWW www = new WWW(dataUrl);
        yield return www;

        if (www.error == null) {
            Masters = JsonMapper.ToObject<RareCharData[]>(www.text);
            ReplaceString();
        }
	}

	/// <summary>
	/// Changes each row in place and rebuilds Masters with the same objects; only text is
	/// rewritten, not subName, chihiro, akari or other strings.
	/// </summary>
	public static void ReplaceString() {
		System.Collections.Generic.List<RareCharData> list = new System.Collections.Generic.List<RareCharData>();
		foreach (var master in Masters) {
			master.text = master.text.Replace(":", "\r\n");
			list.Add(master);
		}
		Masters = list.ToArray();
	}

    /// <summary>
    /// Returns all rows with the given rare value in table order, or an empty array when none
    /// match.
    /// </summary>
    public static RareCharData[] GetByRare(int rare) {
        return Masters.Where(m => m.rare == rare).ToArray();
    }

    public static RareCharData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
	}

    public RareCharData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }
}
