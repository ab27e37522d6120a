/*
 * Tracks one timed weekend event on the player's save, matches it to event data by name, and turns
 * game actions into event points and tiered rewards. HandleServerMessage writes the event's name,
 * time window and enabled flag into the first saved event entry. GetCurrentEvent looks that name
 * up in the EventDataModel, caches the result for about a second, and sets variables when the
 * event starts and ends. Callbacks registered in Awake pass spend and project results to
 * AttemptSpawnEventDoober, which either raises a doober spawn event or adds points at once through
 * OnCollectEventReward. GetNumUnlockedPanelsForCurrentEvent turns saved points into unlocked
 * tiers, which OnClaimRewardClick grants one slot at a time, recording each claim through the
 * EventSave indexer.
 */
using System;
using System.Linq;
using AppProtos;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Manager;
using UnityEngine;

public class TelrotecEventManager : MonoBehaviour
{
    /// <summary>
    /// Static settings for one kind of event: the currency multipliers, which actions award event
    /// points, and flags describing the event's type.
    /// </summary>
    public class EventDefinition
    {
        /// <summary>
        /// Named columns of a definition row, listed in the same order as the fields below.
        /// </summary>
        public enum ColumnData
        {
            ID,
            IsTiered,
            Cash_X,
            Prem_X,
            Energy_X,
            Xp_X,
            SongSales_X,
            eventDoob_X,
            OnPremSpend,
            OnCashSpend,
            OnEnergySpend,
            OnStyleSpend,
            OnClothesGift,
            OnFurnitureGift,
            OnProjectComplete,
            StarRequirement,
            IsGuildEvent,
            IsPublicEvent,
            IsHouseParty,
            IsBlockParty,
            DefaultBanner,
            DefaultDesc,
            DefaultDescHasntStarted,
        }

        public string ID;
        public bool IsTiered;
        public float CashMultiplier;
        public float PremiumMultiplier;
        public float EnergyMultiplier;
        public float XpMultiplier;
        public float SongSalesMultiplier;
        /// <summary>
        /// Used by OnCollectEventReward, which scales incoming points by this value and rounds up.
        /// </summary>
        public float EventDooberMultiplier;

        /// <summary>
        /// Each of the spend and project flags is read by its matching callback, and it only takes
        /// effect when IsTiered is also set.
        /// </summary>
        public bool OnPremSpend;
        public bool OnCashSpend;
        public bool OnEnergySpend;
        public bool OnStyleSpend;
        public bool OnGiftClothes;
        public bool OnGiftFurniture;
        public bool OnProjectComplete;

        /// <summary>
        /// OnProjectComplete awards points only when the project's starsFilled is at least this
        /// value.
        /// </summary>
        public UInt16 StarRequirement;

        public bool IsGuildEvent;
        public bool IsPublicEvent;
        public bool IsHouseParty;
        public bool IsBlockParty;
        public string DefaultBanner;
        public string DefaultDesc;
        public string DefaultDescHasntStarted;
    }

    /// <summary>
    /// UserData for the project-complete event. The duration, converted to a string, selects the
    /// point amount, and dialog becomes the doober's origin.
    /// </summary>
    public class ProjectInfo
    {
        public int starsFilled;
        public Transform dialog;
        public uint duration;
    }

    /// <summary>
    /// Number of reward slots per event. It matches the four items TierReward creates, and the
    /// EventSave indexer pads the saved claim list to this length.
    /// </summary>
    private const Int32 kMaxNumRewards = 4;
    private const double endOfEventLeeway = 60; // seconds

    /// <summary>
    /// One event row: its text, variables to set, tier rewards and the definition that supplies its
    /// multipliers and triggers.
    /// </summary>
    public class Event
    {
        public class TierReward
        {
            public string
                ID;

            public TierRewardItem[]
                rewards;

            /// <summary>
            /// Starts with four empty items, matching kMaxNumRewards, so the reward slots exist
            /// before any data fills them in.
            /// </summary>
            public TierReward()
            {
                rewards = new[]
                {
                    new TierRewardItem(),
                    new TierRewardItem(),
                    new TierRewardItem(),
                    new TierRewardItem(),
                };
            }
        }

        public class TierRewardItem
        {
            public int
                collectAmount;

            public string
                rewardType;

            public string
                reward;
        }

        public enum EventColumnData
        {
            event_id,
            setVarOnStart,
            setVarOnEnd,
            banner_key,
            desc,
            desc_hasntStarted,
            event_type,
            tiered_rewards_id,
            remove_clothing,
            replacementNPC,
            customizationIndex,
        }

        /// <summary>
        /// A reward row holds four groups of amount, type and reward, one group per tier.
        /// </summary>
        public enum RewardColumnData
        {
            id,
            collect_amount_1,
            reward_type_1,
            reward_1,
            collect_amount_2,
            reward_type_2,
            reward_2,
            collect_amount_3,
            reward_type_3,
            reward_3,
            collect_amount_4,
            reward_type_4,
            reward_4,
        }

        public enum TierRewardType
        {
            Clothes,
            Furniture,
            Currency,
            Mysterybox
        }

        public string
            key;

        public string
            eventDefinitionID;

        public DateTime
            liveTime;

        public string
            varToSetOnStart;

        public string
            varToSetOnEnd;

        public string
            desc;

        public string
            desc_hasntStarted;

        public string
            banner;

        public float
            autoDooberAmountScalar;

        public TierReward
            reward;

        public string
            tieredRewardId;

        public int
            removeClothing;

        public string
            replacementNpc;

        public int
            customizationID;

        public EventDefinition
            eventDefinition;

        /// <summary>
        /// Total points needed to unlock every tier, because tiers are consumed one after another.
        /// For example, tiers of 100, 200, 300 and 400 give 1000, which is the cap
        /// OnCollectEventReward and DebugAddEventPoints apply.
        /// </summary>
        public float GetTotalCollectAmount()
        {
            return reward.rewards.Sum(r => r.collectAmount);
        }
    }

    /// <summary>
    /// Thin wrapper over a saved weekend event entry; all of its state lives in the wrapped object,
    /// so new wrappers are made freely. Each setter asks StarGameManager for a save, so setting
    /// four fields in a row makes four requests.
    /// </summary>
    public class EventSave
    {
        PlayerSave.WeekendEvent eventSave;

        public EventSave(PlayerSave.WeekendEvent es)
        {
            eventSave = es;
        }

        private EventSave()
        {
        }

        public string name
        {
            get { return eventSave.name; }
            set
            {
                eventSave.name = value;
                StarGameManager.Instance.DemandSave(false);
            }
        }

        public bool isEnabled
        {
            get { return eventSave.isEnabled; }
            set
            {
                eventSave.isEnabled = value;
                StarGameManager.Instance.DemandSave(false);
            }
        }

        public float pointsCollected
        {
            get { return eventSave.pointsCollected; }
            set
            {
                eventSave.pointsCollected = value;
                StarGameManager.Instance.DemandSave(false);
            }
        }

        public float pointsCollectedLast
        {
            get { return eventSave.pointsCollectedLast; }
            set
            {
                eventSave.pointsCollectedLast = value;
                StarGameManager.Instance.DemandSave(false);
            }
        }

        public DateTime startTime
        {
            // Stored as Ticks and read back with FromBinary, which yields the same tick count with
            // an unspecified Kind.
            get { return DateTime.FromBinary(eventSave.startTime); }
            set
            {
                eventSave.startTime = value.Ticks;
                StarGameManager.Instance.DemandSave(false);
            }
        }

        public DateTime endTime
        {
            get { return DateTime.FromBinary(eventSave.endTime); }
            set
            {
                eventSave.endTime = value.Ticks;
                StarGameManager.Instance.DemandSave(false);
            }
        }

        /// <summary>
        /// Claim flag per reward slot. The getter reads any index outside the saved list as
        /// unclaimed. The setter ignores indexes outside 0 to 3 and first pads the list with false.
        /// For example, setting slot 2 on an empty list gives false, false, true, false.
        /// </summary>
        public bool this[int i]
        {
            get { return i >= 0 && i < eventSave.rewardCollected.Count ? eventSave.rewardCollected[i] : false; }
            set
            {
                if (i < 0 || i >= kMaxNumRewards)
                {
                    return;
                }

                // add new entries if we are below our max count
                while (eventSave.rewardCollected.Count < kMaxNumRewards)
                {
                    eventSave.rewardCollected.Add(false);
                }

                eventSave.rewardCollected[i] = value;
                StarGameManager.Instance.DemandSave(false);
            }
        }
    }

    /// <summary>
    /// Remembers which event key last auto-popped and when, so ShouldDoAutoPopup can decide whether
    /// to show it again.
    /// </summary>
    private class DidAutoPopup
    {
        public DateTime lastPopupTime;
        public string key;
    }

    /// <summary>
    /// Last result of GetCurrentEvent. Several methods read this field directly, so they see
    /// whatever the last unthrottled check left here.
    /// </summary>
    private Event currentEvent;
    /// <summary>
    /// Set by DebugResetEvent and consumed once by the next GetCurrentEventSave call.
    /// </summary>
    private string debugEventName;
    private EventDataModel eventDataModel;
    /// <summary>
    /// MinValue makes the next GetCurrentEvent call skip its one-second throttle.
    /// </summary>
    private DateTime lastCheckTime = DateTime.MinValue;

    private DidAutoPopup didAutoPopup = new DidAutoPopup();

    /// <summary>
    /// Looks up the component on StarGameManager on every access and gives null when there is no
    /// game manager.
    /// </summary>
    public static TelrotecEventManager Instance
    {
        get
        {
            var gameManager = StarGameManager.Instance;
            return gameManager != null ? gameManager.GetComponent<TelrotecEventManager>() : null;
        }
    }

    /// <summary>
    /// Removes the same seven callbacks that Awake registers, so destroyed managers receive no more
    /// events.
    /// </summary>
    void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWeekendEventFlags.OnPremSpend, OnPremSpend);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWeekendEventFlags.OnCashSpend, OnCashSpend);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWeekendEventFlags.OnEnergySpend, OnEnergySpend);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWeekendEventFlags.OnStyleSpend, OnStyleSpend);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWeekendEventFlags.OnProjectComplete, OnProjectComplete);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWeekendEventFlags.OnHouseParty, OnHouseParty);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EWeekendEventFlags.OnBlockParty, OnBlockParty);
    }

    void Awake()
    {
        eventDataModel = new EventDataModel();

        gtGameManager.instance.EventHandler.AddCallback(EWeekendEventFlags.OnPremSpend, OnPremSpend, null, true);
        gtGameManager.instance.EventHandler.AddCallback(EWeekendEventFlags.OnCashSpend, OnCashSpend, null, true);
        gtGameManager.instance.EventHandler.AddCallback(EWeekendEventFlags.OnEnergySpend, OnEnergySpend, null,
            true);
        gtGameManager.instance.EventHandler.AddCallback(EWeekendEventFlags.OnStyleSpend, OnStyleSpend, null, true);
        gtGameManager.instance.EventHandler.AddCallback(EWeekendEventFlags.OnProjectComplete, OnProjectComplete, null,
            true);
        gtGameManager.instance.EventHandler.AddCallback(EWeekendEventFlags.OnHouseParty, OnHouseParty, null, true);
        gtGameManager.instance.EventHandler.AddCallback(EWeekendEventFlags.OnBlockParty, OnBlockParty, null, true);
    }

    /// <summary>
    /// Expects UserData to be an EventDooberRequest; nothing happens unless the event is inside its
    /// window and the definition is tiered with OnPremSpend set.
    /// </summary>
    void OnPremSpend(gtEvent pEvent)
    {
        var eventSave = GetCurrentEventSave();
        var evt = GetCurrentEvent();
        if (!IsValidEvent(eventSave, evt))
        {
            return;
        }

        if (evt.eventDefinition.IsTiered && evt.eventDefinition.OnPremSpend)
        {
            var eventRequest = (EventDooberRequest) pEvent.UserData;
            AttemptSpawnEventDoober(eventRequest);
        }
    }

    /// <summary>
    /// Same gate as OnPremSpend, keyed on the definition's OnCashSpend flag.
    /// </summary>
    void OnCashSpend(gtEvent pEvent)
    {
        var eventSave = GetCurrentEventSave();
        var evt = GetCurrentEvent();
        if (!IsValidEvent(eventSave, evt))
        {
            return;
        }

        if (evt.eventDefinition.IsTiered && evt.eventDefinition.OnCashSpend)
        {
            var eventRequest = (EventDooberRequest) pEvent.UserData;
            AttemptSpawnEventDoober(eventRequest);
        }
    }

    /// <summary>
    /// Same gate as OnPremSpend, keyed on the definition's OnEnergySpend flag.
    /// </summary>
    void OnEnergySpend(gtEvent pEvent)
    {
        var eventSave = GetCurrentEventSave();
        var evt = GetCurrentEvent();
        if (!IsValidEvent(eventSave, evt))
        {
            return;
        }

        if (evt.eventDefinition.IsTiered && evt.eventDefinition.OnEnergySpend)
        {
            var eventRequest = (EventDooberRequest) pEvent.UserData;
            AttemptSpawnEventDoober(eventRequest);
        }
    }

    /// <summary>
    /// Same gate as OnPremSpend, keyed on the definition's OnStyleSpend flag.
    /// </summary>
    void OnStyleSpend(gtEvent pEvent)
    {
        var eventSave = GetCurrentEventSave();
        var evt = GetCurrentEvent();
        if (!IsValidEvent(eventSave, evt))
        {
            return;
        }

        if (evt.eventDefinition.IsTiered && evt.eventDefinition.OnStyleSpend)
        {
            var eventRequest = (EventDooberRequest) pEvent.UserData;
            AttemptSpawnEventDoober(eventRequest);
        }
    }

    /// <summary>
    /// The star count only gates the award; the number of points comes from the project's duration.
    /// With a StarRequirement of 3 and 2 stars filled, nothing is awarded.
    /// </summary>
    void OnProjectComplete(gtEvent pEvent)
    {
        var eventSave = GetCurrentEventSave();
        var evt = GetCurrentEvent();
        if (!IsValidEvent(eventSave, evt))
        {
            return;
        }

        var info = (ProjectInfo) pEvent.UserData;
        if (info == null)
        {
            return;
        }

        // The duration is passed as a string key to the data model's point table.
        int starCount = eventDataModel.GetPointsForProjectDuration(info.duration.ToString());

        if (evt.eventDefinition.IsTiered && evt.eventDefinition.OnProjectComplete)
        {
            if (info.starsFilled >= evt.eventDefinition.StarRequirement)
            {
                AttemptSpawnEventDoober(new EventDooberRequest(starCount, info.dialog));
            }
        }
    }

    void OnHouseParty(gtEvent pEvent)
    {
    }

    void OnBlockParty(gtEvent pEvent)
    {
    }


    /// <summary>
    /// Both objects must be present and the current time must not be past the end. The start check
    /// can be skipped with ignoreTime, but the end check always applies. For example, a start 30
    /// seconds away gives 30 &gt; 0 and fails unless ignoreTime is set; a time exactly at the end
    /// still passes because the comparison is strict.
    /// </summary>
    bool IsValidEvent(EventSave eventSave, Event evt, bool ignoreTime = false)
    {
        if (eventSave == null)
        {
            return false;
        }

        if (evt == null)
        {
            return false;
        }

        if (!ignoreTime)
        {
            if ((eventSave.startTime - gtHelpers.GetCurrentTimeDateTime()).TotalSeconds > 0)
            {
                return false;
            }
        }

        if ((gtHelpers.GetCurrentTimeDateTime() - eventSave.endTime).TotalSeconds > 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// With an origin, this raises a spawn event at the origin's position and adds no points here;
    /// without one, the points go straight to OnCollectEventReward, which applies the multiplier
    /// and cap. The analytics call reports the amount before any multiplier.
    /// </summary>
    void AttemptSpawnEventDoober(EventDooberRequest dooberRequest)
    {
        if (dooberRequest.origin != null)
        {
            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDooberSpawn.SpawnDoober, new DooberParticleManager.DooberSpawnEventData
            (
                RewardAmountsManager.RewardTypes.WkEvent,
                dooberRequest.amount,
                dooberRequest.origin.position,
                new StarAnalyticsEvents.SourceData("WkEvent", "Event", "doober")
            )));
        }
        else
        {
            OnCollectEventReward(dooberRequest.amount);
        }

        if (StarAnalytics.exists())
        {
            float numPointsCollectedAmount;
            float barProgress01;
            var eventKey = currentEvent.key;
            var pointsGiven = dooberRequest.amount;
            // The points value returned here is what remains after fully unlocked tiers are
            // subtracted, so analytics receives progress into the current tier rather than the
            // total.
            var numFramesUnlocked = GetNumUnlockedPanelsForCurrentEvent(true, out numPointsCollectedAmount, out barProgress01);
            var eventsParticipated = GetEventParticipationTotal();
            StarAnalyticsEvents.WeekendEventPointSource(eventKey,pointsGiven,numFramesUnlocked,(int)numPointsCollectedAmount, eventsParticipated);
        }
    }

    /// <summary>
    /// Counts saved event entries with more than zero points, or 0 when the saved list is absent.
    /// </summary>
    int GetEventParticipationTotal()
    {
        if (StarPlayerInfo.Instance.m_WeekendEvents == null || StarPlayerInfo.Instance.m_WeekendEvents.events == null)
        {
            return 0;
        }

        int participated = 0;
        for(int gameEventCounter = 0; gameEventCounter < StarPlayerInfo.Instance.m_WeekendEvents.events.Count; ++gameEventCounter)
        {
            var currEvent = StarPlayerInfo.Instance.m_WeekendEvents.events[gameEventCounter];
            if(currEvent.pointsCollected > 0)
            {
                ++participated;
            }
        }

        return participated;
    }

    public void HandleServerMessage(NotificationServerEvent serverEventMessage)
    {
        DateTime currentTime = gtHelpers.GetCurrentTimeDateTime();
        // The server times are Unix timestamps, converted here before the checks below.
        DateTime startTime = gtHelpers.FromUnixTime(serverEventMessage.startDate);
        DateTime endTime = gtHelpers.FromUnixTime(serverEventMessage.endDate);
        // Server prod sent us a 0 timestamp!
        if (serverEventMessage.startDate == 0)
        {
            // Example: at 12:00 this gives a window from 11:58 to 12:02, before the offset below
            // is applied.
            startTime = currentTime - TimeSpan.FromMinutes(2);
            endTime = currentTime + TimeSpan.FromMinutes(2);
        }

        // UtcNow minus Now is the negative of the device's UTC offset. On a device at UTC+2 it is
        // minus two hours, so both times move two hours earlier.
        TimeSpan offset = DateTime.UtcNow - DateTime.Now;
        startTime += offset;
        endTime += offset;

        // A message whose shifted end time has already passed is dropped without an
        // acknowledgement.
        if (currentTime > endTime)
        {
            return; // ignore it.
        }

        var playerEvent = StarPlayerInfo.Instance.m_WeekendEvents;
        EventSave eventSave = null;
        var title = serverEventMessage.title;
        // Only the first saved entry is compared. A matching title reuses that entry and
        // overwrites its times. A different title whose end comes before the saved event's end is
        // dropped. Any other message replaces the entry.
        if (playerEvent.events.Count > 0)
        {
            var existingSave = new EventSave(playerEvent.events[0]);
            if (title == existingSave.name)
            {
                // its the same event!  great!
                eventSave = existingSave;
            }
            else
            {
                // ok this is a nice event message, but we are already doing a valid event.  ignore til it's over.
                if (endTime < existingSave.endTime)
                {
                    // Returning here skips the acknowledgement at the end of the method.
                    return;
                }
            }
        }

        if (eventSave == null)
        {
            var newSave = new PlayerSave.WeekendEvent();
            // Clearing keeps the list at one entry; the replaced event's points and claim flags
            // are discarded.
            playerEvent.events.Clear();
            playerEvent.events.Add(newSave);
            eventSave = new EventSave(newSave);
        }

        // Each of these setters requests a save.
        eventSave.name = title;
        eventSave.startTime = startTime;
        eventSave.endTime = endTime;
        // Only the exact text disable_event turns the event off; any other message turns it on.
        if (serverEventMessage.message == "disable_event")
        {
            eventSave.isEnabled = false;
        }
        else
        {
            eventSave.isEnabled = true;
        }

        // The message is acknowledged only after the save has been updated.
        StarAckProcess.AckMessage(serverEventMessage.id.ToString(), AckEntry.NotificationType.TELROTEC_EVENT);
    }


    /// <summary>
    /// Gives a fresh wrapper over the first saved entry, or null when there is none. When a debug
    /// name is pending, it first replaces the list with a new event, forces the
    /// weekendevents_enabled variable to 1, and clears the pending name so this happens only once.
    /// </summary>
    public EventSave GetCurrentEventSave()
    {
        if (StarPlayerInfo.Instance.m_WeekendEvents == null || StarPlayerInfo.Instance.m_WeekendEvents.events == null)
        {
            return null;
        }

        var fullEvents = StarPlayerInfo.Instance.m_WeekendEvents;
        var playerEvent = fullEvents.events.Count > 0 ? fullEvents.events[0] : null;
        EventSave eventSave = null;
        if (!string.IsNullOrEmpty(debugEventName))
        {
            playerEvent = new PlayerSave.WeekendEvent();
            fullEvents.events.Clear();
            fullEvents.events.Add(playerEvent);
            eventSave = new EventSave(playerEvent);
            eventSave.isEnabled = true;
            eventSave.name = debugEventName;
            // The debug event starts one minute from now and lasts five minutes. Until it starts,
            // IsValidEvent without ignoreTime fails, so spend callbacks award nothing.
            eventSave.startTime = gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromMinutes(1);
            eventSave.endTime = gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromMinutes(6);
            gtVariableTable.SetValue(gtHelpers.Hash("weekendevents_enabled"), 1);
            debugEventName = null;
        }
        else
        {
            if (playerEvent != null)
            {
                eventSave = new EventSave(playerEvent);
            }
        }

        return eventSave;
    }

    /// <summary>
    /// Resolves the saved event's name to an event row, applies the enabled variable and the end
    /// rules, and caches the outcome in currentEvent.
    /// </summary>
    public Event GetCurrentEvent()
    {
        // The throttle uses the device's UTC clock, while the event window uses gtHelpers time.
        if (!gtHelpers.ServerTimeHasBeenSet || (DateTime.UtcNow - lastCheckTime).TotalSeconds < 1)
        {
            // stop paying attention to updates until a second has passed
            return currentEvent;
        }

        lastCheckTime = DateTime.UtcNow;

        // These two early returns give null but leave currentEvent as it was, so methods that read
        // the field directly still see the previous event.
        if (eventDataModel == null)
        {
            return null;
        }

        var events = eventDataModel.GetEvents();
        if (events == null || events.Count == 0)
        {
            return null;
        }


        DateTime now = gtHelpers.GetCurrentTimeDateTime();

        EventSave eventSave = GetCurrentEventSave();

        // A zero weekendevents_enabled variable clears the cache and hides any event.
        if (gtVariableTable.GetValue(gtHelpers.Hash("weekendevents_enabled")) == 0)
        {
            currentEvent = null;
            return null;
        }

        if (eventSave == null)
        {
            currentEvent = null;
            return null;
        }

        var eventDisabled = !eventSave.isEnabled;

        var keyName = eventSave.name;
        Event _currentEvent = null;
        Event newEvent = null;
        // The saved name, which comes from the server title, is the dictionary key. An unknown
        // name leaves newEvent null.
        if (events.ContainsKey(keyName))
        {
            newEvent = events[keyName];
        }

        // The cached instance is kept when keys match; otherwise the looked-up row, possibly null,
        // replaces it.
        if (currentEvent != null && newEvent != null && newEvent.key == currentEvent.key)
        {
            _currentEvent = currentEvent;
        }
        else
        {
            _currentEvent = newEvent;
        }

        // This must be assigned before the end check, because
        // HaveOneOrMoreUnclaimedRewardsForCurrentEvent counts tiers from the currentEvent field.
        currentEvent = _currentEvent;

        if (currentEvent == null)
        {
            return null;
        }

        // After the end, or while disabled, the end variable is set on every unthrottled check.
        // The event stays current for as long as an unlocked tier remains unclaimed.
        if (now > eventSave.endTime || eventDisabled)
        {
            DoEventSetVar(currentEvent.varToSetOnEnd, "setVarOnEnd");

            if (!HaveOneOrMoreUnclaimedRewardsForCurrentEvent())
            {
                // ok, we're done!
                currentEvent = null;
                return null;
            }
        }

        // The start variable is set to 1 on every check after the start. This still runs after the
        // end while rewards remain unclaimed.
        if (now > eventSave.startTime)
        {
            DoEventSetVar(currentEvent.varToSetOnStart, "setVarOnStart");
        }

        return currentEvent;
    }

    /// <summary>
    /// Returns true for a current event inside its window when no popup is recorded, when the last
    /// popup was for another key, or when the last popup is older than the expiry. The window check
    /// ignores the start, so a popup can appear before the event begins but not after it ends.
    /// </summary>
    public bool ShouldDoAutoPopup()
    {
        var evt = GetCurrentEvent();
        if (evt == null)
        {
            didAutoPopup.key = null;
            return false;
        }

        var saveEvt = GetCurrentEventSave();
        if (!IsValidEvent(saveEvt, evt, true))
        {
            return false;
        }

        if (string.IsNullOrEmpty(didAutoPopup.key))
        {
            return true;
        }

        if (didAutoPopup.key != evt.key)
        {
            return true;
        }

        // The value is read as whole minutes, defaulting to 120. With that default, a popup at
        // 10:00 allows another just after 12:00.
        float expireTime = DesignVariables.GetValue<int>("WeekendEventAutoPopupExpireTime_Minues", 120);
        if (gtHelpers.GetCurrentTimeDateTime() - didAutoPopup.lastPopupTime > TimeSpan.FromMinutes(expireTime))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Pairs with ShouldDoAutoPopup: recording the key and time starts the expiry countdown again
    /// for this event.
    /// </summary>
    public void NotifyDidAutoPopup()
    {
        var evt = GetCurrentEvent();
        if (evt == null)
        {
            didAutoPopup.key = null;
            return;
        }

        didAutoPopup.key = evt.key;
        didAutoPopup.lastPopupTime = gtHelpers.GetCurrentTimeDateTime();
    }

    /// <summary>
    /// Reads the currentEvent field without refreshing it, so it depends on an earlier
    /// GetCurrentEvent call. Only cash, prem, energy, songSales and xp are recognised; any other
    /// name gives 1. Values below 1 are raised to 1, so 0.5 becomes 1 and 2 stays 2.
    /// </summary>
    public float GetMultiplier(string name)
    {
        var eventSave = GetCurrentEventSave();
        DateTime now = gtHelpers.GetCurrentTimeDateTime();
        if (currentEvent != null && currentEvent.eventDefinition != null && eventSave != null)
        {
            // Before the event starts, after it ends, or while it is disabled, the multiplier is 1.
            if (eventSave.startTime > now || eventSave.endTime < now || !eventSave.isEnabled)
            {
                return 1.0f;
            }

            float multiplier = 1.0f;
            switch (name)
            {
                case "cash":
                    multiplier = currentEvent.eventDefinition.CashMultiplier;
                    break;
                case "prem":
                    multiplier = currentEvent.eventDefinition.PremiumMultiplier;
                    break;
                case "energy":
                    multiplier = currentEvent.eventDefinition.EnergyMultiplier;
                    break;
                case "songSales":
                    multiplier = currentEvent.eventDefinition.SongSalesMultiplier;
                    break;
                case "xp":
                    multiplier = currentEvent.eventDefinition.XpMultiplier;
                    break;
                default:
                    return 1.0f;
            }

            return Math.Max(1.0f, multiplier);
        }


        return 1.0f;
    }

    /// <summary>
    /// Makes the next GetCurrentEvent call recompute, and lets the next ShouldDoAutoPopup return
    /// true for any valid event.
    /// </summary>
    public void ResetAutoPopupTimers()
    {
        lastCheckTime = DateTime.MinValue;
        didAutoPopup.key = null;
    }


    /// <summary>
    /// Walks the tiers in order, subtracting each unlocked tier's amount from the points. With
    /// tiers of 100, 200, 300 and 400 and 350 points, tier one leaves 250, tier two leaves 50, and
    /// tier three adds 0.25 × 50/300 to the bar. The result is 2 unlocked, a bar of about 0.542,
    /// and 50 points left. This reads the first saved entry directly rather than through
    /// GetCurrentEventSave, so it does not consume a pending debug name.
    /// </summary>
    public int GetNumUnlockedPanelsForCurrentEvent(bool useActualCollectedAmount, out float numPointsCollectedAmount,
        out float barProgress01)
    {
        numPointsCollectedAmount = 0;
        barProgress01 = 0;

        PlayerSave.WeekendEvents ev = StarPlayerInfo.Instance.m_WeekendEvents;
        var eventSave = ev.events.Count > 0 ? new EventSave(ev.events[0]) : null;
        if (eventSave == null)
        {
            return 0;
        }

        if (currentEvent == null || currentEvent.reward == null)
        {
            return 0;
        }

        if (currentEvent.key != eventSave.name)
        {
            return 0;
        }

        if (currentEvent.reward == null || currentEvent.reward.rewards == null ||
            currentEvent.reward.rewards.Length == 0)
        {
            return 0;
        }

        int unlockedRewardsCount = 0;
        // True reads pointsCollected; false reads pointsCollectedLast.
        numPointsCollectedAmount = useActualCollectedAmount ? eventSave.pointsCollected : eventSave.pointsCollectedLast;
        barProgress01 = 0;
        Event.TierRewardItem[] rewards = currentEvent.reward.rewards;
        for (int rewardCounter = 0; rewardCounter < rewards.Length; ++rewardCounter)
        {
            float numPointsForThisReward = rewards[rewardCounter].collectAmount;

            // The 0.001 tolerance absorbs float error, and it also means a tier with a
            // collectAmount of 0 counts as unlocked even with no points.
            if (numPointsCollectedAmount + 0.001f >= numPointsForThisReward)
            {
                ++unlockedRewardsCount;
                barProgress01 += 1f / rewards.Length;
            }
            else
            {
                //ok - this is where we know we are.
                var rewardPart = (numPointsCollectedAmount / numPointsForThisReward);
                barProgress01 += (1f / rewards.Length) * rewardPart;
                break;
            }

            numPointsCollectedAmount -= numPointsForThisReward;
        }

        return unlockedRewardsCount;
    }

    /// <summary>
    /// Checks the claim flags of the unlocked tiers in order and stops at the first unclaimed one.
    /// </summary>
    public bool HaveOneOrMoreUnclaimedRewardsForCurrentEvent()
    {
        EventSave eventSave = GetCurrentEventSave();
        if (eventSave == null)
        {
            return false;
        }

        bool gotOne = false;

        float numPointsCollectedAmount;
        float barProgress01;
        int numUnlocked = GetNumUnlockedPanelsForCurrentEvent(true, out numPointsCollectedAmount, out barProgress01);
        for (int rewardCounter = 0; rewardCounter < numUnlocked; ++rewardCounter)
        {
            if (!eventSave[rewardCounter])
            {
                gotOne = true;
                break;
            }
        }

        return gotOne;
    }

    public void OnClaimRewardClick(int whichReward)
    {
        // The method goes on if either the event is still in its window or an unlocked tier is
        // unclaimed, so rewards stay claimable after the event ends.
        if (!IsValidEvent(GetCurrentEventSave(), currentEvent) && !HaveOneOrMoreUnclaimedRewardsForCurrentEvent())
        {
            return;
        }

        if (whichReward < 0 || whichReward >= currentEvent.reward.rewards.Length)
        {
            return;
        }

        var eventSave = GetCurrentEventSave();
        if (eventSave == null)
        {
            return;
        }

        if (eventSave[whichReward])
        {
            return;
        }

        // The slot is marked before anything is granted, so a repeated click returns at the check
        // above even if granting throws below.
        eventSave[whichReward] = true;

        Event.TierRewardItem reward = currentEvent.reward.rewards[whichReward];

        switch (reward.rewardType)
        {
            case "clothing":
                StarPlayerInfo.GiftClothing(reward.reward);
                if (StarAnalytics.exists())
                {
                    StarAnalyticsEvents.ItemSourceEvent("clothing", "weekend_event", reward.reward, 1);
                }

                gtGameManager.instance.EventHandler.RaiseEvent(EStoreItemUnlock.OnCheckNewClothingItems);
                break;
            case "furniture":
                int furniture;
                // The furniture reward is a numeric index, resolved to a furniture name by the
                // room manager; text that is not a number grants nothing.
                if (int.TryParse(reward.reward, out furniture))
                {
                    StarPlayerInfo.Instance.AddStoredFurniture(StarCribRoomManager.Instance.GetFurnitureName(furniture),
                        1, "weekend_event");
                    gtGameManager.instance.EventHandler.RaiseEvent(EStoreItemUnlock.OnCheckNewCribItems);
                }

                break;
            case "currency":
                // Currency rewards are written as amount:type. For example, 250:cash gives an
                // amount of 250 and the type cash. An amount that fails to parse stays 0, so no
                // reward is given, but the analytics event is still sent with 0.
                var currency = reward.reward.Split(':');
                uint amount = 0;
                var currencyType = currency[1];

                uint.TryParse(currency[0], out amount);
                if (amount > 0 && !string.IsNullOrEmpty(currencyType))
                {
                    StarPlayerInfo.Instance.Reward(currencyType, (int)amount);
                }

                if (StarAnalytics.exists())
                {
                    StarAnalyticsEvents.SourceEvent(currencyType, StarAnalyticsEvents.SourceContext.EVENT.ToString(),
                        currentEvent.key, (int)amount);
                }

                break;
            case "mysterybox":
                // Not yet supported...
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Scales the amount by the definition's doober multiplier, rounds up, and caps the total at
    /// GetTotalCollectAmount. For example, 3 points at 1.5 becomes 5, and 998 + 5 against a total
    /// of 1000 is stored as 1000. Unlike GetMultiplier, this value is not raised to 1.
    /// </summary>
    public void OnCollectEventReward(int amount)
    {
        var eventSave = GetCurrentEventSave();

        var evt = GetCurrentEvent();
        if (!IsValidEvent(eventSave, evt))
        {
            return;
        }

        amount = Mathf.CeilToInt(amount * evt.eventDefinition.EventDooberMultiplier);

        eventSave.pointsCollected =
            Mathf.Min(eventSave.pointsCollected + amount, evt.GetTotalCollectAmount());
    }


    /// <summary>
    /// An empty name picks the first raw event's key; any other name must exist in the data model.
    /// Calling GetCurrentEvent after resetting the throttle lets GetCurrentEventSave consume the
    /// debug name right away, but only if server time is set and events exist. Otherwise the first
    /// later GetCurrentEventSave call consumes it.
    /// </summary>
    public string DebugResetEvent(string eventName)
    {
        var events = eventDataModel.GetRawEvents();
        if (events.Count == 0)
        {
            return "Couldn't get event_id list..";
        }

        if (string.IsNullOrEmpty(eventName))
        {
            eventName = events[0].key;
        }
        else
        {
            var evt = eventDataModel.GetEvent(eventName);
            if (evt == null)
            {
                return "No event with name: " + eventName;
            }
        }

        debugEventName = eventName;
        lastCheckTime = DateTime.MinValue;
        GetCurrentEvent();
        return "Debug test event set to: " + debugEventName;
    }

    /// <summary>
    /// Negative amounts subtract points; the result is clamped between 0 and the event's total.
    /// </summary>
    public void DebugAddEventPoints(float amount)
    {
        var evt = GetCurrentEvent();
        if (evt == null)
        {
            return;
        }

        var eventSave = GetCurrentEventSave();
        if (eventSave == null)
        {
            return;
        }

        float maxAmount = evt.GetTotalCollectAmount();
        amount = Mathf.Clamp(eventSave.pointsCollected + amount, 0, maxAmount);

        eventSave.pointsCollected = amount;
    }

    /// <summary>
    /// Moves the end halfway toward now: with 10 minutes left, the end comes 5 minutes earlier. If
    /// the end has already passed, the same arithmetic moves it later, by half the overdue time.
    /// </summary>
    public void DebugHalveRemainingTime()
    {
        var eventSave = GetCurrentEventSave();
        if (eventSave == null)
        {
            return;
        }

        eventSave.endTime -= TimeSpan.FromTicks((eventSave.endTime - gtHelpers.GetCurrentTimeDateTime()).Ticks / 2);
    }

    /// <summary>
    /// The throttle is not reset, so GetCurrentEvent can return this null for up to a second before
    /// recomputing.
    /// </summary>
    public void ClearCachedEvent()
    {
        currentEvent = null;
    }

    public void OnProjectComplete(ProjectInstance projectInstance)
    {
    }

    public void OnSpendPrem(int amount)
    {
    }

    public void OnEarnGiftStyle(int stylePoints)
    {
    }

    void SpawnEventDoobers(Event evt, int amount)
    {
    }


    /// <summary>
    /// Sets the named variable to 1; a null or empty name does nothing.
    /// </summary>
    void DoEventSetVar(string var, string varType)
    {
        var setMe = var;

        // set chosen value from source
        if (!string.IsNullOrEmpty(setMe))
        {
            gtVariableTable.SetValue(setMe, 1);
        }
    }
}
