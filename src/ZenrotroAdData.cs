/*
 * Holds ad rows with image and app links and per-platform enable flags in the static Masters
 * table, and offers lookup by id and stepping to the next id.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class ZenrotroAdData {

    public static ZenrotroAdData[] Masters;
    public int id;
    public string ImageURL;
    public string AppURL;
    public int IOSEnable;
    public int AndroidEnable;

    public static ZenrotroAdData MasterByID(int id) {

        return Masters.Where(m => m.id == id).FirstOrDefault();
	}

    public ZenrotroAdData GetNext() {
        return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
    }
}
