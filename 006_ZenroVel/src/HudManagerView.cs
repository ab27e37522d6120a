/*
 * Drives a HUD canvas that persists across scene loads. It holds references to the HUD widgets,
 * maps each HudElements value to a widget transform, and shows, hides, enables or disables those
 * widgets through HudCanvasGroup components, passing the resulting state to StarPlayerInfo when
 * asked to save. Chat, quick chat, the chat log, the clothing shop and the beat book each have
 * entry points that switch groups of widgets together and raise game events through gtGameManager.
 * The bottom bar slides by coroutine between the rest position captured in Awake and an offscreen
 * target, and the phone notification waits for that slide before appearing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using pellaNo.Manager;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// The Canvas is required because Awake stores it in HudCanvas through GetComponent.
/// </summary>
[RequireComponent(typeof(Canvas))]
public class HudManagerView : MonoBehaviour, IHudManagerView
{
    public HudStreetCredView StreetCred;
    public HudCashView Cash;
    public HudCrownsView Crowns;
    public HudEnergyView Energy;
    public HudCurrencyView Currency;
    public HudFansView Fans;
    public HudSongSales Sales;
    public HudLocationView Location;
    public HudQuestMediatorView ObjectiveView;
    public HudCustomizeView Clothing;
    public HudCustomizeCribView CustomizeCrib;
    public Transform BeatbookBtn;
    public Transform QuickChatBtn;
    public HudPhoneView Phone;
    public HudHousePartyView HouseParty;
    public HudPhoneNotificationView PhoneNotification;
    public HudTwitterPanel Twitter;
    public HudEventsButtonsView EventButtons;
    public CribShopController cribShop;
    public ClothingShopController clothingShop;
    public StarImageFade scriptFade;
    public GameObject chatPanel;
    public GameObject chatTypingField;
    public GameObject chatOptions;
    public GameObject chatLogButton;
    public ChatLogGroupController chatLogGroupController;
    public GameObject objectivePanel;
    public StarScrollListUI chatLogScrollList;
    public StarScrollListUI chatPlayersScrollList;
    public GameObject chatMiniProfile;
    public GameObject chatAndObjectivesToggleButton;
    public DialogPopupsView dialogPopups;
    public GameObject cribShopButton;
    public MainMenu mainMenu;
    public GameObject quickChatInterface;
    public StarScrollListUI quickChatScrollList;
    public GameObject wordDefMiniGameUIPrefab;      // instantiate from here into canvas and un/parent

    /// <summary>
    /// Group for the whole HUD; HideHud and ShowHud change only its alpha and interactable flag,
    /// not its raycast blocking.
    /// </summary>
    [SerializeField]
    private CanvasGroup HudCanvasGrp;
    /// <summary>
    /// Bottom bar moved by SlideBottomHudOut and SlideBottomHudIn through its anchoredPosition.
    /// </summary>
    [SerializeField]
    private RectTransform BottomHud;
    /// <summary>
    /// Duration in seconds of one bottom bar slide; zero or less skips the animation loop and snaps
    /// straight to the target.
    /// </summary>
    [SerializeField]
    private float bottomHudSlideTime;
    /// <summary>
    /// Extra distance, beyond the bar's own height, that the bar travels below its rest position
    /// when sliding out.
    /// </summary>
    [SerializeField]
    private float hideOffset;

    /// <summary>
    /// Rest position of the bottom bar, read once in Awake; it is the return target for
    /// SlideBottomHudIn and the base of the slide-out target.
    /// </summary>
    private Vector2 bottomHudStartingPos;
    /// <summary>
    /// Cached lazily the first time BringUpKeyboardForChat activates the typing field, so it stays
    /// null until that call; SendChatMessage reads its text.
    /// </summary>
    private InputField chatInputField;
    /// <summary>
    /// Catcher for the quick chat menu, created on demand in OnQuickChatClicked and destroyed on
    /// close, after which Unity's null check reports it as null so the next open builds a new one.
    /// </summary>
    private TapOffToDismiss tapDismiss;

    /// <summary>
    /// Set in Awake from the required Canvas component.
    /// </summary>
    public Canvas HudCanvas { get; private set; }

    public DialogPopupsView Dialogs
    {
        get
        {
            return dialogPopups;
        }
    }

    private void Awake()
    {
        // Keeps the HUD across scene loads; the listeners added in Start stay registered until
        // OnDestroy.
        DontDestroyOnLoad(this);
        bottomHudStartingPos = BottomHud.anchoredPosition; //this is here because it needs to be before hud refreshes on the otherside
        HudCanvas = GetComponent<Canvas>();

        // Gives both shop controllers a back reference to this HUD.
        cribShop.Hud = this;
        clothingShop.Hud = this;

        //rehook any base views that where just being loaded
        var bvs = FindObjectsOfType<BaseView>();
        // For each base view found that asks to start enabled and carries a HudCanvasGroup, the
        // group is forced enabled and visible and the element's state is passed to StarPlayerInfo;
        // views without a HudCanvasGroup are skipped.
        for (int i = 0; i < bvs.Length; ++i)
        {
            if (bvs[i] != null && bvs[i].InitializeEnabled)
            {
                var canvasGroup = bvs[i].GetComponent<HudCanvasGroup>();
                if (canvasGroup == null)
                    continue;

                canvasGroup.IsEnabled = true;
                canvasGroup.IsVisible = true;


                // Reverse lookup from the view's transform to its HudElements value; transforms
                // that GetHudElement does not list come back as NumElements.
                var element = GetHudElement(bvs[i].transform);
                StarPlayerInfo.Instance.SetHudCanvasGroupState(element, GetHudElementVisibleAndEnabledState(element));
            }
        }
    }

    void Start()
    {
        // Announces that the HUD has loaded through the game event handler; skipped when no game
        // manager exists.
        if (gtGameManager.instance != null)
        {
            gtGameManager.instance.EventHandler.Raise(new gtEvent(UISceneManager.UISceneLoads.OnHudLoaded));
        }

        if (StarPlayerInfo.Instance != null)
        {
            // Crib lock changes reposition the chat log button; the matching removal is in
            // OnDestroy.
            StarPlayerInfo.Instance.OnCribLocked.AddListener(OnCribLocked);
            StarPlayerInfo.Instance.OnCribUnlocked.AddListener(OnCribUnlocked);
        }
    }

    private void OnDestroy()
    {
        // Removes the two listeners added in Start so the events stop calling into this view once
        // it is destroyed.
        if (StarPlayerInfo.Instance != null)
        {
            StarPlayerInfo.Instance.OnCribLocked.RemoveListener(OnCribLocked);
            StarPlayerInfo.Instance.OnCribUnlocked.RemoveListener(OnCribUnlocked);
        }
    }

    public void HideHud()
    {
        // Hides and blocks the whole HUD without deactivating it, so widgets keep their state and
        // coroutines on this object keep running.
        HudCanvasGrp.alpha = 0;
        HudCanvasGrp.interactable = false;
    }

    public void ShowHud()
    {
        HudCanvasGrp.alpha = 1;
        HudCanvasGrp.interactable = true;
    }

    public Transform GetHudElement(HudElements elementType)
    {
        // Returns the first transform for the type; the type must be one GetHudElements maps,
        // since unmapped types give null there.
        return GetHudElements(elementType)[0];
    }

    public void SetHudElementVisibleState(bool isVisible, HudElements elementType, bool saveState = true)
    {
        // Passes null for the enabled flag so only visibility changes.
        SetHudCanvasGroupState(isVisible, null, elementType, saveState);
    }

    public void SetHudElementEnabledState(bool isEnabled, HudElements elementType, bool saveState = true)
    {
        // Passes null for the visible flag so only the enabled flag changes.
        SetHudCanvasGroupState(null, isEnabled, elementType, saveState);
    }

    /// <summary>
    /// Shared worker for the two setters, where a null flag means leave that flag as it is.
    /// Example: SetHudElementVisibleState(false, Cash) arrives with isVisible false and isEnabled
    /// null, sets IsVisible false on the Cash widget's HudCanvasGroup, leaves IsEnabled alone, then
    /// hides the base views under it.
    /// </summary>
    private void SetHudCanvasGroupState(bool? isVisible, bool? isEnabled, HudElements element, bool saveState = true)
    {
        var elements = GetHudElements(element);

        foreach (var e in elements)
        {
            var bv = e.GetComponent<BaseView>();   //let base views handle shows so they get OnShow and OnHide called
            // Abstract base views are skipped entirely: no components are added and their flags
            // are not changed here.
            if (bv != null && bv.IsAbstractView)
                continue;

            if (bv != null && bv.NeverDisabled)
            {
                // A NeverDisabled view is forced enabled even when the caller only meant to change
                // visibility, so a call with isEnabled false cannot disable it.
                isEnabled = true;
            }

            // A missing CanvasGroup is added on demand, so any mapped widget can be toggled
            // without prior setup.
            var cg = e.GetComponent<CanvasGroup>();
            if (cg == null)
                cg = e.gameObject.AddComponent<CanvasGroup>();

            // A newly added HudCanvasGroup is linked to the CanvasGroup found or created above; an
            // existing one keeps its own link.
            var hudCanvasGroup = e.GetComponent<HudCanvasGroup>();
            if (hudCanvasGroup == null)
            {
                hudCanvasGroup = e.gameObject.AddComponent<HudCanvasGroup>();
                hudCanvasGroup.CanvasGroup = cg;
            }

            if (isVisible.HasValue)
            {
                hudCanvasGroup.IsVisible = isVisible.Value;
            }

            if (isEnabled.HasValue)
            {
                hudCanvasGroup.IsEnabled = isEnabled.Value;
            }

            // call OnShow and OnHide from baseviews on any of its children
            ShowHideBaseViews(e.GetComponentsInChildren<BaseView>(), hudCanvasGroup.IsVisibleAndEnabled);
        }

        // With saveState, the state sent to StarPlayerInfo is read back from the widget after the
        // changes, so it includes any NeverDisabled override.
        if (saveState)
        {
            StarPlayerInfo.Instance.SetHudCanvasGroupState(element, GetHudElementVisibleAndEnabledState(element));
        }
    }

    /// <summary>
    /// Reports the flags of the first element that has a HudCanvasGroup; if none has one yet, it
    /// reports visible and enabled, so a widget never toggled through this class counts as shown.
    /// </summary>
    public HudCanvasGroupState GetHudElementVisibleAndEnabledState(HudElements elementType)
    {
        var elements = GetHudElements(elementType);

        foreach (var e in elements)
        {
            var hudCanvasGroup = e.GetComponent<HudCanvasGroup>();
            if (hudCanvasGroup == null)
                continue;

            return new HudCanvasGroupState()
            {
                IsEnabled = hudCanvasGroup.IsEnabled,
                IsVisible = hudCanvasGroup.IsVisible
            };
        }

        return new HudCanvasGroupState()
        {
            IsEnabled = true,
            IsVisible = true
        };
    }

    /// <summary>
    /// Only QuickChat has an associated popup: its menu is closed when active, and every other type
    /// does nothing.
    /// </summary>
    public void HideAssociatedPopup(HudElements elementType)
    {
        //make sure associated menu popups are hidden
        switch (elementType)
        {
            case HudElements.QuickChat:
                if (quickChatInterface != null && quickChatInterface.activeSelf)
                    CloseQuickchatMenu();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Calls Show or Hide on each non-null view; the array comes from GetComponentsInChildren, so
    /// it holds the element's own BaseView as well as nested ones.
    /// </summary>
    private void ShowHideBaseViews(BaseView[] views, bool show)
    {
        for (int i = 0; i < views.Length; ++i)
        {
            if (views[i] != null)
            {
                if (show)
                {
                    views[i].Show();
                }
                else
                {
                    views[i].Hide();
                }
            }
        }
    }

    /// <summary>
    /// Sets visibility of five top stats and, unless includeSales is false, the sales counter; each
    /// call saves its state. Currencies is not touched.
    /// </summary>
    public void ShowTopHud(bool b, bool includeSales = true)
    {
        SetHudElementVisibleState(b, HudElements.Cred);
        SetHudElementVisibleState(b, HudElements.Cash);
        SetHudElementVisibleState(b, HudElements.Crowns);
        SetHudElementVisibleState(b, HudElements.Energy);
        SetHudElementVisibleState(b, HudElements.Fans);
        if (includeSales)
        {
            SetHudElementVisibleState(b, HudElements.Sales);
        }
    }

    /// <summary>
    /// because the chatbox and the task form are mutually-exclusive onscreen items, 
    /// i chose to do something about each item's interactibility, 
    /// rather than the item's visibility
    /// </summary>
    /// <param name="b"> true when the player is inside a room for chatting </param>
    public void OnClickedShowChatPanel(bool b)
    {
        // Returns without change unless the chat wrapper and objective view exist, the player is
        // in an active chat room, and a quest is tracked with quest mode on.
        if (ChatWrapper.Instance == null || ObjectiveView == null)
            return;

        if (!ChatWrapper.Instance.InAnActiveChatRoom())
            return;

        // user clicked the arrow button but has no quest in progress
        // user clicked the arrow button, when quest-mode is off
        if (ObjectiveView.NoTrackedQuest || !ObjectiveView.ActiveQuestModeIsOn)
            return;


        // The objective view is told before the toggle; if the chat panel has no HudCanvasGroup,
        // the toggle is skipped after that call.
        ObjectiveView.OnChatShowQuestView();

        var chatPanelGroup = chatPanel.GetComponent<HudCanvasGroup>();
        if (chatPanelGroup == null)
            return;

        // Asks for the opposite of the chat panel's current visibility, so each click requests the
        // other state.
        ChatWrapper.Instance.ToggleChatAndObjectivesPanel(!chatPanelGroup.IsVisible);
    }

    public void ShowCribShopButton(bool b)
    {
        Safe.SetActive(cribShopButton, b);     // crib shop, above chat button
        // Only showing triggers ForceRefresh; hiding leaves the button component untouched, and a
        // button without CribShopButton is not refreshed.
        if (b)
        {
            CribShopButton button = cribShopButton.GetComponent<CribShopButton>();
            if (button != null)
                button.ForceRefresh();
        }
    }

    public void SwitchToChatPanel(bool b)
    {
        // Chat panel and objectives always get opposite visibility: true shows chat and hides
        // objectives.
        SetHudElementVisibleState(b, HudElements.ChatPanel);
        SetHudElementVisibleState(!b, HudElements.Objectives);
    }

    public void ToggleChatLog()
    {
        if (ChatWrapper.Instance != null)
        {
            // The active state of the chat options object is taken as whether the log is open now,
            // and the wrapper is told to flip it.
            var chatLogState = chatOptions.activeSelf;
            ChatWrapper.Instance.ShowChatLog(!chatLogState);

            if (gtGameManager.instance != null)
                gtGameManager.instance.EventHandler.Raise(new gtEvent(ChatLogTransition.ToggleEvent.Toggle));

            // if we are opening the chat log
            if (!chatLogState)
            {
                // Opening logs an analytics event and queues a phone-action script trigger named
                // after the ChatLogOpen menu action.
                StarAnalyticsEvents.ChatLogEvent();

                if (ScriptManager.Instance != null)
                    ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneActions, MainMenu.MenuActions.ChatLogOpen.ToString());

                // hide other, unnecessary items in the HUD
                Safe.SetActive(cribShopButton, false);
                Safe.SetActive(Clothing, false);
                Safe.SetActive(QuickChatBtn, false);
                Safe.SetActive(BeatbookBtn, false);
                Safe.SetActive(EventButtons, false);

                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnChatLogOpen);
            }
            else
            {
                // show other, necessary items in the HUD
                Safe.SetActive(cribShopButton, true);
                // Closing reactivates all five widgets regardless of their state before the log
                // opened.
                Safe.SetActive(Clothing, true);
                Safe.SetActive(QuickChatBtn, true);
                Safe.SetActive(BeatbookBtn, true);
                Safe.SetActive(EventButtons, true);
                StarSFXManager.TriggerSFX(sfxTriggerEvent.OnChatLogClose);
            }
        }
    }

    public void ShowChatLogButton(bool b)
    {
        // Visibility is saved first; the button is repositioned only when being shown.
        SetHudElementVisibleState(b, HudElements.ChatLog);

        if (chatLogGroupController != null && b &&
            ChatWrapper.Instance != null)
        {
            var fansState = GetHudElementVisibleAndEnabledState(HudElements.Fans);
            // Placement depends on whether the current room is a locked crib and on whether the
            // fans widget is both enabled and visible.
            chatLogGroupController.PositionChatLogButton(ChatWrapper.Instance.IsInLockedCribRoom(), fansState.IsEnabled && fansState.IsVisible);
        }
    }

    /// <summary>
    /// On crib lock the chat log button is placed as for a locked crib with fans counted as shown;
    /// nothing happens if the button or its controller is missing.
    /// </summary>
    private void OnCribLocked()
    {
        if (chatLogButton == null)
        {
            return;
        }

        if (chatLogGroupController != null)
        {
            chatLogGroupController.PositionChatLogButton(true, true);
        }
    }
    /// <summary>
    /// Same as OnCribLocked but with the unlocked-crib placement.
    /// </summary>
    private void OnCribUnlocked()
    {
        if (chatLogButton == null)
        {
            return;
        }

        if (chatLogGroupController != null)
        {
            chatLogGroupController.PositionChatLogButton(false, true);
        }
    }

    public void ShowChatMiniProfile(bool b)
    {
        Safe.SetActive(chatMiniProfile, b);
    }

    public ChatPlayerMiniProfileController GetChatMiniProfileController()
    {
        // Returns null when no mini profile object is assigned; otherwise the controller is
        // searched for on that object and its children.
        if (chatMiniProfile == null)
        {
            return null;
        }
        return chatMiniProfile.GetComponentInChildren<ChatPlayerMiniProfileController>();
    }

    public void ShowChatAndObjectivesToggleButton(bool b)
    {
        SetHudElementVisibleState(b, HudElements.ChatToggleButton);
    }

    public void BringUpKeyboardForChat(bool isWhisper = false)
    {
        // hideInput is set both before and after opening the keyboard, which opens with empty
        // text.
        TouchScreenKeyboard.hideInput = true;
        TouchScreenKeyboard.Open(string.Empty);
        TouchScreenKeyboard.hideInput = true;

        // The typing field is moved to x -9000 on every call, before the already-open check below,
        // so repeat calls also keep it there.
        if (chatTypingField != null)
        {
            //Put it even deeper offscreen 
            Vector3 tempV3 = chatTypingField.transform.localPosition;
            tempV3.x = -9000.0f;
            chatTypingField.transform.localPosition = tempV3;
        }

        // If the chat image is already up, do nothing.  If it is not up, show it (like normal).
        if (chatTypingField != null && chatTypingField.activeSelf == true)
            return;

        if (ChatWrapper.Instance != null)
        {
            // Movement is blocked under the ChatTyping flag; SendChatMessage releases the same
            // flag 0.2 seconds after sending.
            ChatWrapper.Instance.DisablePlayerMovement(true, BaseCharacterController.MovementDisableFlag.ChatTyping);
        }

        Safe.SetActive(chatTypingField, true);

        // The first activation caches the InputField; later calls reuse it.
        if (chatInputField == null)
            chatInputField = chatTypingField.GetComponentInChildren<InputField>();

        if (chatInputField != null)
        {
            chatInputField.Select();
            chatInputField.ActivateInputField();
        }

        // The chat log button is hidden while typing and shown again by SendChatMessage.
        ShowChatLogButton(false);
    }

    /// <summary>
    /// Refocuses the cached input field; does nothing before BringUpKeyboardForChat has cached it.
    /// </summary>
    public void SetInputFieldActive()
    {
        if (chatInputField != null)
        {
            chatInputField.Select();
            chatInputField.ActivateInputField();
        }
    }

    public void SendChatMessage(string msg)
    {
        // An empty argument falls back to the typed text, so this needs the field cached by
        // BringUpKeyboardForChat. Example: SendChatMessage("") with "hi" typed sends "hi".
        if (string.IsNullOrEmpty(msg))
            msg = chatInputField.text;

        ShowChatLogButton(true);

        // Movement is released after the delay on every path, including the empty-message return
        // below.
        StartCoroutine(DelayEnablePlayerMovement());

        // With both argument and typed text empty, the field is cleared and hidden and nothing is
        // sent.
        if (string.IsNullOrEmpty(msg))
        {
            chatInputField.text = string.Empty;
            Safe.SetActive(chatTypingField, false);
            return;
        }

        if (ChatWrapper.Instance != null && !string.IsNullOrEmpty(msg))
        {
            // The message is sent, then the input field is cleared for the next message.
            ChatWrapper.Instance.HandleChatInput(msg);
            if (chatInputField != null)
                chatInputField.text = string.Empty;
        }

        Safe.SetActive(chatTypingField, false);
    }

    private IEnumerator DelayEnablePlayerMovement()
    {
        // The 0.2 second wait delays the release of the ChatTyping movement block after sending.
        yield return new WaitForSeconds(.2f);
        if (ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.DisablePlayerMovement(false, BaseCharacterController.MovementDisableFlag.ChatTyping);
        }
    }

    /// <summary>
    /// Shows the four stat widgets and hides the chat log button, chat panel and toggle button;
    /// does nothing when no chat wrapper exists.
    /// </summary>
    public void ChatOnClothingStoreOpened()
    {
        if (ChatWrapper.Instance == null)
            return;

        SetHudElementVisibleState(true, HudElements.Cash);
        SetHudElementVisibleState(true, HudElements.Crowns);
        SetHudElementVisibleState(true, HudElements.Cred);
        SetHudElementVisibleState(true, HudElements.Energy);
        SetHudElementVisibleState(false, HudElements.ChatLog);
        SetHudElementVisibleState(false, HudElements.ChatPanel);
        SetHudElementVisibleState(false, HudElements.ChatToggleButton);
    }

    /// <summary>
    /// Only in an active chat room does this hide the top stats, sales included, and show the chat
    /// widgets again; the closed-shop event is raised in every case.
    /// </summary>
    public void ChatOnClothingStoreClosed()
    {
        if (ChatWrapper.Instance != null &&
            ChatWrapper.Instance.InAnActiveChatRoom())
        {
            ShowTopHud(false);
            SetHudElementVisibleState(true, HudElements.ChatLog);
            SetHudElementVisibleState(true, HudElements.ChatPanel);
            SetHudElementVisibleState(true, HudElements.ChatToggleButton);
        }

        if (gtGameManager.instance != null)
            gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.ClosedClothingShop));
    }

    public void HideDebugStuff()
    {
        if (Location != null)
        {
            Location.HideDebugStuff();
        }
    }

    public Coroutine SlideBottomHudOut()
    {
        // The target sits below the rest position by the bar's height plus hideOffset. Example:
        // rest y 0, hideOffset 20 and height 150 give target y -170, with x unchanged.
        var targetPos = new Vector2(bottomHudStartingPos.x, bottomHudStartingPos.y - hideOffset - BottomHud.rect.height);
        // Returns the Coroutine so callers can yield on it until the slide ends, as
        // PhoneNotificationRoutine does.
        return StartCoroutine(PerformSlide(BottomHud, targetPos, bottomHudSlideTime, AnimationCurve.EaseInOut(0, 0, 1, 1)));
    }

    public Coroutine SlideBottomHudIn()
    {
        // Slides from wherever the bar is now back to the rest position captured in Awake.
        return StartCoroutine(PerformSlide(BottomHud, bottomHudStartingPos, bottomHudSlideTime, AnimationCurve.EaseInOut(0, 0, 1, 1)));
    }

    public void ShowPhoneNotification()
    {
        // Starts the sequence of bottom bar out, then notification in.
        StartCoroutine(PhoneNotificationRoutine());
    }

    private void OnPhoneNotificationClosed()
    {
        // The listener is removed on each close, so it fires once per notification and does not
        // pile up over repeated ShowPhoneNotification calls.
        PhoneNotification.OnClosed.RemoveListener(OnPhoneNotificationClosed);

        // Closing brings back the phone and the bottom bar, reversing PhoneNotificationRoutine.
        Phone.SlidePhoneIn();
        SlideBottomHudIn();
    }

    /// <summary>
    /// Each mapped type yields a one-element array holding its widget's transform; types without a
    /// case return null, so callers must pass a mapped type.
    /// </summary>
    private Transform[] GetHudElements(HudElements elements)
    {
        switch (elements)
        {
            case HudElements.Cred:
                return new Transform[] { StreetCred.transform };
            case HudElements.Cash:
                return new Transform[] { Cash.transform };
            case HudElements.Crowns:
                return new Transform[] { Crowns.transform };
            case HudElements.Energy:
                return new Transform[] { Energy.transform };
            case HudElements.Currencies:
                return new Transform[] { Currency.transform };
            case HudElements.Fans:
                return new Transform[] { Fans.transform };
            case HudElements.Sales:
                return new Transform[] { Sales.transform };
            case HudElements.Travel:
                return new Transform[] { Location.transform };
            case HudElements.Objectives:
                return new Transform[] { objectivePanel.transform };
            case HudElements.Clothing:
                return new Transform[] { Clothing.transform };
            case HudElements.Crib:
                return new Transform[] { CustomizeCrib.transform };
            case HudElements.ChatLog:
                return new Transform[] { chatLogButton.transform };
            case HudElements.ChatPanel:
                return new Transform[] { chatPanel.transform };
            case HudElements.ChatToggleButton:
                return new Transform[] { chatAndObjectivesToggleButton.transform };
            case HudElements.QuickChat:
                return new Transform[] { QuickChatBtn.transform };
            case HudElements.BeatbookBtn:
                return new Transform[] { BeatbookBtn.transform };
            case HudElements.EventButtons:
                return new Transform[] { EventButtons.transform };
            default:
                return null;
        }
    }

    /// <summary>
    /// Reverse of GetHudElements, comparing by reference in a fixed order; ChatLog, ChatPanel,
    /// ChatToggleButton and any unknown transform return NumElements.
    /// </summary>
    private HudElements GetHudElement(Transform elementTrans)
    {
        if (elementTrans == StreetCred.transform)
            return HudElements.Cred;
        if (elementTrans == Cash.transform)
            return HudElements.Cash;
        if (elementTrans == Crowns.transform)
            return HudElements.Crowns;
        if (elementTrans == Energy.transform)
            return HudElements.Energy;
        if (elementTrans == Currency.transform)
            return HudElements.Currencies;
        if (elementTrans == Fans.transform)
            return HudElements.Fans;
        if (elementTrans == Sales.transform)
            return HudElements.Sales;
        if (elementTrans == Location.transform)
            return HudElements.Travel;
        if (elementTrans == objectivePanel.transform)
            return HudElements.Objectives;
        if (elementTrans == Clothing.transform)
            return HudElements.Clothing;
        if (elementTrans == CustomizeCrib.transform)
            return HudElements.Crib;
        if (elementTrans == QuickChatBtn.transform)
            return HudElements.QuickChat;
        if (elementTrans == BeatbookBtn.transform)
            return HudElements.BeatbookBtn;
        if (elementTrans == EventButtons.transform)
            return HudElements.EventButtons;

        return HudElements.NumElements;
    }


    private IEnumerator PhoneNotificationRoutine()
    {
        // Waits for the bottom bar to finish sliding out before the notification slides in and
        // starts its countdown.
        yield return SlideBottomHudOut();
        // Registered here and removed in OnPhoneNotificationClosed, so the two always pair up.
        PhoneNotification.OnClosed.AddListener(OnPhoneNotificationClosed);
        PhoneNotification.SlideIn();
        PhoneNotification.StartAutoOpenCountdown();
    }

    private IEnumerator PerformSlide(RectTransform panel, Vector2 targetPosition, float animTime, AnimationCurve animationCurve)
    {
        // Time runs from zero and the eased fraction moves the panel from where it is now toward
        // the target. Example: with animTime 0.4 and 0.2 seconds elapsed, the ease-in-out curve
        // gives 0.5, so the panel sits halfway.
        var currentTime = 0f;
        var startingPos = panel.anchoredPosition;

        while (currentTime < animTime)
        {
            panel.anchoredPosition = StarUtilities.UnclampedLerp(startingPos, targetPosition, animationCurve.Evaluate(currentTime / animTime));
            currentTime += Time.deltaTime;

            // One step per frame, advancing by that frame's delta time.
            yield return new WaitForEndOfFrame();
        }

        // The loop's last step uses a fraction below 1, so this snaps the panel exactly onto the
        // target; with animTime zero or less it is the only move.
        panel.anchoredPosition = targetPosition;
    }


    /// <summary>
    /// Opens the beat book with its intro animation.
    /// </summary>
    public void OnShowBeatBookClicked()
    {
        ShowBeatBook(true, true);
    }
    /// <summary>
    /// Showing opens the beat book with the "profile" argument through the StarSocialUtil on the
    /// game manager, and does nothing if either is missing; hiding raises the hide event instead.
    /// </summary>
    public void ShowBeatBook(bool b, bool showIntroAnim = false)
    {
        if (b)
        {
            StarSocialUtil ssu = null;

            if (StarGameManager.Instance != null)
            {
                ssu = StarGameManager.Instance.GetComponent<StarSocialUtil>();
            }

            if (ssu != null)
            {
                ssu.OpenBeatbook("profile", null, false, null, showIntroAnim);
            }
        }
        else if (gtGameManager.instance != null)
        {
            gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.HideBeatBook));
        }
    }

    public void ClickedSettingsButton()
    {
        gtGameManager.instance.Raise(new gtEvent(TelrotecOptionsMenu.Event.OpenMenu));
    }

    /// <summary>
    /// Rebuilds the list, shows the menu, adds a catcher and pushes a back-key entry, so either a
    /// click on the catcher or the back key closes it through CloseQuickchatMenu.
    /// </summary>
    public void OnQuickChatClicked()
    {
        if (ScriptManager.Instance != null)
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnPhoneOptions, MainMenu.Option.Quickchat.ToString());

        FillQuickChatListData();

        Safe.SetActive(quickChatInterface, true);

        if (tapDismiss == null)
        {
            // The catcher is created under the quick chat interface and gets its listener only
            // when new, so each catcher has one listener.
            tapDismiss = TapOffToDismiss.Create(quickChatInterface.transform);
            tapDismiss.OnClicked.AddListener(OnTappedDismiss);
        }

        Safe.SetActive(tapDismiss, true);
        BackKeyManager.Instance.AddToStack(quickChatInterface, CloseQuickchatMenu);
    }

    /// <summary>
    /// Hides the menu, destroys the catcher so the next open creates a fresh one, and pops the
    /// back-key entry; it expects the catcher from OnQuickChatClicked to exist.
    /// </summary>
    public void CloseQuickchatMenu()
    {
        Safe.SetActive(quickChatInterface, false);
        Destroy(tapDismiss.gameObject);
        BackKeyManager.Instance.RemoveFromStack(quickChatInterface);
    }

    private void OnTappedDismiss()
    {
        CloseQuickchatMenu();
    }

    /// <summary>
    /// Rebuilds the whole list from the player's public chat room info on each open, one entry per
    /// room in the data's order; does nothing if no scroll list is assigned.
    /// </summary>
    private void FillQuickChatListData()
    {
        if (quickChatScrollList == null)
        {
            return;
        }

        List<MainMenuQuickChatScrollItem.Data> newList = new List<MainMenuQuickChatScrollItem.Data>();
        int index = 0;
        foreach (PublicChatSceneData.PublicChatSceneInfo chatSceneInfo in StarPlayerInfo.Instance.publicChatSceneData.chatRoomInfos)
        {
            ++index;
            MainMenuQuickChatScrollItem.Data d = new MainMenuQuickChatScrollItem.Data(null, chatSceneInfo.chatRoomName, chatSceneInfo.chatSceneName, chatSceneInfo.iconPath, this);
            newList.Add(d);
        }
        quickChatScrollList.SetData(newList.ToArray());
    }

    /// <summary>
    /// Plain pair of flags copied out of a HudCanvasGroup for reporting and saving.
    /// </summary>
    public class HudCanvasGroupState
    {
        public bool IsEnabled;
        public bool IsVisible;
    }
}
