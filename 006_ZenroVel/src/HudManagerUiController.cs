/*
 * Connects game-wide HUD events to an IHudManagerView. Initialize stores the view and registers
 * one handler per event type on gtGameManager.instance.EventHandler, and OnDestroy removes the
 * same event/handler pairs. Each handler turns an event into calls that set an element's visible
 * state, its enabled state, or both, for a single HudElements value or for a fixed group such as
 * the lower HUD, the chat or the full currency-and-button set. Visibility can be snapshotted from
 * StarPlayerInfo into the states array and reapplied by a revert event, and
 * OnLoadHudEnabledVisibleStates applies stored or default states for HudElements values 0 to 16.
 * Initialize must run before any event arrives or any public method is called, since all of them
 * go through the view field.
 */
using pellaNo.Manager;
using UnityEngine;

/// <summary>
/// Keeps no HUD state of its own besides the view reference and the optional snapshot. Every visual
/// change is delegated to the view through SetHudElementVisibleState, SetHudElementEnabledState,
/// HideAssociatedPopup and ShowPhoneNotification.
/// </summary>
public class HudManagerUiController : BaseUiController
{
    /// <summary>
    /// Assigned only in Initialize. Handlers, OnLoadHudEnabledVisibleStates and GetScreenPosition
    /// dereference it with no null check, so calling any of them before Initialize would throw a
    /// NullReferenceException.
    /// </summary>
    private IHudManagerView view;
    /// <summary>
    /// Snapshot of per-element states indexed by the integer value of HudElements. It stays null
    /// until the first save, is replaced by a new array on each save, and is never cleared by a
    /// revert, so repeated reverts reapply the same latest snapshot.
    /// </summary>
    private HudManagerView.HudCanvasGroupState[] states;

    /// <summary>
    /// Unregisters the handlers that Initialize registered so the event handler holds no delegates
    /// pointing at a destroyed component. The pairs are listed in a different order than in
    /// Initialize, but each event type is removed with the same method it was added with.
    /// </summary>
    public void OnDestroy()
    {
        // Each removal must pass the same event type and method group used in AddCallback. If a
        // handler is renamed or re-targeted in only one of the two methods, the old delegate would
        // stay registered after destruction.
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EPhoneUpdate_Type.OpenPhoneNotification, OnPhoneNotification);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowAll, OnShowHud);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideAll, OnHideHud);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideLowerHud, OnHideLowerHud);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideChat, OnHideChat);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideFans, OnHideFans);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideEnergy, OnHideEnergy);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideStreetCred, OnHideStreetCred);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideObjectives, OnHideObjectives);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideQuickChatBtn, OnHideQuickChatBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideBeatbookBtn, OnHideBeatbookBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideSongSales, OnHideSongSales);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowLowerHud, OnShowLowerHud);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowChat, OnShowChat);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowClothingShop, OnShowClothingShop);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowCurrency, OnShowCurrency);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowCash, OnShowCash);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowCrowns, OnShowCrowns);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowEnergy, OnShowEnergy);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowFans, OnShowFans);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowObjectives, OnShowObjectives);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowStreetCred, OnShowStreetCred);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowTravel, OnShowTravel);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowQuickChatBtn, OnShowQuickChatBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowBeatbookBtn, OnShowBeatbookBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowSongSales, OnShowSongSales);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.SaveHudVisibility, OnSaveHudVisibility);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.RevertHudVisibility, OnRevertHudVisibility);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableAll, OnEnableAll);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableAll, OnDisableAll);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableClothingShop, OnEnableClothingShop);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableClothingShop, OnDisableClothingShop);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableCash, OnEnableCash);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableCash, OnDisableCash);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableCrowns, OnEnableCrowns);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableCrowns, OnDisableCrowns);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableEnergy, OnEnableEnergy);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableEnergy, OnDisableEnergy);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableFans, OnEnableFans);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableFans, OnDisableFans);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableStreetCred, OnEnableStreetCred);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableStreetCred, OnDisableStreetCred);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableTravel, OnEnableTravel);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableTravel, OnDisableTravel);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableBeatbookBtn, OnEnableBeatbookBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableQuickChatBtn, OnEnableQuickChatBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableBeatbookBtn, OnDisableBeatbookBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableQuickChatBtn, OnDisableQuickChatBtn);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableCribShop, OnEnableCribShop);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableCribShop, OnDisableCribShop);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableSales, OnEnableSales);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableSales, OnDisableSales);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.EnableChat, OnEnableChat);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EEnableHud_Type.DisableChat, OnDisableChat);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowEventButtons, OnShowEventButtons);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideEventButtons, OnHideEventButtons);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.ShowCrib, OnShowCrib);
        gtGameManager.instance.EventHandler.RemoveCallbacks(pellaNo.EDisplayHud_Type.HideCrib, OnHideCrib);
    }

    /// <summary>
    /// Sets up the controller. It must be called once with the view before any HUD event is
    /// expected, because until then no handler is registered and view is null.
    /// </summary>
    public void Initialize(IHudManagerView view)
    {
        // The view is stored before any AddCallback call. If an event fired during registration,
        // the handler would then already find a non-null view.
        this.view = view;
        // A phone notification event is routed here alongside the HUD display events. Its handler
        // ignores the event payload and only asks the view to show the notification.
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EPhoneUpdate_Type.OpenPhoneNotification, OnPhoneNotification);
        // Display events (EDisplayHud_Type) change visibility through SetHudElementVisibleState.
        // Enable events (EEnableHud_Type), registered further down, mostly change the enabled
        // state through SetHudElementEnabledState. An element can therefore be visible but
        // disabled, or enabled but hidden.
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowAll, OnShowHud);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideAll, OnHideHud);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideLowerHud, OnHideLowerHud);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowLowerHud, OnShowLowerHud);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideChat, OnHideChat);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowChat, OnShowChat);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideFans, OnHideFans);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideEnergy, OnHideEnergy);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideStreetCred, OnHideStreetCred);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideObjectives, OnHideObjectives);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideQuickChatBtn, OnHideQuickChatBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideBeatbookBtn, OnHideBeatbookBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideSongSales, OnHideSongSales);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowClothingShop, OnShowClothingShop);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowCurrency, OnShowCurrency);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowCash, OnShowCash);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowCrowns, OnShowCrowns);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowEnergy, OnShowEnergy);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowFans, OnShowFans);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowObjectives, OnShowObjectives);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowStreetCred, OnShowStreetCred);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowTravel, OnShowTravel);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowQuickChatBtn, OnShowQuickChatBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowBeatbookBtn, OnShowBeatbookBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowSongSales, OnShowSongSales);
        // SaveHudVisibility and RevertHudVisibility form a pair. A save event snapshots the
        // current stored states, and a later revert reapplies that snapshot to the view.
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.SaveHudVisibility, OnSaveHudVisibility);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.RevertHudVisibility, OnRevertHudVisibility);
        // EnableAll and DisableAll cover the same thirteen elements as ShowAll and HideAll, and
        // none of the four groups include the chat elements or Objectives.
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableAll, OnEnableAll);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableAll, OnDisableAll);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableClothingShop, OnEnableClothingShop);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableClothingShop, OnDisableClothingShop);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableCash, OnEnableCash);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableCash, OnDisableCash);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableCrowns, OnEnableCrowns);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableCrowns, OnDisableCrowns);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableEnergy, OnEnableEnergy);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableEnergy, OnDisableEnergy);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableFans, OnEnableFans);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableFans, OnDisableFans);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableStreetCred, OnEnableStreetCred);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableStreetCred, OnDisableStreetCred);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableTravel, OnEnableTravel);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableTravel, OnDisableTravel);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableBeatbookBtn, OnEnableBeatbookBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableQuickChatBtn, OnEnableQuickChatBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableBeatbookBtn, OnDisableBeatbookBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableQuickChatBtn, OnDisableQuickChatBtn);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableCribShop, OnEnableCribShop);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableCribShop, OnDisableCribShop);
        // The Sales enable and disable events are wired to handlers that change the Sales
        // element's visible state rather than its enabled state. So in effect they behave like
        // ShowSongSales and HideSongSales.
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableSales, OnEnableSales);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableSales, OnDisableSales);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.EnableChat, OnEnableChat);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EEnableHud_Type.DisableChat, OnDisableChat);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowEventButtons, OnShowEventButtons);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideEventButtons, OnHideEventButtons);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.ShowCrib, OnShowCrib);
        gtGameManager.instance.EventHandler.AddCallback(pellaNo.EDisplayHud_Type.HideCrib, OnHideCrib);
    }

    /// <summary>
    /// The Crib element is shared by the ShowCrib and HideCrib events and by the CribShop enable
    /// events. Showing or hiding it leaves its enabled state untouched.
    /// </summary>
    private void OnHideCrib(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.Crib);
    }

    private void OnShowCrib(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(true, HudElements.Crib);
    }

    /// <summary>
    /// The QuickChatBtn event types all act on HudElements.QuickChat. There is no separate button
    /// element in this mapping.
    /// </summary>
    private void OnDisableQuickChatBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.QuickChat);
    }

    private void OnDisableBeatbookBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.BeatbookBtn);
    }

    private void OnEnableQuickChatBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.QuickChat);
    }

    private void OnEnableBeatbookBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.BeatbookBtn);
    }

    /// <summary>
    /// Like every single-element handler here, this ignores pEvent. The event only selects which
    /// handler runs and carries no data that is used.
    /// </summary>
    private void OnShowBeatbookBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(true, HudElements.BeatbookBtn);
    }

    private void OnShowQuickChatBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(true, HudElements.QuickChat);
    }

    private void OnHideBeatbookBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.BeatbookBtn);
    }

    private void OnHideQuickChatBtn(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.QuickChat);
    }

    private void OnApplicationQuit()
    {

    }

    /// <summary>
    /// All three chat parts (ChatLog, ChatPanel, ChatToggleButton) are enabled together so the chat
    /// never ends up partly interactive. OnDisableChat mirrors this with false.
    /// </summary>
    private void OnEnableChat(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.ChatLog);
        view.SetHudElementEnabledState(true, HudElements.ChatPanel);
        view.SetHudElementEnabledState(true, HudElements.ChatToggleButton);
    }

    private void OnDisableChat(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.ChatLog);
        view.SetHudElementEnabledState(false, HudElements.ChatPanel);
        view.SetHudElementEnabledState(false, HudElements.ChatToggleButton);
    }

    /// <summary>
    /// Toggles Sales visibility, not its enabled state. Sending EnableSales after HideSongSales
    /// therefore makes the element visible again.
    /// </summary>
    private void OnEnableSales(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(true, HudElements.Sales);
    }

    private void OnDisableSales(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.Sales);
    }

    /// <summary>
    /// Only the enabled state of Crib changes here. If Crib was hidden by HideCrib or HideLowerHud,
    /// it remains hidden after this call.
    /// </summary>
    private void OnEnableCribShop(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Crib);
    }

    private void OnDisableCribShop(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Crib);
    }

    private void OnDisableTravel(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Travel);
    }

    private void OnEnableTravel(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Travel);
    }

    private void OnDisableStreetCred(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Cred);
    }

    private void OnEnableStreetCred(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Cred);
    }

    private void OnDisableFans(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Fans);
    }

    private void OnEnableFans(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Fans);
    }

    private void OnDisableEnergy(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Energy);
    }

    private void OnEnableEnergy(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Energy);
    }

    private void OnDisableCrowns(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Crowns);
    }

    private void OnEnableCrowns(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Crowns);
    }

    private void OnDisableCash(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Cash);
    }

    private void OnEnableCash(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Cash);
    }

    private void OnDisableClothingShop(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Clothing);
    }

    private void OnEnableClothingShop(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Clothing);
    }

    /// <summary>
    /// Disables, in order, the thirteen elements shared with OnEnableAll, OnHideHud and OnShowHud.
    /// Chat parts and Objectives keep their current enabled state. Visibility is not touched, so
    /// disabled elements may still be shown.
    /// </summary>
    private void OnDisableAll(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(false, HudElements.Currencies);
        view.SetHudElementEnabledState(false, HudElements.Cred);
        view.SetHudElementEnabledState(false, HudElements.Cash);
        view.SetHudElementEnabledState(false, HudElements.Crowns);
        view.SetHudElementEnabledState(false, HudElements.Energy);
        view.SetHudElementEnabledState(false, HudElements.Fans);
        view.SetHudElementEnabledState(false, HudElements.Travel);
        view.SetHudElementEnabledState(false, HudElements.Clothing);
        view.SetHudElementEnabledState(false, HudElements.Crib);
        view.SetHudElementEnabledState(false, HudElements.Sales);
        view.SetHudElementEnabledState(false, HudElements.BeatbookBtn);
        view.SetHudElementEnabledState(false, HudElements.QuickChat);
        view.SetHudElementEnabledState(false, HudElements.EventButtons);
    }

    /// <summary>
    /// Enables the same thirteen elements that OnDisableAll disables. Neither method changes
    /// visibility or takes a snapshot.
    /// </summary>
    private void OnEnableAll(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementEnabledState(true, HudElements.Currencies);
        view.SetHudElementEnabledState(true, HudElements.Cred);
        view.SetHudElementEnabledState(true, HudElements.Cash);
        view.SetHudElementEnabledState(true, HudElements.Crowns);
        view.SetHudElementEnabledState(true, HudElements.Energy);
        view.SetHudElementEnabledState(true, HudElements.Fans);
        view.SetHudElementEnabledState(true, HudElements.Travel);
        view.SetHudElementEnabledState(true, HudElements.Clothing);
        view.SetHudElementEnabledState(true, HudElements.Crib);
        view.SetHudElementEnabledState(true, HudElements.Sales);
        view.SetHudElementEnabledState(true, HudElements.BeatbookBtn);
        view.SetHudElementEnabledState(true, HudElements.QuickChat);
        view.SetHudElementEnabledState(true, HudElements.EventButtons);
    }

    private void OnHideEnergy(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.Energy);
    }

    private void OnHideStreetCred(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.Cred);
    }

    private void OnHideFans(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.Fans);
    }

    /// <summary>
    /// Objectives is only reached through its own show and hide events. HideAll, HideLowerHud and
    /// the enable groups leave it as it is.
    /// </summary>
    private void OnHideObjectives(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.Objectives);
    }

    private void OnHideSongSales(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.Sales);
    }

    /// <summary>
    /// Forwards to the view without inspecting the event. How the notification is displayed and
    /// dismissed is decided by the view.
    /// </summary>
    private void OnPhoneNotification(pellaNo.gtEvent pEvent)
    {
        view.ShowPhoneNotification();
    }

	/// <summary>
	/// Hides the thirteen group elements and leaves chat and Objectives as they are. Unlike
	/// OnShowHud, it takes no snapshot, so a later revert restores the last state saved before or
	/// during a ShowAll.
	/// </summary>
	private void OnHideHud(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(false, HudElements.Currencies);
        view.SetHudElementVisibleState(false, HudElements.Cred);
        view.SetHudElementVisibleState(false, HudElements.Cash);
        view.SetHudElementVisibleState(false, HudElements.Crowns);
        view.SetHudElementVisibleState(false, HudElements.Energy);
        view.SetHudElementVisibleState(false, HudElements.Fans);
        view.SetHudElementVisibleState(false, HudElements.Travel);
        view.SetHudElementVisibleState(false, HudElements.Clothing);
        view.SetHudElementVisibleState(false, HudElements.Crib);
        view.SetHudElementVisibleState(false, HudElements.Sales);
        view.SetHudElementVisibleState(false, HudElements.QuickChat);
        view.SetHudElementVisibleState(false, HudElements.BeatbookBtn);
        view.SetHudElementVisibleState(false, HudElements.EventButtons);
	}

	/// <summary>
	/// Shows the thirteen group elements and then snapshots states. A RevertHudVisibility sent
	/// later returns the HUD to whatever StarPlayerInfo reported at the end of this call.
	/// </summary>
	private void OnShowHud(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(true, HudElements.Currencies);
        view.SetHudElementVisibleState(true, HudElements.Cred);
        view.SetHudElementVisibleState(true, HudElements.Cash);
        view.SetHudElementVisibleState(true, HudElements.Crowns);
        view.SetHudElementVisibleState(true, HudElements.Energy);
        view.SetHudElementVisibleState(true, HudElements.Fans);
        view.SetHudElementVisibleState(true, HudElements.Travel);
        view.SetHudElementVisibleState(true, HudElements.Clothing);
        view.SetHudElementVisibleState(true, HudElements.Crib);
        view.SetHudElementVisibleState(true, HudElements.Sales);
        view.SetHudElementVisibleState(true, HudElements.QuickChat);
        view.SetHudElementVisibleState(true, HudElements.BeatbookBtn);
        view.SetHudElementVisibleState(true, HudElements.EventButtons);
        // Called directly with a null event, which is acceptable because OnSaveHudVisibility never
        // reads its parameter. It is placed after the show calls so the snapshot is taken once
        // those calls have been made.
        OnSaveHudVisibility(null);
    }

	/// <summary>
	/// Hides the three chat parts as one unit. Their enabled state is unchanged, so they come back
	/// interactive when shown again unless a DisableChat event intervened.
	/// </summary>
	private void OnHideChat(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(false, HudElements.ChatLog);
        view.SetHudElementVisibleState(false, HudElements.ChatPanel);
        view.SetHudElementVisibleState(false, HudElements.ChatToggleButton);
	}

	private void OnShowChat(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.ChatLog);
        view.SetHudElementVisibleState(true, HudElements.ChatPanel);
        view.SetHudElementVisibleState(true, HudElements.ChatToggleButton);
    }

	/// <summary>
	/// Hides the bottom group: Travel, Clothing, Crib, BeatbookBtn, QuickChat and EventButtons.
	/// Currency counters and Sales stay as they are.
	/// </summary>
	private void OnHideLowerHud(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(false, HudElements.Travel);
        view.SetHudElementVisibleState(false, HudElements.Clothing);
        view.SetHudElementVisibleState(false, HudElements.Crib);
        view.SetHudElementVisibleState(false, HudElements.BeatbookBtn);
        view.SetHudElementVisibleState(false, HudElements.QuickChat);
        // Placed after hiding QuickChat so that a popup opened from that element is also closed.
        // Without it, the popup could remain on screen with no visible button to dismiss it.
        view.HideAssociatedPopup(HudElements.QuickChat);
        view.SetHudElementVisibleState(false, HudElements.EventButtons);
	}

	/// <summary>
	/// Shows the same six elements that OnHideLowerHud hides. It does not reopen the QuickChat
	/// popup that the hide closed.
	/// </summary>
	private void OnShowLowerHud(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Travel);
        view.SetHudElementVisibleState(true, HudElements.Clothing);
        view.SetHudElementVisibleState(true, HudElements.Crib);
        view.SetHudElementVisibleState(true, HudElements.BeatbookBtn);
        view.SetHudElementVisibleState(true, HudElements.QuickChat);
        view.SetHudElementVisibleState(true, HudElements.EventButtons);
	}

	private void OnShowClothingShop(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Clothing);
	}

	private void OnShowCurrency(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Currencies);
	}

	private void OnShowFans(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Fans);
	}

	private void OnShowObjectives(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Objectives);
	}

	private void OnShowStreetCred(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Cred);
	}

	private void OnShowCash(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Cash);
	}

	private void OnShowCrowns(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Crowns);
	}

	private void OnShowEnergy(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Energy);
	}

	private void OnShowTravel(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Travel);
	}

	private void OnShowSongSales(pellaNo.gtEvent pEvent)
	{
        view.SetHudElementVisibleState(true, HudElements.Sales);
	}

    private void OnShowEventButtons(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(true, HudElements.EventButtons);
    }

    private void OnHideEventButtons(pellaNo.gtEvent pEvent)
    {
        view.SetHudElementVisibleState(false, HudElements.EventButtons);
    }

	/// <summary>
	/// Builds a fresh array on every call, so an older snapshot is discarded rather than merged.
	/// Each slot i holds the state StarPlayerInfo returns for (HudElements)i, which may be null for
	/// an element with no stored state.
	/// </summary>
	private void OnSaveHudVisibility(pellaNo.gtEvent pEvent)
	{
        states = new HudManagerView.HudCanvasGroupState[17];
        // Walks integer indices 0 to 16 and casts each to HudElements. Adding, removing or
        // reordering enum members changes which element each slot refers to.
        for (int i = 0; i < 17; i++)
        {
            var hudElement = (HudElements)i;
            // Reads from the player-info store rather than from the view. The snapshot therefore
            // reflects what StarPlayerInfo holds at this moment, which may differ from what the
            // view is currently displaying.
            states[i] = StarPlayerInfo.Instance.GetHudCanvasGroupState(hudElement);            
        }
	}

    /// <summary>
    /// Applies, for HudElements 0 to 16, either the state stored in StarPlayerInfo or a per-element
    /// default when none exists. It writes both visibility and enabled state for each element and
    /// does not touch the states snapshot.
    /// </summary>
    public void OnLoadHudEnabledVisibleStates()
    {
        for (int i = 0; i < 17; i++)
        {
            var hudElement = (HudElements)i;
            var state = StarPlayerInfo.Instance.GetHudCanvasGroupState(hudElement);
            // A stored state always wins over the defaults below. For example, a stored Objectives
            // state with IsVisible false and IsEnabled true hides Objectives while keeping it
            // enabled.
            if(state != null)
            {
                view.SetHudElementVisibleState(state.IsVisible, hudElement);
                view.SetHudElementEnabledState(state.IsEnabled, hudElement);
            }
            else if(hudElement == HudElements.ChatLog || hudElement == HudElements.ChatPanel || hudElement == HudElements.ChatToggleButton)
            {
                view.SetHudElementVisibleState(false, hudElement);
                view.SetHudElementEnabledState(true, hudElement);
            }
            else if(hudElement == HudElements.Objectives)
            {
                view.SetHudElementVisibleState(true, hudElement);
                view.SetHudElementEnabledState(true, hudElement);
            }
            else
            {
				view.SetHudElementVisibleState(true, hudElement);
				view.SetHudElementEnabledState(false, hudElement);
            }
        }
    }

	/// <summary>
	/// Reapplies the last snapshot to the view, setting both visibility and enabled state for each
	/// element that has a stored entry.
	/// </summary>
	public void OnRevertHudVisibility(pellaNo.gtEvent pEvent)
	{
        // No save has happened yet, so there is nothing to restore. The method returns without
        // changing the view.
        if(states == null)
        {
            return;
        }
        for (int i = 0; i < 17; i++)
        {
            var hudElement = (HudElements)i;
            var state = states[i];
            // Slots that were null at save time are skipped, so those elements keep whatever state
            // they currently have instead of being reset.
            if(state != null)
            {
                view.SetHudElementVisibleState(state.IsVisible, hudElement);
                view.SetHudElementEnabledState(state.IsEnabled, hudElement);
            }
        }
	}

    /// <summary>
    /// Converts an element's world position to screen coordinates using the HUD canvas camera. The
    /// Vector2 returned by RectTransformUtility.WorldToScreenPoint is widened to Vector3 with z set
    /// to 0.
    /// </summary>
    public Vector3 GetScreenPosition(HudElements hudElements)
    {
        // If the canvas has no worldCamera, as with a screen-space overlay canvas, Unity's
        // WorldToScreenPoint treats the position as already in screen space and returns its x and
        // y unchanged.
        return RectTransformUtility.WorldToScreenPoint(view.HudCanvas.worldCamera, view.GetHudElement(hudElements).transform.position);
    }
}
