/*
 * Drives a dialog on an OfferSalesView that shows either one-time sale offers or a weekend event,
 * with a preview character dressed in the rewards. One Initialize overload takes an offer and
 * builds tabs for every current sale. The other takes event data and an NPC manager and sets up
 * the tiered or non-tiered event view. Both overloads hook the view's tab, close, buy and
 * tier-reward events, and both close the dialog on a script-load event. Buying runs through a
 * currency confirmation, an editor shortcut or a store purchase, and every path ends in
 * OnPackPurchaseComplete. While an event has not started, Update watches the clock to open its
 * popup.
 */
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OfferAndEventsDialogController : MonoBehaviour
{
    private OfferSalesView view;
    private TelrotecOneTimeSaleManager.SaleEvent currentOffer;
    private WkEventData currentEvent;

    /// <summary>
    /// availableOffers and availableOfferDatas are parallel lists: availableOfferDatas[i] is built
    /// from availableOffers[i], so a single index selects both.
    /// </summary>
    private List<TelrotecOneTimeSaleManager.SaleEvent> availableOffers;
    private List<OfferSalesData> availableOfferDatas;
    /// <summary>
    /// Spawned on first use by DressCharacter or LoadNPC and reused afterwards, so later calls
    /// re-customize the same character.
    /// </summary>
    private TelrotecDisplayCharacterController charController;
    /// <summary>
    /// Index of the shown offer in both parallel lists. It is set by Setup and changed by tab
    /// clicks.
    /// </summary>
    private int currentOfferIndex;
    
    private StarNPCPrefabManager npcManager;

    public event System.Action Close;

    /// <summary>
    /// Detaches the four view handlers added by either Initialize overload, which means view must
    /// already have been assigned.
    /// </summary>
    private void OnDestroy()
    {
        view.OfferTabClicked -= OnOfferTabClicked;
        view.Close -= OnClose;
        view.BuyClicked -= OnBuyClicked;
        view.CollectTierRewardClicked -= OnCollectTierRewardClicked;
    }

    public void Initialize(OfferSalesView view, TelrotecOneTimeSaleManager.SaleEvent currentOffer)
    {
        // A script-load event closes the dialog through the same path as the view's close button.
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.ELoadSceneAction.ScriptLoad, (gtEvent data) => OnClose());
        this.view = view;
        this.currentOffer = currentOffer;
        view.OfferTabClicked += OnOfferTabClicked;
        view.Close += OnClose;
        view.BuyClicked += OnBuyClicked;
        view.CollectTierRewardClicked += OnCollectTierRewardClicked;
        // Setup depends on view and currentOffer, so both are assigned before it runs.
        Setup();
    }

    private void Update()
    {
        if (currentEvent != null && currentEvent.hasNotStarted)
        {
            DateTime time = gtHelpers.GetCurrentTimeDateTime();

            // Once the current time reaches the start time, the dialog closes and the event is
            // raised as a popup. Clearing hasNotStarted stops this branch from firing again.
            if (currentEvent.eventSave.startTime <= time)
            {
                view.OnClose();
                if (currentEvent.eventSave != null)
                {
                    currentEvent.hasNotStarted = false;
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(pellaNo.EDialogPopups.WkEvent, currentEvent));
                }
            }
        }
    }

    private void OnCollectTierRewardClicked(int i)
    {
        // The click is only handled in event mode; in offer mode currentEvent is null and it is
        // ignored. The tier index is passed on unchanged.
        if(currentEvent != null)
        {
            TelrotecEventManager.Instance.OnClaimRewardClick(i);
        }
    }

    public void Initialize(OfferSalesView view, WkEventData currentEvent, StarNPCPrefabManager npcManager)
    {
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.ELoadSceneAction.ScriptLoad, (gtEvent data) => OnClose());
        this.view = view;
        this.currentEvent = currentEvent;
        view.OfferTabClicked += OnOfferTabClicked;
        view.Close += OnClose;
        view.BuyClicked += OnBuyClicked;
        view.CollectTierRewardClicked += OnCollectTierRewardClicked;
        this.npcManager = npcManager;
        SetupWeekendEvent();
    }

    private void OnBuyClicked()
    {
        if (currentOffer != null)
        {
            // The button is disabled first so that repeated taps cannot start a second purchase.
            // The cancel and failure paths re-enable it, while special-sale offers return here
            // with it still disabled.
            view.SetBuyButtonEnabledState(false);
            bool isSpecialSale = !string.IsNullOrEmpty(currentOffer.specialSaleInfo);
            if (isSpecialSale)
                return;
            bool attemptedPurchase = false;
            // For offers not paid with real money: if the player can afford it, a BUY/CANCEL
            // dialog asks for confirmation first. Otherwise AttemptNonIapPurchase runs directly
            // and its result decides the outcome.
            if (currentOffer.CurrencyType != TelrotecOneTimeSaleManager.SaleEvent.ECurrencyType.IAP)
            {
                if (TelrotecOneTimeSaleManager.Instance.CanAffordNonIapPurchase(currentOffer))
                {
                    string title = gtVariableTable.GetString("offer_buythispack_crowns_title");
                    string body = gtVariableTable.GetString("offer_buythispack_crowns_body");
                    if(!string.IsNullOrEmpty(body))
                    {
                        // The body text is a format string whose {0} receives the offer's currency
                        // price.
                        body = string.Format(body, currentOffer.GetCurrencyPrice());
                    }
                    gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(title, body, "BUY", "CANCEL", (object data) =>
                    {
                        // On BUY, the purchase is attempted against the view's transform and a
                        // purchase-complete dialog is set up. The returned flag is then handed to
                        // OnPackPurchaseComplete.
                        bool attemptedPurchase2 = TelrotecOneTimeSaleManager.Instance.AttemptNonIapPurchase(currentOffer, view.transform);
                        title = gtVariableTable.GetString("offer_purchasecomplete_crowns_title");
                        body = gtVariableTable.GetString("offer_purchasecomplete_crowns_body");
                        gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(title, body);

                        OnPackPurchaseComplete(attemptedPurchase2);
                    }, delegate(object data)
                    {
                        // CANCEL only re-enables the buy button.
                        view.SetBuyButtonEnabledState(true);
                    });
                }
                else
                {
                    attemptedPurchase = TelrotecOneTimeSaleManager.Instance.AttemptNonIapPurchase(currentOffer, view.transform);
                    OnPackPurchaseComplete(attemptedPurchase);
                }
            }
            else if (Application.isEditor)
            {
                // In the editor, IAP offers count as bought without calling the store.
                OnPackPurchaseComplete(true);
            }
            else
            {
                // The validator reports success through this callback, and the button stays
                // disabled until it arrives.
                StarIAPValidator.Instance.AttemptPurchase(currentOffer.productID, delegate(bool success)
                {
                    OnPackPurchaseComplete(success);
                });
            }
        }
    }

    private void OnPackPurchaseComplete(bool success)
    {
        // On success, the purchase is recorded, the view closes, checks for newly unlocked
        // clothing and crib items are raised, and the offer menu is announced as closed. On
        // failure, buying is re-enabled and the view is told a currency purchase is being
        // attempted.
        if (success)
        {
            TelrotecOneTimeSaleManager.Instance.OnPackPurchaseComplete(currentOffer);
            view.OnClose();
            gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EStoreItemUnlock.OnCheckNewClothingItems);
            gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EStoreItemUnlock.OnCheckNewCribItems);
            gtGameManager.instance.Raise(new gtEvent(pellaNo.EOfferMenu.Closed, null));
        }
        else
        {
            view.SetBuyButtonEnabledState(true);
            view.NotifyIsAttemptingToPurchaseCurrency();
        }
    }

    private void OnClose()
    {
        Safe.FireAction(Close);
    }

    private void OnOfferTabClicked(int offerIndex)
    {
        // Ignores a click on the tab already shown and any index that IsValidIndex rejects for the
        // display list.
        if(offerIndex != currentOfferIndex && availableOfferDatas.IsValidIndex(offerIndex))
        {
            currentOfferIndex = offerIndex;
            currentOffer = availableOffers[offerIndex];
            view.SetupOffer(availableOfferDatas[offerIndex]);
            view.SelectOffer(offerIndex);
            // Only Clothes rewards are put on the preview character; furniture and currency
            // rewards do not change it.
            IEnumerable<string> clothes = availableOffers[offerIndex].rewardItems.Where(r => r.rewardType == TelrotecOneTimeSaleManager.SaleEvent.RewardType.Clothes).Select(r => r.itemName);
            DressCharacter(clothes, availableOffers[offerIndex].removeClothing);
        }
    }

    private void Setup()
    {
        availableOffers = TelrotecOneTimeSaleManager.Instance.GetEvents();
        availableOfferDatas = new List<OfferSalesData>();

        for (int i = 0; i < availableOffers.Count; i++)
        {
            // Convert also sets the price. For an IAP offer with no valid store product, it
            // removes the sale and destroys this dialog's GameObject.
            availableOfferDatas.Add(Convert(availableOffers[i]));
        }

        // currentOffer must be one of the events that GetEvents returns, because an index of -1
        // would throw on the next line.
        currentOfferIndex = availableOffers.IndexOf(currentOffer);
        view.SetupOffer(availableOfferDatas[currentOfferIndex]);
        view.SetupOfferTabs(availableOfferDatas);
        view.SelectOffer(currentOfferIndex);

        IEnumerable<string> cl = availableOffers[currentOfferIndex].rewardItems.Where(r => r.rewardType == TelrotecOneTimeSaleManager.SaleEvent.RewardType.Clothes).Select(r => r.itemName);
        DressCharacter(cl, availableOffers[currentOfferIndex].removeClothing);
    }

    private void SetupWeekendEvent()
    {
        if(currentEvent != null)
        {
            IEnumerable<string> cl = null;
            // Only tiered events gather clothing rewards, selected by the string type "clothing".
            // For non-tiered events cl stays null, which sends the character setup to LoadNPC.
            if (currentEvent.evt.eventDefinition.IsTiered)
            {
                cl = currentEvent.tierRewardItems.Where(t => t.rewardType == "clothing").Select(t => t.item);
                view.SetupTiered(currentEvent);
            }
            else
            {
                view.SetupNonTiered(currentEvent);
            }
            
            // Only events already running get the progress bar; the character choice is the same
            // in both branches.
            if(!currentEvent.hasNotStarted)
            {
                UpdateEventProgressBar();
                // An NPC replacement takes precedence over dressing the player. With no
                // replacement and no clothing list, LoadNPC is still called, with the empty name.
                if (string.IsNullOrEmpty(currentEvent.npcReplacement) && cl != null)
                    DressCharacter(cl, currentEvent.removeClothing);
                else
                    LoadNPC(currentEvent.npcReplacement, currentEvent.customizationIndex);
            }
            else
            {
                if (string.IsNullOrEmpty(currentEvent.npcReplacement) && cl != null)
                    DressCharacter(cl, currentEvent.removeClothing);
                else
                    LoadNPC(currentEvent.npcReplacement, currentEvent.customizationIndex);
            }
        }
    }

    private void LoadNPC(string npcName, int customizationIndex)
    {
        // Does nothing without an NPC manager, as in offer mode, or when GetNPC finds no data for
        // the name.
        if(npcManager != null)
        {
            NPCData npcData = npcManager.GetNPC(npcName);
            if (npcData != null)
            {
                if (charController == null)
                    charController = view.CharSpawner.Spawn(npcData.GetCharacterPrefab(), string.Empty);
                StarSpineComponent frontSpine = charController.GetFrontSpine();
                frontSpine.Initialize(string.Empty);
                // Keeps the index inside the customization list. For example, with 3 entries an
                // index of 5 becomes 2 and an index of -1 becomes 0.
                int curIndex = Mathf.Clamp(customizationIndex, 0, npcData.CustomizationList.Length - 1);
                charController.UpdateCustomizations(npcData.CustomizationList[curIndex]);
            }
        }
    }

    /// <summary>
    /// Builds a preview outfit from the player's current customizations. Each entry is rebuilt into
    /// original, optionally stripped down, then the named clothes are layered on and their
    /// exclusive slots removed before the character is updated.
    /// </summary>
    private void DressCharacter(IEnumerable<string> clothes, int removeClothing)
    {
        gtHashTable<StarPlayerInfo.Customization> newDict = new gtHashTable<StarPlayerInfo.Customization>();
        gtHashTable<StarPlayerInfo.Customization> original = new gtHashTable<StarPlayerInfo.Customization>();
        foreach (int key in StarPlayerInfo.Instance.m_PlayerCustomizations.Keys)
        {
            original.Add(key, new StarPlayerInfo.Customization(StarPlayerInfo.Instance.m_PlayerCustomizations[key]));
        }
        if (charController == null)
            charController = view.CharSpawner.Spawn(StarPlayerInfo.Instance.m_isBoy ? StarDisplayCharacterSpawner.SpawnableCharacters.Guy : StarDisplayCharacterSpawner.SpawnableCharacters.Girl, string.Empty);
        StarSpineComponent cs = charController.GetFrontSpine();
        cs.Initialize(string.Empty);
        
        // When removeClothing is 1, only slots whose name contains "color" or whose slot info is
        // mandatory are kept; any other value keeps the whole outfit. For example, a saved hat
        // slot is dropped while a slot named with "color" stays.
        if (removeClothing == 1)
        {
            foreach (int slotId in original.Keys)
            {
                // cs.slots is indexed by the same slot-hash keys as the player's customizations.
                StarSpineComponent.CustomizationSlot slot = cs.slots[slotId];
                if (original[slotId].slotName.Contains("color") || slot.slotInfo.isMandatory)
                {
                    newDict.Add(slotId, original[slotId]);
                }
            }
        }
        else
        {
            // Uses original itself rather than a copy; original is not used after this point.
            newDict = original;
        }
        
        foreach (string clo in clothes)
        {
            var cust = StarPlayerInfo.Instance.storeData.GetCustomizationForName(clo);
            if (cust != null)
            {
                // Each item is keyed by its slot hash, so it fills that slot in the preview.
                newDict.Add(cust.SlotNameHash, cust);
                // Exclusive slot names are hashed with gtHelpers.Hash to match the dictionary keys
                // and then removed. Because a later item can refill a slot an earlier one cleared,
                // or clear an earlier item's slot, the order of clothes decides which item wins.
                foreach (string e in cs.slots[cust.SlotNameHash].slotInfo.exclusives)
                {
                    var ha = gtHelpers.Hash(e);
                    newDict.Remove(ha);
                }
            }
        }
        charController.UpdateCustomizations(newDict, false);

    }

    private OfferSalesData Convert(TelrotecOneTimeSaleManager.SaleEvent offer)
    {
        // Item icons and currency rewards are split out of the same rewardItems list by reward
        // type, and SetOfferPrice fills in the price afterwards.
        OfferSalesData data = new OfferSalesData
        {
            expiration = offer.endTime.Value,
            offerTitle = offer.title,
            description = offer.desc,
            maxLvl = offer.playerLevelMax,
            OfferItems = GetOfferItems(offer),
            currencyRewards = GetOfferCurrencyRewards(offer),
            percentOff = offer.percentOff
        };
        SetOfferPrice(offer, data);
        return data;
    }

    private ShopCardController.IconInfo[] GetOfferItems(TelrotecOneTimeSaleManager.SaleEvent offer)
    {
        List<ShopCardController.IconInfo> rewardIcons = new List<ShopCardController.IconInfo>();
        for (int i = 0; i < offer.rewardItems.Count; i++)
        {
            TelrotecOneTimeSaleManager.SaleEvent.RewardItem reward = offer.rewardItems[i];
            // Only Clothes and Furniture rewards produce icons here; all other types are skipped.
            switch (reward.rewardType)
            {
                case TelrotecOneTimeSaleManager.SaleEvent.RewardType.Clothes:
                    rewardIcons.Add(ShopCardController.GetClothesThumbnailName(reward.itemName));
                    break;
                case TelrotecOneTimeSaleManager.SaleEvent.RewardType.Furniture:
                    rewardIcons.Add(ShopCardController.GetFurnitureIconInfo(reward.itemName));
                    break;

            }
        }
        return rewardIcons.ToArray();
    }

    private RewardCurrency[] GetOfferCurrencyRewards(TelrotecOneTimeSaleManager.SaleEvent offer)
    {
        List<RewardCurrency> rewards = new List<RewardCurrency>();
        for (int i = 0; i < offer.rewardItems.Count; i++)
        {
            TelrotecOneTimeSaleManager.SaleEvent.RewardItem reward = offer.rewardItems[i];
            // Only Currency rewards are collected, each as a RewardCurrency of its currency type
            // and amount.
            if (reward.rewardType == TelrotecOneTimeSaleManager.SaleEvent.RewardType.Currency)
                rewards.Add( new RewardCurrency(reward.currencyType, (uint)reward.currentAmount));
        }
        return rewards.ToArray();
    }

    private void SetOfferPrice(TelrotecOneTimeSaleManager.SaleEvent offer, OfferSalesData salesData)
    {
        // Non-IAP offers are shown as "prem" and priced at analytics_price. IAP offers take their
        // price from the store's valid products. If the product ID is missing there, the offer is
        // removed from the sale manager, this GameObject is destroyed and the price is left unset.
        if (offer.CurrencyType != TelrotecOneTimeSaleManager.SaleEvent.ECurrencyType.IAP)
        {
            salesData.currencyType = "prem";
            salesData.price = offer.analytics_price;
        }
        else
        {
            if (!AIAPManager.Instance.ValidProducts.ContainsKey(offer.productID))
            {
                TelrotecOneTimeSaleManager.Instance.RemoveOneTimeSale(offer);
                UnityEngine.Object.Destroy(this.gameObject);
                return;
            }
            salesData.price = AIAPManager.Instance.ValidProducts[offer.productID].Price;
        }
    }

    private void UpdateEventProgressBar()
    {
        if (currentEvent != null && currentEvent.eventSave != null)
        {
            float threshold = 0f, prevProgress = 0f, threshold2 = 0f, prevProgress2 = 0f;
            // Called twice: with true it yields tierCountToAdvance together with the current
            // threshold and progress, and with false it yields the maximum tier count and a second
            // threshold and progress pair.
            int tierCountToAdvance = TelrotecEventManager.Instance.GetNumUnlockedPanelsForCurrentEvent(true, out threshold, out prevProgress);
            int maxTierCount = TelrotecEventManager.Instance.GetNumUnlockedPanelsForCurrentEvent(false, out threshold2, out prevProgress2);
            // if the saved amount is the same, then we're simply opening the screen.
            if (Mathf.Approximately(currentEvent.eventSave.pointsCollected, currentEvent.eventSave.pointsCollectedLast))
            {
                // set the progress bar to be full to current
                view.SetProgressBar(prevProgress, (int)threshold, maxTierCount);
            }
            else
            {
                // set the progress bar to be at the old progress and target new progress
                view.SetProgressBar(prevProgress2, (int)threshold2, maxTierCount);
                // Thresholds are truncated to int when passed, so a threshold of 12.7 is shown as
                // 12.
                view.UpdateProgressBar(prevProgress, (int)threshold, tierCountToAdvance);
            }
            // set the saved amount to the current amount, so we only animate next time.
            currentEvent.eventSave.pointsCollectedLast = currentEvent.eventSave.pointsCollected;
        }
        
    }
}
