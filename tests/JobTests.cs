/*
 * xUnit tests that drive the game's static tables, store items, app info and share button through
 * the engine stubs, whose StartCoroutine runs a routine to its end, so each download has finished
 * when that call returns. The constructor clears the shared tables and Main.instance before every
 * test. A test then loads the bundled tables through LoadTables, runs downloads as coroutines, or
 * both, and checks rows by id. Asserts on logged text read what Debug.Log wrote to the console,
 * which LogOf captures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The tables are static fields: the tests take them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Run under stubs/server/serve.py, which serves the downloads.
public class JobTests {

    // Each test starts as the game does: no table loaded, no app info.
    public JobTests() {
        // Masters is cleared because LoadMasters returns early on a table already set (checked at
        // the end of the local-table test), so a table left by an earlier test would hide what
        // this one loads.
        AdsSettingData.Masters = null;
        BGImageData.Masters = null;
        ChibiCharData.Masters = null;
        DiaryTextData.Masters = null;
        EventTextData.Masters = null;
        InitPositionData.Masters = null;
        RareCharData.Masters = null;
        StageCharData.Masters = null;
        StageData.Masters = null;
        StoryCharData.Masters = null;
        // Cleared too, so a test sees only a Main it builds itself; downloadInfoData writes
        // appInfo into Main.instance.
        Main.instance = null;
    }

    /// <summary>
    /// The same nine bundled tables, in the same order, that Main.Start loads; AdsSettingData has
    /// no bundled table.
    /// </summary>
    static void LoadTables() {
        BGImageData.LoadMasters();
        ChibiCharData.LoadMasters();
        DiaryTextData.LoadMasters();
        EventTextData.LoadMasters();
        InitPositionData.LoadMasters();
        RareCharData.LoadMasters();
        StageCharData.LoadMasters();
        StageData.LoadMasters();
        StoryCharData.LoadMasters();
    }

    /// <summary>
    /// The stub's Debug.Log writes to Console, so swapping Console.Out collects every log line of
    /// the action; finally puts the old writer back even when the action throws, so later tests
    /// still log to the runner.
    /// </summary>
    static string LogOf(Action action) {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void StartHandsTheItemsToTheStoreLoadsTheTablesAndDownloads() {
        Main main = null;
        // AddComponent runs Awake then Start, and the stub finishes each download inside Start, so
        // tables and appInfo are final once it returns.
        string log = LogOf(() => main = new GameObject("Main").AddComponent<Main>());

        Assert.Same(main, Main.instance);
        // These item ids appear only because Initialize logs them, which shows ItemData reached
        // the store.
        Assert.Contains("zenrotro_gkgirl_maxenemy4", log);
        Assert.Contains("zenrotro_gkgirl_double_exp", log);
        // BGImageData and DiaryTextData keep their bundled counts, having no download; StageData's
        // two bundled rows are replaced by the single downloaded Rooftop row.
        Assert.Equal(3, BGImageData.Masters.Length);
        Assert.Equal(2, DiaryTextData.Masters.Length);
        Assert.Equal("Rooftop", StageData.Masters.Single().name);
        Assert.Equal(3, AdsSettingData.Masters.Length);
        Assert.NotNull(main.appInfo);
    }

    [Fact]
    public void LocalTablesLoadWithLineBreaksNamesAndFaces() {
        LoadTables();

        // Counts pair with the array below in order, so InitPositionData has 4 bundled rows and
        // StageData 2.
        Assert.Equal(new[] { 3, 3, 2, 2, 4, 2, 3, 2, 2 }, new[] {
            BGImageData.Masters.Length, ChibiCharData.Masters.Length, DiaryTextData.Masters.Length,
            EventTextData.Masters.Length, InitPositionData.Masters.Length, RareCharData.Masters.Length,
            StageCharData.Masters.Length, StageData.Masters.Length, StoryCharData.Masters.Length });
        // Each of these texts reaches the table as two lines joined by CRLF.
        Assert.Equal("First day.\r\nMet a friend.", DiaryTextData.MasterByID(1).text);
        Assert.Equal("Quick.\r\nAlways late.", RareCharData.MasterByID(1).text);
        Assert.Equal("The heroine.\r\nQuiet.", StoryCharData.MasterByID(1).text);
        Assert.Equal("Hello, あおい.\r\nLet's go.", EventTextData.MasterByID(1).eventText);
        Assert.Equal("あかり, over here!", EventTextData.MasterByID(2).eventText);
        // Row 1 carries a face list of two pairs keyed 1 and 3; row 2 has none, and its faceList
        // stays null rather than empty.
        Assert.Equal(new Dictionary<int, int> { { 1, 2 }, { 3, 4 } }, EventTextData.MasterByID(1).faceList);
        Assert.Null(EventTextData.MasterByID(2).faceList);
        // A negative fractional coordinate comes through parsing as -2.5.
        Assert.Equal(-2.5, InitPositionData.MasterByID(1).fromY);

        // A table that is loaded is not read again.
        StageData[] stages = StageData.Masters;
        // A second load returns early: the very same array object is still in place.
        StageData.LoadMasters();
        Assert.Same(stages, StageData.Masters);
    }

    [Fact]
    public void DownloadsReplaceTheTables() {
        LoadTables();
        MonoBehaviour engine = new MonoBehaviour();
        // Each download runs to its end before the next starts, replacing the bundled table loaded
        // above.
        engine.StartCoroutine(AdsSettingData.loadFromWWW());
        engine.StartCoroutine(ChibiCharData.loadFromWWW());
        engine.StartCoroutine(EventTextData.loadFromWWW());
        engine.StartCoroutine(InitPositionData.loadFromWWW());
        engine.StartCoroutine(RareCharData.loadFromWWW());
        engine.StartCoroutine(StageCharData.loadFromWWW());
        engine.StartCoroutine(StageData.loadFromWWW());
        engine.StartCoroutine(StoryCharData.loadFromWWW());

        Assert.Equal("movieB", AdsSettingData.MasterByID(2).adsName);
        // The downloaded rows stay in the order 4, 1; they are not sorted by id.
        Assert.Equal(new[] { 4, 1 }, ChibiCharData.Masters.Select(m => m.id));
        EventTextData eventText = EventTextData.Masters.Single();
        Assert.Equal("Welcome back, あおい.\r\nAnd あかり.", eventText.eventText);
        Assert.Equal(5, eventText.faceList[2]);
        Assert.Equal(5, InitPositionData.Masters.Single().id);
        Assert.Equal("Calm.\r\nNever misses.", RareCharData.Masters.Single().text);
        Assert.Equal(7, StageCharData.Masters.Single().charId);
        Assert.Equal("Rooftop", StageData.Masters.Single().name);
        Assert.Equal("New girl.\r\nShy.", StoryCharData.Masters.Single().text);
    }

    [Fact]
    public void AFailedDownloadLeavesTheTablesAndTheAppInfoAsTheyWere() {
        LoadTables();
        // Start here already downloads with the proxy untouched, so appInfo is cleared and the
        // tables are captured after it; the asserts compare against that downloaded state.
        new GameObject("Main").AddComponent<Main>().appInfo = null;
        StageData[] stages = StageData.Masters;
        EventTextData[] eventTexts = EventTextData.Masters;

        // The server can't be reached: the proxy points at a port where nothing listens.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        // Binding port 0 lets the system pick a free port; stopping the listener leaves that port
        // closed, so connecting to it is refused.
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        IWebProxy proxy = HttpClient.DefaultProxy;
        // The stub's WWW makes a new HttpClient per request, which takes DefaultProxy, so every
        // download below is sent to the closed port and fails.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
        try {
            MonoBehaviour engine = new MonoBehaviour();
            engine.StartCoroutine(StageData.loadFromWWW());
            engine.StartCoroutine(EventTextData.loadFromWWW());
            engine.StartCoroutine(InfoData.downloadInfoData());
        } finally {
            // Restored in finally, so later tests reach the server even if a download throws.
            HttpClient.DefaultProxy = proxy;
        }

        // Same rather than Equal: a failed load must not assign a new array at all.
        Assert.Same(stages, StageData.Masters);
        Assert.Same(eventTexts, EventTextData.Masters);
        Assert.Null(Main.instance.appInfo);
    }

    [Fact]
    public void AppInfoIsTheRowOfThisOsAndVersion() {
        Main main = new GameObject("Main").AddComponent<Main>();
        // Main's own Start already set appInfo; clearing it shows that this download alone sets it
        // again.
        main.appInfo = null;

        new MonoBehaviour().StartCoroutine(InfoData.downloadInfoData());

        Assert.Equal("editor", main.appInfo.os);
        Assert.Equal("1.0.0", main.appInfo.appver);
        Assert.Equal(3, main.appInfo.dispad);
    }

    [Fact]
    public void LookupsFindTheRowByIdAndTheNextHigherId() {
        LoadTables();
        new MonoBehaviour().StartCoroutine(AdsSettingData.loadFromWWW());
        // Ids are set out of order, 5, 9, 7, so the lookups must find the next higher id, not the
        // next array entry.
        ZenrotroAdData.Masters = new[] { new ZenrotroAdData { id = 5 }, new ZenrotroAdData { id = 9 }, new ZenrotroAdData { id = 7 } };

        Assert.Equal(2, AdsSettingData.MasterByID(1).GetNext().id);
        Assert.Equal(2, BGImageData.MasterByID(1).GetNext().id);
        Assert.Equal(2, ChibiCharData.MasterByID(1).GetNext().id);
        Assert.Equal(2, DiaryTextData.MasterByID(1).GetNext().id);
        Assert.Equal(2, EventTextData.MasterByID(1).GetNext().id);
        Assert.Equal(2, InitPositionData.MasterByID(1).GetNext().id);
        Assert.Equal(2, RareCharData.MasterByID(1).GetNext().id);
        Assert.Equal(2, StageCharData.MasterByID(1).GetNext().id);
        Assert.Equal(2, StageData.MasterByID(1).GetNext().id);
        Assert.Equal(2, StoryCharData.MasterByID(1).GetNext().id);
        // Next of 5 is 7, the smallest id above 5; 9 is the highest, so it has no next, and a
        // missing id such as 6 gives null.
        Assert.Equal(7, ZenrotroAdData.MasterByID(5).GetNext().id);
        Assert.Null(ZenrotroAdData.MasterByID(9).GetNext());
        Assert.Null(ZenrotroAdData.MasterByID(6));
    }

    [Fact]
    public void StageQueriesPickTheRowsOfTheStage() {
        LoadTables();

        Assert.Equal(4, StageCharData.GetCharId(1, 1).charId);
        // An unknown stage gives null rather than throwing.
        Assert.Null(StageCharData.GetCharId(9, 0));
        Assert.Equal(new[] { 1, 2 }, StageCharData.GetByStage(1).Select(m => m.id));
        Assert.Equal(12, ChibiCharData.GetCharIDByStageAndTarget(1, 1));
        Assert.Equal(2, BGImageData.MasterByStageAndExp(1, 50).id);
        Assert.Equal(1, InitPositionData.GetPlayerPosition(1).id);
        Assert.Equal(2, InitPositionData.GetFriendPosition(1).id);
        Assert.Equal(new[] { 3, 4 }, InitPositionData.GetMobPosition(1).Select(m => m.id));
        // A stage without mob rows gives an empty sequence, not null.
        Assert.Empty(InitPositionData.GetMobPosition(2));
        Assert.Equal("Mio", RareCharData.GetByRare(2).Single().name);
    }

    [Fact]
    public void MovieKindIsATypeZeroRowPickedByItsRatio() {
        new MonoBehaviour().StartCoroutine(AdsSettingData.loadFromWWW());

        Assert.Equal(new[] { 1, 2 }, AdsSettingData.loadByType(0).Select(m => m.id));
        // 1000 draws of the ratio-weighted pick; the band of 600 to 800 for kind 2 leaves room for
        // random spread while failing a pick that ignores the ratios.
        List<int> kinds = Enumerable.Range(0, 1000).Select(i => AdsSettingData.RefreshMovieKind()).ToList();
        Assert.All(kinds, kind => Assert.Contains(kind, new[] { 1, 2 }));
        Assert.InRange(kinds.Count(kind => kind == 2), 600, 800);

        // A row of ratio 0 is never picked; with no type-0 row, the kind is 0.
        AdsSettingData.MasterByID(1).ratio = 0;
        Assert.All(Enumerable.Range(0, 100), i => Assert.Equal(2, AdsSettingData.RefreshMovieKind()));
        // Keeping only type-1 rows leaves no type-0 row, so RefreshMovieKind falls back to 0.
        AdsSettingData.Masters = AdsSettingData.loadByType(1);
        Assert.Equal(0, AdsSettingData.RefreshMovieKind());
    }

    [Fact]
    public void StoreItemsAreTheCurrencyItsPacksAndTheLifetimeGood() {
        ItemData assets = new ItemData();

        VirtualCurrency currency = assets.GetCurrencies().Single();
        Assert.Equal(ItemData.MAXENEMY_CURRENCY_ITEM_ID, currency.itemId);
        VirtualCurrencyPack[] packs = assets.GetCurrencyPacks();
        Assert.Equal(new[] { ItemData.MAXENEMY_ITEM_ID_1, ItemData.MAXENEMY_ITEM_ID_2, ItemData.MAXENEMY_ITEM_ID_3, ItemData.MAXENEMY_ITEM_ID_4 },
            packs.Select(p => p.itemId));
        // Each pack grants 100 times its place in the array of the one currency and is sold under
        // a market product id equal to its own item id.
        Assert.Equal(new[] { 100, 200, 300, 400 }, packs.Select(p => p.currencyAmount));
        Assert.All(packs, p => Assert.Equal(currency.itemId, p.currencyItemId));
        Assert.All(packs, p => Assert.Equal(p.itemId, ((PurchaseWithMarket)p.purchaseType).marketItem.productId));
        // The only good is a LifetimeVG sold through the market at price 120, under the DOUBLE_EXP
        // product id.
        LifetimeVG good = Assert.IsType<LifetimeVG>(assets.GetGoods().Single());
        MarketItem doubleExp = ((PurchaseWithMarket)good.purchaseType).marketItem;
        Assert.Equal(ItemData.DOUBLE_EXP_ITEM_ID, doubleExp.productId);
        Assert.Equal(120, doubleExp.price);
        Assert.Empty(assets.GetCategories());
    }

    [Fact]
    public void ShareButtonCapturesTheScreenAndSharesThePicture() {
        GameObject gameObject = new GameObject("Main");
        Screenshot screenshot = gameObject.AddComponent<Screenshot>();
        // scrMode is set to 1 first: reading 0 afterwards shows the click resets it, and
        // Screenshot shares only in mode 0.
        screenshot.scrMode = 1;
        ShareButtonController button = gameObject.AddComponent<ShareButtonController>();

        // Under the stubs the capture is written at once and the share logs its image path, so the
        // click's whole path has run before LogOf returns.
        string log = LogOf(button.ShareButtonOnClick);

        string imagePath = Path.Combine(Application.persistentDataPath, "screenshot.png");
        Assert.Equal(0, screenshot.scrMode);
        Assert.True(File.Exists(imagePath));
        Assert.Contains("image:" + imagePath, log);
    }
}
