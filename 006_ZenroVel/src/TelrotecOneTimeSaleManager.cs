/*
 * Decides which one-time sale offers are live for the player and pays out their rewards. GetEvents
 * takes sale definitions from OfferSaleDataModel, matches each to a persisted
 * PlayerSave.OneTimeSale record by key, filters them through the Validate methods and caches the
 * result for a second. Records are reached through the OneTimeSale wrapper, whose purchased flag
 * removes a sale for good once it is bought or dismissed. Non-IAP purchases deduct currency in
 * AttemptNonIapPurchase, while OnPackPurchaseComplete and TryRestoreProduct both reach AwardItems,
 * which clears the cache time so the next GetEvents re-filters. A separate dictionary tracks when
 * each auto popup was last shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TelrotecOneTimeSaleManager : MonoBehaviour
{
    /// <summary>
    /// Result of the last evaluation, reused by GetEvents between evaluations; stays null until
    /// server time has been set and one evaluation has run.
    /// </summary>
    List<SaleEvent> currentEvents;
    /// <summary>
    /// Rebuilt from the current m_isBoy value, so it reflects that flag only as of the last Awake
    /// or UpdateData.
    /// </summary>
    OfferSaleDataModel offerDataModel;

    /// <summary>
    /// last time the events were evaluated; they are re-evaluated at most once per second
    /// </summary>
    private DateTime lastGetEventsTime = DateTime.MinValue;

    /// <summary>
    /// Looked up on the StarGameManager singleton's GameObject on every access rather than stored;
    /// returns null when no manager exists.
    /// </summary>
    public static TelrotecOneTimeSaleManager Instance
    {
        get
        {
            StarGameManager gameManager = StarGameManager.Instance;
            return gameManager != null ? gameManager.GetComponent<TelrotecOneTimeSaleManager>() : null;
        }
    }

    void Awake()
    {
        offerDataModel = new OfferSaleDataModel(StarPlayerInfo.Instance.m_isBoy);
    }

    public void UpdateData()
    {
        offerDataModel = new OfferSaleDataModel(StarPlayerInfo.Instance.m_isBoy);
    }

    /// <summary>
    /// Lets GetEvents be run from the inspector's context menu; its Log calls report each decision
    /// when fdebug.oneTimeSales is on.
    /// </summary>
    [ContextMenu("Test")]
    public void PrintEvents()
    {
        List<SaleEvent> l = GetEvents();
        foreach (SaleEvent saleEvent in l)
        {
        }
    }

    /// <summary>
    /// Auto popups are suppressed while the active scene has exactly this name.
    /// </summary>
    bool inExcludedScene()
    {
        return SceneManager.GetActiveScene().name == "RealRaps";
    }

    /// <summary>
    /// Last auto-popup time per popup key; held in memory only, so it starts empty on every run.
    /// </summary>
    readonly Dictionary<string, DateTime> didAutoPopup = new Dictionary<string, DateTime>();

    /// <summary>
    /// True for a key never shown, or shown longer ago than the expiry. Example: shown at 12:00
    /// with a 120 minute expiry, a call at 14:00 returns false and one at 14:01 returns true. Empty
    /// keys and the excluded scene always give false.
    /// </summary>
    public bool ShouldDoAutoPopup(string key)
    {
        if (string.IsNullOrEmpty(key) || inExcludedScene())
        {
            return false;
        }
            
        if (!didAutoPopup.ContainsKey(key))
        {
            return true;
        }

        // Read from design variables with 120 passed as the second argument, and used as minutes.
        float expireTime = DesignVariables.GetValue("OTSAutoPopupExpireTime_Minues", 120);
        return gtHelpers.GetCurrentTimeDateTime() - didAutoPopup[key] > TimeSpan.FromMinutes(expireTime);
    }

    /// <summary>
    /// Records the current time for the key, overwriting any earlier time.
    /// </summary>
    public void NotifyDidAutoPopup(string key)
    {
        if (string.IsNullOrEmpty(key))
            return;
        if (!didAutoPopup.ContainsKey(key))
            didAutoPopup.Add(key, gtHelpers.GetCurrentTimeDateTime());
        else
            didAutoPopup[key] = gtHelpers.GetCurrentTimeDateTime();
    }

    /// <summary>
    /// Setting every time to DateTime.MinValue makes each known key count as long expired, so its
    /// next ShouldDoAutoPopup returns true; keys are kept, not removed.
    /// </summary>
    public void ResetAutoPopupTimers()
    {
        // Each ElementAt call starts a fresh enumeration, so no enumerator is live while a value
        // is written.
        for (int i = 0; i < didAutoPopup.Keys.Count; i++)
        {
            didAutoPopup[didAutoPopup.Keys.ElementAt(i)] = DateTime.MinValue;
        }
    }
    
    /// <summary>
    /// Saved sales that are not purchased only need to pass ValidateSavedEvent; unsaved sales must
    /// pass the time, required variable, level, gender and ownership checks in that order, after
    /// which a save record is created with their start and end times. The same list object is
    /// cleared and refilled, so callers holding it see it change.
    /// </summary>
    public List<SaleEvent> GetEvents()
    {
        var now = gtHelpers.GetCurrentTimeDateTime();
        // Until server time is set, or within one second of the last evaluation, the cached list
        // is returned unchanged, which is null if no evaluation has run yet.
        if (!gtHelpers.ServerTimeHasBeenSet || (now - lastGetEventsTime).TotalSeconds < 1)
            return currentEvents;
        lastGetEventsTime = now;
        currentEvents ??= new List<SaleEvent>();

        currentEvents.Clear();
        List<SaleEvent> saleEvents = offerDataModel.GetSalesEvents();
        for (var i = 0; i < saleEvents.Count; i++)
        {
            // Looks up without creating, so a sale that fails validation leaves no record behind.
            OneTimeSale existingEvent =
                GetOneTimeSaleSave(saleEvents[i].key, false);
            
            Log("* OTS: " + saleEvents[i].key + "  num:" + saleEvents.Count);
            if (existingEvent != null)
            {
                Log(" * Has save.  Purchased/Dismissed:" + existingEvent.purchased);
                // purchased is also set by RemoveOneTimeSale, so bought and dismissed sales are
                // both skipped here.
                if (existingEvent.purchased)
                    continue;
                
                // The saved window replaces the definition's times, so a sale keeps the deadline
                // it was first given.
                saleEvents[i].startTime = existingEvent.startTime;
                saleEvents[i].endTime = existingEvent.endTime;
                StarGameManager.Instance.DemandSave();
                // Saved sales skip the require var, minimum level, gender and ownership checks;
                // only the window and maximum level are checked again.
                if (!ValidateSavedEvent(saleEvents[i], now)) 
                    continue;
                
                currentEvents.Add(saleEvents[i]);
                continue;
            }

            if (!ValidateStartEndTime(saleEvents[i], now)) 
                continue;

            if (!ValidateRequireVar( saleEvents[i])) 
                continue;
            
            if (!ValidatePlayerLevel(saleEvents[i])) 
                continue;

            if (!ValidateGender(saleEvents[i])) 
                continue;

            if (!ValidatePlayerOwnsSaleItem(saleEvents[i])) 
                continue;

            // The record is created only after every check has passed.
            existingEvent = GetOneTimeSaleSave(saleEvents[i].key, true);

            // Example: now 10:00, runTimeHours 24 and a definition end of 20:00 the same day give
            // an end of 20:00; with no definition end it would be 10:00 the next day. A
            // runTimeHours of 0 makes the end equal to now, so a later evaluation drops it unless
            // it is a special sale.
            if (!saleEvents[i].startTime.HasValue)
            {
                saleEvents[i].startTime = now;

                var newEndTime = now + TimeSpan.FromHours(saleEvents[i].runTimeHours);
                if (saleEvents[i].endTime.HasValue && saleEvents[i].endTime.Value < newEndTime)
                    newEndTime = saleEvents[i].endTime.Value;
                saleEvents[i].endTime = newEndTime;

                existingEvent.startTime = (DateTime)saleEvents[i].startTime;
                existingEvent.endTime = (DateTime)saleEvents[i].endTime;

                StarGameManager.Instance.DemandSave();
            }
            else
            {
                // A definition start that passed ValidateStartEndTime is still replaced by now, so
                // the window again runs from now and is capped by the definition end as above.
                saleEvents[i].startTime = now;
                var newEndTime = ((DateTime)saleEvents[i].startTime) + TimeSpan.FromHours(saleEvents[i].runTimeHours);
                if (!saleEvents[i].endTime.HasValue || newEndTime < saleEvents[i].endTime.Value)
                    saleEvents[i].endTime = newEndTime;
                // The offset is zero, so the record stores the same times as the event.
                var moveOffset = TimeSpan.Zero;
                existingEvent.startTime = (DateTime)saleEvents[i].startTime + moveOffset;
                existingEvent.endTime = (DateTime)saleEvents[i].endTime + moveOffset;
                StarGameManager.Instance.DemandSave();
            }
            
            Log(" * Add active sale!");
            currentEvents.Add(saleEvents[i]);
        }


        return currentEvents;
    }

    /// <summary>
    /// Rejects the sale if any Clothes reward is already owned; other reward types, and names with
    /// no store customization, never reject.
    /// </summary>
    bool ValidatePlayerOwnsSaleItem(SaleEvent saleEvent)
    {
        foreach (var rewardItem in saleEvent.rewardItems)
        {
            if (rewardItem.rewardType != SaleEvent.RewardType.Clothes)
                continue;
            StarPlayerInfo.Customization cust = StarPlayerInfo.Instance.storeData.GetCustomizationForName(rewardItem.itemName);
            if (cust != null && StarPlayerInfo.Instance.DoesOwnCustomization(false, cust))
            {
                Log(" * Don't use pack, because player already owns: " + rewardItem.itemName);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Matching is exact and case-sensitive: boy or male needs m_isBoy, girl or female needs it
    /// false, and any other value lets every player through.
    /// </summary>
    static bool ValidateGender(SaleEvent saleEvent)
    {
        //check for player gender for sale boards
        if (!string.IsNullOrEmpty(saleEvent.mustBeThisGender))
        {
            switch (saleEvent.mustBeThisGender)
            {
                case "boy":
                case "male":
                    if (!StarPlayerInfo.Instance.m_isBoy)
                        return false;
                    break;
                case "girl":
                case "female":
                    if (StarPlayerInfo.Instance.m_isBoy)
                        return false;
                    break;
            }
        }

        return true;
    }

    /// <summary>
    /// Example: level 5 with a min of 8 is rejected unless IsSpecialSale; a max of 0 or less means
    /// no upper limit.
    /// </summary>
    bool ValidatePlayerLevel(SaleEvent saleEvent)
    {
        //player level check - but skip this is special sale is set (custom offers are only limited with OTS start and end times)
        int playerLevel = StarPlayerInfo.Instance.m_CurLevel;
        if (!saleEvent.IsSpecialSale && playerLevel < saleEvent.playerLevelMin)
        {
            Log(" * ignore, as playerLevel(" + playerLevel + ") < minLevel(" + saleEvent.playerLevelMin + ")");
            return false;
        }


        if (saleEvent.playerLevelMax > 0 && playerLevel > saleEvent.playerLevelMax)
        {
            Log(" * ignore, as playerLevel(" + playerLevel + ") > maxLevel(" + saleEvent.playerLevelMax + ")");
            return false;
        }

        return true;
    }

    /// <summary>
    /// An empty require_var passes; otherwise the hashed variable must be non-zero in
    /// gtVariableTable.
    /// </summary>
    bool ValidateRequireVar(SaleEvent saleEvent)
    {
        Log(" * requires var:" + saleEvent.require_var);
        if (!string.IsNullOrEmpty(saleEvent.require_var))
        {
            if (gtVariableTable.GetValue(gtHelpers.Hash(saleEvent.require_var)) == 0)
            {
                Log("  * var not set..");
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Checked only when the definition has both times; the bounds are inclusive, so now equal to
    /// the start or end passes.
    /// </summary>
    bool ValidateStartEndTime(SaleEvent saleEvent, DateTime utcNow)
    {
        if (saleEvent.startTime.HasValue && saleEvent.endTime.HasValue)
        {
            Log(" * Start:" + saleEvent.startTime.Value + "  End:" + saleEvent.endTime.Value + "  now:" + utcNow +
                "  runtime:" +
                saleEvent);
            if (utcNow < saleEvent.startTime.Value || utcNow > saleEvent.endTime.Value)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Called only after GetEvents has copied the saved times onto the event, so both Value reads
    /// have values. Special sales ignore the saved window but still drop once the player passes
    /// playerLevelMax.
    /// </summary>
    bool ValidateSavedEvent(SaleEvent existingEvent, DateTime utcNow)
    {
        Log(" * start:" + existingEvent.startTime.Value + " cur:" + utcNow + " end:" + existingEvent.endTime.Value);
        if ((!existingEvent.IsSpecialSale) &&
            (utcNow < existingEvent.startTime.Value || utcNow > existingEvent.endTime.Value))
        {
            Log(" * is not in start/end time, don't use..");
            return false;
        }

        //check player level (this check is not affected by special sale - as the timer still runs normally)
        int playerLevel = StarPlayerInfo.Instance.m_CurLevel;
        if (existingEvent.playerLevelMax > 0 && playerLevel > existingEvent.playerLevelMax)
        {
            Log(" * player level is now past playerLevelMax, don't use..");
            return false;
        }

        Log(" * use this event!");
        return true;
    }

    /// <summary>
    /// Each call wraps the stored record in a new OneTimeSale, so writes through any wrapper land
    /// in the shared record in m_OneTimeSales. Creating a record adds it to the list without
    /// calling DemandSave.
    /// </summary>
    public OneTimeSale GetOneTimeSaleSave(string key, bool createIfNoExist)
    {
        PlayerSave.OneTimeSales oss = StarPlayerInfo.Instance.m_OneTimeSales;
        PlayerSave.OneTimeSale save = oss.oneTimeSales.FirstOrDefault(o=>o.name == key);
        if (save != null)
            return new OneTimeSale(save);

        if (!createIfNoExist)
            return null;
        
        var newSave = new PlayerSave.OneTimeSale { name = key };
        oss.oneTimeSales.Add(newSave);
        return new OneTimeSale(newSave);
    }

    /// <summary>
    /// With no key, the last entry in the one_time_sales key list whose gender column is empty or
    /// matches the player is chosen; only boy and girl are recognised here. The record is then
    /// reset to open ten seconds from now and close an hour from now, so if the data model has a
    /// sale with that key, GetEvents treats it as a saved sale with that window.
    /// </summary>
    public static string OneTimeSaleDebug(string key)
    {
        //Opens a specified one time sale without modifying the var table
        PlayerSave.OneTimeSales oss = StarPlayerInfo.Instance.m_OneTimeSales;
        if (string.IsNullOrEmpty(key))
        {
            SList skeys = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:key"));
            SList gender = gtVariableTable.ListManager.GetList(gtHelpers.Hash("one_time_sales:mustBeThisGender"));
            
            if (skeys != null && skeys.items.Length > 0)
            {
                for(int i = skeys.items.Length-1; i >= 0; --i)
                {
                    string itemGender = gender.GetItemSafe(i);
                    if (string.IsNullOrEmpty(itemGender) ||
                        (itemGender == "boy" && StarPlayerInfo.Instance.m_isBoy) ||
                        (itemGender == "girl" && !StarPlayerInfo.Instance.m_isBoy))
                    {
                        key = skeys[i];
                        break;
                    }
                }
            }
        }

        PlayerSave.OneTimeSale ots = oss.oneTimeSales.Find(o=>o.name == key);
        if (ots == null)
        {
            ots = new PlayerSave.OneTimeSale();
            ots.name = key;
            oss.oneTimeSales.Add(ots);
            StarGameManager.Instance.DemandSave();
        }

        ots.purchased = false;
        // These fields are written directly rather than through the wrapper, so only the creation
        // branch calls DemandSave.
        ots.startTime = (gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromSeconds(10)).Ticks;
        ots.endTime = (gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromMinutes(60)).Ticks;

        return "ots " + key + " reset: will start in " + 10 + " seconds.  current time:" + gtHelpers.GetCurrentTimeDateTime();
    }


    /// <summary>
    /// Awards the matching sale with currency turned off; returns false for an empty ID or when no
    /// sale has that product ID.
    /// </summary>
    public bool TryRestoreProduct(string productID)
    {
        if (string.IsNullOrEmpty(productID))
            return false;

        SaleEvent saleEvent = offerDataModel.GetSingleSaleEventByProducitID(productID);
        if (saleEvent == null)
            return false;

        AwardItems(saleEvent, false);
        return true;
    }

    /// <summary>
    /// Cash reads m_Cash, Prem reads m_Prem, and every other type, IAP included, reads
    /// m_ThirdCurrency. Example: analytics_price 250 with 200 of that currency gives false; a price
    /// that does not parse also gives false.
    /// </summary>
    public bool CanAffordNonIapPurchase(SaleEvent evt)
    {
        StarPlayerInfo s = StarPlayerInfo.Instance;
        int playerCurrencyValueToCheck = evt.CurrencyType == SaleEvent.ECurrencyType.Cash ? s.m_Cash : evt.CurrencyType == SaleEvent.ECurrencyType.Prem ? s.m_Prem : s.m_ThirdCurrency;
        if (!int.TryParse(evt.analytics_price, out int evtPrice))
            return false;
        
        //validate if player can afford regardless
        if (playerCurrencyValueToCheck < evtPrice)
            return false;
       
        return true;
    }

    /// <summary>
    /// Same affordability test as CanAffordNonIapPurchase, but a shortfall opens the
    /// out-of-currency dialog. On success it only spends the price and does not mark the sale
    /// purchased or award items.
    /// </summary>
    public bool AttemptNonIapPurchase(SaleEvent evt, Transform origin = null)
    {
        StarPlayerInfo s = StarPlayerInfo.Instance;
        int playerCurrencyValueToCheck = evt.CurrencyType == SaleEvent.ECurrencyType.Cash ? s.m_Cash : evt.CurrencyType == SaleEvent.ECurrencyType.Prem ? s.m_Prem : s.m_ThirdCurrency;
        if (!int.TryParse(evt.analytics_price, out int evtPrice))
            return false;
        
        //validate if player can afford regardless
        if (playerCurrencyValueToCheck < evtPrice)
        {
            ChatCostItem cost = new ChatCostItem(evt.currencyType, evtPrice);
            gtStaticComponent<StarDialogManager>.Instance.SetupDialogOutOfCurrency(cost, playerCurrencyValueToCheck);
            return false;
        }
       
        // Spends using the hash of the raw currencyType string, not the parsed enum.
        StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(evt.currencyType), evtPrice, origin);
        return true;
    }
    
    /// <summary>
    /// Creates the record if needed and marks it purchased before awarding, so the sale is gone
    /// from the next GetEvents evaluation.
    /// </summary>
    public void OnPackPurchaseComplete(SaleEvent evt)
    {
        OneTimeSale existingEvent = GetOneTimeSaleSave(evt.key, true);
         if (existingEvent == null) return;
         //currency is only paid out on the first purchase of this pack
         bool awardCurrency = !existingEvent.purchased;
         existingEvent.purchased = true;
         AwardItems(evt, awardCurrency);
     }
     
     /// <summary>
     /// The awarded flag is set before any reward is handed out, so whichever of TryRestoreProduct
     /// or OnPackPurchaseComplete reaches here first decides whether currency is paid; later calls
     /// for the same key return at once.
     /// </summary>
     private void AwardItems(SaleEvent evt, bool awardCurrency)
     {
         //avoid awarding items twice.  This can happen from the restore purchases and pack purnchase callback sometimes happening at the same time
         if (gtVariableTable.GetValue(evt.key + "_iappack_awarded") == 1)
         {
             return; 
         }
         else
         {
             gtVariableTable.SetValue(evt.key + "_iappack_awarded", 1); 
         }

         foreach (var rewardItem in evt.rewardItems)
         {
             switch (rewardItem.rewardType)
             {
                 case SaleEvent.RewardType.Clothes:
                     StarPlayerInfo.GiftClothing(rewardItem.itemName);
                     break;
                 case SaleEvent.RewardType.Furniture:
                     // The furniture item name holds a numeric id that is mapped to a furniture
                     // name; a non-numeric name is logged and skipped.
                     if (int.TryParse(rewardItem.itemName, out int id))
                     {
                         StarPlayerInfo.Instance.AddStoredFurniture(StarCribRoomManager.Instance.GetFurnitureName(id), 1, "starter_pack");
                     }
                     else
                     {
                         Debug.LogError("NOT AWARDING furniture!");
                     }
                     break;
                 case SaleEvent.RewardType.Currency:
                     // Needs a positive amount and a currency type; otherwise nothing is given.
                     if(awardCurrency)
                     {
                         if (rewardItem.currentAmount > 0 && !string.IsNullOrEmpty(rewardItem.currencyType))
                         {
                             StarPlayerInfo.Instance.Reward(rewardItem.currencyType, rewardItem.currentAmount);
                         }
                     }
                     else
                     {
                         Debug.LogWarning("Skipping awarding one time sale currency. this is likely the result of a restore purchases");
                     }
                     break;
                 // Any reward type outside the three handled here throws.
                 default:
                     throw new ArgumentOutOfRangeException();
             }
         }

         // Forces the next GetEvents to re-evaluate at once, past the one-second cache, so newly
         // owned clothes and purchased flags take effect.
         lastGetEventsTime = DateTime.MinValue;
         StarPlayerInfo.Instance.UpdateStyle(); 
     }

     /// <summary>
     /// Marks the sale purchased without awarding anything, which removes it from GetEvents just as
     /// a purchase does.
     /// </summary>
     public void RemoveOneTimeSale(SaleEvent evt)
    {
        if (evt == null)
            return;

        OneTimeSale existingEvent = GetOneTimeSaleSave(evt.key, true);
        existingEvent.purchased = true;
    }
    
    /// <summary>
    /// Schedules one notification per live sale, one hour before its end; GetEvents sets endTime on
    /// every event it returns.
    /// </summary>
    void AddEventNotification()
    {
        List<SaleEvent> events = GetEvents();
        if (events == null) return;
        for (int i = 0; i < events.Count; i++)
        {
            StarGameManager.Instance.GetComponent<StarNotificationManager>().AddOneTimeSaleNotification(events[i].endTime.Value.AddHours(-1));
        }
    }

    /// <summary>
    /// Debug output appears only when fdebug.oneTimeSales is set.
    /// </summary>
    void Log(string msg)
    {
        if(fdebug.oneTimeSales)
            Debug.Log(msg);
    }

    /// <summary>
    /// Thin view over a persisted record. name, purchased and purchaseTime call DemandSave before
    /// writing, while the time setters do not, which is why GetEvents calls DemandSave after
    /// setting times.
    /// </summary>
    public class OneTimeSale
    {
        private PlayerSave.OneTimeSale oneTimeSale;

        public OneTimeSale(PlayerSave.OneTimeSale ots)
        {
            oneTimeSale = ots;
        }
        
        /// <summary>
        /// unique key
        /// </summary>
        public string name
        {
            get => oneTimeSale.name;
            set
            {
                StarGameManager.Instance.DemandSave();
                oneTimeSale.name = value;
            }
        }

        /// <summary>
        /// user has purchased this sale so it's no longer available
        /// </summary>
        public bool purchased
        {
            get => oneTimeSale.purchased;
            set
            {
                StarGameManager.Instance.DemandSave();
                oneTimeSale.purchased = value;
            }
        }

        /// <summary>
        /// timestamp of purchase
        /// </summary>
        public long purchaseTime
        {
            get => oneTimeSale.purchaseTime;
            set
            {
                StarGameManager.Instance.DemandSave();
                oneTimeSale.purchaseTime = value;
            }
        }

        /// <summary>
        /// time (stored as ticks) for when sale should begin
        /// </summary>
        public DateTime startTime
        {
            // The setter stores Ticks and the getter rebuilds with DateTime.FromBinary, which for
            // a plain tick count returns the same tick value with DateTimeKind.Unspecified.
            get => DateTime.FromBinary(oneTimeSale.startTime);
            set => oneTimeSale.startTime = value.Ticks;
        }

        /// <summary>
        /// time (stored as ticks) for when sale should end
        /// </summary>
        public DateTime endTime
        {
            get => DateTime.FromBinary(oneTimeSale.endTime);
            set => oneTimeSale.endTime = value.Ticks;
        }
    }


    /// <summary>
    /// One sale definition; startTime and endTime come from the data model and are overwritten by
    /// GetEvents with the window actually used.
    /// </summary>
    public class SaleEvent
    {
        public string key;
        public string var;
        public string require_var;
        public string mustBeThisGender;
        public string currencyType;
        public string analytics_price;
        public string originalPrice;
        public string percentOff;
        public long startTimeUnixUtc;
        public long endTimeUnixUtc;
        public int runTimeHours;
        public bool isImmediateChoice;
        public string title;
        public string desc;
        public string banner_key;
        public int playerLevelMin;
        public int playerLevelMax;
        
        /// <summary>
        /// -1 is not an ECurrencyType member and marks the cached value as not yet computed.
        /// </summary>
        ECurrencyType currencyType_ = (ECurrencyType)(-1);
        public List<RewardItem> rewardItems = new List<RewardItem>();
        
        public string specialSaleInfo;
        
        public string specialSaleBanner;
        
        public string specialSaleDesc;
        public string productID;

        public int removeClothing;

        public DateTime? startTime;
        public DateTime? endTime;
        public bool IsSpecialSale => !string.IsNullOrEmpty(specialSaleInfo);

        /// <summary>
        /// Parsed once from currencyType and cached: cash, prem and tc map to Cash, Prem and
        /// Unobtanium, and any other value, null included, maps to IAP. Changing currencyType after
        /// the first read does not change the result.
        /// </summary>
        public ECurrencyType CurrencyType
        {
            get
            {
                if (currencyType_ == ((ECurrencyType)(-1)))
                {
                    switch (currencyType)
                    {
                        case "cash":
                            currencyType_ = ECurrencyType.Cash;
                            break;
                        case "prem":
                            currencyType_ = ECurrencyType.Prem;
                            break;
                        case "tc":
                            currencyType_ = ECurrencyType.Unobtanium;
                            break;
                        default:
                            currencyType_ = ECurrencyType.IAP;
                            break;
                    }
                }
                return currencyType_; 
            }
        }

        /// <summary>
        /// Returns 0 when analytics_price does not parse, since TryParse sets the output to 0 on
        /// failure.
        /// </summary>
        public int GetCurrencyPrice()
        {
            int.TryParse(analytics_price, out int price);
            return price;
        }

        public class RewardItem
        {
            public string itemName;
            public RewardType rewardType;
            public int currentAmount;
            public string currencyType;

            /// <summary>
            /// Item rewards take a name and a type; the second constructor always sets Currency and
            /// leaves itemName null.
            /// </summary>
            public RewardItem(string itemName, RewardType type)
            {
                this.itemName = itemName;
                this.rewardType = type;
            }

            public RewardItem(int currencyAmount, string currencyType)
            {
                this.currentAmount = currencyAmount;
                this.currencyType = currencyType;
                rewardType = RewardType.Currency;
            }

            /// <summary>
            /// Example: a Currency reward of 500 cash prints as "Currency | cash :500".
            /// </summary>
            public override string ToString()
            {
                string result = $"{rewardType} | ";
                switch (rewardType)
                {
                    case RewardType.Clothes:
                        result += $"{itemName}";
                        break;
                    case RewardType.Furniture:
                        result += $"{itemName}";
                        break;
                    case RewardType.Currency:
                        result += $"{currencyType} :{currentAmount}";
                        break;
                }

                return result;
            }
        }

        public enum ECurrencyType
        {
            IAP,
            Cash, 
            Prem, 
            Unobtanium,
        }

        public enum RewardType
        {
            Clothes,
            Furniture,
            Currency
        }

        /// <summary>
        /// Plain holder for one reward row; CSVColumns names its columns.
        /// </summary>
        public class SaleRewards
        {
            public enum CSVColumns
            {
                key,
                rewardBoy,
                rewardGirl,
                rewardFurniture,
                IAPBoy,
                IAPGirl,
                rewardCurrencies,
                rewardCurrencyTypes
               
            }

            public string key;
            public string rewardClothes;
            public string rewardFurniture;
            public string rewardIAP;
            public string rewardCurrencies;
            public string rewardCurrencyTypes;
        }
        
        /// <summary>
        /// Column names for the sale definition table.
        /// </summary>
        public enum CSVColumns
        {
            key,
            require_var,
            
            mustBeThisGender,
            
            currencyType,
            analytics_price,
            percentOff,
            startTimeUnixUtc,
            endTimeUnixUtc,
            runTimeHours,
            isImmediateChoice,
            title,
            desc,
        
            playerLevelMin,
            playerLevelMax,
            
            specialSaleInfo,
            specialSaleBanner,
            specialSaleDesc,
            remove_clothing,
        }
    }
}
