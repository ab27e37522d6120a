// Stands in for the store billing plug-in (namespace Zenmetor.Plugins.AInAppPurchase). There is no
// store on this machine: billing answers unpaid. Nothing is owned, store items come back with an
// error and no items, and every purchase request fails. Only a test's own call (SetPaid) makes the
// store list one item and answer its next purchase with a receipt, which the game then validates.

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
        /// Raised only for a purchase that a test's SetPaid marked paid: nothing else is bought or
        /// owned.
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

        /// <summary>
        /// For a test only: the store lists the item at the given price and answers its next
        /// purchase request with a receipt of the given type, as a store does once paid.
        /// </summary>
        public static void SetPaid(string sku, ItemType type, decimal priceValue, string currencyCode)
        {
            paid[sku] = new KeyValuePair<ItemType, ItemDescription>(type, new ItemDescription { Sku = sku, Price = priceValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + currencyCode, PriceValue = priceValue, CurrencyCode = currencyCode });
        }

        static readonly Dictionary<string, KeyValuePair<ItemType, ItemDescription>> paid = new Dictionary<string, KeyValuePair<ItemType, ItemDescription>>();

        static int orders;

        public static void QueryStoreItems(IList<string> skus)
        {
            List<ItemDescription> listed = new List<ItemDescription>();
            foreach (string sku in skus)
            {
                if (paid.ContainsKey(sku))
                {
                    listed.Add(paid[sku].Value);
                }
            }
            Answer(() =>
            {
                if (StoreItemsReceived != null)
                {
                    StoreItemsReceived(null, new StoreItemsReceivedEventArgs { Status = listed.Count > 0 ? ResponseStatus.ResultOk : ResponseStatus.ResultBillingUnavailable, Items = listed });
                }
            });
        }

        public static void RequestPurchase(string sku, ItemType itemType, string developerPayload)
        {
            KeyValuePair<ItemType, ItemDescription> item;
            if (paid.TryGetValue(sku, out item))
            {
                paid.Remove(sku);
                string token = "order." + (++orders) + "." + DateTime.UtcNow.Ticks;
                Receipt receipt = new Receipt
                {
                    Sku = sku,
                    Type = item.Key,
                    Token = token,
                    Data = "{\"orderId\":\"" + token + "\",\"productId\":\"" + sku + "\",\"purchaseTime\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",\"purchaseState\":0,\"purchaseToken\":\"" + token + "\",\"developerPayload\":\"" + (developerPayload ?? string.Empty).Replace("\"", "\\\"") + "\"}"
                };
                Answer(() =>
                {
                    if (ReceiptReceived != null)
                    {
                        ReceiptReceived(null, new ReceiptReceivedEventArgs { Sku = sku, Receipt = receipt, Status = ResponseStatus.ResultOk, ResponseOrigin = ResponseOrigin.OriginPurchase });
                    }
                });
                return;
            }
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
