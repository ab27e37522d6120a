/*
 * Sells, validates and awards in-app purchases, checking each store receipt with a remote receipt
 * service. InitIAP creates the backend and hooks its events, and ValidateProducts builds the
 * client product table from game variable lists and one-time sale offers, then asks the store
 * which IDs exist. A completed or restored transaction goes to VerifyAndGiveProduct, which records
 * a ReceiptInfo in PendingReceipts and starts gvsValidateReceipt. On a valid receipt that
 * coroutine awards the product and sends a consume request, and OnReceiptReceived then confirms
 * the transaction and drops the receipt. Subscription status lives in the "is_subscriber"
 * variable, and the last valid subscription receipt is kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenmetor;
using Zenmetor.IAP;
using Zenmetor.Plugins.AInAppPurchase;
using pellaNo;
using Objects = pellaNo.Objects;
using SimpleJSON;

/// <summary>
/// Only the first instance to run Awake is stored as Instance, so every static lookup through
/// Instance reaches that one component.
/// </summary>
public class StarIAPValidator : MonoBehaviour
{
    /// <summary>
    /// Set by InitIAP and cleared by HandleProductsValidated, so a second InitIAP call made while
    /// the first validation is still outstanding returns at once.
    /// </summary>
    private bool isInitializing;
    /// <summary>
    /// Becomes true only in HandleProductsValidated, after the backend has been started.
    /// ValidatePendingReceipts keeps looping only while it stays true.
    /// </summary>
    private bool initialized;
    /// <summary>
    /// Store-validated products keyed by product identifier. This is null until ValidateProducts
    /// replaces it with an empty dictionary, and HandleProductsValidated then fills it, ignoring
    /// identifiers it already holds.
    /// </summary>
    private Dictionary<string, Product> valid_products;
    /// <summary>
    /// Product data built from game data, keyed by the same product IDs that are sent to the store.
    /// It is rebuilt from empty on each ValidateProducts call.
    /// </summary>
    private Dictionary<string, iapProductData> client_products;
    /// <summary>
    /// One-shot completion callback for the purchase started by AttemptPurchase. CallOnIAPProcessed
    /// invokes it and clears it.
    /// </summary>
    private Action<bool> onIAPProcessed;
    /// <summary>
    /// Reset by RestorePurchases and set by HandleRestoredTransaction. HandleFinishedRestoring
    /// reads it to choose between the "restored" and "nothing to restore" dialogs.
    /// </summary>
    private bool productWasRestored;
    /// <summary>
    /// Shared by every validation coroutine. gvsValidateReceipt sets it at start and clears it on
    /// each exit path, and ValidatePendingReceipts polls it to avoid starting retries while a
    /// request is running. It is a single flag, not a count.
    /// </summary>
    private static bool validationInProcess;

    /// <summary>
    /// A store receipt waiting for server validation. ValidateIapReceipt starts a request only
    /// while Responses equals ValidationAttempts and raises ValidationAttempts when it does. A new
    /// receipt therefore goes from 0/0 to 1/0 and is skipped until OnReceiptReceived lowers the
    /// attempts again after a send failure. Within this class Responses is only read.
    /// </summary>
    public class ReceiptInfo
    {
        public string Receipt = string.Empty;
        public string ProductID = string.Empty;
        public string TransactionID = string.Empty;
        public int ValidationAttempts;
        public int Responses;
        public bool WasRestoredPurchase;

        /// <summary>
        /// Leaves every string empty and both counters at zero.
        /// </summary>
        public ReceiptInfo()
        {
        }

        public ReceiptInfo(string receipt, string productID, string transactionID, bool wasRestoredPurchase)
        {
            this.Receipt = receipt;
            this.ProductID = productID;
            this.TransactionID = transactionID;
            this.ValidationAttempts = 0;
            this.Responses = 0;
            this.WasRestoredPurchase = wasRestoredPurchase;
        }

        public override string ToString()
        {
            return String.Format("[ReceiptInfo]{productID={0}, validationAttempts={1}, responses={2}, transactionID={3}, wasRestoredPurchase={4}",
                                 new object[] { this.ProductID, this.ValidationAttempts, this.Responses, this.TransactionID, this.WasRestoredPurchase });
        }

    }

    private static StarIAPValidator _instance;
    /// <summary>
    /// Receipts stored for validation and not yet finalized. Entries are added by
    /// VerifyAndGiveProduct and removed by TransactionID in RemovePendingReceiptInfo. While a
    /// product has an entry here, AttemptPurchase and HandleTransactionCompleted refuse a second
    /// purchase of that product.
    /// </summary>
    public List<StarIAPValidator.ReceiptInfo> PendingReceipts = new List<StarIAPValidator.ReceiptInfo>();
    /// <summary>
    /// True from AttemptPurchase or RestorePurchases until a completion, cancel, failure or
    /// end-of-restore handler clears it. The received and failed dialogs are shown only while it is
    /// set.
    /// </summary>
    public bool IAPTransactionProcessing { get; private set; }
    /// <summary>
    /// Set during a restore so that VerifyAndGiveProduct does not show a "received" dialog for each
    /// restored item.
    /// </summary>
    public bool SupressIAPSuccessPopup { get; set; }
    /// <summary>
    /// Backend assigned by InitIAP. AddEventHandlers subscribes to its validation events, and
    /// OnDisable stops its processing.
    /// </summary>
    public IIAP iap;

    /// <summary>
    /// Path pieces joined by the request builders. For example, a non-subscription validation URL
    /// is baseURL + validate_path + storeID + gameID.
    /// </summary>
    public static readonly string validate_path = "gvs/v2/receipt/validate/";
    public static readonly string consume_path = "gvs/v2/receipt/consume/";
    public static readonly string validate_sub_path = "/v2/subscription/validate/game/";
    public static readonly string consume_sub_path = "/v2/subscription/consume/game/";
    public static readonly string storeID = "googleplay/";
    public static readonly string gameID = "YOUR_GAME_ID";
    public static readonly string analyticsEnvironment = "PROD";
    public static readonly string receiptEnvironment = "PROD";
    public static readonly string analyticsGameID = "YOUR_ANALYTICS_GAME_ID";
    public static readonly string baseURL = "https://receipts.example/";
    public static readonly string subscriptionBaseURL = "https://subscriptions.example/";

    /// <summary>
    /// Product ID used by ValidateSubscriber. ValidateIapReceipt instead treats any product ID
    /// containing "sub" as a subscription.
    /// </summary>
    public const string subscriptionProductID = "com.example.app.sub.raps1mth";

    /// <summary>
    /// Describes one validation attempt and builds the POST requests for it. Every field is set in
    /// the constructor, and the request builders read them without changing them.
    /// </summary>
    public class ReceiptValidationRequestEvent
    {
        public string ProductId;
        public string Receipt;
        public string StoreTransactionID;
        public iapProductData productData;
        public bool IsRetry;
        public bool WasRestoredPurchase;
        public bool IsSubscription;

        public ReceiptValidationRequestEvent(string productID, string receipt, string store_transaction_id, iapProductData product_data, bool is_retry, bool was_restored_purchase, bool is_subscription)
        {
            ProductId = productID;
            Receipt = receipt;
            StoreTransactionID = store_transaction_id;
            productData = product_data;
            IsRetry = is_retry;
            WasRestoredPurchase = was_restored_purchase;
            IsSubscription = is_subscription;
        }

        /// <summary>
        /// Picks the purchase or subscription validation URL, serializes the JSON body with the
        /// platform default encoding, and passes headers that include a nonce. Supplying a body
        /// makes the WWW request a POST.
        /// </summary>
        public WWW CreateValidationRequest()
        {
            string requestURL = string.Empty;
            if (!IsSubscription)
            {
                // validate for regular purchase flow.
                requestURL = StarIAPValidator.baseURL + StarIAPValidator.validate_path + StarIAPValidator.storeID + StarIAPValidator.gameID;
            }
            else
            {
                // validate for subscription flow.
                requestURL = StarIAPValidator.subscriptionBaseURL + StarIAPValidator.validate_sub_path + StarIAPValidator.gameID + "/store/googleplay";
            }
            JSONClass requestBody = this.createGoogleIapRequestBody();
            WWW returnRequest = new WWW(requestURL, System.Text.Encoding.Default.GetBytes(requestBody.ToString()), this.createValidationHeader());
            return returnRequest;
        }

        /// <summary>
        /// Sends the same body as validation. For subscriptions, StoreTransactionID is appended to
        /// the URL path, so the request needs a transaction ID to address the consume call.
        /// </summary>
        public WWW CreateConsumeRequest()
        {
            string requestURL = string.Empty;
            if (!IsSubscription)
            {
                requestURL = StarIAPValidator.baseURL + StarIAPValidator.consume_path + storeID + gameID;
            }
            else
            {
                requestURL = StarIAPValidator.subscriptionBaseURL + StarIAPValidator.consume_sub_path + gameID + "/store/googleplay/" + this.StoreTransactionID;
            }
            JSONClass requestBody = this.createGoogleIapRequestBody();
            WWW returnRequest = new WWW(requestURL, System.Text.Encoding.Default.GetBytes(requestBody.ToString()), this.createValidationHeader());
            return returnRequest;
        }

        /// <summary>
        /// Alternative body layout carrying the receipt at top level. For non-subscriptions it also
        /// carries transactionId and productId, and any null field is left out. Price and currency
        /// come from productData's associated product.
        /// </summary>
        private JSONClass createAppstoreIapRequestBody()
        {
            JSONClass body = new JSONClass();
            if (this.Receipt != null)
                body.Add("receipt", new JSONData(this.Receipt));
            if (!IsSubscription)
            {
                if (this.StoreTransactionID != null)
                    body.Add("transactionId", new JSONData(this.StoreTransactionID));
                if (this.ProductId != null)
                    body.Add("productId", new JSONData(this.ProductId));
            }
            Zenmetor.IAP.Product associatedProduct = this.productData.getAssociatedProduct();
            body.Add("analyticsData", this.createAnalyticsDataV2(StarIAPValidator.analyticsEnvironment, StarIAPValidator.receiptEnvironment, StarIAPValidator.analyticsGameID, associatedProduct.currencyCode, associatedProduct.price, null));
            body.Add("identifier", this.createIapIdentifierV2());
            return body;
        }

        /// <summary>
        /// For a normal purchase the receipt string must itself parse as a JSON object, and the
        /// analytics and identifier entries are added into it. A subscription receipt is nested
        /// under "receiptJson" instead. Price and currency are read from AIAPManager's
        /// ValidProducts, so ProductId must be a key there or the indexer throws.
        /// </summary>
        private JSONClass createGoogleIapRequestBody()
        {
            JSONClass body;
            if (!IsSubscription)
            {
                body = JSON.Parse(this.Receipt).AsObject;
            }
            else
            {
                body = new JSONClass();
                if (this.Receipt != null)
                    body.Add("receiptJson", JSON.Parse(this.Receipt).AsObject);
            }
            body.Add("analyticsData", this.createAnalyticsDataV2(StarIAPValidator.analyticsEnvironment, StarIAPValidator.receiptEnvironment, StarIAPValidator.analyticsGameID, AIAPManager.Instance.ValidProducts[this.ProductId].CurrencyCode, AIAPManager.Instance.ValidProducts[this.ProductId].PriceValue.Value, null));
            body.Add("identifier", this.createIapIdentifierV2());
            return body;
        }

        /// <summary>
        /// Produces an object of the form {"type": type, "value": value}.
        /// </summary>
        private JSONClass createIapAttribute(string type, string value)
        {
            return new JSONClass() { { "type", new JSONData(type) }, { "value", new JSONData(value) } };
        }

        /// <summary>
        /// Adds the device attribute only when analytics exists, and the user attribute only when
        /// the network proxy exists and its ID is non-null. With neither present the result is an
        /// empty object.
        /// </summary>
        private JSONClass createIapIdentifierV2()
        {
            JSONClass body = new JSONClass();
            if (StarAnalytics.analytics != null)
                body.Add("deviceAttribute", this.createIapAttribute("IMEI", StarAnalytics.analytics.GetAnalyticsDeviceIdentifier()));
            if (NetworkUserProxy.Instance == null)
                return body;
            if (NetworkUserProxy.Instance.ZenmetorId != null)
                body.Add("userAttribute", this.createIapAttribute("GLUID", NetworkUserProxy.Instance.ZenmetorId));
            return body;
        }

        /// <summary>
        /// The decimal price is narrowed to float before it is written, so a price of 8.97 is sent
        /// as the nearest float, about 8.9700003. Both callers pass null client data, so
        /// "analyticsClientData" is left out.
        /// </summary>
        private JSONClass createAnalyticsDataV2(string analyticsEnvironment, string receiptEnvironment, string analyticsGameId, string localCurrencyCode, decimal localCurrencyAmt, JSONNode analyticsClientData)
        {
            JSONClass body = new JSONClass();
            body.Add("analyticsEnvironment", new JSONData(analyticsEnvironment));
            body.Add("receiptEnvironment", new JSONData(receiptEnvironment));
            body.Add("analyticsGameId", new JSONData(analyticsGameId));
            body.Add("localCurrencyCode", new JSONData(localCurrencyCode));
            float localCurrencyAmtFloat = (float)localCurrencyAmt;
            body.Add("localCurrencyAmount", new JSONData(localCurrencyAmtFloat));
            if (analyticsClientData != null)
                body.Add("analyticsClientData", analyticsClientData);
            return body;
        }

        /// <summary>
        /// Hashes the whole receipt string, so repeat requests for the same receipt carry the same
        /// nonce.
        /// </summary>
        private string getUniqueTransactionID()
        {
            return gtHelpers.Hash(this.Receipt).ToString();
        }

        private Dictionary<string, string> createValidationHeader()
        {
            Dictionary<string, string> headers = new Dictionary<string, string> { { "nonce", this.getUniqueTransactionID() }, { "CONTENT-TYPE", "application/json" } };
            return headers;
        }
    }

    /// <summary>
    /// Localization keys. Each is turned into display text through gtVariableTable.GetString before
    /// being shown in a dialog.
    /// </summary>
    private class LocKeys
    {
        public static readonly string IAPProcessingHeader = "iap_processingtitle";
        public static readonly string IAPProcessingBody = "iap_processingbody";
        public static readonly string ReceivedIAPHeader = "iap_receivedtitle";
        public static readonly string ReceivedIAPBody = "iap_receivedbody";
        public static readonly string AlreadyValidating = "iap_alreadyvalidating";
        public static readonly string Cancelled = "iap_cancelled";
        public static readonly string Failed = "iap_failed";
        public static readonly string FailedAndAbort = "iap_failedandabort";
        public static readonly string FailedToReachNetwork = "iap_failedtoreachnetwork";
        public static readonly string FailedTransaction = "iap_failedtransaction";
        public static readonly string Success = "iap_success";
        public static readonly string AttemptingToRestoreHeader = "iap_attemptingtorestoretitle";
        public static readonly string AttemptingToRestoreBody = "iap_attemptingtorestorebody";
        public static readonly string RestoreSuccessfulHeader = "iap_restoresuccessfultitle";
        public static readonly string RestoreSuccessfulBody = "iap_restoresuccessfulbody";
        public static readonly string NothingToRestoreHeader = "iap_nothingtorestoretitle";
        public static readonly string NothingToRestoreBody = "iap_nothingtorestorebody";
        public static readonly string WaitButtonText = "iap_pleasewaitbutton";
    }

    /// <summary>
    /// Parsed result of one validation request, later updated with the consume response.
    /// </summary>
    public class ReceiptReceivedEvent
    {
        public bool Successful;
        public bool isConsumed;
        public string productID;
        public string storeStatus;
        public string validationURL;
        public string errorCode;
        public string errorDesc;
        public string originalCurrencyCode;
        public double originalCurrencyAmount;
        public string convertedCurrencyCode;
        public double convertedCurrencyAmount;

        /// <summary>
        /// An empty WWW error means the body is parsed. Subscription responses use the key
        /// "validationURL" rather than "validationUrl" and carry no productId or isConsumed. On an
        /// error the fields are cleared, UnableToSend is true when the request reports zero
        /// progress, and Result is taken from any errorCode in the error body.
        /// </summary>
        public ReceiptReceivedEvent(WWW returnedRequest, string transaction_id, bool isSubscription)
        {
            this.StoreTransactionID = transaction_id;
            if (string.IsNullOrEmpty(returnedRequest.error))
            {
                JSONClass body = JSON.Parse(returnedRequest.text).AsObject;
                this.Successful = body["receiptValid"].AsBool;
                if (!isSubscription)
                {
                    this.isConsumed = body["isConsumed"].AsBool;
                    this.productID = ((JSONData) body["productId"]).Value;
                    this.validationURL = ((JSONData) body["validationUrl"]).Value;
                }
                else
                {
                    this.validationURL = ((JSONData) body["validationURL"]).Value;
                }
                // Result becomes "no error" when the response has no errorCode key.
                // gvsValidateReceipt compares it against specific codes.
                if (body.ContainsKey("errorCode"))
                    this.Result = body["errorCode"].ToString();
                else
                    this.Result = "no error";
                this.storeStatus = body["storeStatus"].Value;
                bool containsCurrencyValues = false;
                // Currency values are read only when "currency" holds a JSON object. A missing
                // key, null or a non-object value leaves all four currency fields at their
                // defaults.
                if (body.ContainsKey("currency"))
                {
                    if (body["currency"] == null)
                        containsCurrencyValues = false;
                    else if (body["currency"] is JSONClass)
                        containsCurrencyValues = true;
                    else
                        containsCurrencyValues = false;
                }
                JSONClass currencyValues = null;
                if (containsCurrencyValues)
                    currencyValues = (JSONClass) body["currency"].AsObject;
                if (currencyValues != null)
                {
                    this.originalCurrencyCode = ((JSONData) currencyValues["originalCurrencyCode"]).Value;
                    this.originalCurrencyAmount = currencyValues["originalCurrencyAmount"].AsDouble;
                    this.convertedCurrencyCode = ((JSONData) currencyValues["convertedToCurrencyCode"]).Value;
                    this.convertedCurrencyAmount = currencyValues["convertedToCurrencyAmount"].AsDouble;
                }
                this.UnableToSend = false;
            }
            else
            {
                this.Successful = false;
                this.isConsumed = false;
                this.productID = string.Empty;
                this.storeStatus = string.Empty;
                this.validationURL = string.Empty;
                this.errorCode = returnedRequest.error;
                this.errorDesc = returnedRequest.text;
                this.UnableToSend = returnedRequest.progress == 0;
                if (returnedRequest.text != null)
                {
                    JSONClass body = (JSONClass) JSON.Parse(returnedRequest.text);
                    if (body != null)
                    {
                        JSONNode errorNode = body["errorCode"];
                        if (errorNode != null)
                            Result = ((JSONData) errorNode).Value;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after a successful validation. On a transport error it sets Successful to false and
        /// UnableToSend to true, which makes OnReceiptReceived lower ValidationAttempts and keep
        /// the receipt pending. Otherwise Result and errorCode take the consume response's
        /// errorCode.
        /// </summary>
        public void UpdateWithConsumeResponse(WWW consumeRequest)
        {
            JSONClass body = (JSONClass) JSON.Parse(consumeRequest.text);
            if (string.IsNullOrEmpty(consumeRequest.error))
            {
                this.UnableToSend = false;
                this.Result = (string) body["errorCode"];
                this.errorCode = Result;
                this.errorDesc = (string) body["errorDescription"];
            }
            else
            {
                this.Successful = false;
                this.UnableToSend = true;
                this.Result = (string) body["errorCode"];
            }
        }

        public string StoreTransactionID { get; set; }
        public string Result { get; set; }
        public bool WasRestoredPurchase { get; set; }
        public bool UnableToSend { get; set; }
    }

    public static StarIAPValidator Instance
    {
        get { return (StarIAPValidator._instance); }
    }

    /// <summary>
    /// The first instance claims the static slot. Later instances leave Instance unchanged.
    /// </summary>
    void Awake()
    {
        if ((StarIAPValidator._instance == null))
        {
            StarIAPValidator._instance = this;
            return;
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnEnable()
    {

    }
    
    /// <summary>
    /// Stops backend processing whenever this component is disabled, if a backend has been created.
    /// </summary>
    void OnDisable()
    {
        if(this.iap != null)
           this.iap.StopProcessing();
    }

    public Dictionary<string, Zenmetor.IAP.Product> validProducts
    {
        get
        {
            return this.valid_products;
        }
    }

    public Dictionary<string, iapProductData> clientProducts
    {
        get
        {
            return this.client_products;
        }
    }

    /// <summary>
    /// True once HandleProductsValidated has recorded at least one store product. It reads
    /// validProducts, so ValidateProducts must already have run.
    /// </summary>
    public bool productsHaveBeenValidated
    {
        get
        {
            return this.validProducts.Count > 0;
        }
    }

    /// <summary>
    /// Subscriber status is the game variable "is_subscriber" equal to 1. Any other value counts as
    /// not subscribed.
    /// </summary>
    public bool isSubscriber()
    {
        return gtVariableTable.GetValue("is_subscriber") == 1;
    }

    /// <summary>
    /// Coroutine that revalidates a remembered subscription. It does nothing unless the player is
    /// flagged as subscriber and the subscription product is in client_products. It posts the
    /// receipt saved in PlayerPrefs and, on any unsuccessful result, including a request that
    /// failed to send, clears the flag and sends the cancel event. An exception while building or
    /// parsing stops it with no change.
    /// </summary>
    public IEnumerator ValidateSubscriber()
    {
        if (gtVariableTable.GetValue("is_subscriber") != 1)
            yield break;

        iapProductData subProductData = getClientProductData(subscriptionProductID);
        if (subProductData == null)
        {
            yield break;
        }

        string receipt = PlayerPrefs.GetString("sub_receipt");

        // Built with a null transaction ID, marked as restored and as a subscription. This path
        // only validates and never consumes.
        ReceiptValidationRequestEvent validateSub = new ReceiptValidationRequestEvent(subscriptionProductID, receipt, null, subProductData, false, true, true);
        WWW validationRequest = null;
        try
        {
            validationRequest = validateSub.CreateValidationRequest();
        }
        catch (Exception)
        {
            yield break;
        }
        yield return validationRequest;
        ReceiptReceivedEvent receivedEvt = null;
        try
        {
            // Lifts the launch-placement suppression that HandleTransactionStarted set during a
            // store transaction.
            StarInterstitialAds.SuppressGameLaunchPlacement(false);
            receivedEvt = new ReceiptReceivedEvent(validationRequest, validateSub.StoreTransactionID, true);
        }
        catch (Exception)
        {
            yield break;
        }

        if (!receivedEvt.Successful)
        {
            if (gtVariableTable.GetValue("is_subscriber") == 1)
                StarAnalyticsEvents.RapsCancelSubscriptionEvent();
            gtVariableTable.SetValue("is_subscriber", 0);
        }
    }

    /// <summary>
    /// True only when the server config value is exactly "TRUE". Any other value, including
    /// different letter case, leaves subscriptions enabled.
    /// </summary>
    public bool DisableSubscriptions()
    {
        if (StarServerEndpoint.GetServerConfigValue("DISABLE_SUBS") == "TRUE")
            return true;

        return false;
    }

    /// <summary>
    /// The order matters: the backend must exist before AddEventHandlers subscribes to its events,
    /// and handlers must be attached before ValidateProducts asks the backend to validate, so the
    /// result reaches HandleProductsValidated.
    /// </summary>
    public void InitIAP()
    {
        if (this.initialized || this.isInitializing)
        {
            return;
        }
        this.isInitializing = true;
        this.iap = new IAPDummy();
        this.AddEventHandlers();
        ValidateProducts();
    }   

    /// <summary>
    /// False before products are validated or when the list is empty, otherwise true when the store
    /// returned that identifier.
    /// </summary>
    public bool productIsValid(string clientProductId)
    {
        if (this.valid_products == null || this.valid_products.Count == 0)
        {
            return false;
        }
        return this.valid_products.ContainsKey(clientProductId);
    }

    /// <summary>
    /// Uses two parallel game lists, "iap_&lt;type&gt;:options" and "iap_&lt;type&gt;:iap_id". For
    /// example, with currencyType "cash" and optionName found at index 2 of "iap_cash:options",
    /// item 2 of "iap_cash:iap_id" is looked up in valid_products. The result is null if the list
    /// is missing, the option is absent, or the store did not validate the ID.
    /// </summary>
    public Product GetProductFromOptionName(string currencyType, string optionName)
    {
        string key = "iap_" + currencyType;
        int key2 = gtHelpers.Hash(key + ":iap_id");
        if (!pellaNo.gtVariableTable.ListManager.ListExists(key2))
        {
            return null;
        }
        int num = pellaNo.gtVariableTable.ListManager.Find(key + ":options", optionName);
        if (num < 0)
        {
            return null;
        }
        string itemAtIndex = pellaNo.gtVariableTable.ListManager.GetItemAtIndex(key + ":iap_id", num);
        Product result = null;
        this.valid_products.TryGetValue(itemAtIndex, out result);
        return result;
    }

    /// <summary>
    /// Prepares state for a restore. HandleRestoredTransaction and HandleFinishedRestoring read
    /// these flags as restored transactions arrive and when restoring ends.
    /// </summary>
    public void RestorePurchases()
    {
        IAPTransactionProcessing = true;
        this.SupressIAPSuccessPopup = true;
        this.productWasRestored = false;
    }

    #region IAP Transactions

    /// <summary>
    /// Rebuilds both product tables from empty, adds the premium, cash and subscription lists and
    /// then the one-time offers, and sends the collected IDs to the backend and AIAPManager. IDs
    /// must be unique across the three lists, because ValidateProductType uses Dictionary.Add,
    /// which throws on a repeat.
    /// </summary>
    public void ValidateProducts()
    {
        List<string> iapIDList = new List<string>();
        this.valid_products = new Dictionary<string, Product>();
        this.client_products = new Dictionary<string, iapProductData>();
        
        ValidateProductType("iap_prem", iapIDList);
        ValidateProductType("iap_cash", iapIDList);
        ValidateProductType("iap_sub", iapIDList);

        ValidateProductType_OneTimePurchases(iapIDList);            
        
        iap.ValidateProducts(iapIDList.ToArray());
        AIAPManager.Instance.QueryStoreItems();
    }
    
    /// <summary>
    /// Reads the parallel lists "&lt;name&gt;:iap_id" and "&lt;name&gt;:options". Entry i of
    /// options names a third list, "&lt;name&gt;:&lt;option&gt;", that holds that product's data.
    /// If "iap_cash:options"[0] is "small", the data for "iap_cash:iap_id"[0] comes from
    /// "iap_cash:small". A missing ID list adds nothing.
    /// </summary>
    private void ValidateProductType(string csvFileName, List<string> iapIDlist)
    {
        string iap_list_prefix = csvFileName + ":";
        int iap_ids_hash = gtHelpers.Hash(iap_list_prefix + "iap_id");
        if (pellaNo.gtVariableTable.ListManager.ListExists(iap_ids_hash))
        {
            pellaNo.Manager.SList iap_ids = pellaNo.gtVariableTable.ListManager.GetList(iap_ids_hash);
            pellaNo.Manager.SList keys = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(iap_list_prefix + "options"));
            for (int i = 0; i < iap_ids.numItems; i++)
            {
                this.client_products.Add(iap_ids[i], new iapProductData(pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash(iap_list_prefix + keys[i])), iap_ids[i]));
                iapIDlist.Add(iap_ids[i]);
            }
        }
    }

    /// <summary>
    /// Adds the rented offers first and the premium offers second, so when both name the same
    /// reward IAP the rented entry wins.
    /// </summary>
    private void ValidateProductType_OneTimePurchases(List<string> iapIDlist)
    {
        OfferSaleDataModel offerData_rented = new OfferSaleDataModel(true);
        List<TelrotecOneTimeSaleManager.SaleEvent.SaleRewards> productList_rented = offerData_rented.GetRewardData();
        ValidateProductType_OfferTypeSingle(iapIDlist, productList_rented, offerData_rented);

        OfferSaleDataModel offerData_premium = new OfferSaleDataModel(false);
        List<TelrotecOneTimeSaleManager.SaleEvent.SaleRewards> productList_premium = offerData_premium.GetRewardData();
        ValidateProductType_OfferTypeSingle(iapIDlist, productList_premium, offerData_premium);
    }

    /// <summary>
    /// Gives each offer a five-item option list: "ots", "real:&lt;price&gt;", "prem:0", "0", "0". A
    /// price of "8.97" yields "real:8.97", and an empty price yields "real:0". An ID already in
    /// client_products is skipped, so it is not sent to the store twice.
    /// </summary>
    private void ValidateProductType_OfferTypeSingle(List<string> iapIDlist, List<TelrotecOneTimeSaleManager.SaleEvent.SaleRewards> productList, OfferSaleDataModel offers)
    {
        for (int i = 0; i < productList.Count; i++)
        {
            List<string> optionList = new List<string>();
            pellaNo.Manager.SList optionSList = new pellaNo.Manager.SList();

            //the analytics labels/values for our sales are as follows: {ots, real:price=8.97, prem:0 coins:0}
            TelrotecOneTimeSaleManager.SaleEvent val = offers.GetSingleSaleEvent(productList[i].key);
            optionList.Add("ots");
            string priceStr = val.analytics_price;
            if (string.IsNullOrEmpty(priceStr)) { priceStr = "0"; }
            optionList.Add("real:" + priceStr);
            optionList.Add("prem:0");
            optionList.Add("0");
            optionList.Add("0");

            optionSList.items = optionList.ToArray();

            if (this.client_products.ContainsKey(productList[i].rewardIAP))
            {
                continue;
            }
            this.client_products.Add(productList[i].rewardIAP, new iapProductData(optionSList, productList[i].rewardIAP));
            iapIDlist.Add(productList[i].rewardIAP);
        }
    }

    /// <summary>
    /// Records the receipt and starts validation. The reward is given later, inside the validation
    /// coroutine, so the onComplete(true) reported here means the store transaction completed, not
    /// that the server accepted it. The received dialog appears only for a non-suppressed purchase
    /// in progress when a dialog manager exists.
    /// </summary>
    private void VerifyAndGiveProduct(string productID, int qty, string transactionID, string receipt, bool wasRestoredPurchase)
    {
        iapProductData clientProductData = this.getClientProductData(productID);
        if (Objects.gtStaticComponent<StarDialogManager>.Exists() && this.IAPTransactionProcessing && !this.SupressIAPSuccessPopup)
        {
            Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.ReceivedIAPHeader), gtVariableTable.GetString(LocKeys.ReceivedIAPBody), gtVariableTable.GetString("general_okay"), null, null, null, -1, -1f);
        }
        ReceiptInfo receiptObject = new ReceiptInfo(receipt, productID, transactionID, wasRestoredPurchase);
        // Added before ValidateIapReceipt runs, so that method's scan finds the entry by product
        // ID and does not add it a second time.
        this.PendingReceipts.Add(receiptObject);
        ValidateIapReceipt(receiptObject);

        // Restored purchases are also offered to the one-time sale manager when it exists.
        if (wasRestoredPurchase && TelrotecOneTimeSaleManager.Instance != null)
        {
            TelrotecOneTimeSaleManager.Instance.TryRestoreProduct(productID);
        }

        this.IAPTransactionProcessing = false;
        CallOnIAPProcessed(true);
    }

    /// <summary>
    /// Charges the product's cost through SpendCost, then grants its reward via onPurchaseCallback
    /// and records analytics. A product ID unknown to client_products gives nothing.
    /// </summary>
    private void AwardProduct(ReceiptReceivedEvent receiptData)
    {
        iapProductData productData = this.getClientProductData(receiptData.productID);
        if (productData != null)
        {
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(productData.cost.costName), productData.cost.costValue);
            this.onPurchaseCallback(true, receiptData.productID);
            if (StarAnalytics.exists())
            {
                //record in analytics sink event here.
                StarAnalyticsEvents.SinkEvent(productData.cost.costName, "IAPStore", receiptData.productID, "IAPStore", productData.cost.costValue, "self");
                StarAnalytics.RegisterValidPurchase(receiptData, productData);
            }
        }
    }

	
    /// <summary>
    /// Ignores a product ID that is not a string. On success it grants the reward and replays the
    /// last attempt of an open need-currency popup. The product must be in client_products, which
    /// AwardProduct has already checked.
    /// </summary>
    private void onPurchaseCallback(bool successful, object objectProductId)
    {
        if (!(objectProductId is string))
        {
            return;
        }
        string text = (string)objectProductId;
        iapProductData iapProductData = this.getClientProductData(text);
        if (successful)
        {
            StarPlayerInfo.Instance.Reward(iapProductData.reward.costName, iapProductData.reward.costValue);
            if (Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup != null)
            {
                Objects.gtStaticComponent<StarDialogManager>.Instance.m_NeedCurrencyPopup.ShowLastAttempt();
            }
        }
    }
    
    /// <summary>
    /// Checks are made in order: store-validated product, network reachability, then no pending
    /// receipt for the same product. Each refusal shows no purchase flow and calls
    /// onComplete(false) without storing it. Only after passing all three does it request the
    /// purchase, mark processing, keep onComplete for CallOnIAPProcessed, and show the processing
    /// dialog.
    /// </summary>
    public void AttemptPurchase(string productID, Action<bool> onComplete = null)
    {
        if (!this.validProducts.ContainsKey(productID))
        {
            if (onComplete != null)
                onComplete(false);
            return;
        }
        iapProductData productData = this.getClientProductData(productID);
        
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed), gtVariableTable.GetString(LocKeys.FailedToReachNetwork));
            if (onComplete != null)
                onComplete(false);
            return;
        }

        if (this.PendingReceiptContainsSameItem(productData.productId))
        {
            Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed), gtVariableTable.GetString(LocKeys.AlreadyValidating));
            if (onComplete != null)
                onComplete(false);
            return;
        }
        if (!this.initialized)
        {
            InitIAP();
        }
        AIAPManager.Instance.RequestPurchase(productID, ItemType.Product, null);
        this.IAPTransactionProcessing = true;
        this.onIAPProcessed = onComplete;
        Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.IAPProcessingHeader), gtVariableTable.GetString(LocKeys.IAPProcessingBody), null);
    }

    /// <summary>
    /// Finalizing here only removes the receipt from PendingReceipts, matched by TransactionID.
    /// </summary>
    private void FinalizeTransaction(ReceiptInfo receipt)
    {
        this.RemovePendingReceiptInfo(receipt);
    }

    /// <summary>
    /// Retry loop that runs while initialized. When no validation is running it revalidates every
    /// receipt whose counts match and then waits 60 seconds. Otherwise it polls every 5 seconds.
    /// Every receipt it passes is already in the list, so ValidateIapReceipt does not add to the
    /// list during ForEach.
    /// </summary>
    IEnumerator ValidatePendingReceipts()
    {
        while (this.initialized)
        {
            if (!StarIAPValidator.validationInProcess)
            {
                PendingReceipts.ForEach(delegate(ReceiptInfo receipt)
                {
                    if (receipt.Responses == receipt.ValidationAttempts)
                    {
                        ValidateIapReceipt(receipt);
                    }
                }
                );
                yield return new WaitForSeconds(60);
            }
            else
                yield return new WaitForSeconds(5);
        }
        yield break;
    }

    /// <summary>
    /// Returns the first pending entry whose receipt text is equal, or null.
    /// </summary>
    private ReceiptInfo GetPendingReceiptInfo(string receipt)
    {
        foreach (ReceiptInfo info in this.PendingReceipts)
        {
            if (info.Receipt == receipt)
                return info;
        }

        return null;
    }

    /// <summary>
    /// Returns the first pending entry with this transaction ID, or null when there is none.
    /// </summary>
    ReceiptInfo GetPendingReceiptFromTransaction(string transactionID)
    {
        foreach (ReceiptInfo info in this.PendingReceipts)
        {
            if (info.TransactionID == transactionID)
                return info;
        }
        return null;
    }

    /// <summary>
    /// Returns the first pending entry for this product, or null. It is used by cancel and failure
    /// handlers, which know only the product ID.
    /// </summary>
    ReceiptInfo GetPendingReceiptFromProductID(string productID)
    {
        foreach (ReceiptInfo info in this.PendingReceipts)
        {
            if (info.ProductID == productID)
                return info;
        }
        return null;
    }

    /// <summary>
    /// Reached after a consume request. When the consume could not be sent, lowering
    /// ValidationAttempts makes the counts match again, so ValidatePendingReceipts will retry the
    /// receipt. Otherwise AIAPManager is told the transaction validated, and the receipt is dropped
    /// from the pending list.
    /// </summary>
    void OnReceiptReceived(ReceiptReceivedEvent response)
    {
        if (response != null)
        {
            ReceiptInfo receipt = GetPendingReceiptFromTransaction(response.StoreTransactionID);
            if (!response.Successful && response.UnableToSend)
            {
                receipt.ValidationAttempts--;
                return;
            }

            if (receipt != null)
            {
                AIAPManager.Instance.OnValidationSuccess(receipt.TransactionID);
                FinalizeTransaction(receipt);
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// A build failure leaves validationRequest null, so the yield waits one frame and the response
    /// constructor then throws. The caught exception leaves receivedEvt null, which clears the flag
    /// and ends the coroutine.
    /// </summary>
    private IEnumerator gvsValidateReceipt(ReceiptValidationRequestEvent receiptRequestEvent)
    {
        StarIAPValidator.validationInProcess = true;
        WWW validationRequest = null;
        try {
            validationRequest = receiptRequestEvent.CreateValidationRequest();
        } catch (Exception) {
        }
        yield return validationRequest;
        ReceiptReceivedEvent receivedEvt = null;
        try {
            StarInterstitialAds.SuppressGameLaunchPlacement(false);
            receivedEvt = new ReceiptReceivedEvent(validationRequest, receiptRequestEvent.StoreTransactionID, receiptRequestEvent.IsSubscription);
        } catch (Exception) {
        }
        if (receivedEvt == null)
        {
            StarIAPValidator.validationInProcess = false;
            yield break;
        }
        // A valid subscription sets the subscriber flag and saves the receipt for
        // ValidateSubscriber. A receipt the server reports as already consumed is only finalized.
        // Otherwise the product is awarded, except for a restored subscription, and the consume
        // request is still sent.
        if (receivedEvt.Successful)
        {
            // check if this is a subscription purchase. if so update subscriber var.
            if (receiptRequestEvent.IsSubscription)
            {
                gtVariableTable.SetValue("is_subscriber", 1);
                StarAnalyticsEvents.RapsSubscriptionEvent();
                // backup the receipt to disk in case server is down when validating the subscription.
                PlayerPrefs.SetString("sub_receipt", receiptRequestEvent.Receipt);
            }
            // if we already spent on the server, we don't want to double award here.  however, we absolutely still need to send the consume request.
            if (!receivedEvt.isConsumed)
            {
                // for subscription purchases, we don't get product id back from server so use the one we already have.
                if (receiptRequestEvent.IsSubscription && String.IsNullOrEmpty(receivedEvt.productID))
                    receivedEvt.productID = receiptRequestEvent.ProductId;
                // avoid double award because restored purchases on subscription are for reinstalls anyway, so just validate the subscription.
                if (!receiptRequestEvent.IsSubscription || !receiptRequestEvent.WasRestoredPurchase)
                {
                    AwardProduct(receivedEvt);
                }
            }
            else
            {
                //receipt has already been consumed, so there is no further action necessary.
                FinalizeTransaction(GetPendingReceiptFromTransaction(receivedEvt.StoreTransactionID));
                StarIAPValidator.validationInProcess = false;
                yield break;
            }
            // The consume follows the award. Its outcome decides in OnReceiptReceived whether the
            // receipt is confirmed or kept for a retry.
            WWW consumeRequest = receiptRequestEvent.CreateConsumeRequest();
            yield return consumeRequest;
            receivedEvt.UpdateWithConsumeResponse(consumeRequest);
            OnReceiptReceived(receivedEvt);
        }
        else
        {
            // An invalid subscription clears the flag and the saved receipt. Only PLAYER_MISMATCH
            // or GAME_NOT_FOUND report failure to AIAPManager and drop the receipt; any other
            // failure leaves it in PendingReceipts. The failure dialog is shown in every case.
            if (receiptRequestEvent.IsSubscription) {
                if (gtVariableTable.GetValue("is_subscriber") == 1)
                    StarAnalyticsEvents.RapsCancelSubscriptionEvent();
                gtVariableTable.SetValue("is_subscriber", 0);
                PlayerPrefs.SetString("sub_receipt", string.Empty);
            }
            
            if (receivedEvt.Result == "PLAYER_MISMATCH" || receivedEvt.Result == "GAME_NOT_FOUND")
            {
                AIAPManager.Instance.OnValidationFailed(receivedEvt.StoreTransactionID);
                this.RemovePendingReceiptInfo(this.GetPendingReceiptFromTransaction(receiptRequestEvent.StoreTransactionID));
            }
            Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed), string.Format(gtVariableTable.GetString(LocKeys.FailedTransaction), receiptRequestEvent.productData.getAssociatedProduct().description));
        }
        StarIAPValidator.validationInProcess = false;
    }

    /// <summary>
    /// Runs only when no request is outstanding for the receipt, and raises ValidationAttempts
    /// first. It returns early if any pending entry or its product ID is null, adds the receipt if
    /// no entry shares its product ID, and passes IsRetry as true for any attempt after the first.
    /// An unknown product starts nothing.
    /// </summary>
    void ValidateIapReceipt(ReceiptInfo receipt)
    {
        if (receipt != null && receipt.Responses == receipt.ValidationAttempts)
        {
            receipt.ValidationAttempts++;
            if (this.PendingReceipts == null)
            {
                return;
            }
            if (receipt.ProductID == null)
            {
                return;
            }
            bool contains = false;
            for (int i = 0; i < this.PendingReceipts.Count; ++i)
            {
                if (this.PendingReceipts[i] == null)
                {
                    return;
                }
                if (this.PendingReceipts[i].ProductID == null)
                {
                    return;
                }
                if (this.PendingReceipts[i].ProductID == receipt.ProductID)
                {
                    contains = true;
                    break;
                }
            }
            if (!contains)
            {
                PendingReceipts.Add(receipt);
            }
            iapProductData iapProduct = this.getClientProductData(receipt.ProductID);
            if (iapProduct != null)
            {
                try
                {
                    ReceiptValidationRequestEvent receiptRequestEvent = new ReceiptValidationRequestEvent(receipt.ProductID, receipt.Receipt, receipt.TransactionID, iapProduct, receipt.ValidationAttempts != 1, receipt.WasRestoredPurchase, receipt.ProductID.Contains("sub"));
                    StartCoroutine(gvsValidateReceipt(receiptRequestEvent));
                }
                catch (Exception ex)
                {
                    // Any exception while building the request or starting the coroutine is shown
                    // to the player in a dialog rather than thrown.
                    Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog("EXCEPTION CAUGHT!", "IAP Validator caught an exception: " + ex.Message + "\n Check the console log for a stack trace. " 
                        + "Ignoring this exception means all future behavior is undefined, so please relaunch the game after saving the log.", "Okay");
                }
            }
        }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Attaches backend validation handlers and AIAPManager transaction handlers. The backend must
    /// already be set.
    /// </summary>
    private void AddEventHandlers()
    {
        this.iap.onProductsValidated += this.HandleProductsValidated;
        this.iap.onProductsValidationFailed += this.HandleProductsValidationFailed;
        AIAPManager.Instance.onTransactionStarted += this.HandleTransactionStarted;
        AIAPManager.Instance.onTransactionCompleted += this.HandleTransactionCompleted;
        AIAPManager.Instance.onTransactionFailed += this.HandleFailedTransaction;
        AIAPManager.Instance.onTransactionCancelled += this.HandleCancelledTransaction;
        AIAPManager.Instance.onTransactionRestored += this.HandleRestoredTransaction;
        AIAPManager.Instance.onFinishedRestoring += this.HandleFinishedRestoring;
    }

    /// <summary>
    /// Mirrors AddEventHandlers exactly, so each handler it attached is detached.
    /// </summary>
    private void RemoveEventHandlers()
    {
        this.iap.onProductsValidated -= this.HandleProductsValidated;
        this.iap.onProductsValidationFailed -= this.HandleProductsValidationFailed;
        AIAPManager.Instance.onTransactionStarted -= this.HandleTransactionStarted;
        AIAPManager.Instance.onTransactionCompleted -= this.HandleTransactionCompleted;
        AIAPManager.Instance.onTransactionFailed -= this.HandleFailedTransaction;
        AIAPManager.Instance.onTransactionCancelled -= this.HandleCancelledTransaction;
        AIAPManager.Instance.onTransactionRestored -= this.HandleRestoredTransaction;
        AIAPManager.Instance.onFinishedRestoring -= this.HandleFinishedRestoring;
    }

    /// <summary>
    /// Merges the validated products, keeping the first entry per identifier. On the first call it
    /// starts the backend and marks initialization done. If the store scene is loaded, it reloads
    /// the current tab of the TypePanel controller so prices appear.
    /// </summary>
    private void HandleProductsValidated(bool productsListChanged)
    {
        foreach (IIAPProduct current in this.iap.GetValidatedProducts())
        {
            Product product = current as Product;
            if (!this.valid_products.ContainsKey(product.productIdentifier))
            {
                this.valid_products.Add(product.productIdentifier, product);
            }
        }
        if (!this.initialized)
        {
            this.iap.StartProcessing();
            this.initialized = true;
            this.isInitializing = false;
        }
        if (Application.loadedLevelName == "iap_store")
        {
            GameObject gameObject = GameObject.Find("TypePanel");
            if (gameObject != null)
            {
                StarIAPTabController component = gameObject.GetComponent<StarIAPTabController>();
                if (component != null)
                {
                    component.LoadContextTab();
                }
            }
        }
    }

    private void HandleProductsValidationFailed(string errorMsg, int errorCode)
    {
    }

    /// <summary>
    /// Suppresses the launch placement while a transaction runs. The cancel, fail and validation
    /// paths lift it again.
    /// </summary>
    private void HandleTransactionStarted(string productID)
    {
        StarInterstitialAds.SuppressGameLaunchPlacement(true);
    }

    /// <summary>
    /// Restored transactions take the same record-and-validate path as purchases, marked as
    /// restored so that a restored subscription is not awarded again.
    /// </summary>
    private void HandleRestoredTransaction(string productID, int qty, string transactionID, string receipt)
    {
        this.productWasRestored = true;
        this.VerifyAndGiveProduct(productID, qty, transactionID, receipt, true);
    }

    /// <summary>
    /// Ends a restore by clearing both flags and replacing the current dialog with a success or
    /// nothing-to-restore message, chosen by productWasRestored.
    /// </summary>
    private void HandleFinishedRestoring()
    {
        this.IAPTransactionProcessing = false;
        this.SupressIAPSuccessPopup = false;
        Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
        if (this.productWasRestored)
        {
            Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.RestoreSuccessfulHeader), gtVariableTable.GetString(LocKeys.RestoreSuccessfulBody), gtVariableTable.GetString("general_okay"), null, null, null, -1, -1f);
        }
        else
        {
            Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.NothingToRestoreHeader), gtVariableTable.GetString(LocKeys.NothingToRestoreBody), gtVariableTable.GetString("general_okay"), null, null, null, -1, -1f);
        }
    }

    /// <summary>
    /// Clears the same flags as a normal finish and shows the Failed text as both title and body.
    /// </summary>
    private void HandleFinishedRestoringWithError(string errorMsg, int errorId)
    {
        this.IAPTransactionProcessing = false;
        this.SupressIAPSuccessPopup = false;
        Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
        Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.Failed), gtVariableTable.GetString(LocKeys.Failed), gtVariableTable.GetString("general_okay"), null, null, null, -1, -1f);
    }

    /// <summary>
    /// When a receipt for the same product is still pending, the new transaction is not recorded
    /// and the callback receives false.
    /// </summary>
    private void HandleTransactionCompleted(string productID, int qty, string transactionID, string receipt)
    {
        if (this.PendingReceiptContainsSameItem(productID))
        {
            this.CallOnIAPProcessed(false);
        }
        else
        {
            this.VerifyAndGiveProduct(productID, qty, transactionID, receipt, false);
        }
    }

    private void HandleDeferredTransaction(string productID)
    {
    }

    /// <summary>
    /// Clears processing and reports false, finalizes any pending receipt for the product, lifts
    /// the placement suppression and shows the cancel dialog. Analytics runs only for a known
    /// product, and it reads the reward name through clientProducts.
    /// </summary>
    private void HandleCancelledTransaction(string productID)
    {
        this.IAPTransactionProcessing = false;
        this.CallOnIAPProcessed(false);
        ReceiptInfo pendingReceiptFromProductID = GetPendingReceiptFromProductID(productID);
        if (pendingReceiptFromProductID != null)
        {
            FinalizeTransaction(pendingReceiptFromProductID);
        }
        StarInterstitialAds.SuppressGameLaunchPlacement(false);
        Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(gtVariableTable.GetString(LocKeys.Failed), gtVariableTable.GetString(LocKeys.Cancelled));
        iapProductData clientProductData = this.getClientProductData(productID);
        if (clientProductData != null)
        {
            StarInterstitialAds.SendPlacement_iapCancelled();
            if (StarAnalytics.exists())
            {
                StarAnalyticsEvents.IAPCancelClickedEvent(string.Empty, productID, StarIAPValidator.Instance.clientProducts[productID].reward.costName, clientProductData.cost.costValue);
            }
        }
    }

    /// <summary>
    /// Finalizes any pending receipt for the product. It names the product in the dialog by its
    /// store title, or by its ID when the store has no entry. The dialog appears only if a purchase
    /// was in progress. The analytics call indexes clientProducts directly, so it expects a known
    /// product.
    /// </summary>
    private void HandleFailedTransaction(string productID, string message, int errorCode)
    {
        PlayHavenInterface.SendIapTrackingRequest (productID, PlayHavenInterface.PurchaseResult.Error);
        ReceiptInfo pendingReceiptFromProductID = this.GetPendingReceiptFromProductID(productID);
        if (pendingReceiptFromProductID != null) {
            this.FinalizeTransaction (pendingReceiptFromProductID);
        }
        iapProductData clientProductData = this.getClientProductData(productID);
        Zenmetor.IAP.Product serverValidatedProductData = null;
        if (clientProductData != null) {
            serverValidatedProductData = this.getServerValidatedProductData (productID);
        }
        if (this.IAPTransactionProcessing) {
            string titleReferenceStr;
            if (serverValidatedProductData != null) {
                titleReferenceStr = serverValidatedProductData.title;
            } else {
                titleReferenceStr = productID;
            }
            string localizedMsg = string.Format(gtVariableTable.GetString(LocKeys.FailedTransaction), titleReferenceStr);
            Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(gtVariableTable.GetString(LocKeys.Failed), localizedMsg, gtVariableTable.GetString("general_okay"), null, null, null, -1, -1f);
        }
        this.IAPTransactionProcessing = false;
        this.CallOnIAPProcessed(false);
        StarInterstitialAds.SuppressGameLaunchPlacement(false);
        if (StarAnalytics.exists())
        {
            StarAnalyticsEvents.IAPFailEvent("store", productID, StarIAPValidator.Instance.clientProducts[productID].reward.costName, errorCode.ToString(), clientProductData.cost.costValue);
        }
    }

    /// <summary>
    /// Matches on product ID only and skips null entries, so any pending transaction for the
    /// product counts.
    /// </summary>
    private bool PendingReceiptContainsSameItem(string productID)
    {
        foreach (ReceiptInfo info in this.PendingReceipts)
        {
            if (info != null && info.ProductID == productID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes only the first entry with a matching TransactionID. A null receipt is ignored.
    /// </summary>
    private void RemovePendingReceiptInfo(ReceiptInfo receipt)
    {
        if (receipt == null)
        {
            return;
        }
        for (int i = 0; i < this.PendingReceipts.Count; i++)
        {
            if (this.PendingReceipts[i] != null && this.PendingReceipts[i].TransactionID == receipt.TransactionID)
            {
                this.PendingReceipts.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// The field is cleared before the callback runs, so the callback fires at most once, and one
    /// that starts a new purchase can store a fresh callback without it being erased.
    /// </summary>
    private void CallOnIAPProcessed(bool result)
    {
        if (this.onIAPProcessed != null)
        {
            Action<bool> action = this.onIAPProcessed;
            this.onIAPProcessed = null;
            action(result);
        }
    }

    #endregion

    #region Static methods

    bool ConnectedToGameServer()
    {
        return true;
    }

    /// <summary>
    /// Null when the store did not validate the ID. valid_products must already exist.
    /// </summary>
    private Product getServerValidatedProductData(string productID)
    {
        Product product = null;
        this.valid_products.TryGetValue(productID, out product);
        return product;
    }

    /// <summary>
    /// Null for an empty ID, before ValidateProducts has run, or for an ID not in the client table.
    /// </summary>
    private iapProductData getClientProductData(string productID)
    {
        iapProductData temp_data = null;
        if (string.IsNullOrEmpty(productID))
        {
            return null;
        }
        if (this.client_products == null)
        {
            return null;
        }
        this.client_products.TryGetValue(productID, out temp_data);
        return temp_data;
    }

    #endregion
}
