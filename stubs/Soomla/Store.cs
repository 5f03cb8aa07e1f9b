// Stand-in of the Soomla store SDK, which is not rebuilt (no billing): the items keep what they are given,
// and Initialize reads the store's assets and logs each item's id.
using UnityEngine;

namespace Soomla.Store {

    public interface IStoreAssets {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class SoomlaStore {

        /// <summary>
        /// Soomla's own Initialize also keeps the assets in its store info for later item lookups
        /// and purchases; this stub keeps nothing and only logs what it reads.
        /// </summary>
        public static void Initialize(IStoreAssets storeAssets) {
            Debug.Log("store assets version:" + storeAssets.GetVersion());
            foreach (VirtualCurrency currency in storeAssets.GetCurrencies()) {
                Debug.Log("currency:" + currency.itemId);
            }
            foreach (VirtualCurrencyPack pack in storeAssets.GetCurrencyPacks()) {
                Debug.Log("currency pack:" + pack.itemId + " " + pack.currencyAmount + " " + pack.currencyItemId);
            }
            foreach (VirtualGood good in storeAssets.GetGoods()) {
                Debug.Log("good:" + good.itemId);
            }
            Debug.Log("categories:" + storeAssets.GetCategories().Length);
        }
    }

    public class VirtualItem {
        public string name;
        public string description;
        public string itemId;

        public VirtualItem(string name, string description, string itemId) {
            this.name = name;
            this.description = description;
            this.itemId = itemId;
        }
    }

    public class VirtualCurrency : VirtualItem {

        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) {
        }
    }

    public class VirtualCurrencyPack : VirtualItem {
        public int currencyAmount;
        public string currencyItemId;
        public PurchaseType purchaseType;

        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType) : base(name, description, itemId) {
            this.currencyAmount = currencyAmount;
            this.currencyItemId = currencyItemId;
            this.purchaseType = purchaseType;
        }
    }

    public class VirtualGood : VirtualItem {
        public PurchaseType purchaseType;

        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) {
            this.purchaseType = purchaseType;
        }
    }

    public class LifetimeVG : VirtualGood {

        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
        }
    }

    public class VirtualCategory {
    }

    public class PurchaseType {
    }

    public class PurchaseWithMarket : PurchaseType {
        public MarketItem marketItem;

        public PurchaseWithMarket(MarketItem marketItem) {
            this.marketItem = marketItem;
        }

        public PurchaseWithMarket(string productId, double price) : this(new MarketItem(productId, price)) {
        }
    }

    public class MarketItem {
        public string productId;
        public double price;

        public MarketItem(string productId, double price) {
            this.productId = productId;
            this.price = price;
        }
    }
}
