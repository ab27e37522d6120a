/*
 * Listens on the game's event handler for dialog events, builds each popup from a prefab and
 * parents it to a chosen canvas. Level up, rank up, rate me, project complete, offer, weekend
 * event, brand, winner and royalty check popups are each wrapped in an Action that runs at once
 * when nothing blocks it, or is queued otherwise. Each of their close handlers clears
 * isDialogActive and pulls the next request, and a coroutine retries the queue every three
 * seconds. Generic, kick, lock crib, social, beatbook, find friend and quick notice dialogs bypass
 * the queue entirely. Initialize must run before any event arrives, because it creates the queue
 * and the key set and registers the callbacks that OnDestroy removes.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Builds and sequences popup dialogs in response to gtEvents, keeping the queued popups to one
/// active at a time.
/// </summary>
public class DialogPopupsController : BaseUiController
{
    /// <summary>
    /// Holds the popup prefabs that every handler instantiates; set once in Initialize.
    /// </summary>
    private DialogPopupsView popupsView;
    /// <summary>
    /// Fallback canvas that GetCanvas returns when neither the beatbook canvas nor the IAP store
    /// canvas is chosen.
    /// </summary>
    private Canvas canvas;

    /// <summary>
    /// Pending popup builders, run in arrival order by DequeueNextDialog; each one is a closure
    /// that still holds its original event.
    /// </summary>
    private Queue<Action> dialogRequests;
    /// <summary>
    /// Keys of offers, weekend events, brands, albums and the winner popup that are currently
    /// queued or on screen. A key is added when the request is accepted and removed in that popup's
    /// close handler, so a duplicate event that arrives in between is dropped.
    /// </summary>
    private HashSet<string> uniqueCheck;

    /// <summary>
    /// True while a queued popup is on screen. It is set by DequeueNextDialog or after a direct
    /// show, and cleared only by the close handlers.
    /// </summary>
    bool isDialogActive;

    /// <summary>
    /// Optional HUD view. When it is null, the clothing shop check in the two gating properties is
    /// skipped; the project complete popup also passes it to the song sales controller.
    /// </summary>
    private HudManagerView hudView;

    /// <summary>
    /// Gate for a brand new request. It also requires an empty queue, so a new popup never jumps
    /// ahead of requests that are already waiting.
    /// </summary>
    private bool CanShowPopup
    {
        get
        {
            return dialogRequests.Count == 0 && !isDialogActive &&
                !StarButton.TutorialActive && (hudView == null || !hudView.clothingShop.IsOpen);
        }
    }

    /// <summary>
    /// Gate for draining the queue. It leaves out the empty-queue test because its caller exists to
    /// take the head of that queue.
    /// </summary>
    private bool CanFirePopup
    {
        get
        {
            return !isDialogActive && !StarButton.TutorialActive && (hudView == null || !hudView.clothingShop.IsOpen);
        }
    }


    /// <summary>
    /// Removes exactly the callbacks that Initialize added. Any handler added to Initialize needs a
    /// matching line here, or it stays registered on the global handler after this object is gone.
    /// </summary>
    private void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(ECurrencyUpdate_Type.Level, OnLevel);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.LeveledUp, OnShowLevelUpDialog);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.RankedUp, OnShowRankUpDialog);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.Generic, OnGenericPopup);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.Offer, OnShowOfferSales);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.WkEvent, OnShowWeekendEvents);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.RateMe, OnShowRateMeDialog);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.Brands, OnShowBrandPopup);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.NickisPicksWinner, OnShowNickisPicksWinner);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.QuickNotice, OnShowQuickNotice);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EChat_Type.KickPlayer, OnKickPlayer);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleted, OnProjectComplete);
        gtGameManager.instance.EventHandler.RemoveCallbacks(ESocialRequest_Type.SocialRequest, OnSocialRequest);
        gtGameManager.instance.EventHandler.RemoveCallbacks(BeatBookManager.BeatBookEvent.RequestBeatbook, OnBeatbookRequest);
        gtGameManager.instance.EventHandler.RemoveCallbacks(StarSocialUtil.FriendEvent.ShowFindFriendDialog, OnShowFindFriend);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EChat_Type.LockCrib, OnLockCribRequest);
        gtGameManager.instance.EventHandler.RemoveCallbacks(ESong_Loop.SongLoopEnded, OnSongLoopEnded);
    }

    /// <summary>
    /// Must be called once before use. It stores the views and canvas, subscribes the handlers,
    /// creates the queue and key set, and starts the retry coroutine.
    /// </summary>
    public void Initialize(DialogPopupsView popupsView, HudManagerView hudView, Canvas canvas)
    {
        this.popupsView = popupsView;
        this.hudView = hudView;

        this.canvas = canvas;

        gtGameManager.instance.EventHandler.AddCallback(ECurrencyUpdate_Type.Level, OnLevel);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.LeveledUp, OnShowLevelUpDialog);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.RankedUp, OnShowRankUpDialog);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.Generic, OnGenericPopup);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.Offer, OnShowOfferSales);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.WkEvent, OnShowWeekendEvents);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.RateMe, OnShowRateMeDialog);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.Brands, OnShowBrandPopup);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.NickisPicksWinner, OnShowNickisPicksWinner);
        gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.QuickNotice, OnShowQuickNotice);
        gtGameManager.instance.EventHandler.AddCallback(EChat_Type.KickPlayer, OnKickPlayer);
        gtGameManager.instance.EventHandler.AddCallback(EProjectStatusUpdate_Type.ProjectCompleted, OnProjectComplete);
        gtGameManager.instance.EventHandler.AddCallback(ESocialRequest_Type.SocialRequest, OnSocialRequest);
        gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.RequestBeatbook, OnBeatbookRequest);
        gtGameManager.instance.EventHandler.AddCallback(StarSocialUtil.FriendEvent.ShowFindFriendDialog, OnShowFindFriend);
        gtGameManager.instance.EventHandler.AddCallback(EChat_Type.LockCrib, OnLockCribRequest);
        gtGameManager.instance.EventHandler.AddCallback(ESong_Loop.SongLoopEnded, OnSongLoopEnded);

        // These collections are created only after the subscriptions above, so an event that fires
        // synchronously during AddCallback would find dialogRequests still null.
        dialogRequests = new Queue<Action>();
        uniqueCheck = new HashSet<string>();

        StartCoroutine(TryAutoPopDialogs());
    }

    /// <summary>
    /// Every 3 seconds it shows the next queued popup, provided none is active, no tutorial is
    /// running and the clothing shop is closed. This picks up requests that were queued while one
    /// of those blocks was in place. The loop ends the first time enabled is false, and only
    /// Initialize starts it.
    /// </summary>
    IEnumerator TryAutoPopDialogs()
    {
        while (enabled)
        {
            if (CanFirePopup)
            {
                DequeueNextDialog();
            }
            yield return new WaitForSeconds(3);
        }
    }
    
    /// <summary>
    /// Shows a small generic dialog immediately, without queueing and without touching
    /// isDialogActive. The caller's GenericDialogData supplies the header, the body, the buttons
    /// and an optional parent.
    /// </summary>
    private void OnGenericPopup(gtEvent pEvent)
    {
        var data = (GenericDialogData)pEvent.UserData;

        GameObject dpGo = Instantiate(popupsView.GenericDialogSmall);
        GenericDialogView dpView = dpGo.GetComponent<GenericDialogView>();
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);
        
        // A caller-supplied parent is used as given and its scale is reset to one; otherwise the
        // dialog goes on whichever canvas GetCanvas picks by default.
        if (data.parent != null)
        {
            dpGo.transform.SetParent(data.parent, false);
            dpGo.transform.localScale = Vector3.one;
        }
        else
        {
            dpGo.transform.SetParent(GetCanvas().transform, false);
        }
        
        // With no buttons supplied, one default button is created. Every button without an action
        // is then wired to close the dialog, so no button can leave the dialog stuck open.
        if (data.buttons == null)
        {
            data.buttons = new GenericDialogView.GenericDialogButtonAction[] {new GenericDialogView.GenericDialogButtonAction()};
        }
        foreach (GenericDialogView.GenericDialogButtonAction buttonAction in data.buttons)
        {
            if (buttonAction.action == null)
            {
                buttonAction.action = dpView.Close;
            }
        }

        // Lets the caller close the dialog later through GenericDialogData.CloseDialog. The null
        // check uses Unity's destroyed-object comparison, so the call does nothing once the view
        // is gone.
        data.closeDialog = () => { if (dpView != null) dpView.Close(); };
        dpView.Setup(data.messageHeader, data.messageBody, data.buttons, TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Queued level up popup. The rewards are granted only when the player presses collect, not
    /// when the popup appears.
    /// </summary>
    void OnShowLevelUpDialog(gtEvent pEvent)
    {
        Action request = () =>
        {
            // The event data is read when the request runs, which can be well after the event if
            // the request waited in the queue.
            LevelUpDialogData data = (LevelUpDialogData)pEvent.UserData;

            GameObject dpGo = Instantiate(popupsView.LevelUpDialog);
            LevelupPopupView dpView = dpGo.GetComponent<LevelupPopupView>();
            dpGo.transform.SetParent(GetCanvas(true).transform, false);

            // The close handler frees the slot and starts the next queued popup before granting
            // the rewards. It then logs one analytics source per currency, and only for amounts
            // above zero: a cash reward of 0 is granted but not logged.
            Action close = () =>
            {
                BackKeyManager.Instance.RemoveFromStack(dpGo);
                dpView.Close();
                isDialogActive = false;
                DequeueNextDialog();

                StarPlayerInfo.Instance.Reward("cash", data.cashReward);
                StarPlayerInfo.Instance.Reward("prem", data.premReward);
                StarPlayerInfo.Instance.Reward("energy", data.energyReward);
                StarAnalyticsEvents.SourceData cashData = new StarAnalyticsEvents.SourceData();
                cashData.currencyType = "cash";
                cashData.sourceType = "levelup";
                // The source string appends the current level, for example "levelup7" at level 7.
                cashData.source = "levelup" + StarPlayerInfo.Instance.m_CurLevel.ToString();

                StarAnalyticsEvents.SourceData premData = new StarAnalyticsEvents.SourceData();
                premData.currencyType = "prem";
                premData.sourceType = "levelup";
                premData.source = "levelup" + StarPlayerInfo.Instance.m_CurLevel.ToString();

                StarAnalyticsEvents.SourceData energyData = new StarAnalyticsEvents.SourceData();
                energyData.currencyType = "energy";
                energyData.sourceType = "levelup";
                energyData.source = "levelup" + StarPlayerInfo.Instance.m_CurLevel.ToString();

                if (cashData != null && data.cashReward > 0)
                {
                    StarAnalyticsEvents.SourceEvent(cashData.currencyType, cashData.sourceType, cashData.source, data.cashReward);
                }
                if (premData != null && data.premReward > 0)
                {
                    StarAnalyticsEvents.SourceEvent(premData.currencyType, premData.sourceType, premData.source, data.premReward);
                }
                if (energyData != null && data.energyReward > 0)
                {
                    StarAnalyticsEvents.SourceEvent(energyData.currencyType, energyData.sourceType, energyData.source, data.energyReward);
                }
            };

            dpView.OnCollectClicked += close;
            dpView.Setup(data);

            // The back key presses the collect button found at this child path, so backing out
            // still grants the rewards. Renaming that hierarchy in the prefab breaks the lookup.
            BackKeyManager.Instance.AddToStack(dpGo, dpView.transform.Find("LevelUp Panel/bg_popup/footer/collect_rewards_btn").GetComponent<Button>().onClick.Invoke);
        };

        // This show-or-queue pattern repeats in every queued handler. isDialogActive is set after
        // request() returns, so it is true even if the popup's close ran synchronously.
        if (CanShowPopup)
        {
            request();
            isDialogActive = true;
        }
        else
        {
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Queued rate me popup. It returns early, without queueing anything, if there is no
    /// RateMeController on the game manager or the prefab cannot be loaded from Resources.
    /// </summary>
    private void OnShowRateMeDialog(gtEvent pEvent)
    {
        RateMeController rateMeController = StarGameManager.Instance.GetComponent<RateMeController>();

        if(rateMeController == null)
        {
            return;
        }

        UnityEngine.Object RateMeDialogPrefab = Resources.Load<GameObject>("Prefabs/Dialog/Dialog Popups/Dialog_rateGame");

        if(RateMeDialogPrefab == null)
        {
            return;
        }

        RateMeDialogData data = (RateMeDialogData)pEvent.UserData;

        Action request = () =>
        {
            StarAnalyticsEvents.RateGameEvent("RATE_GAME_SHOWN");

            GameObject dpGo = Instantiate(RateMeDialogPrefab) as GameObject;
            GenericDialogView dpView = dpGo.GetComponent<GenericDialogView>();

            dpGo.transform.SetParent(GetCanvas(true).transform, false);
            dpView.SetInnerBoundsOnClickActiveState(false);
            dpView.SetOuterBoundsOnClickActiveState(false);

            // Closing this dialog raises the two project completed events that OnProjectComplete
            // deferred when it raised RateMe, destroys the dialog and advances the queue.
            Action close = () =>
            {
                // using to show Royalty checks
                gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectCompleteDialogClosed, data.projectCompleteEventData));
                gtGameManager.instance.Raise(new gtEvent(EWeekendEventFlags.OnProjectComplete, data.projectInfo));
                Destroy(dpGo);
                isDialogActive = false;
                DequeueNextDialog();
            };

            // Both buttons log the choice, close the dialog, and only after that hand off to the
            // RateMeController.
            UnityEngine.Events.UnityAction okAction = delegate 
            {
                StarAnalyticsEvents.RateGameEvent("RATE_GAME_CLICKED");
                close();
                rateMeController.DoRateMe();
            };

            UnityEngine.Events.UnityAction laterAction = delegate
            {
                StarAnalyticsEvents.RateGameEvent("RATE_GAME_LATER");
                close();
                rateMeController.DoLater();
            };

            GenericDialogView.GenericDialogButtonAction[] actionButtonsText = new GenericDialogView.GenericDialogButtonAction[]
            {
                new GenericDialogView.GenericDialogButtonAction
                    {
                        action = okAction,
                        text = "OKAY"
                    },
                    new GenericDialogView.GenericDialogButtonAction
                    {
                        action = laterAction,
                        text = "Later"
                    }
            };

            // The back key acts as "Later", so dismissing the dialog still closes it and raises
            // the deferred events.
            BackKeyManager.Instance.EditDialogCallBack(delegate
            {
                laterAction();
            });
            dpView.Setup(gtVariableTable.GetString("rate_me_title"), "If you like us, would you like to rate us on the Play Store?", actionButtonsText, TextAnchor.MiddleCenter);
        };

        if (CanShowPopup)
        {
            request();
            isDialogActive = true;
        }
        else
        {
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Queued rank up popup with a single OK button. Closing it spawns cash and crown doobers from
    /// the dialog's position.
    /// </summary>
    void OnShowRankUpDialog(gtEvent pEvent)
    {
        Action request = () =>
        {
            RankUpDialogData data = (RankUpDialogData)pEvent.UserData;

            GameObject dpGo = Instantiate(popupsView.GenericDialogSmall);
            GenericDialogView dpView = dpGo.GetComponent<GenericDialogView>();
            dpGo.transform.SetParent(GetCanvas().transform, false);
            dpView.SetInnerBoundsOnClickActiveState(false);
            dpView.SetOuterBoundsOnClickActiveState(false);

            Action close = () =>
            {
                dpView.Close();
                isDialogActive = false;
                DequeueNextDialog();

                // The dialog's position is converted to screen space through the canvas camera and
                // then back onto the rect's plane using the main camera, which gives the world
                // point the doobers start from.
                RectTransform rectTransform = (RectTransform)dpView.transform;
                Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(GetCanvas().worldCamera, rectTransform.position);
                Vector3 position;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPos, Camera.main, out position);

                DooberParticleManager doobers = FindObjectOfType<DooberParticleManager>();
                // If no DooberParticleManager exists, the popup still closes but no reward is
                // handed out here.
                if (doobers != null)
                {
                    StarAnalyticsEvents.SourceData cashData = new StarAnalyticsEvents.SourceData();
                    cashData.currencyType = "cash";
                    cashData.sourceType = "rankup";
                    cashData.source = StarPlayerInfo.Instance.m_CurLevel.ToString();

                    doobers.SetRewardType(RewardAmountsManager.RewardTypes.cash, data.cashReward, position, cashData);

                    StarAnalyticsEvents.SourceData crownData = new StarAnalyticsEvents.SourceData
                    {
                        currencyType = "prem",
                        sourceType = "rankup",
                        source = StarPlayerInfo.Instance.m_CurLevel.ToString()
                    };
                    doobers.SetRewardType(RewardAmountsManager.RewardTypes.crowns, data.premReward, position, crownData);
                }
            };

            UnityEngine.Events.UnityAction action = () =>
            {
                close();
            };

            GenericDialogView.GenericDialogButtonAction[] actionButtonsText = new GenericDialogView.GenericDialogButtonAction[]
            {
                new GenericDialogView.GenericDialogButtonAction
                {
                    action = action,
                    text = "OK"
                }
            };

            dpView.Setup(data.title, data.text, actionButtonsText, TextAnchor.MiddleCenter);
        };

        if (CanShowPopup)
        {
            request();
            isDialogActive = true;
        }
        else
        {
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Runs the oldest waiting request and marks a popup active first. It does not check the gating
    /// properties itself: the close handlers call it directly, and the coroutine checks
    /// CanFirePopup before calling it.
    /// </summary>
    void DequeueNextDialog()
    {
        if (dialogRequests.Count > 0)
        {
            Action request = dialogRequests.Dequeue();

            isDialogActive = true;
            request();
        }
    }

    /// <summary>
    /// Picks the canvas to parent to. The beatbook's first child canvas wins whenever a
    /// BeatBookManager exists and it is not ignored; otherwise, unless ignored, a tagged IAP store
    /// canvas is used; otherwise the stored canvas. For example, GetCanvas(true) gives the beatbook
    /// canvas or else the stored one, and GetCanvas(false, true) gives the IAP canvas or else the
    /// stored one.
    /// </summary>
    Canvas GetCanvas(bool ignoreIAPStoreCanvas = false, bool ignoreBeatBookCanvas = false)
    {
        BeatBookManager bbManager = BeatBookManager.Instance;
        if(!ignoreBeatBookCanvas && bbManager != null)
        {
            // This branch can return null if the beatbook has no child Canvas, because the IAP and
            // stored canvases are not tried after it.
            return bbManager.transform.GetComponentInChildren<Canvas>();
        }
        else if (!ignoreIAPStoreCanvas)
        {
            GameObject iapStoreCanvasGO = GameObject.FindGameObjectWithTag("IAPStoreCanvas");
            if (iapStoreCanvasGO != null)
            {
                Canvas iapStoreCanvas = iapStoreCanvasGO.GetComponent<Canvas>();
                if (iapStoreCanvas != null)
                {
                    return iapStoreCanvas;
                }
            }
        }

        return canvas;
    }

    /// <summary>
    /// Turns a level currency update into a LeveledUp event, which this class handles in
    /// OnShowLevelUpDialog. Level 1 is skipped.
    /// </summary>
    private void OnLevel(gtEvent pEvent)
    {
        if (StarPlayerInfo.Instance.m_CurLevel > 1)
        {
            // The levels table is zero-based, so reaching level 5 reads levels[4], and the
            // dialog's level field is set back to i + 1 = 5.
            int i = Mathf.Max(StarPlayerInfo.Instance.m_CurLevel - 1, 0);

            LevelUpDialogData levelUpDialogData = new LevelUpDialogData
            {
                cashReward = StarPlayerInfo.Instance.levelData.levels[i].cashReward,
                premReward = StarPlayerInfo.Instance.levelData.levels[i].premiumReward,
                energyReward = StarPlayerInfo.Instance.levelData.levels[i].energyReward,
                itemReward = string.Empty,
                level = i + 1,
                unlockedItems = ZenroVel.Scripting.Actions.ShowLevelUpDialog.GetIcons(i)
            };

            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDialogPopups.LeveledUp, levelUpDialogData));
        }
    }

    /// <summary>
    /// Queued project complete popup. Rewards scale with the star rating, and closing the popup
    /// either chains into the rate me popup or raises the project completed events directly.
    /// </summary>
    private void OnProjectComplete(gtEvent pEvent)
    {
        var data = (TelrotecProjectManager.ProjectCompleteEventData)pEvent.UserData;

        Action request = () =>
        {
            // The rating maps linearly onto the reward range: 1 star gives 0 and 5 stars give 1.
            // For 3 stars with cash min 100 and max 300: percent = 0.5, diff = 200, so rewardCash
            // = 100 + 100 = 200. The int cast truncates any fraction.
            var percent = (data.StarRating - 1) / 4f;
            int rewardCash = 0, rewardXP = 0;
            string projectName = string.Empty;
            if (data.Project != null)
            {
                if (data.Project.OtherRewards.ContainsKey("cash"))
                {
                    int diff = data.Project.OtherRewards["cash"].Max - data.Project.OtherRewards["cash"].Min;
                    rewardCash = (int) (percent * diff) + data.Project.OtherRewards["cash"].Min;
                }

                if (data.Project.OtherRewards.ContainsKey("xp"))
                {
                    int diff = data.Project.OtherRewards["xp"].Max - data.Project.OtherRewards["xp"].Min;
                    rewardXP = (int) (percent * diff) + data.Project.OtherRewards["xp"].Min;
                }
                projectName = data.Project.ProjectName;
            }
          
            GameObject dpGo = Instantiate(popupsView.ProjectCompleteDialog);
            IProjectCompletePopupView dpView = dpGo.GetComponent<ProjectCompletePopupView>();
            
            // If the project produced song sales and the prefab has a HudSongSales child, a
            // controller is attached to animate from previousTotal. Otherwise the sales section is
            // hidden.
            var hudSongSales = dpGo.GetComponentInChildren<HudSongSales>();
            if (data.songSales > 0 && hudSongSales != null)
            {
                HudSongSalesController hudSongSalesController = dpGo.AddComponent<HudSongSalesController>();
                hudSongSalesController.Initialize(hudSongSales, hudView, data.previousTotal);
            }
            else if (hudSongSales != null)
            {
                hudSongSales.gameObject.SetActive(false);
            }
            dpGo.transform.SetParent(GetCanvas(false, true).transform, false);

            // The Closed handler receives the view's rect. It spawns cash and xp doobers at that
            // point, builds the ProjectInfo, picks the next event, destroys the popup and advances
            // the queue.
            dpView.Closed += delegate(RectTransform obj)
            {
                BackKeyManager.Instance.RemoveFromStack(dpGo);

                RectTransform rectTransform = obj;
                Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(GetCanvas(false, true).worldCamera, rectTransform.position);
                Vector3 position;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPos, Camera.main, out position);
                DooberParticleManager doobers = FindObjectOfType<DooberParticleManager>();
                if (doobers != null)
                {
                    StarAnalyticsEvents.SourceData cashData = new StarAnalyticsEvents.SourceData();
                    cashData.currencyType = "cash";
                    cashData.sourceType = "project";
                    cashData.source = projectName;
                    doobers.SetRewardType(RewardAmountsManager.RewardTypes.cash, rewardCash, position, cashData);

                    doobers.SetRewardType(RewardAmountsManager.RewardTypes.xp, rewardXP, position, null);
                }

                TelrotecEventManager.ProjectInfo projectInfo = new TelrotecEventManager.ProjectInfo();
                projectInfo.starsFilled = data.StarRating;
                GameObject marker = new GameObject("dialog center");
                marker.transform.parent = dpGo.transform;
                marker.transform.position = position;
                projectInfo.dialog = marker.transform;
                projectInfo.duration = data.Project.TimeLimit;
                
                RateMeController controller = StarGameManager.Instance.GetComponent<RateMeController>();
                // When it is time for a rate me prompt, the project completed events are not
                // raised here. They travel inside RateMeDialogData, and OnShowRateMeDialog raises
                // them when its dialog closes.
                if (controller != null && controller.IsTimeToDoRateMePopup())
                {
                    RateMeDialogData rateMeDialogData = new RateMeDialogData();
                    rateMeDialogData.projectCompleteEventData = data;
                    rateMeDialogData.projectInfo = projectInfo;
                    gtGameManager.instance.Raise(new gtEvent(EDialogPopups.RateMe, rateMeDialogData));
                }
                else
                {
                    // using to show Royalty checks
                    gtGameManager.instance.Raise(new gtEvent(EProjectStatusUpdate_Type.ProjectCompleteDialogClosed, data));
                    gtGameManager.instance.Raise(new gtEvent(EWeekendEventFlags.OnProjectComplete, projectInfo));
                }

                Destroy(dpGo);
                isDialogActive = false;
                DequeueNextDialog();
            };

            // Only a project flagged WasCurrent goes on to show the popup and register the back
            // key.
            if (!data.WasCurrent)
            {
                return;
            }


            // The amounts shown in the popup are the computed rewards scaled by the current event
            // multipliers and rounded. The multipliers themselves are also passed to the view.
            float cashBonusMultiplier = TelrotecEventManager.Instance.GetMultiplier("cash");
            float xpBonusMultiplier = TelrotecEventManager.Instance.GetMultiplier("xp");

            var projCompleteData = new ProjectCompletePopupView.ProjectCompletePopupData(
                data.StarRating, RewardAmountsManager.RewardTypes.xp, Mathf.RoundToInt(rewardXP * xpBonusMultiplier), 
                RewardAmountsManager.RewardTypes.cash, Mathf.RoundToInt(rewardCash * cashBonusMultiplier), 
                data.songSales, data.songName, data.CrewRewards.Select(n => new AssistanceCrewData(n)).ToList(),
                data.Project.ProjType, gtVariableTable.GetValue("current_song_recording_projectid") == data.ProjectID);

            projCompleteData.cashMultiplier = cashBonusMultiplier;
            projCompleteData.xpMultiplier = xpBonusMultiplier;

            dpView.Show(projCompleteData);

            // The back key clicks the first active button named as the OK or next button, so
            // backing out goes through the same close path as a tap.
            BackKeyManager.Instance.AddToStack(dpGo, () => 
            {
                Button[] buttons = ((MonoBehaviour)dpView).GetComponentsInChildren<Button>();
                
                foreach (Button button in buttons)
                {
                    if (button.IsActive())
                    {
                        if (button.name.Equals("projectComplete_btn_ok") || button.name.Equals("projectComplete_btn_next"))
                        {
                            button.onClick.Invoke();
                            return;
                        }
                    }
                }
            });
        };

        if (CanShowPopup)
        {
            request();
            isDialogActive = true;
        }
        else
        {
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Confirms kicking a player, shown immediately without the queue. YES and NO both close the
    /// dialog and report the choice to ChatWrapper, when it exists.
    /// </summary>
    void OnKickPlayer(gtEvent pEvent)
    {
        string message = (string)pEvent.UserData;

        GameObject dpGo = Instantiate(popupsView.GenericDialogSmall);
        GenericDialogView dpView = dpGo.GetComponent<GenericDialogView>();
        dpGo.transform.SetParent(GetCanvas().transform, false);
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);

        UnityEngine.Events.UnityAction noAction = () =>
        {
            dpView.Close();
            if (ChatWrapper.Instance != null)
            {
                ChatWrapper.Instance.KickPlayer(false);
            }
        };
        UnityEngine.Events.UnityAction action = () =>
        {
            dpView.Close();

            if (ChatWrapper.Instance != null)
            {
                ChatWrapper.Instance.KickPlayer(true);
            }
        };

        GenericDialogView.GenericDialogButtonAction noActionButtonText =
            new GenericDialogView.GenericDialogButtonAction {action = noAction, text = "NO"};

        GenericDialogView.GenericDialogButtonAction actionButtonText =
            new GenericDialogView.GenericDialogButtonAction {action = action, text = "YES"};

        // The back key is mapped to the NO action, so dismissing the dialog reports false to
        // ChatWrapper.
        BackKeyManager.Instance.EditDialogCallBack(delegate
            {
                noAction();
            });
        dpView.Setup("Kick Player?", message, new[] { actionButtonText, noActionButtonText }, TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Confirms locking the crib. It is ignored unless the event carries LockCribRequestUserData.
    /// </summary>
    void OnLockCribRequest(gtEvent pEvent)
    {
        ChatAdminPanelController.LockCribRequestUserData requestData = pEvent.UserData as ChatAdminPanelController.LockCribRequestUserData;
        if(requestData == null)
        {
            return;
        }

        GameObject dpGo = Instantiate(popupsView.GenericDialogSmall);
        GenericDialogView dpView = dpGo.GetComponent<GenericDialogView>();
        dpGo.transform.SetParent(GetCanvas().transform, false);
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);

        // NO only closes the dialog: the requester's callback hears back only when YES is chosen.
        UnityEngine.Events.UnityAction noAction = () =>
        {
            dpView.Close();
        };
        UnityEngine.Events.UnityAction action = () =>
        {
            dpView.Close();
            if(requestData.onRequestResult != null)
            {
                requestData.onRequestResult(true);
            }
        };

        GenericDialogView.GenericDialogButtonAction noActionButtonText =
            new GenericDialogView.GenericDialogButtonAction {action = noAction, text = "NO"};

        GenericDialogView.GenericDialogButtonAction actionButtonText =
            new GenericDialogView.GenericDialogButtonAction {action = action, text = "YES"};

        BackKeyManager.Instance.EditDialogCallBack(delegate
        {
            noAction();
        });
        dpView.Setup("Lock Crib", requestData.bodyText, new[] {actionButtonText, noActionButtonText}, TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Asks a yes/no social question, using the requester's parent transform when one is given, and
    /// reports either answer through onResult.
    /// </summary>
    void OnSocialRequest(gtEvent pEvent)
    {
        StarSocialUtil.SocialRequestUserData requestData = (StarSocialUtil.SocialRequestUserData)pEvent.UserData;

        GameObject dpGo = Instantiate(popupsView.GenericDialogSmall);
        GenericDialogView dpView = dpGo.GetComponent<GenericDialogView>();
        if(requestData.confirmationDialogParent != null)
        {
            dpGo.transform.SetParent(requestData.confirmationDialogParent, false);
        }
        else
        {
            dpGo.transform.SetParent(GetCanvas().transform, false);
        }
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);

        UnityEngine.Events.UnityAction noAction = () =>
        {
            dpView.Close();
            if(requestData.onResult != null)
            {
                requestData.onResult(false);
            }
        };
        UnityEngine.Events.UnityAction action = () =>
        {
            dpView.Close();
            if (requestData.onResult != null)
            {
                requestData.onResult(true);
            }
        };

        GenericDialogView.GenericDialogButtonAction noActionButtonText =
            new GenericDialogView.GenericDialogButtonAction { action = noAction, text = "NO" };

        GenericDialogView.GenericDialogButtonAction actionButtonText =
            new GenericDialogView.GenericDialogButtonAction { action = action, text = "YES" };

        BackKeyManager.Instance.EditDialogCallBack(delegate
        {
            noAction();
        });
        dpView.Setup(requestData.titleText, requestData.bodyText, new[] { actionButtonText, noActionButtonText }, TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Asks whether to open the beatbook. YES reports true and also raises ShowBeatBook with the
    /// same request data.
    /// </summary>
    private void OnBeatbookRequest(gtEvent pEvent)
    {
        BeatBookManager.ShowBeatbookUserData requestData = pEvent.UserData as BeatBookManager.ShowBeatbookUserData;

        GameObject dpGo = Instantiate(popupsView.GenericDialogSmall);
        GenericDialogView dpView = dpGo.GetComponent<GenericDialogView>();
        dpGo.transform.SetParent(GetCanvas().transform, false);
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);

        UnityEngine.Events.UnityAction noAction = () =>
        {
            dpView.Close();
            if (requestData.onResult != null)
            {
                requestData.onResult(false);
            }
        };
        UnityEngine.Events.UnityAction action = () =>
        {
            dpView.Close();
            if (requestData.onResult != null)
            {
                requestData.onResult(true);
            }
            gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.ShowBeatBook, requestData));
        };

        GenericDialogView.GenericDialogButtonAction noActionButtonText =
            new GenericDialogView.GenericDialogButtonAction { action = noAction, text = "NO" };

        GenericDialogView.GenericDialogButtonAction actionButtonText =
            new GenericDialogView.GenericDialogButtonAction { action = action, text = "YES" };

        BackKeyManager.Instance.EditDialogCallBack(delegate
        {
            noAction();
        });
        dpView.Setup("View Beatbook?", "Do you want to bring up Beatbook?", new[] { actionButtonText, noActionButtonText }, TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Delegates creation to FindPlayerDialogController. It moves the dialog onto a canvas only
    /// when the requester gave no parent.
    /// </summary>
    void OnShowFindFriend(gtEvent pEvent)
    {
        StarSocialUtil.RequestFindPlayerUserData requestData = pEvent.UserData as StarSocialUtil.RequestFindPlayerUserData;
        if(requestData == null)
        {
            return;
        }
        GameObject dialogGo = FindPlayerDialogController.CreateDialog(requestData.dialogPrefab, requestData.socialUtil, requestData.parent, requestData.defaultInputString);
	    if(dialogGo != null && requestData.parent == null)
	    {
	        dialogGo.transform.SetParent(GetCanvas().transform, false);
	    }
    }

    /// <summary>
    /// Queued offer popup, de-duplicated by offer key: a second event with the same key is dropped
    /// until the first popup closes.
    /// </summary>
    void OnShowOfferSales(gtEvent pEvent)
    {
        TelrotecOneTimeSaleManager.SaleEvent offer = pEvent.UserData as TelrotecOneTimeSaleManager.SaleEvent;

        if(offer == null)
        {
            return;
        }

        if (uniqueCheck.Contains(offer.key))
        {
            return;
        }

        Action request = delegate
        {

            GameObject dpGo = Instantiate(popupsView.OfferDialog);
            OfferAndEventsDialogController dpView = dpGo.AddComponent<OfferAndEventsDialogController>();
            dpView.Initialize(dpGo.GetComponent<OfferSalesView>(), offer);
            dpGo.transform.SetParent(GetCanvas(true).transform, false);
            // SetSiblingIndex moves this dialog to the need-currency popup's index, which pushes
            // that popup one place later, so it draws over the offer.
            if (StarDialogManager.Instance.m_NeedCurrencyPopup != null)
            {
                dpGo.transform.SetSiblingIndex(StarDialogManager.Instance.m_NeedCurrencyPopup.transform.GetSiblingIndex());
            }

            BackKeyManager.Instance.AddToStack(dpGo, dpGo.GetComponent<OfferSalesView>().OnClose);

            // Attached to the controller's Close event. It frees the slot and the key and then
            // runs the next queued popup.
            Action close = delegate
            {
                BackKeyManager.Instance.RemoveFromStack(dpGo);
                isDialogActive = false;
                uniqueCheck.Remove(offer.key);
                DequeueNextDialog();
            };

            dpView.Close += close;
        };

        // The key is recorded in both branches, so a request that is only waiting in the queue
        // already blocks duplicates.
        if (CanShowPopup)
        {
            uniqueCheck.Add(offer.key);
            request();
            isDialogActive = true;
        }
        else
        {
            uniqueCheck.Add(offer.key);
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Queued weekend event popup. It uses the same offer dialog prefab and dedupe scheme as
    /// offers, keyed by the event's key, and also passes the NPC prefab manager.
    /// </summary>
    void OnShowWeekendEvents(gtEvent pEvent)
    {
        WkEventData wkEvent = pEvent.UserData as WkEventData;

        if (wkEvent == null)
        {
            return;
        }

        if (uniqueCheck.Contains(wkEvent.evt.key))
        {
            return;
        }

        Action request = delegate
        {
            GameObject dpGo = Instantiate(popupsView.OfferDialog);
            OfferAndEventsDialogController dpView = dpGo.AddComponent<OfferAndEventsDialogController>();
            dpView.Initialize(dpGo.GetComponent<OfferSalesView>(), wkEvent, gtGameManager.instance.GetComponent<StarNPCPrefabManager>());
            dpGo.transform.SetParent(GetCanvas(true).transform, false);

            BackKeyManager.Instance.AddToStack(dpGo, dpGo.GetComponent<OfferSalesView>().OnClose);

            Action close = delegate
            {
                BackKeyManager.Instance.RemoveFromStack(dpGo);
                isDialogActive = false;
                uniqueCheck.Remove(wkEvent.evt.key);
                DequeueNextDialog();
            };

            dpView.Close += close;
        };

        if (CanShowPopup)
        {
            uniqueCheck.Add(wkEvent.evt.key);
            request();
            isDialogActive = true;
        }
        else
        {
            uniqueCheck.Add(wkEvent.evt.key);
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Queued brand popup, de-duplicated by brand ID. Closing it records that the brand was shown.
    /// </summary>
    void OnShowBrandPopup(gtEvent pEvent)
    {
        BrandDataModel.BrandData brandData = pEvent.UserData as BrandDataModel.BrandData;

        if (brandData == null)
        {
            return;
        }

        if (uniqueCheck.Contains(brandData.brandID))
        {
            return;
        }

        Action request = delegate
        {
            GameObject dpGo = Instantiate(popupsView.BrandPopup);
            var dpView = dpGo.AddComponent<BrandPopupDialogsController>();
            dpView.Initialize(dpGo.GetComponent<BrandPopupView>(), brandData);
            dpGo.transform.SetParent(GetCanvas(true).transform, false);
            BackKeyManager.Instance.AddToStack(dpGo, dpGo.GetComponent<BrandPopupView>().OnClose);

            Action close = delegate
            {
                BackKeyManager.Instance.RemoveFromStack(dpGo);
                isDialogActive = false;

                // Marks the brand as seen in the variable table under its hashed ID, then updates
                // the player's saved brand record.
                gtVariableTable.SetValue(gtHelpers.Hash(brandData.brandID), 1);
                // An existing record only gets lastShowing refreshed, while a first showing adds a
                // record with both timestamps set to the same moment.
                if(StarPlayerInfo.Instance.m_Brands.brands.Any(b => b.brandId == brandData.brandID))
                {
                    PlayerSave.BrandsData brand = StarPlayerInfo.Instance.m_Brands.brands.FirstOrDefault(b => b.brandId == brandData.brandID);
                    if(brand != null)
                    {
                        brand.lastShowing = gtHelpers.GetCurrentTimeDateTime().Ticks;
                    }
                }
                else
                {
                    StarPlayerInfo.Instance.m_Brands.brands.Add(new PlayerSave.BrandsData
                    {
                        brandId = brandData.brandID,
                        firstShowing = gtHelpers.GetCurrentTimeDateTime().Ticks,
                        lastShowing = gtHelpers.GetCurrentTimeDateTime().Ticks
                    });
                }
                // These two events ask the stores to re-check for new clothing and crib items
                // after the brand record changes.
                gtGameManager.instance.EventHandler.RaiseEvent(EStoreItemUnlock.OnCheckNewClothingItems);
                gtGameManager.instance.EventHandler.RaiseEvent(EStoreItemUnlock.OnCheckNewCribItems);

                uniqueCheck.Remove(brandData.brandID);
                DequeueNextDialog();
            };

            dpView.Close += close;
        };

        if (CanShowPopup)
        {
            uniqueCheck.Add(brandData.brandID);
            request();
            isDialogActive = true;
        }
        else
        {
            uniqueCheck.Add(brandData.brandID);
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Queued winner popup. It uses one fixed key, so at most one can be pending or shown at a
    /// time.
    /// </summary>
    void OnShowNickisPicksWinner(gtEvent pEvent)
    {
        DialogNickisPicksWinnerView.Init init = pEvent.UserData as DialogNickisPicksWinnerView.Init;
        if (init == null)
            return;

        if (uniqueCheck.Contains("NickisPicksWinner"))
            return;

        Action request = delegate
        {
            // It is loaded from Resources and never parented to a canvas here.
            var prefab = Resources.Load("Prefabs/Offers/NickisPicksWinnerPopup");
            var dpGo = Instantiate(prefab) as GameObject;
            dpGo.GetComponent<DialogNickisPicksWinnerView>().Setup(init);
            BackKeyManager.Instance.AddToStack(dpGo, dpGo.GetComponent<DialogNickisPicksWinnerView>().Close);

            Action close = delegate
            {
                BackKeyManager.Instance.RemoveFromStack(dpGo);
                isDialogActive = false;
                uniqueCheck.Remove("NickisPicksWinner");
                DequeueNextDialog();
            };
            dpGo.GetComponent<DialogNickisPicksWinnerView>().OnClose += close;
        };

        // The key is added before the show-or-queue branch, which has the same effect as the other
        // handlers adding it in both branches.
        uniqueCheck.Add("NickisPicksWinner");
        if (CanShowPopup)
        {
            request();
            isDialogActive = true;
        }
        else
        {
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Queued royalty check popup for a finished song loop, de-duplicated by the song's album ID.
    /// </summary>
    void OnSongLoopEnded(gtEvent pEvent)
    {
        RoyaltyCheckEventData songInfo = pEvent.UserData as RoyaltyCheckEventData;

        if (songInfo == null)
            return;

        if (uniqueCheck.Contains(songInfo.song.AlbumID))
            return;

        Action request = delegate
        {
            GameObject dpGo = Instantiate(popupsView.RoyaltyCheck);
            RoyaltyCheckPopupController dpView = dpGo.AddComponent<RoyaltyCheckPopupController>();
            dpView.Setup(dpGo.GetComponent<RoyaltyCheckPopupview>(), songInfo);
            dpGo.transform.SetParent(GetCanvas(true).transform, false);
            // The back key triggers the view's OK handler.
            BackKeyManager.Instance.AddToStack(dpGo, dpGo.GetComponent<RoyaltyCheckPopupview>().OkClicked);

            Action close = delegate
            {
                BackKeyManager.Instance.RemoveFromStack(dpGo);
                uniqueCheck.Remove(songInfo.song.AlbumID);
                isDialogActive = false;
                DequeueNextDialog();
            };
            dpView.Close += close;
        };

        if (CanShowPopup)
        {
            uniqueCheck.Add(songInfo.song.AlbumID);
            request();
            isDialogActive = true;
        }
        else
        {
            uniqueCheck.Add(songInfo.song.AlbumID);
            dialogRequests.Enqueue(request);
        }
    }

    /// <summary>
    /// Shows a timed notice immediately, without the queue. It is skipped when the data or the
    /// prefab is missing.
    /// </summary>
    void OnShowQuickNotice(gtEvent pEvent)
    {
        DialogQuickNoticeView.QuickNoticeData data = pEvent.UserData as DialogQuickNoticeView.QuickNoticeData;
        if(data == null || popupsView.QuickNoticeDialog == null)
        {
            return;
        }

        GameObject dpGo = Instantiate(popupsView.QuickNoticeDialog);
        if(dpGo == null)
        {
            return;
        }

        // The notice's own transform is preferred, then the current canvas. If neither exists, the
        // notice stays at the scene root.
        Transform t = data.noticeTransform;
        if(t == null && GetCanvas() != null)
        {
            t = GetCanvas().transform;
        }

        if(t != null)
        {
            dpGo.transform.SetParent(t, false);
        }

        DialogQuickNoticeView noticeView = dpGo.GetComponentInChildren<DialogQuickNoticeView>();
        noticeView.Init(data.notice, data.secondsVisible);
    }

    /// <summary>
    /// Payload of the LeveledUp event. level is one-based, and each reward amount is granted and
    /// logged when the player collects.
    /// </summary>
    public class LevelUpDialogData
    {
        public int level;
        public int cashReward;
        public int premReward;
        public int energyReward;
        public ShopCardController.IconInfo[] unlockedItems;
        public string itemReward;
    }

    /// <summary>
    /// Payload of the RankedUp event: dialog text plus the cash and crown amounts spawned as
    /// doobers.
    /// </summary>
    public class RankUpDialogData
    {
        public string title;
        public string text;
        public int cashReward;
        public int premReward;
    }

    /// <summary>
    /// Carries the project completed data from OnProjectComplete to the rate me popup, which raises
    /// the deferred events from it when it closes.
    /// </summary>
    public class RateMeDialogData
    {
        public TelrotecProjectManager.ProjectCompleteEventData projectCompleteEventData;
        public TelrotecEventManager.ProjectInfo projectInfo;
    }
	
    /// <summary>
    /// Request for OnGenericPopup. A null buttons array or a null button action is filled in with
    /// defaults, and a null parent means the default canvas.
    /// </summary>
    public class GenericDialogData
    {
        public string messageHeader;
        public string messageBody;
        public GenericDialogView.GenericDialogButtonAction[] buttons;
        public Transform parent;
        /// <summary>
        /// Filled in by OnGenericPopup once the dialog exists; until then CloseDialog does nothing.
        /// </summary>
        public Action closeDialog;
        
        public void CloseDialog()
        {
            if (closeDialog != null)
            {
                closeDialog();
            }
        }
    }
}
