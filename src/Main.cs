/*
 * Boots the game: Awake publishes the component as Main.instance, and Start hands the store its
 * items, loads nine bundled tables, then starts downloads that replace tables and set appInfo.
 */
using UnityEngine;
using Soomla.Store;

public class Main : MonoBehaviour {

    public static Main instance;
    public InfoData appInfo;

    void Awake() {
        instance = this;
    }

    void Start() {
        SoomlaStore.Initialize(new ItemData());

        // Bundled tables load before the downloads, so a failed download leaves them in place;
        // AdsSettingData comes only from a download.
        BGImageData.LoadMasters();
        ChibiCharData.LoadMasters();
        DiaryTextData.LoadMasters();
        EventTextData.LoadMasters();
        InitPositionData.LoadMasters();
        RareCharData.LoadMasters();
        StageCharData.LoadMasters();
        StageData.LoadMasters();
        StoryCharData.LoadMasters();

        StartCoroutine(InfoData.downloadInfoData());
        StartCoroutine(AdsSettingData.loadFromWWW());
        StartCoroutine(ChibiCharData.loadFromWWW());
        StartCoroutine(EventTextData.loadFromWWW());
        StartCoroutine(InitPositionData.loadFromWWW());
        StartCoroutine(RareCharData.loadFromWWW());
        StartCoroutine(StageCharData.loadFromWWW());
        StartCoroutine(StageData.loadFromWWW());
        StartCoroutine(StoryCharData.loadFromWWW());
    }
}
