// Stand-in for the Soomla store plug-in, a billing service: the market answers unpaid. Only a test
// may set MarketPays, and then the market pays for what is bought.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
        VirtualGood[] GetGoods();
    }

    public class VirtualCurrency { }
    public class VirtualCurrencyPack { }
    public class VirtualCategory { }

    public class PurchasableVirtualItem
    {
        public string ItemId;
    }

    public class VirtualGood : PurchasableVirtualItem { }

    public class LifetimeVG : VirtualGood
    {
        /// <summary>
        /// Keeps only the item id here, dropping the name, description and purchase type, which the
        /// plug-in's goods keep.
        /// </summary>
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) { ItemId = itemId; }
    }

    public class PurchaseWithMarket
    {
        public PurchaseWithMarket(MarketItem marketItem) { }
    }

    public class MarketItem
    {
        public enum Consumable { CONSUMABLE }
        /// <summary>
        /// Keeps nothing here: the product id and price are dropped, though the plug-in's market
        /// item keeps them.
        /// </summary>
        public MarketItem(string productId, Consumable consumable, double price) { }
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
        public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
        public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
        public static Action<string> OnUnexpectedErrorInStore = delegate { };
    }

    public static class SoomlaStore
    {
        /// <summary>Whether the market takes the payment; false unless a test sets it.</summary>
        public static bool MarketPays;
        internal static VirtualGood[] goods = new VirtualGood[0];
        internal static readonly HashSet<string> paid = new HashSet<string>();

        public static void Initialize(IStoreAssets assets) => goods = assets.GetGoods();

        /// <summary>Replays the market purchase of every good the market holds as paid.</summary>
        public static void RestoreTransactions()
        {
            foreach (VirtualGood good in goods.Where(g => paid.Contains(g.ItemId)))
                StoreEvents.OnMarketPurchase(good, "", new Dictionary<string, string>());
        }
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId)
        {
            VirtualGood good = SoomlaStore.goods.FirstOrDefault(g => g.ItemId == itemId);
            if (good == null)
            {
                StoreEvents.OnUnexpectedErrorInStore("unknown item " + itemId);
                return;
            }
            StoreEvents.OnMarketPurchaseStarted(good);
            if (!SoomlaStore.MarketPays) return;
            SoomlaStore.paid.Add(itemId);
            StoreEvents.OnMarketPurchase(good, "", new Dictionary<string, string>());
            StoreEvents.OnItemPurchased(good, "");
        }
    }
}
