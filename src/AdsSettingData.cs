/*
 * Holds ad settings downloaded as a JSON array into the shared static Masters table, answers
 * lookups against it and picks a weighted random row among type-0 entries. Every query reads
 * Masters directly, so loadFromWWW must have completed successfully first.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using LitJson;

public class AdsSettingData {

    public static AdsSettingData[] Masters;
    public int id;
    public string adsName;
    public int ratio;
    public int type;

    public static IEnumerator loadFromWWW() {
        Debug.Log(" ------------- AdsSetting download ------------");

        string dataUrl = "http://app.example/res/gkgirl/AdsSetting.txt?" + TimeHelper.TickSec();
        WWW www = new WWW(dataUrl);
        yield return www;

        // On a failed request Masters keeps its previous contents.
        if (www.error == null) {
            Debug.Log(www.text);
            Masters = JsonMapper.ToObject<AdsSettingData[]>(www.text);
        }
    }

    public AdsSettingData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }

    public static AdsSettingData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
	}

    public static AdsSettingData[] loadByType(int type) {

        return Masters.Where(m => m.type == type).ToArray();
    }

    /// <summary>
    /// Sums the ratio of each type-0 row, draws rand in [0, max), and returns the first row whose
    /// running total exceeds it; with ratios 2, 3, 5, max is 10 and a draw of 4 passes 2 but stays
    /// below 5, picking the second row. A row with ratio 0 can never be picked, and 0 is returned
    /// when the ratios sum to zero.
    /// </summary>
    public static int RefreshMovieKind() {
        int max = 0;
        foreach (var data in loadByType(0)) {
            max += data.ratio;
        }

        int rand = UnityEngine.Random.Range(0, max);

        int sum = 0;
        foreach (var data in loadByType(0)) {
            sum += data.ratio;
            if (rand < sum ) {
                return data.id;
            }
        }

        return 0;
    }
}
