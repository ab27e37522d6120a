// Stands in for the store billing plug-in (namespace Zenmetor.Plugins.AInAppPurchase). There is no
// store on this machine: billing answers unpaid. Nothing is owned, store items come back with an
// error and no items, and every purchase request fails.

using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenmetor.Plugins.AInAppPurchase
{
    [Flags]
    public enum ItemType
    {
        Invalid = 0,
        Consumable = 1,
        Managed = 2,
        Subscription = 4,
        Product = 8
    }

    public enum ResponseStatus
    {
        ResultOk,
        ResultBillingUnavailable
    }

    public enum ResponseOrigin
    {
        OriginPurchase,
        OriginRestoreTransactions
    }

    public enum StoreCapability
    {
        StoreCapabilityRateGame
    }

    public class InAppPurchaseProperties
    {
        public IDictionary<string, string> Properties { get; set; }

        public GameObject GameObject { get; set; }

        public bool Debug { get; set; }
    }

    public class ItemDescription
    {
        public string Sku { get; set; }

        /// <summary>
        /// The price as the store shows it, with its currency sign.
        /// </summary>
        public string Price { get; set; }

        public decimal? PriceValue { get; set; }

        public string CurrencyCode { get; set; }
    }

    public class Receipt
    {
        public string Sku { get; set; }

        public ItemType Type { get; set; }

        public string Token { get; set; }

        public string Data { get; set; }

        /// <summary>
        /// Tells the store that the item was handed out.
        /// </summary>
        public void Confirm()
        {
            UnityEngine.Debug.Log("AInAppPurchase: confirmed " + Sku);
        }
    }

    public class ReceiptReceivedEventArgs : EventArgs
    {
        public string Sku { get; set; }

        public Receipt Receipt { get; set; }

        public ResponseStatus Status { get; set; }

        public ResponseOrigin ResponseOrigin { get; set; }
    }

    public class StoreItemsReceivedEventArgs : EventArgs
    {
        public ResponseStatus Status { get; set; }

        public IList<ItemDescription> Items { get; set; }
    }

    public static class AInAppPurchase
    {
        /// <summary>
        /// Never raised: nothing is ever bought or owned.
        /// </summary>
        public static event EventHandler<ReceiptReceivedEventArgs> ReceiptReceived;

        public static event EventHandler<ReceiptReceivedEventArgs> PurchaseFailed;

        /// <summary>
        /// Never raised: no purchase dialog is shown, so none can be cancelled.
        /// </summary>
        public static event EventHandler<ReceiptReceivedEventArgs> PurchaseCancelled;

        public static event EventHandler<StoreItemsReceivedEventArgs> StoreItemsReceived;

        public static void Init(InAppPurchaseProperties properties)
        {
        }

        public static bool IsSupported(StoreCapability capability)
        {
            return false;
        }

        /// <summary>
        /// Owns nothing, so no receipt is sent.
        /// </summary>
        public static void QueryOwnedItems()
        {
        }

        public static void QueryStoreItems(IList<string> skus)
        {
            Answer(() =>
            {
                if (StoreItemsReceived != null)
                {
                    StoreItemsReceived(null, new StoreItemsReceivedEventArgs { Status = ResponseStatus.ResultBillingUnavailable, Items = new List<ItemDescription>() });
                }
            });
        }

        public static void RequestPurchase(string sku, ItemType itemType, string developerPayload)
        {
            Answer(() =>
            {
                if (PurchaseFailed != null)
                {
                    PurchaseFailed(null, new ReceiptReceivedEventArgs { Sku = sku, Status = ResponseStatus.ResultBillingUnavailable, ResponseOrigin = ResponseOrigin.OriginPurchase });
                }
            });
        }

        /// <summary>
        /// The store answers on a later frame, as a store does, so the caller has set up its wait
        /// for the answer first.
        /// </summary>
        static void Answer(Action answer)
        {
            if (answers == null)
            {
                UnityEngine.GameObject host = new UnityEngine.GameObject("AInAppPurchase");
                UnityEngine.Object.DontDestroyOnLoad(host);
                answers = host.AddComponent<PendingAnswers>();
            }
            answers.pending.Enqueue(answer);
        }

        static PendingAnswers answers;

        class PendingAnswers : UnityEngine.MonoBehaviour
        {
            public readonly Queue<Action> pending = new Queue<Action>();

            void Update()
            {
                for (int count = pending.Count; count > 0; count--)
                {
                    pending.Dequeue()();
                }
            }
        }
    }

    public static class Marketplace
    {
        /// <summary>
        /// There is no store page to open on this machine.
        /// </summary>
        public static void LaunchRateTheGame()
        {
        }
    }
}
