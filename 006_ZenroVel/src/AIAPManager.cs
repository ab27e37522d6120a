/*
 * Wraps the in-app purchase plugin behind one lazily created instance. Init binds the plugin's
 * receipt, failure, cancellation and store-item events to private handlers, which turn them into
 * this class's own events and collections. Purchases start at RequestPurchase and come back
 * through OnReceiptReceived, which queues consumable and subscription receipts in PendingReceipts.
 * Callers report the verdict for a receipt token through OnValidationSuccess or
 * OnValidationFailed, which confirm or drop the queued receipt. QueryOwnedItems replays owned
 * items once and sets IsFirstOwnedItem, so the first validated restore raises onFinishedRestoring,
 * while QueryStoreItems fills ValidProducts from the plugin's catalogue reply.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Zenmetor.Plugins;

public class AIAPManager
{
    /// <summary>
    /// Set only by Init, so once Init has run, reading Instance returns this same object.
    /// </summary>
    private static AIAPManager mInstance;
    
    private IList<GWSubscriptionRecommendation_Unity> ValidSubScriptions;
    
    /// <summary>
    /// Keyed by SKU and filled by OnStoreItemsReceived. A later item with the same SKU replaces the
    /// earlier one, and nothing in this class removes entries.
    /// </summary>
    public Dictionary<string, Zenmetor.Plugins.AInAppPurchase.ItemDescription> ValidProducts = new Dictionary<string, Zenmetor.Plugins.AInAppPurchase.ItemDescription>();
    
    /// <summary>
    /// Receives the SKU of each managed item reported by a restore, not by a fresh purchase. Being
    /// a set, it holds each SKU once however often it is restored.
    /// </summary>
    public HashSet<string> ManagedSkus = new HashSet<string>();
    
    /// <summary>
    /// Holds receipts waiting for a validation verdict. OnReceiptReceived adds them, and
    /// OnValidationSuccess or OnValidationFailed removes them by token.
    /// </summary>
    public IList<Zenmetor.Plugins.AInAppPurchase.Receipt> PendingReceipts = new List<Zenmetor.Plugins.AInAppPurchase.Receipt>();
    
    /// <summary>
    /// Arguments are SKU, quantity (passed as 1 by OnReceiptReceived), receipt token and receipt
    /// data.
    /// </summary>
    public event Action<string, int, string, string> onTransactionCompleted;
    
    /// <summary>
    /// Arguments are SKU, a fixed message text and the plugin status cast to int.
    /// </summary>
    public event Action<string, string, int> onTransactionFailed;
    
    public event Action<string> onTransactionCancelled;
    
    /// <summary>
    /// Same argument order as onTransactionCompleted, with quantity again fixed at 1.
    /// </summary>
    public event Action<string, int, string, string> onTransactionRestored;
    
    public event Action<string> onTransactionStarted;
    
    public event Action onFinishedRestoring;
    
    public event Action onStartedRestoring;
    
    public static AIAPManager Instance
    {
        get
        {
            // Lazy creation: the first read runs Init, which also wires the plugin events.
            if ((AIAPManager.Exists == false))
            {
                AIAPManager.Init();
            }
            return AIAPManager.mInstance;
        }
    }
    
    public static bool Exists
    {
        get
        {
            return (AIAPManager.mInstance != null);
        }
    }
    
    public static void Init()
    {
        if ((AIAPManager.mInstance == null))
        {
            // The instance must be stored before anything below reads Instance. Otherwise Instance
            // would still see Exists as false and enter Init again.
            AIAPManager.mInstance = new AIAPManager();
            Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.Init(new Zenmetor.Plugins.AInAppPurchase.InAppPurchaseProperties
            {
                    Properties = AJavaTools.Properties.GetProperties(), 
                    GameObject = AJavaTools.GetPluginsGameObject(), 
                    Debug = UnityEngine.Debug.isDebugBuild});
            // Both flags start false, so no restore counts as in progress until QueryOwnedItems
            // sets them.
            AIAPManager.Instance.IsFirstOwnedItem = false;
            AIAPManager.Instance.isQueryOwnedItemDone = false;
            Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.ReceiptReceived += new System.EventHandler<Zenmetor.Plugins.AInAppPurchase.ReceiptReceivedEventArgs>(AIAPManager.Instance.OnReceiptReceived);
            Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.PurchaseFailed += new System.EventHandler<Zenmetor.Plugins.AInAppPurchase.ReceiptReceivedEventArgs>(AIAPManager.Instance.OnPurchaseFailed);
            Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.PurchaseCancelled += new System.EventHandler<Zenmetor.Plugins.AInAppPurchase.ReceiptReceivedEventArgs>(AIAPManager.Instance.OnPurchaseCancelled);
            Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.StoreItemsReceived += new System.EventHandler<Zenmetor.Plugins.AInAppPurchase.StoreItemsReceivedEventArgs>(AIAPManager.Instance.OnStoreItemsReceived);
        }
    }
    
    public bool IsFirstOwnedItem
    {
        get;
        set;
    }
    
    public bool isQueryOwnedItemDone
    {
        get;
        set;
    }
    
    private void OnReceiptReceived(System.Object sender, Zenmetor.Plugins.AInAppPurchase.ReceiptReceivedEventArgs e)
    {
        Zenmetor.Plugins.AInAppPurchase.Receipt receipt = e.Receipt;
        string sku = receipt.Sku;
        Zenmetor.Plugins.AInAppPurchase.ItemType type = receipt.Type;
        // A restored managed item is recorded in ManagedSkus. This branch raises no event for it.
        if (((type == Zenmetor.Plugins.AInAppPurchase.ItemType.Managed) 
                    && (e.ResponseOrigin == Zenmetor.Plugins.AInAppPurchase.ResponseOrigin.OriginRestoreTransactions)))
        {
            this.ManagedSkus.Add(sku);
        }
        // The consumable test is bitwise, so any type sharing a flag bit with Consumable
        // qualifies, while Subscription must match exactly. Receipts are queued before the event
        // is raised, so a handler that validates at once can find them in PendingReceipts.
        if ((((type & Zenmetor.Plugins.AInAppPurchase.ItemType.Consumable) != Zenmetor.Plugins.AInAppPurchase.ItemType.Invalid) 
                    || (type == Zenmetor.Plugins.AInAppPurchase.ItemType.Subscription)))
        {
            this.PendingReceipts.Add(receipt);
            // Purchase origin raises the completed event and restore origin raises the restored
            // event. Any other origin queues the receipt without raising either.
            if ((e.ResponseOrigin == Zenmetor.Plugins.AInAppPurchase.ResponseOrigin.OriginPurchase))
            {
                this.onTransactionCompleted(receipt.Sku, 1, receipt.Token, receipt.Data);
            }
            else
            {
                if ((e.ResponseOrigin == Zenmetor.Plugins.AInAppPurchase.ResponseOrigin.OriginRestoreTransactions))
                {
                    this.onTransactionRestored(receipt.Sku, 1, receipt.Token, receipt.Data);
                }
            }
        }
    }
    
    private void OnPurchaseFailed(System.Object sender, Zenmetor.Plugins.AInAppPurchase.ReceiptReceivedEventArgs e)
    {
        // Failures that arise during a restore are not reported to listeners.
        if ((e.ResponseOrigin == Zenmetor.Plugins.AInAppPurchase.ResponseOrigin.OriginRestoreTransactions))
        {
            return;
        }
        // On builds whose type is exactly "amazon" the failure is swallowed. Any other build type
        // reports it, including "Amazon" in a different case, since the comparison is
        // case-sensitive.
        bool isNotAmazon = (AJavaTools.Properties.GetBuildType() != "amazon");
        if (isNotAmazon)
        {
            this.onTransactionFailed(e.Sku, "Transaction Failed", ((int)(e.Status)));
        }
    }
    
    private void OnPurchaseCancelled(System.Object sender, Zenmetor.Plugins.AInAppPurchase.ReceiptReceivedEventArgs e)
    {
        if ((e.ResponseOrigin == Zenmetor.Plugins.AInAppPurchase.ResponseOrigin.OriginRestoreTransactions))
        {
            return;
        }
        // Applies the same restore and build-type filter as OnPurchaseFailed.
        bool isNotAmazon = (AJavaTools.Properties.GetBuildType() != "amazon");
        if (isNotAmazon)
        {
            this.onTransactionCancelled(e.Sku);
        }
    }
    
    private void OnStoreItemsReceived(System.Object sender, Zenmetor.Plugins.AInAppPurchase.StoreItemsReceivedEventArgs e)
    {
        // Any status other than ResultOk leaves ValidProducts unchanged.
        if ((e.Status == Zenmetor.Plugins.AInAppPurchase.ResponseStatus.ResultOk))
        {
            IList<Zenmetor.Plugins.AInAppPurchase.ItemDescription> items = e.Items;
            IEnumerator<Zenmetor.Plugins.AInAppPurchase.ItemDescription> enumerator = items.GetEnumerator();
            try
            {
                for (; enumerator.MoveNext(); )
                {
                    Zenmetor.Plugins.AInAppPurchase.ItemDescription item = (Zenmetor.Plugins.AInAppPurchase.ItemDescription)enumerator.Current;
                    string sku = item.Sku;
                    ValidProducts[sku] = item;
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if ((disposable != null))
                {
                    disposable.Dispose();
                }
            }
        }
    }
    
    public void RequestPurchase(
            string sku, 
    [Optional, DefaultParameterValue(Zenmetor.Plugins.AInAppPurchase.ItemType.Consumable)] Zenmetor.Plugins.AInAppPurchase.ItemType itemType, 
            string developerPayload = null)
    {
        // Clearing IsFirstOwnedItem here means a purchase made while a restore is pending will
        // not, once validated, be taken as the end of that restore.
        this.IsFirstOwnedItem = false;
        StarIAPValidator.Instance.SupressIAPSuccessPopup = false;
        this.onTransactionStarted(sku);
        // Any SKU found inside the IAP_MANAGED_ITEMS property gets a fixed managed-content
        // payload, which replaces whatever the caller passed. The check is a substring test, so
        // SKU "vip" also matches a property value "vip_pack".
        string managedItems = AJavaTools.Properties.GetProperty("IAP_MANAGED_ITEMS");
        if ((managedItems != null 
                    && managedItems.Contains(sku)))
        {
            developerPayload = "{\"managedContent\" : \"true\"}";
        }
        Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.RequestPurchase(sku, itemType, developerPayload);
        // Relies on APluginManager.InitPluginsInStart having already set this analytics
        // integration field.
        APluginManager.mAInAppPurchaseZenmetorAnalyticsIntegration.HandleLogPurchaseRequested(sku);
    }
    
    public void QueryOwnedItems(pellaNo.gtEvent evnt)
    {
        // Runs at most once per instance, because the done flag is set only when the query
        // actually starts. Calls made in the loadscene scene, or before the one-time-sale manager
        // exists, leave the flag false, so a later call retries.
        if ((AIAPManager.Instance.isQueryOwnedItemDone == false))
        {
            if ((UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("loadscene") == false) 
                        && (TelrotecOneTimeSaleManager.Instance != null))
            {
                this.isQueryOwnedItemDone = true;
                // Marks the coming restore, so the first receipt validated by OnValidationSuccess
                // raises onFinishedRestoring.
                this.IsFirstOwnedItem = true;
                StarIAPValidator.Instance.RestorePurchases();
                Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.QueryOwnedItems();
            }
        }
    }
    
    public void QueryStoreItems()
    {
        // Sends the non-empty keys of the validator's client product table. Any reply reaches
        // ValidProducts through OnStoreItemsReceived, which Init wired to StoreItemsReceived.
        IList<string> skus = new List<string>();
        IEnumerator<KeyValuePair<string, iapProductData>> enumerator = StarIAPValidator.Instance.clientProducts.GetEnumerator();
        try
        {
            for (; enumerator.MoveNext(); )
            {
                KeyValuePair<string, iapProductData> product = ((KeyValuePair<string, iapProductData>)(enumerator.Current));
                string sku = product.Key;
                if (string.IsNullOrEmpty(sku) == false)
                {
                    skus.Add(sku);
                }
            }
        }
        finally
        {
            System.IDisposable disposable = enumerator as System.IDisposable;
            if ((disposable != null))
            {
                disposable.Dispose();
            }
        }
        Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.QueryStoreItems(skus);
    }
    
    public void LaunchRateGame()
    {
        Zenmetor.Plugins.AInAppPurchase.Marketplace.LaunchRateTheGame();
    }
    
    public bool IsSupported(string item)
    {
        // Only the key "rategame" is recognised. Every other string, null included, returns false.
        switch (item)
        {
            case "rategame":
                return Zenmetor.Plugins.AInAppPurchase.AInAppPurchase.IsSupported(Zenmetor.Plugins.AInAppPurchase.StoreCapability.StoreCapabilityRateGame);
        }
        return false;
    }
    
    public void OnValidationSuccess(string transactionID)
    {
        Zenmetor.Plugins.AInAppPurchase.Receipt receipt;
        IEnumerator<Zenmetor.Plugins.AInAppPurchase.Receipt> enumerator = this.PendingReceipts.GetEnumerator();
        try
        {
            // Matches receipts by token. Only the first match is handled, and an unknown
            // transaction ID does nothing.
            while ((enumerator.MoveNext() == true))
            {
                receipt = enumerator.Current;
                if (((object)receipt != null) 
                            && receipt.Token.Equals(transactionID))
                {
                    // Confirm runs before removal. The method returns right after Remove, so the
                    // enumerator is never advanced over the changed list.
                    receipt.Confirm();
                    this.PendingReceipts.Remove(receipt);
                    // The first validation after QueryOwnedItems ends the restore: the flag is
                    // cleared and onFinishedRestoring is raised once.
                    if (this.IsFirstOwnedItem)
                    {
                        this.IsFirstOwnedItem = false;
                        this.onFinishedRestoring();
                    }
                    return;
                }
            }
        }
        finally
        {
            System.IDisposable disposable = (enumerator as System.IDisposable);
            if ((disposable != null))
            {
                disposable.Dispose();
            }
        }
    }
    
    public void OnValidationFailed(string transactionID)
    {
        Zenmetor.Plugins.AInAppPurchase.Receipt receipt;
        IEnumerator<Zenmetor.Plugins.AInAppPurchase.Receipt> enumerator = this.PendingReceipts.GetEnumerator();
        try
        {
            while ((enumerator.MoveNext() == true))
            {
                receipt = enumerator.Current;
                if (((object)receipt != null) 
                            && receipt.Token.Equals(transactionID))
                {
                    // A rejected receipt is dropped without Confirm. It still ends a pending
                    // restore but raises no onFinishedRestoring.
                    this.PendingReceipts.Remove(receipt);
                    if (this.IsFirstOwnedItem)
                    {
                        this.IsFirstOwnedItem = false;
                    }
                    return;
                }
            }
        }
        finally
        {
            System.IDisposable disposable = (enumerator as System.IDisposable);
            if ((disposable != null))
            {
                disposable.Dispose();
            }
        }
    }
    
    public static void InitGWallet()
    {
    }
    
    public void GetSubscriptions()
    {
    }
    
    public void Subscribe(string storeReceipt)
    {
    }
    
    /// <summary>
    /// Reports no subscription in every case.
    /// </summary>
    public bool isSubscriber()
    {
        return false;
    }
    
    /// <summary>
    /// Always reports a balance of zero.
    /// </summary>
    public int GetBalance()
    {
        return 0;
    }
    
    public void onGWalletBalanceChanged()
    {
    }
}
