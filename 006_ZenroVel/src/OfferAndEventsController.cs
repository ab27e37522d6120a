/*
 * Drives the HUD offer button and the weekend-event button. Update, skipped while a scene
 * transition is active or queued, runs UpdateEventsButtons every autoPopupCheckTimer seconds. Once
 * server time is set, that poll picks the soonest-ending running sale for the button label, picks
 * at most one sale to auto-popup, and shows or hides the weekend-event button. Between polls,
 * Update refreshes the countdown labels from currentOffer, currentEvent and currentEventSave,
 * which the poll fills in. Button clicks raise Offer, Brands and WkEvent dialogs directly.
 * Initialize must run first, because the handlers use buttonsView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using UnityEngine;

public class OfferAndEventsController : BaseUiController
{
    /// <summary>
    /// Seconds between polls. It starts at 5 and shrinks in UpdateEventsButtons, with
    /// offerButtonTimer as its floor.
    /// </summary>
    private float autoPopupCheckTimer = 5f;
    /// <summary>
    /// Adds up deltaTime until it passes offerButtonTimer. After that, Update stops adding to it
    /// and refreshes the labels every frame until UpdateOffers sets it back to zero.
    /// </summary>
    private float currentOfferButttonTimer;
    private float currentTimer;
    private HudEventsButtonsView buttonsView;
    private float offerButtonTimer = 0.25f;
    private TelrotecOneTimeSaleManager.SaleEvent currentOffer;
    private TelrotecEventManager.EventSave currentEventSave;
    private TelrotecEventManager.Event currentEvent;
    private BrandPopupsController brandController;
    /// <summary>
    /// DateTime.MinValue means the picks check has not started yet; the first call replaces it with
    /// a time ten seconds ahead.
    /// </summary>
    private DateTime updateNickisPicksPopup_lastCheckTime = DateTime.MinValue;
    private StarGameManager gameManager;

    private OfferAndEventsController() { }

    private void OnDestroy()
    {
        buttonsView.OpenOfferButtonClicked -= OnOpenOfferButtonClicked;
        gtGameManager.instance.EventHandler.RemoveCallbacks(EOfferMenu.Closed, OnOfferMenuClosed);
    }

    public void Initialize(HudEventsButtonsView view, BrandPopupsController brandController)
    {
        // The as-cast yields null when the manager is not a StarGameManager; Update then skips the
        // transition check.
        gameManager = gtGameManager.instance as StarGameManager;
        buttonsView = view;
        buttonsView.OpenOfferButtonClicked += OnOpenOfferButtonClicked;
        buttonsView.OpenEventButtonClicked += OnOpenEventButtonClicked;
        // Both buttons stay hidden until a poll finds something to show.
        buttonsView.OffersButton.gameObject.SetActive(false);
        buttonsView.WkEventButtons.gameObject.SetActive(false);

        this.brandController = brandController;

        gtGameManager.instance.EventHandler.AddCallback(EOfferMenu.Closed, OnOfferMenuClosed, null);
    }

    private void OnOfferMenuClosed(gtEvent pEvent)
    {
        // The next poll may show the button again if an offer or brand is still available.
        buttonsView.OffersButton.gameObject.SetActive(false);
    }

    private void Update()
    {
        DateTime utcNow = gtHelpers.GetCurrentTimeDateTime();

        if (gameManager != null)
        {
            // Returning here also freezes both timers, so polling resumes where it stopped once
            // the transition ends.
            if (gameManager.IsTransitionActive() || gameManager.HasTransitionSceneToLoad())
                return;
        }

        // With the starting interval of 5 seconds at 60 frames per second, about 300 frames add to
        // currentTimer before a poll runs and resets it.
        if (autoPopupCheckTimer <= currentTimer)
        {
            UpdateEventsButtons();
            currentTimer = 0f;
        }
        else
            currentTimer += Time.deltaTime;

        if (currentOfferButttonTimer > offerButtonTimer)
        {
            if (currentOffer != null)
                buttonsView.UpdateOfferButton(gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(currentOffer.endTime.Value - utcNow).TotalSeconds), currentOffer);

            if (currentEvent != null && currentEventSave != null)
                UpdateEventButton(utcNow, currentEventSave, currentEvent);
        }
        else
            currentOfferButttonTimer += Time.deltaTime;
    }

    /// <summary>
    /// Raises an Offer popup for every running sale, soonest end first, and logs each with the last
    /// argument false, where the auto popup passes true. It then checks brands while ignoring
    /// repeat time, so brand popups can follow.
    /// </summary>
    private void OnOpenOfferButtonClicked()
    {
        DateTime utcNow = gtHelpers.GetCurrentTimeDateTime();

        List<TelrotecOneTimeSaleManager.SaleEvent> activeOffers = TelrotecOneTimeSaleManager.Instance.GetEvents();

        if (activeOffers != null && activeOffers.Count > 0)
        {
            // Pick the ones still running, nearest end time first
            IOrderedEnumerable<TelrotecOneTimeSaleManager.SaleEvent> orderedOffers =
                activeOffers.Where(s => (utcNow < s.endTime.Value)).OrderBy(s => s.endTimeUnixUtc);

            // Count() and ElementAt(i) each enumerate the ordered query again on every pass.
            for (int i = 0; i < orderedOffers.Count(); i++)
            {
                if (orderedOffers.ElementAt(i) != null)
                {
                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Offer, orderedOffers.ElementAt(i)));

                    if (StarAnalytics.exists())
                        StarAnalyticsEvents.IAPOfferShown("popup", orderedOffers.ElementAt(i).productID, orderedOffers.ElementAt(i).key, false);
                }
            }
        }

        if (brandController != null)
        {
            brandController.CheckBrands(true);
        }
    }

    private void OnOpenEventButtonClicked()
    {
        if (currentEvent != null && currentEventSave != null)
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.WkEvent, Convert(currentEvent, currentEventSave)));
    }

    /// <summary>
    /// The attribute lets this method be run from the component's context menu in the Unity
    /// inspector.
    /// </summary>
    [ContextMenu("Get Events")]
    private void UpdateEventsButtons()
    {
        DateTime utcNow = gtHelpers.GetCurrentTimeDateTime();

        // This shrinks the check interval by one frame's delta on each check once products are
        // validated, so checks grow more frequent over time, down to offerButtonTimer.
        if (StarIAPValidator.Instance.productsHaveBeenValidated)
        {
            // For example, at a delta of 0.016 each poll takes 0.016 off the 5-second interval,
            // until it reaches the 0.25 floor.
            autoPopupCheckTimer = Mathf.Max(offerButtonTimer, autoPopupCheckTimer - Time.deltaTime);
        }

        // Offers and events are only checked once server time is set, because their end times are
        // compared against utcNow.
        if (gtHelpers.ServerTimeHasBeenSet)
        {
            UpdateOffers(utcNow);
            UpdateWeekendEvents(utcNow);
        }
    }

    private void UpdateOffers(DateTime utcNow)
    {
        TelrotecOneTimeSaleManager.SaleEvent toShow = null;
        TelrotecOneTimeSaleManager.SaleEvent toPop = null;
        if (TelrotecOneTimeSaleManager.Instance == null)
            return;

        List<TelrotecOneTimeSaleManager.SaleEvent> activeOffers = TelrotecOneTimeSaleManager.Instance.GetEvents();

        if (activeOffers != null && activeOffers.Count > 0)
        {
            // Pick the one nearest hitting an end time
            toShow = activeOffers.Where(s => (utcNow < s.endTime.Value)).OrderBy(s => s.endTime.Value).FirstOrDefault();
            toPop = activeOffers.Where(s => (utcNow < s.endTime.Value) && TelrotecOneTimeSaleManager.Instance.ShouldDoAutoPopup(s.key)).OrderBy(s => s.endTime.Value).FirstOrDefault();
        }

        if (toShow != null || toPop != null)
        {
            if (toPop != null)
            {
                // The manager is notified before the popup is raised, so its auto-popup record is
                // updated first.
                TelrotecOneTimeSaleManager.Instance.NotifyDidAutoPopup(toPop.key);
                gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.Offer, toPop));

                if (StarAnalytics.exists())
                    StarAnalyticsEvents.IAPOfferShown("popup", toPop.productID, toPop.key, true);
            }

            // toPop comes from the same running set as toShow, so toShow is not null in this
            // branch and currentOffer can be read right away.
            currentOffer = toShow;
            buttonsView.OffersButton.gameObject.SetActive(true);
            buttonsView.UpdateOfferButton(gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(currentOffer.endTime.Value - utcNow).TotalSeconds), currentOffer);
            // Resetting the timer makes Update wait offerButtonTimer before it refreshes this
            // label again.
            currentOfferButttonTimer = 0f;
            buttonsView.OnOffersAvailable.Invoke();
        }
        else if (buttonsView != null && buttonsView.OffersButton != null)
        {
            // With no running sale, the button is hidden. It comes back only as a brands-only
            // entry if any brand is valid when repeat time is ignored.
            buttonsView.OffersButton.gameObject.SetActive(false);

            if (StarPlayerInfo.Instance.brandData.GetValidBrands(true).Count > 0)
            {
                buttonsView.OffersButton.gameObject.SetActive(true);
                buttonsView.OnOnlyBrandsAvailable.Invoke();
            }
        }
    }

    private void UpdateWeekendEvents(DateTime utcNow)
    {
        // Weekend event button
        if (TelrotecEventManager.Instance == null)
        {
            return;
        }

        // Each poll that finds an event replaces the cached event and save that Update and the
        // event button use.
        TelrotecEventManager.Event weekendEvent = TelrotecEventManager.Instance.GetCurrentEvent();
        if (weekendEvent == null)
        {
            buttonsView.WkEventButtons.gameObject.SetActive(false);
            return;
        }
        currentEvent = weekendEvent;
        buttonsView.WkEventButtons.gameObject.SetActive(true);
        TelrotecEventManager.EventSave evtSave = TelrotecEventManager.Instance.GetCurrentEventSave();
        currentEventSave = evtSave;
        UpdateEventButton(utcNow, evtSave, weekendEvent);

        // The manager decides when to auto-popup; it is notified before the dialog is raised.
        if (TelrotecEventManager.Instance.ShouldDoAutoPopup())
        {
            TelrotecEventManager.Instance.NotifyDidAutoPopup();
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.WkEvent, Convert(currentEvent, evtSave)));
        }
    }

    private void UpdateNickisPicksPopup(DateTime utcNow)
    {
        // On the first call the check time is set ten seconds ahead, so the difference stays
        // negative until then. For example, a first call at t=0 sets it to t=10; a call at t=5
        // gives -5 and returns, and a call at t=10.3 gives 0.3 and passes. After that, checks are
        // at least 0.25 seconds apart.
        if (updateNickisPicksPopup_lastCheckTime == System.DateTime.MinValue)
            updateNickisPicksPopup_lastCheckTime = gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromSeconds(10.0);

        if ((utcNow - updateNickisPicksPopup_lastCheckTime).TotalSeconds < 0.25)
            return; // don't do any checks until 10 seconds after login

        updateNickisPicksPopup_lastCheckTime = utcNow;

        // Only runs when the variable-table value "nc_nue" is above zero.
        bool isTelrotec = gtVariableTable.GetValue("nc_nue") > 0;

        if (!isTelrotec)
            return;

        if ((utcNow - StarPlayerInfo.Instance.m_nickisPicks_lastQueryForPicksTime).TotalHours < 1.0)
            return; // don't do any checks until an hour since last check

        // The query time is stamped before the request is sent, so later checks within the hour
        // return early, even while this request is still pending.
        StarPlayerInfo.Instance.m_nickisPicks_lastQueryForPicksTime = utcNow;

        RestFindUserFeeds.Send(null, AppProtos.FindFeedsRequest.RequestFeedType.FOLLOWER, AppProtos.FindFeedsRequest.HotBeatsFilterType.TELROTEC_PICKED, 20, 0, gtHelpers.GetCurrentTimeSeconds () * 1000,
            (response) =>
        {
            AppProtos.Feed intendedFeed = null;
            int intendedWeek = -1;

            // Keeps the feed with the highest week among those with a positive rank; on a tie the
            // earlier feed stays. For example, feeds with weeks 3, 5 and 5 select the first week-5
            // feed.
            foreach (var feed in response.feeds)
            {
                if (feed.telrotecPickedRank > 0 && feed.telrotecPickedWeek > intendedWeek)
                {
                    intendedWeek = feed.telrotecPickedWeek;
                    intendedFeed = feed;
                }
            }

            // intendedWeek stays -1 when no feed qualifies. In that case no dialog appears unless
            // the last week viewed is below -1.
            if (intendedWeek > StarPlayerInfo.Instance.m_nickisPicks_lastWeekViewed)
            {
                List<string> feedUserIDs = new List<string>();
                feedUserIDs.Add(intendedFeed.zenmetorId);

                StarFindUserBaseInfoProcess.FindUserBaseInfo(
                    feedUserIDs,
                    findUserBaseInfoSuccess =>
                    {
                        StarFindUserBaseInfoProcess.SuccessFindUserInfo(findUserBaseInfoSuccess);

                        AppProtos.UserBaseInfo userBaseInfo = (findUserBaseInfoSuccess.PayloadReply.userBaseInfos.Count >= 1) ? findUserBaseInfoSuccess.PayloadReply.userBaseInfos[0] : null;

                        if (userBaseInfo != null)
                        {
                            // Records the week and saves synchronously before raising the dialog,
                            // so the same week does not trigger it again. A null customization set
                            // aborts without recording anything.
                            Action<gtHashTable<StarPlayerInfo.Customization>> bringUpDialog = ((customizations) =>
                                {
                                    if (customizations == null)
                                        return;

                                    // At this point we decide to bring the dialog so store the current last updated week so we don't trigger this dialog again
                                    StarPlayerInfo.Instance.m_nickisPicks_lastWeekViewed = intendedWeek;
                                    StarGameManager.Instance.DemandSave(/* async= */ false);

                                    DialogNickisPicksWinnerView.Init dialogInit = new DialogNickisPicksWinnerView.Init();
                                    dialogInit.userBaseInfo = userBaseInfo;
                                    dialogInit.songFeed = intendedFeed;
                                    dialogInit.customizations = customizations;

                                    gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.NickisPicksWinner, dialogInit));
                                });

                            // Clothes already cached for the user are used directly; otherwise
                            // they are fetched first.
                            if (StarClothingFindCurrentProcess.HaveClothes (intendedFeed.zenmetorId))
                            {
                                bringUpDialog(StarClothingFindCurrentProcess.GetClothesFromZenmetorID(intendedFeed.zenmetorId));
                            }
                            else
                            {
                                StarClothingFindCurrentProcess.FindCurrentClothing(
                                    feedUserIDs,
                                    (results) =>
                                    {
                                        bringUpDialog(StarClothingFindCurrentProcess.GetClothesFromZenmetorID(intendedFeed.zenmetorId));
                                    },
                                    (error) =>
                                    {
                                        // Each failure path sets the query time 5 minutes ahead.
                                        // Because the hour check measures from that stamp, the
                                        // next attempt waits 65 minutes instead of 60.
                                        StarPlayerInfo.Instance.m_nickisPicks_lastQueryForPicksTime = (utcNow + TimeSpan.FromMinutes(5.0));
                                    });
                            }
                        }
                        else
                        {
                            StarPlayerInfo.Instance.m_nickisPicks_lastQueryForPicksTime = (utcNow + TimeSpan.FromMinutes(5.0));
                        }
                    },
                    findUserBaseInfoFailure =>
                    {
                        StarFindUserBaseInfoProcess.FailureFindUserInfo (findUserBaseInfoFailure);

                        StarPlayerInfo.Instance.m_nickisPicks_lastQueryForPicksTime = (utcNow + TimeSpan.FromMinutes(5.0));
                    });
            }

            return;
        },
         /* failure= */(error) =>
        {
            StarPlayerInfo.Instance.m_nickisPicks_lastQueryForPicksTime = (utcNow + TimeSpan.FromMinutes(5.0));

            return;
        });
    }

    /// <summary>
    /// Mode 0 means the event has not started and the label counts down to its start. Otherwise the
    /// label shows "expired" or the time until the end, with mode 2 when rewards are unclaimed and
    /// mode 1 when none are.
    /// </summary>
    private void UpdateEventButton(DateTime utcNow, TelrotecEventManager.EventSave evtSave, TelrotecEventManager.Event weekendEvet)
    {
        if (TelrotecEventManager.Instance == null)
            return;

        if (HasEventNotStarted(evtSave))
        {
            buttonsView.WkEventMode.Invoke(0);
            buttonsView.UpdateWeekendButton(gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(evtSave.startTime - utcNow).TotalSeconds), weekendEvet);
        }
        else
        {
            if (HasEventExpired(evtSave))
                buttonsView.UpdateWeekendButton("expired", weekendEvet);
            else
                buttonsView.UpdateWeekendButton(gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(evtSave.endTime - utcNow).TotalSeconds), weekendEvet);

            if (TelrotecEventManager.Instance.HaveOneOrMoreUnclaimedRewardsForCurrentEvent())
                buttonsView.WkEventMode.Invoke(2);
            else
                buttonsView.WkEventMode.Invoke(1);
        }
    }

    private static bool HasEventExpired(TelrotecEventManager.EventSave evtSave)
    {
        DateTime utcNow = gtHelpers.GetCurrentTimeDateTime();
        // Each helper reads the current time itself instead of using the utcNow the caller holds.
        return evtSave.endTime < utcNow;
    }

    private static bool HasEventNotStarted(TelrotecEventManager.EventSave evtSave)
    {
        DateTime utcNow = gtHelpers.GetCurrentTimeDateTime();
        // An event counts as not started only when both its start and its end are still in the
        // future.
        return evtSave.startTime > utcNow && evtSave.endTime > utcNow;
    }

    /// <summary>
    /// customizationIndex is read from the currentEvent field, not from wkEvent; both callers pass
    /// currentEvent.
    /// </summary>
    private WkEventData Convert(TelrotecEventManager.Event wkEvent, TelrotecEventManager.EventSave eventSave)
    {
        WkEventData data = new WkEventData
        {
            hasNotStarted = HasEventNotStarted(eventSave),
            description = HasEventNotStarted(eventSave) ? wkEvent.desc_hasntStarted : wkEvent.desc,
            hasExpired = HasEventExpired(eventSave),
            tierRewardItems = GetTieredRewardData(wkEvent),
            removeClothing = wkEvent.removeClothing,
            npcReplacement = wkEvent.replacementNpc,
            expiration = eventSave.endTime,
            eventSave = eventSave,
            evt = wkEvent,
            customizationIndex = currentEvent.customizationID
        };

        return data;
    }

    private WkEventData.TieredRewardData[] GetTieredRewardData(TelrotecEventManager.Event evt)
    {
        List<WkEventData.TieredRewardData> data = new List<WkEventData.TieredRewardData>();

        // Returns null when there are no rewards; otherwise it returns one entry per reward item,
        // in the same order.
        if (evt.reward == null || evt.reward.rewards.Length == 0)
            return null;

        ShopCardController.IconInfo icon;

        for (int i = 0; i < evt.reward.rewards.Length; i++)
        {
            WkEventData.TieredRewardData tdata = new WkEventData.TieredRewardData();
            TelrotecEventManager.Event.TierRewardItem item = evt.reward.rewards[i];
            tdata.rewardType = item.rewardType;
            tdata.goal = item.collectAmount;

            switch (item.rewardType)
            {
                case "clothing":
                    icon = ShopCardController.GetClothesThumbnailName(item.reward);
                    tdata.icon = icon;
                    tdata.item = item.reward;
                    break;

                case "furniture":
                    icon = ShopCardController.GetFurnitureIconInfo(item.reward);
                    tdata.icon = icon;
                    tdata.item = item.reward;
                    break;

                case "currency":
                    // A currency reward is split on ':'. The first part is parsed as the amount,
                    // which stays 0 if parsing fails, and the second part is the currency name;
                    // for example, "250:gems" gives 250 of "gems".
                    string[] currencyParts = item.reward.Split(new[] { ':' });
                    uint val = 0;

                    uint.TryParse(currencyParts[0], out val);

                    tdata.currency = new RewardCurrency(currencyParts[1], val);
                    break;

                // Other reward types keep only their type and goal.
                default:
                // do nothing
                break;
            }

            data.Add(tdata);
        }

        return data.ToArray();
    }
}
