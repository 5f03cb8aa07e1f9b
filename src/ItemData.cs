/*
 * Declares the in-app store catalogue for the Soomla store through IStoreAssets: one virtual
 * currency, four packs that grant it, and one lifetime good, all built as static fields and handed
 * out by the Get methods. The packs refer to the currency by its item id string, so
 * MAXENEMY_CURRENCY_ITEM_ID must stay equal to the currency's item id. Each product id appears
 * both as a constant and as repeated literals in the constructors, so a change has to be made in
 * every place.
 */
using UnityEngine;
using LitJson;

using Soomla.Store;

/// <summary> 
/// Soomla アイテム定義用のファイル .
/// </summary>
public class ItemData : IStoreAssets {
	/// <summary>
	/// Returns a constant 0 as the catalogue version.
	/// </summary>
	public int GetVersion(){
		return 0;
	}

    // 必須支払い用仮想通貨アイテム. id:"maxenemy"
    public const string MAXENEMY_CURRENCY_ITEM_ID = "maxenemy";
    /// <summary>
    /// Arguments are name, description and item id; the item id "maxenemy" is the same text as
    /// MAXENEMY_CURRENCY_ITEM_ID, which the packs use to point at this currency.
    /// </summary>
    public static VirtualCurrency MAXENEMY_CURRENCY = new VirtualCurrency("maxenemy", "Desc", "maxenemy");

    /// 仮想通貨アイテム. id:"zenrotro_gkgirl_maxenemy1"
    public const string MAXENEMY_ITEM_ID_1 = "zenrotro_gkgirl_maxenemy1";
    /// <summary>
    /// The fourth argument is the amount of maxenemy currency the pack grants, 100, 200, 300 and
    /// 400 for packs 1 to 4, and each pack is bought through the market under its product id with a
    /// MarketItem price of 1 to 4 matching its number.
    /// </summary>
    public static VirtualCurrencyPack MAXENEMY_1 = new VirtualCurrencyPack(
        "maxenemy1",                            // ビューに表示されるアイテム名:         
        "Desc",                                 // ビューに表示されるアイテムの説明:     
        "zenrotro_gkgirl_maxenemy1",          // 商品ID:                              
        100,                                    // アイテム単価:                          
        MAXENEMY_CURRENCY_ITEM_ID,              // 通貨ID:                 
        new PurchaseWithMarket(                 // アイテム価格:                          
            new MarketItem("zenrotro_gkgirl_maxenemy1",
                           1)));					// 価格					
	/// 仮想通貨アイテム. id:"zenrotro_gkgirl_maxenemy2"
    public const string MAXENEMY_ITEM_ID_2 = "zenrotro_gkgirl_maxenemy2";
    public static VirtualCurrencyPack MAXENEMY_2 = new VirtualCurrencyPack(
        "maxenemy2",                          // ビューに表示されるアイテム名:         
        "Desc",                                 // ビューに表示されるアイテムの説明:     
        "zenrotro_gkgirl_maxenemy2",          // 商品ID:                              
        200,                                   // アイテム単価:                          
        MAXENEMY_CURRENCY_ITEM_ID,              // 通貨ID:                 
        new PurchaseWithMarket(                 // アイテム価格:                          
            new MarketItem("zenrotro_gkgirl_maxenemy2",
                           2)));					// 価格
	/// 仮想通貨アイテム. id:"zenrotro_gkgirl_maxenemy3"
    public const string MAXENEMY_ITEM_ID_3 = "zenrotro_gkgirl_maxenemy3";
    public static VirtualCurrencyPack MAXENEMY_3 = new VirtualCurrencyPack(
        "maxenemy3",                          // ビューに表示されるアイテム名:         
        "Desc",                                 // ビューに表示されるアイテムの説明:     
        "zenrotro_gkgirl_maxenemy3",          // 商品ID:                              
        300,                                   // アイテム単価:                          
        MAXENEMY_CURRENCY_ITEM_ID,              // 通貨ID:                 
        new PurchaseWithMarket(                 // アイテム価格:                          
            new MarketItem("zenrotro_gkgirl_maxenemy3",
                           3)));					// 価格
	/// 仮想通貨アイテム. id:"zenrotro_gkgirl_maxenemy4"
    public const string MAXENEMY_ITEM_ID_4 = "zenrotro_gkgirl_maxenemy4";
    public static VirtualCurrencyPack MAXENEMY_4 = new VirtualCurrencyPack(
        "maxenemy4",                          // ビューに表示されるアイテム名:         
        "Desc",                                 // ビューに表示されるアイテムの説明:     
        "zenrotro_gkgirl_maxenemy4",          // 商品ID:                              
        400,                                   // アイテム単価:                          
        MAXENEMY_CURRENCY_ITEM_ID,              // 通貨ID:                 
        new PurchaseWithMarket(                 // アイテム価格:                          
            new MarketItem("zenrotro_gkgirl_maxenemy4",
						   4)));					// 価格

    /// 永続アイテム. id:"zenrotro_gkgirl_double_exp"
    public const string DOUBLE_EXP_ITEM_ID = "zenrotro_gkgirl_double_exp";
    /// <summary>
    /// A lifetime good is owned for good after one purchase; this one passes its product id and a
    /// price of 120 straight to PurchaseWithMarket.
    /// </summary>
    public static LifetimeVG DOUBLE_EXP = new LifetimeVG(
        "doubleexp",                    // ビューに表示されるアイテム名:         
        "Desc",                         // ビューに表示されるアイテムの説明:     
        "zenrotro_gkgirl_double_exp", // 商品ID:                              
        new PurchaseWithMarket(         // アイテム価格: ¥120
			"zenrotro_gkgirl_double_exp",
			120)				            // 価格
	);

	/// <summary>
	/// Only DOUBLE_EXP is listed as a good; the currency and the packs come from their own methods.
	/// </summary>
	public VirtualGood[] GetGoods(){
		return new VirtualGood[]{DOUBLE_EXP};
	}

	public VirtualCurrency[] GetCurrencies(){
		return new VirtualCurrency[]{MAXENEMY_CURRENCY};
	}

	/// <summary>
	/// Lists all four packs in the order 1 to 4.
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks(){
        return new VirtualCurrencyPack[] { MAXENEMY_1, MAXENEMY_2, MAXENEMY_3, MAXENEMY_4 };
	}

	/// <summary>
	/// No categories are defined, so an empty array is returned.
	/// </summary>
	public VirtualCategory[] GetCategories(){
		return new VirtualCategory[]{};
	}
}
