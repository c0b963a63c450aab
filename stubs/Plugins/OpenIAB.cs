// Stand-in for the OpenIAB billing plug-in (OnePF). Its store supports billing, lists only the products a
// test adds, and answers every purchase unpaid unless a test's own call sets answersPaid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_ONLY_KNOWN }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public Dictionary<string, string> storeKeys;
    }

    public static class OpenIAB_iOS
    {
        public const string STORE = "appstore";
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Purchase
    {
        public string Sku { get; internal set; }
        public override string ToString() => "Purchase " + Sku;
    }

    public class SkuDetails
    {
        public string Price { get; internal set; }
    }

    public class Inventory
    {
        internal readonly Dictionary<string, SkuDetails> details = new Dictionary<string, SkuDetails>();
        public SkuDetails GetSkuDetails(string sku) => details.TryGetValue(sku, out var d) ? d : null;
        public override string ToString() => "Inventory of " + details.Count;
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;
        public static event Action<string> transactionRestoredEvent;

        internal static void BillingSupported() => billingSupportedEvent?.Invoke();
        internal static void QuerySucceeded(Inventory inventory) => queryInventorySucceededEvent?.Invoke(inventory);
        internal static void QueryFailed(string error) => queryInventoryFailedEvent?.Invoke(error);
        internal static void PurchaseSucceeded(Purchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
        internal static void PurchaseFailed(int code, string error) => purchaseFailedEvent?.Invoke(code, error);
        internal static void ConsumeSucceeded(Purchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
        internal static void TransactionRestored(string sku) => transactionRestoredEvent?.Invoke(sku);
    }

    public static class OpenIAB
    {
        // The store's products and prices, and whether it answers paid: set by a test's own call alone.
        public static readonly Dictionary<string, string> storeProducts = new Dictionary<string, string>();
        public static bool answersPaid;
        static readonly Dictionary<string, string> skus = new Dictionary<string, string>();
        static readonly List<string> owned = new List<string>();

        /// <summary>
        /// This stub ignores storeName, so each sku keeps one store sku and a later call replaces
        /// it. OpenIAB keeps a separate mapping for each store.
        /// </summary>
        public static void mapSku(string sku, string storeName, string storeSku) => skus[sku] = storeSku;

        /// <summary>
        /// This stub ignores the options and raises billingSupportedEvent at once, inside this
        /// call, with no check of store keys. OpenIAB reports support or billingNotSupportedEvent
        /// later, from the store's answer.
        /// </summary>
        public static void init(Options options) => OpenIABEventManager.BillingSupported();

        public static void queryInventory(string[] inAppSkus)
        {
            var missing = inAppSkus.FirstOrDefault(s => !storeProducts.ContainsKey(StoreSku(s)));
            if (missing != null)
            {
                OpenIABEventManager.QueryFailed("The store lists no product " + missing);
                return;
            }
            var inventory = new Inventory();
            foreach (var s in inAppSkus) inventory.details[s] = new SkuDetails { Price = storeProducts[StoreSku(s)] };
            OpenIABEventManager.QuerySucceeded(inventory);
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (answersPaid)
            {
                owned.Add(sku);
                OpenIABEventManager.PurchaseSucceeded(new Purchase { Sku = sku });
            }
            else OpenIABEventManager.PurchaseFailed(1, "The store answered unpaid for " + StoreSku(sku));
        }

        public static void consumeProduct(Purchase purchase)
        {
            owned.Remove(purchase.Sku);
            OpenIABEventManager.ConsumeSucceeded(purchase);
        }

        // Owned purchases not yet consumed come back.
        public static void restoreTransactions() => owned.ToList().ForEach(OpenIABEventManager.TransactionRestored);

        static string StoreSku(string sku) => skus.TryGetValue(sku, out var s) ? s : sku;
    }
}
