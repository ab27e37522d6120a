/*
 * Keeps the additively loaded UI scenes in step with the current game scene. Each level-type
 * handler destroys tracked UI scenes missing from its list, loads the missing ones additively,
 * instantiates CanvasPrefabs and asks the HUD's controllers to refresh their references. When
 * OnHudLoaded fires, it adds the HUD controller components, initializes them in a fixed order,
 * raises the default show-HUD events, sets HudLoaded and raises OnHudInitialized. Other handlers
 * open and close the beatbook, settings, IAP store and clothing shop. UiSceneNames links a scene
 * name to a component type that is used to detect or destroy that scene; only "MainHud" is
 * registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

public class UISceneManager : MonoBehaviour
{
    /// <summary>
    /// Raised through the gtGameManager event handler: OnHudLoaded is handled here, and
    /// OnHudInitialized is raised when that handler finishes.
    /// </summary>
    public enum UISceneLoads
    {
        OnHudLoaded,
        OnHudInitialized
    }

    //if you want more than one of any of these, create a subclass of UISceneManager and override some stuff
    public string[] InitScreenUIScene;       
    /// <summary>
    /// ClearScenes and CheckIfSceneIsLoaded act only on names registered in UiSceneNames, so any
    /// other name here is passed to LoadLevelAdditive each time its level event fires.
    /// </summary>
    public string[] CribUIScenes;
    public string[] InteriorUIScenes;
    public string[] ExteriorUIScenes;
    /// <summary>
    /// Scenes where OnLevelWasLoaded keeps the tracked UI scenes even when no StarIsoScene exists.
    /// </summary>
    public string[] IgnoreScenes;

    /// <summary>
    /// LoadDebugCanvasPrefabs instantiates these and names each clone after its prefab.
    /// </summary>
    public GameObject[] DebugCanvasPrefabs;
    /// <summary>
    /// Instantiated again on the init screen and on every level event; null entries are skipped.
    /// </summary>
    public GameObject[] CanvasPrefabs; //things to load every scene, SystemDoob is one!

    /// <summary>
    /// Null until OnHudLoaded assigns it; handlers check it before touching cribShop or
    /// clothingShop.
    /// </summary>
    public HudManagerView Hud { get; private set; }

    /// <summary>
    /// An object of the mapped type being found counts as that scene being loaded, and destroying
    /// that object's GameObject removes it.
    /// </summary>
    private Dictionary<string, System.Type> UiSceneNames = new Dictionary<string, System.Type>();

    [SerializeField]
    private GameObject rushTimerDialogPrefab;
    /// <summary>
    /// Non-null only between ShowClothingShop from the beatbook and ClosedClothingShop.
    /// </summary>
    private BeatBookManager beatbookManagerCacheBeforeOpeningClothingStore = null; //Cache to avoid needing to do a FindObjectOfType

    public int NumOfferPopupsRefCount;
    private GameObject dooberCanvas;

    /// <summary>
    /// Invoked at the start of every OnLevelWasLoaded, before any UI scenes are cleared.
    /// </summary>
    public event System.Action LevelLoaded;

    /// <summary>
    /// False while OnHudLoaded is wiring controllers; true once the default HUD events are raised.
    /// </summary>
    public bool HudLoaded { get; private set; }

    public bool IsOpeningClothingStoreFromBeatBook()
    {
        return (beatbookManagerCacheBeforeOpeningClothingStore != null);
    }

    void Awake()
    {
        // This is the only registration, so ClearScenes can only ever destroy the HUD.
        UiSceneNames.Add("MainHud", typeof(HudManagerView));

        // Scene index 0 gets its UI right away in Awake; other scenes wait for a level-type event.
        if (Application.loadedLevel == 0)
        {
            OnInitScreen();

        }        

        // The level-type event that fires decides which list of UI scenes is loaded.
        gtGameManager.instance.EventHandler.AddCallback(StarIsoScene.LevelType.Crib, OnCrib, null, true);
        gtGameManager.instance.EventHandler.AddCallback(StarIsoScene.LevelType.Interior, OnInterior, null, true);
        gtGameManager.instance.EventHandler.AddCallback(StarIsoScene.LevelType.Exterior, OnExterior, null, true);
        gtGameManager.instance.EventHandler.AddCallback(UISceneLoads.OnHudLoaded, OnHudLoaded, null, true);

        gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.ShowBeatBook, OnShowBeatBook, null, true);
        gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.HideBeatBook, OnHideBeatBook, null, true);
        gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.ShowClothingShop, OnShowClothingStoreFromBeatBook, null, true);
        gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.ClosedClothingShop, OnClosedClothingShop, null, true);
        gtGameManager.instance.EventHandler.AddCallback(TelrotecOptionsMenu.Event.OpenMenu, OnOpenSettings, null, true);
        gtGameManager.instance.EventHandler.AddCallback(TelrotecOptionsMenu.Event.CloseMenu, OnCloseSettings, null, true);

        gtGameManager.instance.EventHandler.AddCallback(BeatBookManager.BeatBookEvent.ShowProfile, OnShowProfile, null, true);
        gtGameManager.instance.EventHandler.AddCallback(ESceneTransition_Type.PreSceneChange, OnPreSceneChange, null, true);

        gtGameManager.instance.EventHandler.AddCallback(StarIAPEntryPoint.Event.Open, OnOpenIAPStore, null, true);
        gtGameManager.instance.EventHandler.AddCallback(StarIAPEntryPoint.Event.Close, OnCloseIAPStore, null, true);
    }

    void OnLevelWasLoaded(int sceneNum)
    {
        if (LevelLoaded!=null)    
            LevelLoaded();

        // With no StarIsoScene and the scene not in IgnoreScenes, the list holds only "", which
        // matches no registered name, so every tracked UI scene is destroyed.
        if (FindObjectOfType<StarIsoScene>() == null && !IgnoreScenes.Contains(Application.loadedLevelName))
        {
            ClearScenes(new string[] { "" });
        }

        // update references in any already loaded hud stuff
        if(Hud != null)
        {
            // Points the crib shop at the new scene's PlacementGridInput when one exists, then
            // closes the shop in either case.
            PlacementGridInput placementGridInput = GameObject.FindObjectOfType<PlacementGridInput>();
            if(placementGridInput != null && Hud.cribShop != null)
                Hud.cribShop.PlacementGridInput = placementGridInput;
            if (Hud.cribShop != null)
                Hud.cribShop.Close();
        }
    }

    private void OnPreSceneChange(gtEvent pEvent)
    {
        // Closes the crib shop before the scene change; OnLevelWasLoaded closes it again
        // afterwards.
        if (Hud != null && Hud.cribShop != null)
            Hud.cribShop.Close();
    }

    void OnInitScreen()
    {
        // Same clear, load, prefabs, refresh sequence as the level-type handlers.
        ClearScenes(InitScreenUIScene);
        LoadScenes(InitScreenUIScene);
        LoadCanvasPrefabs();        

        RefreshControllerReferences();
    }

    void OnCrib(gtEvent pEvent)
    {
        // Clearing comes first: a tracked scene in both the old and new lists is kept, and
        // LoadScenes then skips it. Example: if CribUIScenes lacked "MainHud", the HUD would be
        // destroyed here.
        ClearScenes(CribUIScenes);
        LoadScenes(CribUIScenes);
        LoadCanvasPrefabs();

        // Hud stays null until OnHudLoaded has run, so on the first HUD load there is nothing to
        // refresh here.
        RefreshControllerReferences();
    }

    void OnInterior(gtEvent pevent)
    {
        ClearScenes(InteriorUIScenes);
        LoadScenes(InteriorUIScenes);
        LoadCanvasPrefabs();

        RefreshControllerReferences();
    }

    void OnExterior(gtEvent pevent)
    {
        ClearScenes(ExteriorUIScenes);
        LoadScenes(ExteriorUIScenes);
        LoadCanvasPrefabs();

        RefreshControllerReferences();
    }

    // HUD Handling
    void EnableRayCasters(bool b)
    {
        UnityEngine.UI.GraphicRaycaster[] caster = FindObjectsOfType<UnityEngine.UI.GraphicRaycaster>();
        if (caster != null)
        {
            for (int i = 0; i < caster.Length; ++i)
            {
            }
        }
    }

    void OnShowBeatBook(gtEvent pevent)
    {
        // NOW ADDITIVELY LOAD BeatBook.unity
        Application.LoadLevelAdditive("BeatBook");
        EnableRayCasters(false);
        // BeatBookManager.Instance may still be null right after the additive load, so
        // WaitForBeatbook polls for it before applying the user data.
        StartCoroutine(WaitForBeatbook(pevent.UserData as BeatBookManager.ShowBeatbookUserData));
    }

    void OnShowProfile(gtEvent showProfileEvent)
    {
        BeatBookManager beatbook = BeatBookManager.Instance;
        if (beatbook != null)
        {
            // UserData must be the friend's id as a string; an empty or non-string value leaves
            // the beatbook untouched.
            string friend_zenmetorId = showProfileEvent.UserData as string;
            if (String.IsNullOrEmpty(friend_zenmetorId))
            {
                return;
            }
            beatbook.ShowTabWithSelectedPlayer("profile", friend_zenmetorId, false, false);
        }
    }

    IEnumerator WaitForBeatbook(BeatBookManager.ShowBeatbookUserData userData)
    {
        BeatBookManager beatbook = BeatBookManager.Instance;
        // Checks once per frame until the beatbook instance exists.
        while (beatbook == null)
        {
            beatbook = BeatBookManager.Instance;
            if (beatbook == null)
            {
                yield return null;
            }
        }

        // Null user data leaves the beatbook as it opened, with no tab selection, intro animation
        // or dialog.
        if (userData != null)
        {
            // A feed id is passed only for the profile tab when both the player and feed ids are
            // set; otherwise the starting tab, player and sub tab are passed with a null feed id.
            if (userData.startingTab == "profile" && !String.IsNullOrEmpty(userData.selectedZenmetorID) && !String.IsNullOrEmpty(userData.selectedFeedID))
            {
                beatbook.ShowTabWithSelectedPlayer("profile", userData.selectedZenmetorID, false, false, userData.selectedFeedID);
            }
            else
            {
                beatbook.ShowTabWithSelectedPlayer(userData.startingTab, userData.selectedZenmetorID, false, false, null, userData.subTab);
            }


            if (userData.showIntroAnim)
            {
                beatbook.ShowIntroAnim();
            }

            if (userData.showRecentlyUploadedRapInfoDialog)
            {
                // Title and body are looked up in gtVariableTable by string key.
                string title = gtVariableTable.GetString("realraps_uploadedrapinfopopup_title");
                string body = gtVariableTable.GetString("realraps_uploadedrapinfopopup_body");
                StarDialogManager.Instance.SetupOkayDialog(title, body);
            }



        }



    }

    void OnHideBeatBook(gtEvent pevent)
    {
        BeatBookManager beatbook = BeatBookManager.Instance;
        // Removes the beatbook by destroying its manager's GameObject.
        if (beatbook != null)
            Destroy(beatbook.gameObject);
        EnableRayCasters(true);
    }

    void OnShowClothingStoreFromBeatBook(gtEvent pevent)
    {
        // The beatbook is cached and deactivated while the shop is open; if the HUD or clothing
        // shop is missing, it stays hidden and cached until ClosedClothingShop.
        beatbookManagerCacheBeforeOpeningClothingStore = BeatBookManager.Instance;
        if (beatbookManagerCacheBeforeOpeningClothingStore != null)
            Safe.SetActive(beatbookManagerCacheBeforeOpeningClothingStore, false);
        if (Hud != null && Hud.clothingShop != null)
        {
            // Optional: UserData that is not a FriendGiftInfo yields null.
            StarSocialUtil.FriendGiftInfo friend_with_gift_to_equip = pevent.UserData as StarSocialUtil.FriendGiftInfo;
            Hud.clothingShop.Open(friend_with_gift_to_equip);
        }
        
    }

    void OnClosedClothingShop(gtEvent pevent)
    {
        // Closing a shop that was not opened from the beatbook does nothing here.
        if (beatbookManagerCacheBeforeOpeningClothingStore == null)
            return;

        Safe.SetActive(beatbookManagerCacheBeforeOpeningClothingStore, true);
        // Reactivates the channel page, then clears the cache so
        // IsOpeningClothingStoreFromBeatBook returns false.
        beatbookManagerCacheBeforeOpeningClothingStore.MyChannelPage.OnBecomeActive();
        beatbookManagerCacheBeforeOpeningClothingStore = null;
    }

    void OnOpenSettings(gtEvent pevent)
    {
        // NOW ADDITIVELY LOAD Settings.unity
        Application.LoadLevelAdditive("Settings");
    }


    void OnCloseSettings(gtEvent pEvent)
    {
        if (TelrotecOptionsMenu.Exists)
        {
            // Destroys the whole root GameObject of the menu's hierarchy, not only the menu's own
            // object.
            Destroy(TelrotecOptionsMenu.Instance.transform.root.gameObject);
        }
    }

    void RefreshControllerReferences()
    {
        if (Hud == null)
            return;

        // find any controllers attached to the hud and tell them to update their references
        BaseUiController[] uiControllers = Hud.transform.GetComponents<BaseUiController>();
        for (int i = 0; i < uiControllers.Length; i++)
        {
            uiControllers[i].RefreshSceneReferences();
        }
    }

    /**
    Load the given UI scenes if they're not already loaded.
    */
    void LoadScenes(string[] scenes)
    {
        for (int i = 0; i < scenes.Length; ++i)
        {
            // A scene is loaded only when CheckIfSceneIsLoaded finds no object of its mapped type.
            if (!CheckIfSceneIsLoaded(scenes[i]))
            {
                Application.LoadLevelAdditive(scenes[i]);
            }
        }       
    }

    void LoadCanvasPrefabs()
    {
        for (int i = 0; i < CanvasPrefabs.Length; i++)
        {
            // Null slots are skipped so an empty array entry does not throw.
            if (CanvasPrefabs[i] == null)
                continue;

            GameObject canvasClone = Instantiate(CanvasPrefabs[i]);
        }
    }

    void LoadDebugCanvasPrefabs()
    {
        for (int i = 0; i < DebugCanvasPrefabs.Length; i++)
        {
            // Null slots are skipped; each clone is renamed to its prefab's name.
            if (DebugCanvasPrefabs[i] == null) continue;

            GameObject canvasClone = Instantiate(DebugCanvasPrefabs[i]);
            canvasClone.name = DebugCanvasPrefabs[i].name;
        }
    }

    /**
    Clears all required scenes not in the input list
    **/
    void ClearScenes(string[] scenes)
    {
        foreach (KeyValuePair<string, System.Type> sceneData in UiSceneNames)
        {
            // A tracked scene survives only if its name is in the given list; otherwise the
            // GameObject of its mapped component is destroyed.
            if (!scenes.Contains(sceneData.Key))
            {
                Component uiScene = (Component)FindObjectOfType(sceneData.Value);
                if (uiScene != null)
                {
                    Destroy(uiScene.gameObject);
                }
            }
        }

        // Destroy is deferred until after the current update, so a HUD destroyed just above still
        // compares non-null here.
        if (Hud == null) //If Crib wasn't in the previous scene
            HudLoaded = false;
    }

    void OnHudLoaded(gtEvent pEvent)
    {
        // The load label registered here is passed again to RemoveLoadObject at the end of this
        // method.
        HudLoaded = false;
        StarGameManager.Instance.AddLoadObject("UISceneManager: OnHudLoaded");
        // Create the Sale Timer Object
        if (gtGameManager.instance.gameObject.GetComponent<TelrotecOneTimeSaleManager>() == null)
            gtGameManager.instance.gameObject.AddComponent<TelrotecOneTimeSaleManager>();
        // Each manager is added only if missing, so repeated HUD loads do not stack duplicates on
        // the gtGameManager object.
        if (gtGameManager.instance.gameObject.GetComponent<TelrotecEventManager>() == null)
            gtGameManager.instance.gameObject.AddComponent<TelrotecEventManager>();

        // singletons need to be on the StarGameManager so they will persist between scenes
        if (StarGameManager.Instance.gameObject.GetComponent<RateMeController>() == null)
            StarGameManager.Instance.gameObject.AddComponent<RateMeController>();

        //we inited these out of order for a reason! pay attention to order

        HudManagerView hud = FindObjectOfType<HudManagerView>();
        // The calls below dereference hud, so a HudManagerView must exist in the loaded scenes.
        Hud = hud;

        // Every controller is added before any Initialize call, so a controller can be handed to
        // another that is initialized earlier.
        HudQuestController questCtrl = hud.gameObject.AddComponent<HudQuestController>();
        HudLocationUiController locCtrl = hud.gameObject.AddComponent<HudLocationUiController>();
        HudCurrencyUiController currCtrl = hud.gameObject.AddComponent<HudCurrencyUiController>();
        HudFansUiController fansCtrl = hud.gameObject.AddComponent<HudFansUiController>();
        HudStreetCredUiController streetCredCtrl = hud.gameObject.AddComponent<HudStreetCredUiController>();
        HudPhoneController phoneCtrl = hud.gameObject.AddComponent<HudPhoneController>();
        HudTwitterController twitterCtrl = hud.gameObject.AddComponent<HudTwitterController>();
        HudManagerUiController uiMngrCtrl = hud.gameObject.AddComponent<HudManagerUiController>();
        CribShopHUDController cribShopCtrl = hud.gameObject.AddComponent<CribShopHUDController>();
        ClothingShopHUDController clothingCtrl = hud.gameObject.AddComponent<ClothingShopHUDController>();
        ScreenFadeController fadeCtrl = hud.gameObject.AddComponent<ScreenFadeController>();
        DialogPopupsController popupCtrl = hud.gameObject.AddComponent<DialogPopupsController>();
        HudSongSalesController salesCtrl = hud.gameObject.AddComponent<HudSongSalesController>();
        HudCribButtonController hudcribCtrl = hud.gameObject.AddComponent<HudCribButtonController>();
        OfferAndEventsController offerCtrl = hud.gameObject.AddComponent<OfferAndEventsController>();
        BrandPopupsController brandCtrl = hud.gameObject.AddComponent<BrandPopupsController>();
        RoyaltyCheckController royaltyCtrl = hud.gameObject.AddComponent<RoyaltyCheckController>();

        // These are looked up on this UISceneManager's own GameObject and are null if it lacks
        // them.
        ScriptManager scriptMngr = GetComponent<ScriptManager>();
        StarPlayerInfo playerInfo = GetComponent<StarPlayerInfo>();
        StarNPCPrefabManager npcPrefabMngr = GetComponent<StarNPCPrefabManager>();

        // Initialization order is deliberate. Example: offerCtrl receives brandCtrl on the
        // Initialize call just before brandCtrl's own Initialize.
        questCtrl.Initialize(hud.ObjectiveView, Hud.HudCanvas, TelrotecQuestManager.Instance, TelrotecProjectManager.Instance, rushTimerDialogPrefab);
        locCtrl.Initialize(hud.Location);
        currCtrl.Initialize(hud.Currency);
        fansCtrl.Initialize(hud.Fans);
        salesCtrl.Initialize(hud.Sales, hud, -1);
        streetCredCtrl.Initialize(hud.StreetCred);
        phoneCtrl.Initialize(hud.Phone, hud.mainMenu, npcPrefabMngr, scriptMngr);
        uiMngrCtrl.Initialize(hud);
        cribShopCtrl.Initialize(hud.cribShop);
        clothingCtrl.Initialize(hud.clothingShop);
        // From here on, the HUD's scriptFade responds to the FadeOverHud and DeactiveFadeOverHud
        // events.
        fadeCtrl.Initialize(hud.scriptFade);
        popupCtrl.Initialize(hud.dialogPopups, hud, Hud.HudCanvas);
        twitterCtrl.Initialize(hud.Twitter, scriptMngr, playerInfo);
        hudcribCtrl.Initialize(hud.CustomizeCrib, Hud.transform);
        offerCtrl.Initialize(hud.EventButtons, brandCtrl);
        brandCtrl.Initialize(StarPlayerInfo.Instance.brandData);
        royaltyCtrl.Initialize();

        // set crib reference
        PlacementGridInput placementGridInput = GameObject.FindObjectOfType<PlacementGridInput>();
        if(placementGridInput != null && hud.cribShop != null)
            hud.cribShop.PlacementGridInput = placementGridInput;

        // Visible states are applied before the default show events below.
        uiMngrCtrl.OnLoadHudEnabledVisibleStates();

        // Show default hud pieces
        gtEventHandler eventHandler = gtGameManager.instance.EventHandler;
        // Raised only after every controller is initialized; HideChat is the only hide among them.
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowCurrency);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowCash);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowCrowns);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowLowerHud);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowFans);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowStreetCred);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowEnergy);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowObjectives);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowClothingShop);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowTravel);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowQuickChatBtn);
        eventHandler.RaiseEvent(EDisplayHud_Type.ShowBeatbookBtn);
        eventHandler.RaiseEvent(EDisplayHud_Type.HideChat);

        // Set before OnHudInitialized is raised, so its listeners already see HudLoaded as true.
        HudLoaded = true;

        pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(UISceneLoads.OnHudInitialized));
        StarGameManager.Instance.RemoveLoadObject("UISceneManager: OnHudLoaded");
    }

    bool CheckIfSceneIsLoaded(string sceneName)
    {
        // Only registered names can report true; any other name returns false. Example: "MainHud"
        // is true while a HudManagerView exists.
        if (UiSceneNames.ContainsKey(sceneName))
        {
            // The Object returned by FindObjectOfType converts to true only for an existing
            // object.
            if (FindObjectOfType(UiSceneNames[sceneName]))
                return true;
        }

        return false;
    }

    public void OnOpenIAPStore(gtEvent pEvent)
    {
        // NOW ADDITIVELY LOAD iap_store.unity
        Application.LoadLevelAdditive("iap_store");
    }

    public void OnCloseIAPStore(gtEvent pEvent)
    {
        // GameObject.Find matches by name and returns only active objects; if nothing is found,
        // closing does nothing.
        GameObject IAPStoreCanvasObject = GameObject.Find("iapStoreCanvas");
        if (IAPStoreCanvasObject != null)
        {

            if (Hud != null)
            {
                StarDialogManager dialogManager = Hud.GetComponent<StarDialogManager>();
                if (dialogManager != null)
                {
                    dialogManager.EnsureNeedCurrencyPopupIsRestored(); //If this already exists, we don't want to use it again.  IAP stores are solely and specifically for the naked purpose for purchasing currency, so they have no business being used from the shop (unless there's cash leftover from an island, but that's a whole lot of logic that's patched on for no reason).
                }
            }

            // Destroyed after the popup is restored; with no Hud or StarDialogManager, only the
            // destroy happens.
            Destroy(IAPStoreCanvasObject);
        }
    }
}
