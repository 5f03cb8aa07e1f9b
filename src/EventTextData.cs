/*
 * Holds event dialogue rows in the static Masters table, loaded from the bundled eventText asset
 * or replaced by a download, and post-processes every row with ReplaceString before use. That pass
 * formats eventText and parses the face string into faceList, so both load paths call it right
 * after deserializing.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using LitJson;

public class EventTextData {

    public static EventTextData[] Masters;
    public int id;
    public string eventText;
    public int eventTalker;
    public int balloonColor;
    public int icon;
    public int stamp;
    public int speechBalloon;
    public string face;
    public Dictionary<int,int> faceList;
    public int scriptId;

    public static void LoadMasters() {
        if (Masters != null) {
            return;
        }

        TextAsset asset = Resources.Load<TextAsset>("eventText");
        Masters = JsonMapper.ToObject<EventTextData[]>(asset.text);

        ReplaceString();
    }

    public static IEnumerator loadFromWWW() {
        Debug.Log(" ------------- dwstart ------------");
        string dataUrl = "http://app.example/res/gkgirl/data/eventText.txt?" + TimeHelper.TickSec();
        WWW www = new WWW(dataUrl);
        yield return www;

        if (www.error == null) {
            Masters = JsonMapper.ToObject<EventTextData[]>(www.text);
            ReplaceString();
        }
    }

    /// <summary>
    /// Besides turning ':' into CRLF, replaces the tokens ##nusi## and ##tomo## with fixed names;
    /// rows are changed in place and Masters is rebuilt with the same objects in the same order.
    /// </summary>
    public static void ReplaceString() {
        List<EventTextData> list = new List<EventTextData>();
        foreach (var master in Masters) {
            master.eventText = master.eventText.Replace(":", "\r\n")
                .Replace("##nusi##", "あおい")
                .Replace("##tomo##", "あかり");

            // faceList作成
            if (master.face != string.Empty) {
                master.faceList = new Dictionary<int, int>();
                // face is a comma-separated list of integer key#value pairs, so "1#3,2#5" yields
                // {1: 3, 2: 5}; a repeated key keeps its last value, and a pair without '#' or
                // with non-numeric parts throws. Rows whose face is empty keep faceList unset.
                var strArr = master.face.Split(',');
                foreach (var str in strArr) {
                    var sArr = str.Split('#');
                    master.faceList[int.Parse(sArr[0])] = int.Parse(sArr[1]);
                }
            }

            list.Add(master);
        }
        Masters = list.ToArray();
    }

    public static EventTextData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
	}

    public EventTextData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }
}
