/*
 * Runs the clothing and color shop UI for the local player, or for a friend when it is opened in
 * gifting mode. Open copies the wearer's customizations into currentPlayerCustomizations, keeps a
 * second copy in originalCustomizations, spawns a display character and loads the Shirts category.
 * Card presses run in a fixed order: HandleExclusions toggles the selection, ValidateMandatories
 * refills required slots, and EquipSelectedCards rebuilds the working customizations from
 * selectedCardDatas and pushes them to the character. OnConfirmChanges opens a cart when unowned
 * paid items are selected, and ProcessPurchase charges that cart. When nothing needs buying,
 * OnConfirmChanges writes the working copy into the player's saved customizations and closes.
 * originalCustomizations is the baseline for reverting, for working out which items go in the cart
 * and for filling empty mandatory slots.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// handle browsing, selecting and equipping items in the clothing, accessory and color shops
/// </summary>
public class ClothingShopController : ShopController
{
    /// <summary>
    /// Cancel and the back-key handler registered in Open both invoke this event; the controller
    /// does not close itself here, so listeners decide what cancelling does.
    /// </summary>
    public UnityEvent OnCancel;
    /// <summary>
    /// Fired only from SwitchToCribShop, and only while the crib room manager reports edit mode.
    /// </summary>
    public UnityEvent OnSwitchToCribShop;

    /// <summary>
    /// emits which part of the hair is being colored when a two-tone hair color family is loaded
    /// </summary>
    public HudCurrencyView.StringEvent OnSelectedColorCard;
    
    /// <summary>
    /// updating style text subscribes for bindings like: "1,000", etc.
    /// </summary>
    public HudCurrencyView.IntEvent OnStyleTextUpdate;
    
    /// <summary>
    /// firing HUD animation for when player buys a bunch of crap in the store.
    /// </summary>
    public UnityEvent OnGainedStyle;
    
    /// <summary>
    /// used to trigger the animation for meeting style goal.
    /// </summary>
    public UnityEvent OnMetStyleGoal;

    /// <summary>
    /// spawns new display character when opening shop
    /// </summary>
    [SerializeField]
    protected StarDisplayCharacterSpawner charSpawner;

    /// <summary>
    /// the color swatch card root buttons parent used when selecting hair colors, which decides to use the color display for the hair roots or the highlights
    /// </summary>
    [SerializeField]
    protected GameObject RootsButtonsParent;

    /// <summary>
    /// Indexed by (int)ClothingMajorCategory: LoadCategory moves the selection marker to the entry
    /// for the loaded category, and Open turns the StarButton on entries 0 and 1 off in gifting
    /// mode and back on otherwise.
    /// </summary>
    [SerializeField]
    protected GameObject[] MajorCategories = new GameObject[7];

    [SerializeField]
    private GameObject[] MinorCategories = new GameObject[4];

    /// <summary>
    /// color families such as hair, and skin use 2nd panel.
    /// </summary>
    [SerializeField]
    protected StarScrollListUI colorScrollList;
    /// <summary>
    /// RefreshNewFlags walks this array by its own length and reads categoryNew at the same index,
    /// so it must hold no more than the seven flags categoryNew has.
    /// </summary>
    public GameObject[] MajorCategoryNewFlags = new GameObject[7];

    /// <summary>
    /// Receives the triggers chosen by ZoomToCharacterRegion.
    /// </summary>
    [SerializeField]
    private UnityEngine.Animator characterZoomController;

    /// <summary>
    /// Panel used when shopping for yourself; currentConfirmPanel picks confirmPanelGifting instead
    /// whenever friendGiftInfo is set.
    /// </summary>
    [SerializeField]
    private ConfirmPanelView confirmPanel;
    [SerializeField]
    private ConfirmPanelView confirmPanelGifting;

    /// <summary>
    /// displays estimated cost of the customizations selected by player.
    /// </summary>
    [SerializeField]
    private Text buyBtnText;

    /// <summary>
    /// Card context for clothing items; cart cards built in LoadConfirmDialogData also use this
    /// type, even for color swatches, and set DisabledMainButtonClick so the card body does nothing
    /// when tapped.
    /// </summary>
    public class ClothingCardContext : ShopCardController.Context
    {
        public ClothingStoreDataModel.ClothingCardData ClothingData
        {
            get
            {
                // Uses an as-cast, so this returns null when the card holds a color swatch, as
                // some cart cards do.
                return cardData as ClothingStoreDataModel.ClothingCardData;
            }
        }

        public bool DisabledMainButtonClick { get; set; }

        /// <summary>
        /// When DisabledMainButtonClick is set, every listener is stripped from the card's click
        /// button each time data is applied, which leaves only the card's other actions working.
        /// </summary>
        public override void OnSetData()
        {
            if (DisabledMainButtonClick)
            {
                controller.ClickButton.onClick.RemoveAllListeners();
            }
        }
    }

    public class ColorSwatchCardContext : ShopCardController.Context
    {
        /// <summary>
        /// Expects a swatch; LoadColorCategory, ChangeToColorHighlights and ChangeToColorRoots only
        /// build these contexts from color data, so the cast succeeds for them.
        /// </summary>
        public ColorStoreDataModel.ShopColorSwatchData ColorData { get { return cardData as ColorStoreDataModel.ShopColorSwatchData; } }

        public override void OnSetData()
        {
            // Tints the card icon with the swatch color, so every color card shows its own color
            // without a separate image.
            controller.Icon.color = ColorData.color;
        }
    }

    /// <summary>
    /// Full catalog for the current mode, rebuilt by RefreshStoreData; LoadCategory filters it by
    /// category, ValidateMandatories takes default items from it and HandleExclusions counts slot
    /// items in it.
    /// </summary>
    protected List<ClothingStoreDataModel.ClothingCardData> AllCardData = new List<ClothingStoreDataModel.ClothingCardData>();

    protected ClothingMajorCategory curMajorCategory = ClothingMajorCategory.Shirts;

    /// <summary>
    /// Snapshot of the wearer's customizations taken in Open; reverting, cart diffing,
    /// mandatory-slot refills and change detection in FireScriptTrigers all compare against it.
    /// </summary>
    private pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization> originalCustomizations = new pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>();

    /// <summary>
    /// The current selection, holding both clothing cards and color swatches; EquipSelectedCards
    /// derives currentPlayerCustomizations entirely from this list, so anything missing here is
    /// blanked on the character.
    /// </summary>
    protected List<ShopController.CardData> selectedCardDatas = new List<ShopController.CardData>();
    /// <summary>
    /// Set by LoadConfirmDialogData to the items that differ from the originals; ProcessPurchase
    /// charges and grants exactly this list.
    /// </summary>
    private List<ShopController.CardData> shoppingCartCardDatas = new List<ShopController.CardData>();

    /// <summary>
    /// Contexts for the loaded category only; LoadCategory clears and rebuilds it, so selecting by
    /// context affects only cards currently on screen.
    /// </summary>
    protected List<ClothingCardContext> cardContexts = new List<ClothingCardContext>();

    protected List<ColorSwatchCardContext> colorCardContexts = new List<ColorSwatchCardContext>();

    /// <summary>
    /// One new-item flag per major category index, mirrored onto MajorCategoryNewFlags by
    /// RefreshNewFlags.
    /// </summary>
    private bool[] categoryNew = new bool[7];

    /// <summary>
    /// Every clothing context shown across LoadCategory calls, deduplicated by MarkTempView; Close
    /// marks all unlocked ones as seen, and the cached new-flag refresh treats categories listed
    /// here as already viewed.
    /// </summary>
    private List<ClothingCardContext> tempViewed = new List<ClothingCardContext>();

    private ConfirmPanelView currentConfirmPanel
    {
        get { return friendGiftInfo != null ? confirmPanelGifting : confirmPanel; }
    }

    /// <summary>
    /// Tells the color purchase callback which half of a two-tone hair color to reload: true
    /// reloads "hair2", false reloads "hair".
    /// </summary>
    public bool IsColoringHighlights { get; set; }

    public bool IsCustomizingGirl { get; set; }

    /// <summary>
    /// True only while the shop root object exists and is active; Update skips its gift-count
    /// refresh otherwise.
    /// </summary>
    public bool IsOpen { get { return objectSelectUI != null && objectSelectUI.activeSelf; } }

    /// <summary>
    /// Spawned anew on every Open; the previous instance is destroyed first.
    /// </summary>
    public TelrotecDisplayCharacterController charController
    {
        get;
        protected set;
    }

    /// <summary>
    /// Runs the one-time setup: loading the store atlas, hiding the color panel, detecting
    /// standalone mode and hooking ads to open and close.
    /// </summary>
    protected override void Init()
    {
        storeAtlas = pellaNo.Manager.AtlasManager.GetAtlasByName("store");

        // The color panel stays hidden until a colorable item is chosen; LoadColorCategory is what
        // shows it.
        colorScrollList.transform.parent.gameObject.SetActive( false );

        standaloneMode = false;

        // Loaded as its own scene, the shop opens by itself one frame later; Close then leaves for
        // "character_creation" instead of invoking OnClose.
        if ( SceneManager.GetActiveScene().name == "Store_clothing" )
        {
            standaloneMode = true;
            StartCoroutine(DelayedOpen());
        }

        // The purchase dialogs instantiate prefabs from this parent component, so the shop has to
        // sit under a DialogPopupsView.
        dialogPopups = transform.parent.GetComponent<DialogPopupsView>();

        OnOpen.AddListener(StarInterstitialAds.SendPlacement_StoreLaunch);
        OnClose.AddListener(StarInterstitialAds.ShowInterstitialAd);
    }

    private IEnumerator DelayedOpen()
    {
        yield return null;
        Open();
    }

    /// <summary>
    /// Refreshes the gift counter at most every 0.25 s while the shop is open; the timer starts at
    /// zero, so the first open frame refreshes immediately.
    /// </summary>
    private void Update()
    {
        if (!IsOpen)
        {
            return;
        }

        // Subtracting before comparing means that at 60 fps about 15 frames pass between
        // refreshes.
        if ((updateGiftCountTextTimer -= Time.deltaTime) <= 0)
        {
            updateGiftCountTextTimer = 0.25f;
            UpdateGiftCountText();
        }
    }

    /// <summary>
    /// refreshes what's in the store with recently added tops, bottoms, etc.
    /// </summary>
    private void RefreshStoreData()
    {
        // If the data model has no data set, AllCardData stays as this cleared list and the shop
        // shows no items.
        AllCardData.Clear();

        if (friendGiftInfo != null)
        {
            // In gifting mode the catalog comes from a query that takes the friend's id and owned
            // clothes.
            AllCardData = clothesDataModel.GetStoreItems_GiftFriend(friendGiftInfo.zenmetorID, friendGiftInfo.ownedClothes).ToList();
        }
        else if (standaloneMode)
        {
            // Standalone mode uses the GetStarting list instead of the normal store items.
            AllCardData = clothesDataModel.IsDataSet ? clothesDataModel.GetStarting().ToList() : AllCardData;
        }
        else
        {
            AllCardData = clothesDataModel.IsDataSet ? clothesDataModel.GetStoreItems().ToList() : AllCardData;
        }
    }

    /// <summary>
    /// Stores the flag that Open(object) reads to decide between showing and hiding the style
    /// threshold; Close resets it to false.
    /// </summary>
    public void Open(bool showCurrentStyle)
    {
        this.showCurrentStyle = showCurrentStyle;
        Open();
    }

    /// <summary>
    /// Passes null, so opening this way never enters gifting mode.
    /// </summary>
    public void Open() { Open( null ); }
    /// <summary>
    /// A FriendGiftInfo argument switches to gifting mode; null or any other object opens the shop
    /// for the local player.
    /// </summary>
    public override void Open(object userObj)
    {
        friendGiftInfo = userObj as StarSocialUtil.FriendGiftInfo;

        // The gender comes from the recipient when gifting, so the catalog, data model and display
        // character can be of the opposite sex to the player's.
        bool playerisboy = friendGiftInfo != null ? friendGiftInfo.userBaseInfo.isBoy : StarPlayerInfo.Instance.m_isBoy;

        // The data model is rebuilt on every open, passing true when the wearer is a girl.
        clothesDataModel = new ClothingStoreDataModel(!playerisboy);
        // Colors always come from the local player's defined colors, in gifting mode too.
        colorDataModel = new ColorStoreDataModel(StarPlayerInfo.Instance.DefinedColors);

        // Reset on each open because DeSelectCard only releases sprites recorded during this
        // session.
        customizationImages = new Dictionary<string, List<string>>();

        IsCustomizingGirl = !playerisboy;
        StarDisplayCharacterSpawner.SpawnableCharacters spawnType = IsCustomizingGirl ? StarDisplayCharacterSpawner.SpawnableCharacters.Girl : StarDisplayCharacterSpawner.SpawnableCharacters.Guy;

        // The working copy that every card press edits, keyed by the hash of the slot name; it is
        // filled below from the recipient's or the player's customizations, each wrapped in a new
        // Customization.
        currentPlayerCustomizations = new pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>();

        if (friendGiftInfo != null)
        {
            // in friend gifting, we may be sending to opposite sex, so build a cross sex structure of the customizations.
            clothesDataModel.IsDoingFriendGifting = true;

            foreach (int key in friendGiftInfo.currentClothes.Keys)
            {
                currentPlayerCustomizations.Add(key, new StarPlayerInfo.Customization(friendGiftInfo.currentClothes[key]));
            }
            // Gifting hides the style group and shows the gift counter; the normal branch below
            // reverses both.
            Safe.SetActive(styleGroup, false);

            // friend gift - can't gift accessory or color
            MajorCategories[0].GetComponent<StarButton>().interactable = false;
            MajorCategories[1].GetComponent<StarButton>().interactable = false;

            Safe.SetActive(giftCountGroup, true);
            UpdateGiftCountText();
        }
        else
        {
            clothesDataModel.IsDoingFriendGifting = false;
            foreach (int key in StarPlayerInfo.Instance.m_PlayerCustomizations.Keys)
            {
                currentPlayerCustomizations.Add(key, new StarPlayerInfo.Customization(StarPlayerInfo.Instance.m_PlayerCustomizations[key]));
            }

            Safe.SetActive(styleGroup, true);

            MajorCategories[0].GetComponent<StarButton>().interactable = true;
            MajorCategories[1].GetComponent<StarButton>().interactable = true;

            Safe.SetActive(giftCountGroup, false);
        }

        // Triggers random customizations when the wearer has none; the working copy is still the
        // empty table built above.
        if (currentPlayerCustomizations.Count == 0)
        {
            StarPlayerCreation.SetRandomPlayerCustomizations();
        }

        // Subscribes the scene's player avatar to OnOpen and OnClose, if a "player_avatar" object
        // with a PlayerCharacterController exists under "Characters".
        GameObject characters = GameObject.Find("Characters");

        GameObject player_avatar = Utilities.FindGameObjectInAll(characters, "player_avatar");

        if (player_avatar != null)
        {
            PlayerCharacterController player_avatar_player_controller = player_avatar.GetComponentInChildren<PlayerCharacterController>();

            if (player_avatar_player_controller != null)
            {
                OnOpen.AddListener(player_avatar_player_controller.OnClothingShopOpen);
                OnClose.AddListener(player_avatar_player_controller.OnClothingShopClose);
            }
        }

        // Destroys the display character left from a previous open before spawning a new one.
        if (charController != null)
        {
            Destroy(charController.gameObject);
        }

        charController = charSpawner.Spawn(spawnType, string.Empty);

        // HandleExclusions, SelectCard and ValidateMandatories look slots up on the front spine,
        // so a spine with no slots is initialized here first.
        if (charController.GetFrontSpine().slots.Count == 0)
        {
            charController.GetFrontSpine().Initialize(string.Empty);
        }

        // Saves HUD visibility before hiding HUD parts; Close raises RevertHudVisibility to
        // restore it.
        if (pellaNo.Manager.gtGameManager.instance != null)
        {
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EDisplayHud_Type.SaveHudVisibility );
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise( new pellaNo.gtEvent( pellaNo.EDisplayHud_Type.HideLowerHud, false ) );
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EDisplayHud_Type.HideFans);
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EDisplayHud_Type.HideSongSales);
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EDisplayHud_Type.HideObjectives);
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EDisplayHud_Type.HideEventButtons);
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EOverlayMenu.Opened );
        }

        // The catalog must be loaded before the new flags and the card selection, because both
        // read AllCardData.
        RefreshStoreData();
        // Passes false, so the flags come from the data model rather than from tempViewed.
        RefreshNewFlags(false);

        // Recomputes the player's style first; gainedStyle is false so opening the shop does not
        // play the style-gain animation.
        StarPlayerInfo.Instance.UpdateStyle();
        UpdateStyle( gainedStyle: false);

        // Saves the event system's drag threshold and raises it while the shop is open; Close
        // restores the saved value.
        if ( EventSystem.current != null )
        {
            originalPxlDragOffset = EventSystem.current.pixelDragThreshold;
            EventSystem.current.pixelDragThreshold = overridePixelDragOffsetWhenOpen;
        }

        objectSelectUI.SetActive( true );

        // Open(bool) with true shows the style threshold, set to the "p_style_check" variable, if
        // a threshold view is assigned; otherwise the threshold is hidden.
        if ( showCurrentStyle )
        {
	        int style_check = pellaNo.gtVariableTable.GetValue( gtHelpers.Hash("p_style_check") );
            if (styleThresholdView != null)
            {
                styleThresholdView.Show(style_check);
            }
        }
        else HideThreshold();

        confirmPanel.MainPanel.SetActive(false);
        confirmPanelGifting.MainPanel.SetActive(false);

        foreach( GameObject go in ObjectsToDisableDuringShop )
        {
            if( go != null )
            {
                go.SetActive( false );
            }
        }

        // The snapshot is taken from the working copy, with each entry wrapped in a new
        // Customization, so it matches what the wearer had at this point.
        originalCustomizations.Clear();
        foreach (int key in currentPlayerCustomizations.Keys)
        {
            StarPlayerInfo.Customization customization = new StarPlayerInfo.Customization(currentPlayerCustomizations[key]);
            originalCustomizations.Add(key, customization);
        }

        // Fills selectedCardDatas from the worn customizations; the contexts are still those of
        // the previous load, so LoadCategory below is what marks the visible cards.
        selectedCardDatas.Clear();
        SelectCardsBasedOnCurrentCustomizations();

        // dely the character customization a couple frames as to allow the raw asset loader a chance to get loaded on the first open.
        StartCoroutine(DelayedCharacterUpdate());

        charController.ShowFront();

        // Always opens on Shirts; since LoadCategory compares against curMajorCategory, a shop
        // last left on another category refreshes its new flags from the cache here.
        LoadCategory( ClothingMajorCategory.Shirts );

        ColorBuyObject.gameObject.SetActive(false);

        OnOpen.Invoke();

        // The back key calls Cancel, which only fires OnCancel; the shop closes only if a listener
        // handles that.
        BackKeyManager.Instance.AddToStack( objectSelectUI, () => { Cancel(); } );
    }

    /// <summary>
    /// Undoes what Open set up: HUD, drag threshold, hidden objects and back key; it does not save
    /// customizations, so OnConfirmChanges commits them before calling this.
    /// </summary>
    public void Close()
    {
        BackKeyManager.Instance.RemoveFromStack( objectSelectUI );
        showCurrentStyle = false;

        // clean up atlas widgets loaded at runtime.
        storeAtlas.RemoveUnusedAssets();

        if (pellaNo.Manager.gtGameManager.instance != null)
        {
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EDisplayHud_Type.RevertHudVisibility );
            pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EOverlayMenu.Closed );
        }

        // Marks every unlocked card browsed this session as seen before the UI is hidden.
        MarkViewed(tempViewed);

        objectSelectUI.SetActive( false );

        if (EventSystem.current != null)
        {
            EventSystem.current.pixelDragThreshold = originalPxlDragOffset;
        }

        // The exit analytics event is sent only when shopping for yourself.
        if (StarAnalytics.exists() && friendGiftInfo == null)
        {
            StarAnalyticsEvents.ExitClothingStoreEvent("player", "pc", currentPlayerCustomizations);
        }

        foreach (GameObject go in ObjectsToDisableDuringShop)
        {
            if (go != null)
            {
                go.SetActive( true );
            }
        }

        // Raised on every close so other systems recheck for new clothing after items were marked
        // seen above.
        pellaNo.Manager.gtGameManager.instance.EventHandler.RaiseEvent( pellaNo.EStoreItemUnlock.OnCheckNewClothingItems );

        // Standalone mode leaves for the character creation scene, and OnClose is not invoked in
        // that case.
        if (standaloneMode)
        {
            StarGameManager.Instance.DEBUG_SetPreviousScene(Application.loadedLevelName);
            TransitionSceneLoader.LoadScene("character_creation");
        }
        else
        {
            OnClose.Invoke();
        }
    }

    /// <summary>
    /// Toggles visibility without running the Open or Close logic; OnShow and OnHide fire only when
    /// the requested state differs from the inherited showing flag.
    /// </summary>
    public void Show(bool show)
    {
        objectSelectUI.SetActive(show);

        if (show && !showing)
        {
            OnShow.Invoke();
        }

        else if (!show && showing)
        {
            OnHide.Invoke();
        }
    }

    public void Cancel()
    {
        OnCancel.Invoke();
    }

    public void SwitchToCribShop()
    {
        if (StarCribRoomManager.Instance.EditMode)
        {
            OnSwitchToCribShop.Invoke();
        }
    }

    /// <summary>
    /// The "cost" here is the number of unowned paid items, not a price; any such item opens the
    /// cart, and otherwise the changes are committed straight away.
    /// </summary>
    public void OnConfirmChanges()
    {
        // The panel is activated before the check, so both paths pass through it.
        currentConfirmPanel.MainPanel.SetActive(true);

        var itemsSelected = GetUnOwnedItemsSelected();
        int cost = itemsSelected.Count();

        if (cost != 0)
        {
            LoadConfirmDialogData(itemsSelected.ToList());


            // The back key clicks the child button at "Confirm Panel Content/Btn Leave", so
            // renaming that child breaks back-key handling of the cart.
            BackKeyManager.Instance.AddToStack( confirmPanel.MainPanel, () => {
                confirmPanel.MainPanel.transform.Find("Confirm Panel Content/Btn Leave").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
             } );
        }
        else
        {
            // In gifting mode nothing is written to the player; the shop just closes.
            if ( friendGiftInfo == null )
            {
                // Must run before the copy below, because it compares the working copy with the
                // originals to decide whether to save and raise triggers.
                FireScriptTrigers();

                // update customizations after player has confirmed their selections
                StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
                foreach (int key in currentPlayerCustomizations.Keys)
                {
                    StarPlayerInfo.Instance.m_PlayerCustomizations.Add(key, new StarPlayerInfo.Customization(currentPlayerCustomizations[key]));
                }

                // The saved table is cleared and refilled with new Customization objects built
                // from the working copy before this update runs.
                StarPlayerInfo.UpdatePlayerCustomizations();
            }

            Close();
        }
    }

    /// <summary>
    /// Maps a card's subcategory to an animator trigger; "face", "eyes", "instrument", "shoes" and
    /// "nails" get their own triggers, and any other value, including "shirts", "pants" and
    /// "accessories", uses "Default".
    /// </summary>
    public void ZoomToCharacterRegion(string region)
    {
        switch (region)
        {
            case "face":
                characterZoomController.SetTrigger("Head");
                break;
            case "eyes":
                characterZoomController.SetTrigger("Eyes");
                break;
            case "shirts":
                characterZoomController.SetTrigger("Default");
                break;
            case "instrument":
                characterZoomController.SetTrigger("Performance");
                break;
            case "shoes":
                characterZoomController.SetTrigger("Shoes");
                break;
            case "accessories":
                characterZoomController.SetTrigger("Default");
                break;
            case "pants":
                characterZoomController.SetTrigger("Default");
                break;
            case "nails":
                characterZoomController.SetTrigger("Nails");
                break;

            default:
                characterZoomController.SetTrigger("Default");
                break;
        }
    }

    /// <summary>
    /// Applies the working copy to the display character with false as the second argument; the
    /// same call is made by UpdateCustomizations.
    /// </summary>
    private void UpdateCharacter()
    {
        charController.UpdateCustomizations(currentPlayerCustomizations, false);
    }

    /// <summary>
    /// Open starts this so the character is dressed two end-of-frame waits after opening.
    /// </summary>
    protected IEnumerator DelayedCharacterUpdate()
    {
        yield return new WaitForEndOfFrame();

        // A delay of one frame is required to allow asset loader to load prewarmed bundle from default clothing load
        yield return new WaitForEndOfFrame();

        UpdateCharacter();
    }

    public void ShowCharacterFront()
    {
        charController.ShowFront();
    }

    public void ShowCharacterBack()
    {
        charController.ShowBack();
    }

    /// <summary>
    /// Discards every edit: clears the selection, restores the working copy from the snapshot,
    /// dresses the character from originalCustomizations with true as the second argument, then
    /// reselects cards from the restored values.
    /// </summary>
    public void RevertCharacter()
    {
        selectedCardDatas.Clear();
        RevertToOriginal();
        charController.UpdateCustomizations(originalCustomizations, true);
        StarPlayerInfo.UpdatePlayerCustomizations();

        SelectCardsBasedOnCurrentCustomizations();
    }

    /// <summary>
    /// Rebuilds the working copy from the snapshot, wrapping each entry in a new Customization.
    /// </summary>
    public void RevertToOriginal()
    {
        currentPlayerCustomizations.Clear();

        foreach (int key in originalCustomizations.Keys)
        {
            currentPlayerCustomizations.Add(key, new StarPlayerInfo.Customization(originalCustomizations[key]));

        }
    }

    /// <summary>
    /// Removes one item from the cart: it deselects the matching catalog card, restores any color
    /// slot it changed, refills mandatory slots, rebuilds the cart and re-dresses the character.
    /// </summary>
    private void OnConfirmCardPressed(ShopCardController.Context context)
    {
        // deselect match in main scroll, will trigger default cloth to be applied
        var matchingCard = cardContexts.FirstOrDefault(c => c.cardData.asset_name == context.cardData.asset_name);

        if (matchingCard != null)
        {
            DeSelectCard(matchingCard);
        }

        // when de-selecting custom color, revert color back to original color
        if (context.cardData.GetType() == typeof(ColorStoreDataModel.ShopColorSwatchData))
        {
            var data = context.cardData as ColorStoreDataModel.ShopColorSwatchData;
            // Uses the same "<colorType>_colors" key as EquipSelectedCards; for a "hair2" swatch
            // the key is the hash of "hair2_colors".
            var c = gtHelpers.Hash(data.colorType + "_colors" );
            // A color slot the original customizations did not hold is removed again.
            if (originalCustomizations.ContainsKey(c))
            {
                currentPlayerCustomizations[c] = new StarPlayerInfo.Customization(originalCustomizations[c]);
            }
            else
            {
                currentPlayerCustomizations.Remove(c);
            }
        }

        // Removes the data even when no visible catalog card matched, so items from other
        // categories also leave the selection.
        selectedCardDatas.Remove(context.cardData);

        // Hides the cart as soon as nothing unowned and paid remains.
        if (!GetUnOwnedItemsSelected().Any())
        {
            currentConfirmPanel.MainPanel.SetActive(false);
        }

        // Fills any mandatory slot the removal emptied with the original item or a starting-owned
        // default before re-equipping.
        ValidateMandatories();

        // reload cart
        LoadConfirmDialogData(GetUnOwnedItemsSelected().ToList());

        // Redraws the catalog so the deselected card loses its selected state on screen.
        scrollList.Refresh();

        EquipSelectedCards();
        UpdateBuyButtonText();
    }

    /// <summary>
    /// Locked cards only play a sound; nothing is selected or equipped.
    /// </summary>
    protected virtual void OnCardPressed(ShopCardController.Context context)
    {
        if (context.Locked)
        {
            StarSFXManager.TriggerSFX( sfxTriggerEvent.OnStoreSelectLocked );
            return;
        }

        // Toggles the card and drops whatever conflicts with it before the character is
        // re-dressed.
        HandleExclusions(context);

        ValidateMandatories();
        EquipSelectedCards();

        somethingWasChanged = true;

        // Null when the pressed card is a color swatch, in which case the color panel is left as
        // it is.
        var clothingCardData = context.cardData as ClothingStoreDataModel.ClothingCardData;

        // if select accessory type with color, load the accessory color on second panel else hide secondary panel
        if (clothingCardData != null)
        {
            LoadColorCategory(clothingCardData);
        }

        currentSelectedAsset = context.cardData.asset_name;
        // An empty animation name returns the character to "Idle", so deselecting an item stops
        // its equip animation.
        AttemptPlayAnimation(context.Selected ? clothingCardData.equipAnim : string.Empty);
        // Zooms using the card's asset_subcategory; unknown values fall back to the default view.
        ZoomToCharacterRegion(context.cardData.asset_subcategory);
    }

    /// <summary>
    /// Buys a single clothing card directly from its buy button, bypassing the cart.
    /// </summary>
    private void OnBuyCardPressed(ShopCardController.Context context)
    {
        SpawnPurchaseOptions((ClothingStoreDataModel.ClothingCardData)context.cardData);
    }

    /// <summary>
    /// Buys the swatch last picked in OnColorCardPressed from the floating color buy panel.
    /// </summary>
    public void OnCardBuyPressed()
    {
        SpawnPurchaseOptions(currentSelectedColorData);
    }

    /// <summary>
    /// Color picking is single-choice per color type: the tapped swatch replaces any selected
    /// swatch of the same colorType, then the character is re-dressed.
    /// </summary>
    protected void OnColorCardPressed(ShopCardController.Context context)
    {
        var clickedData = context.cardData as ColorStoreDataModel.ShopColorSwatchData;

        if (clickedData == null)
            return;

        currentSelectedColorData = clickedData;

        // Stops any scroll momentum so the floating buy panel placed below stays aligned with the
        // tapped card.
        colorScrollList.scrollRect.velocity = Vector2.zero;

        foreach (ColorSwatchCardContext colorSw in colorCardContexts)
        {
            colorSw.Selected = false;
        }
        
        context.Selected = true;

        // Together with AddCard this keeps at most one swatch per colorType: picking a second
        // "hair2" swatch replaces the first, while a selected "hair" swatch stays.
        RemoveColorTypes(clickedData.colorType);

        AddCard(context.cardData);

        EquipSelectedCards();

        //set the buy object panel active  
        if(clickedData.price_1 > 0)
        {
            SetBuyColorPanel(context);

            ColorBuyCurrencyText.text= clickedData.price_1.ToString();
            ColorBuyCurrencyTypeSet.Invoke(clickedData.currency_type_1);
        }
        else
        {
            ColorBuyObject.gameObject.SetActive(false);
        }

        currentSelectedAsset = context.cardData.asset_name;
    }

    /// <summary>
    /// Moves the buy panel onto the card, then lifts it by the card's height; with a card 120 units
    /// tall the anchored y rises by 120.
    /// </summary>
    protected void SetBuyColorPanel(ShopCardController.Context cardContext)
    {
        ColorBuyObject.gameObject.SetActive(true);
        ColorBuyObject.transform.position = cardContext.controller.transform.position;
        ColorBuyObject.anchoredPosition = new Vector2(ColorBuyObject.anchoredPosition.x, ColorBuyObject.anchoredPosition.y + cardContext.controller.rectTransform.sizeDelta.y);
    }

    /// <summary>
    /// Only entries whose runtime type is exactly ShopColorSwatchData and whose colorType matches
    /// are removed; clothing cards are never touched.
    /// </summary>
    protected void RemoveColorTypes(string colorType)
    {
		selectedCardDatas.RemoveAll(s => typeof(ColorStoreDataModel.ShopColorSwatchData) == s.GetType() && ((ColorStoreDataModel.ShopColorSwatchData)s).colorType == colorType);
    }

    /// <summary>
    /// Marks a card selected and unlocked, adds its data to the selection and, for clothing,
    /// records the asset names it draws so DeSelectCard can later release their sprites.
    /// </summary>
    protected void SelectCard(ShopCardController.Context card)
    {
        card.Selected = true;
        card.Locked = false;

        if (card.cardData.GetType() == typeof(ClothingStoreDataModel.ClothingCardData))
        {
            var clothingCardData = (ClothingStoreDataModel.ClothingCardData)card.cardData;
            // Remembers the last clothing card selected.
            currentSelectedClothingData = clothingCardData;

            var spine = charController.GetFrontSpine();
            var backSpine = charController.GetBackSpine();
            var currentSpineCustSlot = spine.slots[gtHelpers.Hash(clothingCardData.asset_slot_name)];
            var currentBackSpineCustSlot = backSpine.slots[gtHelpers.Hash(clothingCardData.asset_slot_name)];

            if (currentSpineCustSlot != null)
            {
                // A card can be removed unless its slot is mandatory; the "makeup" slot is
                // removable even when mandatory.
                card.Removable = !currentSpineCustSlot.slotInfo.isMandatory || currentSpineCustSlot.slotName == "makeup";

                var currentCust = currentSpineCustSlot.GetCustomization(clothingCardData.customizationName);
                var currentBackCust = currentBackSpineCustSlot != null ? currentBackSpineCustSlot.GetCustomization(clothingCardData.customizationName) : null;

                var assetNames = currentCust.GetAssetNames();

                // Back-side asset names are added only while the back spine is active and holds
                // this customization.
                if (currentBackSpineCustSlot != null && backSpine.gameObject.activeInHierarchy && currentBackCust != null)
                {
                    assetNames.AddRange(currentBackCust.GetAssetNames());
                }

                // Only the first recorded list is kept per customization name, until DeSelectCard
                // removes it.
                if (!customizationImages.ContainsKey(clothingCardData.customizationName))
                {
                    customizationImages.Add(clothingCardData.customizationName, assetNames);
                }
            }
        }

        AddCard(card.cardData);
    }

    /// <summary>
    /// Adds the data only if the selection does not already contain it, then refreshes the buy
    /// button text.
    /// </summary>
    protected void AddCard(CardData cardData)
    {
        if (!selectedCardDatas.Contains(cardData))
        {
            selectedCardDatas.Add(cardData);
        }

        UpdateBuyButtonText();
    }

    /// <summary>
    /// Clears a card's selected, removable and highlighted states, removes every selected entry
    /// with the same asset_name, and releases the stored sprites recorded for its customization.
    /// </summary>
    private void DeSelectCard(ClothingCardContext card)
    {
        card.Selected = false;
        card.Removable = false;

        card.Highlighted = false;
        card.Refresh();

        selectedCardDatas.Remove(card.cardData);

        // clean up old images, find in selections list
        selectedCardDatas.RemoveAll(c => c.asset_name == card.cardData.asset_name);

        UpdateBuyButtonText();

        if (card.cardData.GetType() == typeof(ClothingStoreDataModel.ClothingCardData))
        {
            var cardData = (ClothingStoreDataModel.ClothingCardData)card.cardData;

            // propogate removal to mapped images - other cards within this slot
            if (customizationImages.ContainsKey(cardData.customizationName))
            {
                for (int i = 0; i < customizationImages[cardData.customizationName].Count; i++)
                {
                    // Builds the atlas key from the asset name: "hat_01" becomes "hat_01_2x.blsp"
                    // on a 2x device and "hat_01.blsp" otherwise, and an empty name becomes
                    // "none.blsp".
                    string path = (customizationImages[cardData.customizationName][i] == string.Empty ? "none" : customizationImages[cardData.customizationName][i])
                        + (gtHelpers.GetIs2xDevice() ? "_2x" : string.Empty)
                        + ".blsp";

                    var storedSprite = storeAtlas.GetStoredSpriteByName(path);

                    if (storedSprite != null)
                        storedSprite.ResetReference();
                }

                customizationImages.Remove(cardData.customizationName);
            }
        }
    }

    /// <summary>
    /// Empty here; derived shops can override it, and AddCard, DeSelectCard and
    /// OnConfirmCardPressed call it whenever the selection changes.
    /// </summary>
    protected virtual void UpdateBuyButtonText()
    {
    }

    /// <summary>
    /// Decides whether a press selects or deselects, and which selected clothing must drop out
    /// because it shares the slot or sits in one of the slot's exclusive slots.
    /// </summary>
    protected void HandleExclusions(ShopCardController.Context newlySelectedCard)
    {
        var newCardData = (ClothingStoreDataModel.ClothingCardData)newlySelectedCard.cardData;
        // Returns early when the card carries no data.
        if (newCardData == null)
        {
            return;
        }

        // An already-selected card is deselected further down together with its slot-mates, so a
        // second tap on an optional item removes it.
        var isAlreadySelected = selectedCardDatas.Contains(newlySelectedCard.cardData);

        var deSelectedCards = new List<CardData>();

        // Add Exclusives to deselection list
        var spine = charController.GetFrontSpine();
        var currentCustSlot = spine.slots[gtHelpers.Hash(newCardData.asset_slot_name)];

        // A slot missing on the spine has no exclusives, and the flag below then blocks any
        // deselection.
        var exclusives = currentCustSlot == null ? new List<string>() : currentCustSlot.slotInfo.exclusives;

        var numberOfItemsInMajorCategory = AllCardData.Count(c => c.asset_slot_name == newCardData.asset_slot_name );
        // Blocks removal when the slot is missing, or when the slot is mandatory and either holds
        // only one catalog item or the card is already selected; tapping a worn shirt in a
        // mandatory slot therefore leaves it on.
        var clickingOnMandatoryButNotAllowedToRemove = currentCustSlot == null ? true : currentCustSlot.slotInfo.isMandatory && (numberOfItemsInMajorCategory == 1 || isAlreadySelected);

        foreach (var item in selectedCardDatas)
        {
            var type = item.GetType();
            if ( type == typeof(ClothingStoreDataModel.ClothingCardData))
            {
                var clothingData = (ClothingStoreDataModel.ClothingCardData)item;

                if ( clothingData != null )
                {
                    // Only when removal is allowed does every selected clothing item in the same
                    // slot or an exclusive slot go into the deselection list.
                    if (!clickingOnMandatoryButNotAllowedToRemove && ( clothingData.asset_slot_name == newCardData.asset_slot_name || exclusives.Contains(clothingData.asset_slot_name)))
                    {
                        deSelectedCards.Add(item);
                    }
                }
            }
        }

        // Contexts are matched by reference or by asset_name, so duplicate data objects for the
        // same asset are deselected too.
        var deSelectedContexts = cardContexts.Where( c => deSelectedCards.Contains(c.cardData) || deSelectedCards.Any( d => d.asset_name == c.ClothingData.asset_name ) ).ToList();

        // unhighlight the last selected item
        if (lastSelectedCard != null )
        {
            // Moves the highlight from the previously pressed card to this one.
            lastSelectedCard.Highlighted = false;
            lastSelectedCard.Refresh();
        }

        //set the new item as the grouphead in the scrolling
        newlySelectedCard.Highlighted = true;
        newlySelectedCard.Refresh();

        // Deselect Exclusives and Free Choice
        foreach ( var contx in deSelectedContexts )
        {
            contx.Highlighted = false;
            contx.Refresh();
            DeSelectCard( contx );
        }

        // Also drops off-screen selections from other categories that share an asset name with a
        // deselected item.
        selectedCardDatas.RemoveAll(s => deSelectedCards.Any(d => d.asset_name == s.asset_name));

        //make sure this card is not making an attempt at removing itself, but preserving the exclusive material
        if (!isAlreadySelected)
        {
            newlySelectedCard.Highlighted = true;
            SelectCard(newlySelectedCard);
            // Removability is recomputed after SelectCard with a null check on the slot: a missing
            // slot gives false.
            newlySelectedCard.Removable = currentCustSlot == null ? false : !currentCustSlot.slotInfo.isMandatory || currentCustSlot.slotName == "makeup";
        }

        lastSelectedCard = newlySelectedCard;
    }

    /// <summary>
    /// Rebuilds selections from the working copy: every catalog item whose data matches a worn
    /// customization is added, then the visible contexts holding selected data are selected. It
    /// does not clear selectedCardDatas, so the callers clear it first.
    /// </summary>
    protected virtual void SelectCardsBasedOnCurrentCustomizations()
    {
        foreach (var cardContext in cardContexts)
        {
            cardContext.Selected = false;
        }

        // First pass - populate selected cards
        foreach (StarPlayerInfo.Customization cust in currentPlayerCustomizations.Values)
        {
            foreach (var cardData in AllCardData)
            {
                if (cust.Compare(cardData))
                {
                    AddCard(cardData);
                }
            }
        }

        // Second Pass - Select Card from currently selected cards
        var matchingCards = cardContexts.Where(c => selectedCardDatas.Contains(c.cardData));
        foreach (var matchingCard in matchingCards)
        {
            SelectCard(matchingCard);
        }
    }

    /// <summary>
    /// Loads one major category into the main list, building contexts with lock, ownership and
    /// new-item state, and reselects cards already in the selection; it always returns true.
    /// </summary>
    public virtual bool LoadCategory( ClothingMajorCategory majorCategory )
    {
        // Switching category refreshes the new flags from the session cache, so a category the
        // player just browsed loses its flag.
        if (majorCategory != curMajorCategory)
        {
            RefreshNewFlags(true);
        }

        // The color panel and the color buy panel are hidden on every load; hairs reopen the color
        // panel further down.
        colorScrollList.transform.parent.gameObject.SetActive( false );

        ColorBuyObject.gameObject.SetActive(false);

        curMajorCategory = majorCategory;
        MoveMajorSelectionToObject( MajorCategories[(int)curMajorCategory] );

        cardContexts.Clear();

        foreach (var data in AllCardData )
        {
            // Categories are matched by the lowercased enum name, so Shirts matches data whose
            // asset_category is "shirts".
            if ( data.asset_category != majorCategory.ToString().ToLower() )
            {
                continue;
            }

            // Without a player instance every item counts as meeting its level requirement.
            bool playerMeetsLevelReq = true;
            if (StarPlayerInfo.Instance != null)
            {
            playerMeetsLevelReq = StarPlayerInfo.Instance.m_CurLevel >= data.level_requirement;
            }

            // Fresh contexts start unselected; an item is flagged new only outside gifting, when
            // it is unlocked, has a level requirement above zero and a price above zero, and has
            // not been seen.
            var cardInfo = new ClothingCardContext()
            {
                shopController = this,
                cardData = data,
                Selected = false,
                Locked = !playerMeetsLevelReq,
                LockedText = "LEVEL " + data.level_requirement,
                Sponsored = data.featured,
                Mission = false,
                Quantity = 1,
                Icon = ShopCardController.IconInfo.FromClothingPath(data.asset_thumbnail),
                clickAction = OnCardPressed,
                buyAction = OnBuyCardPressed,
                NewItem = friendGiftInfo == null && playerMeetsLevelReq && data.level_requirement > 0 && data.price_1 > 0 && ! StarPlayerInfo.Instance.Store.HasSeenClothingItem(gtHelpers.Hash(data.asset_name))
            };

            // hax to disable the buy and free items
            bool owned = false;

            bool markAsSeen = false;

            if (friendGiftInfo != null)
            {
                var cust = data.ToCustomization();

                // sending gift to this friend already?
                owned = friendGiftInfo.ownedClothes.ContainsKey(cust.SlotNameHash) &&
                    friendGiftInfo.ownedClothes[cust.SlotNameHash].Any(cst => cst.Equals(cust));

                // sending gift to this friend already but outside of app? - they dont have the zenmetorID yet, check their asset name.
                if( StarPlayerInfo.Instance.AlreadySentGift( friendGiftInfo.zenmetorID, data.asset_name ) )
                {
                    owned = true;
                }

                markAsSeen = true;
            }
            else
            {
                owned = StarPlayerInfo.Instance.DoesOwnCustomization(false, data.ToCustomization());
                markAsSeen = StarPlayerInfo.Instance.Store.HasSeenClothingItem(gtHelpers.Hash(data.asset_name));
            }

            // Owned or starting items are made free and unlocked by writing price and level into
            // the catalog data itself, so later cart totals and checks on that object see zero
            // too.
            if (owned || data.starting_player_owned )
            {
                data.price_1 = 0;
                data.level_requirement = 0;
                cardInfo.Locked = false;
                // Starting items are never flagged new; in gifting markAsSeen is true, so nothing
                // is new there.
                cardInfo.NewItem = ! data.starting_player_owned && ! markAsSeen;
            }

            cardContexts.Add(cardInfo);
        }

        // Reopens the color panel for hair already in the selection, so the swatches match the
        // worn hairstyle's color family.
        if (majorCategory == ClothingMajorCategory.Hairs)
        {
            // if we selected hair before, use that color to update the color section cards
            var existingHair = selectedCardDatas.FirstOrDefault(h => h.asset_category == majorCategory.ToString().ToLower());

            if (existingHair != null)
            {
                LoadColorCategory(existingHair as ClothingStoreDataModel.ClothingCardData);
            }
        }

        if (scrollList != null)
        {
            // SetData replaces the list's contents, which resets its scroll; the purchase paths
            // save and restore the position around this call.
            scrollList.SetData(cardContexts.ToArray(), true);
        }

        var matchingCards = cardContexts.Where(c => selectedCardDatas.Contains(c.cardData));
        foreach (var matchingCard in matchingCards)
        {
            SelectCard(matchingCard);
        }

        // Everything shown here counts as viewed for the cached new-flag refresh and is marked
        // seen on Close.
        MarkTempView(cardContexts);

        return true;
    }

    /// <summary>
    /// Shows the swatches for a clothing item's color family, if that family exists; standalone
    /// mode offers only free colors. A family name ending in "2" is two-tone, so the roots and
    /// highlights buttons appear and the list switches to roots.
    /// </summary>
    protected virtual void LoadColorCategory(ClothingStoreDataModel.ClothingCardData cData)
    {
        // Kept so that buying a non-hair color can reload this same family afterwards.
        currentColorSourceData = cData;
        ColorBuyObject.gameObject.SetActive(false);

        // check if color exists -
        if ( StarPlayerInfo.Instance.DefinedColors.CompiledCharacterColorFamilyNameExists( cData.color_type ) )
        {
            colorScrollList.transform.parent.gameObject.SetActive( true );

            var colors = standaloneMode ? colorDataModel.GetFreeColorsForFamilyName(cData.color_type) : colorDataModel.GetColorsForFamilyName(cData.color_type);
            var colorSwatches = colors.Select(c => new ColorSwatchCardContext()
            {
                cardData = c,
                shopController = this,
                clickAction = OnColorCardPressed
            }).ToList();

            colorScrollList.SetData(colorSwatches.ToArray(), true);

            colorCardContexts = colorSwatches;

            // For "hair2" the list just set is replaced at once by the "hair" (roots) swatches,
            // and "roots" is emitted to listeners.
            if (cData.color_type.EndsWith("2"))
            {

                RootsButtonsParent.SetActive(true);
                ChangeToColorRoots();
                OnSelectedColorCard.Invoke("roots");
            }
            else
            {
                RootsButtonsParent.SetActive(false);
            }
        }
        else
        {

            colorScrollList.transform.parent.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// Fills the cart from sourceDatas, or from the selection when null, keeping only items whose
    /// slot differs from the original, then sets totals, the item count and the gifting text.
    /// </summary>
    private void LoadConfirmDialogData(List<CardData> sourceDatas = null)
    {
        List<CardData> itemDatas = new List<CardData>();
        List<ClothingCardContext> cardContextList = new List<ClothingCardContext>();
        var selectedCardData = sourceDatas == null ? selectedCardDatas : sourceDatas;

        foreach (CardData item in selectedCardData)
        {
            if (item.GetType() == typeof(ClothingStoreDataModel.ClothingCardData))
            {
                ClothingStoreDataModel.ClothingCardData data = (ClothingStoreDataModel.ClothingCardData)item;
                int key = gtHelpers.Hash(data.asset_slot_name);

                // A clothing item goes in the cart when its slot had no original customization or
                // the original does not match this card.
                if (!originalCustomizations.ContainsKey(key) || !originalCustomizations[key].Compare(data))
                {
                    itemDatas.Add(item);
                }
            }
            else
            {
                ColorStoreDataModel.ShopColorSwatchData data = item as ColorStoreDataModel.ShopColorSwatchData;

                if (data == null)
                    continue;

                // Color swatches are diffed against the "<colorType>_colors" entry, the same key
                // EquipSelectedCards writes.
                int key = gtHelpers.Hash(data.colorType + "_colors");

                if (!originalCustomizations.ContainsKey(key) || !originalCustomizations[key].Compare(data))
                {
                    itemDatas.Add(item);
                }
            }
        }

        for (int i = 0; i < itemDatas.Count; i++)
        {
            bool clothingType = false;
            Color color = Color.white;
            string colorSlot = string.Empty;

            if (itemDatas[i].GetType() == typeof(ClothingStoreDataModel.ClothingCardData))
            {
                clothingType = true;
            }
            else if (itemDatas[i].GetType() == typeof(ColorStoreDataModel.ShopColorSwatchData))
            {
                clothingType = false;
                ColorStoreDataModel.ShopColorSwatchData data = (ColorStoreDataModel.ShopColorSwatchData)itemDatas[i];
                colorSlot = data.colorType;
                // The cart tile shows the compiled family color at the swatch's index; a two-tone
                // family such as "hair2" is labelled "hair".
                color = StarPlayerInfo.Instance.DefinedColors.GetCompiledFamilyColorsByName(colorSlot)[data.index];
                
                if (colorSlot.EndsWith("2"))
                {
                    colorSlot = "hair";
                }
            }

            // Cart cards cannot be tapped open, are always removable, and route their remove
            // action to OnConfirmCardPressed.
            var cardInfo = new ClothingCardContext()
            {
                shopController = this,
                cardData = itemDatas[i],
                Selected = false,
                Sponsored = false,
                Mission = false,
                NewItem = false,
                Removable = true,
                DisabledMainButtonClick = true,
                Quantity = 1,
                Icon = clothingType ? ShopCardController.IconInfo.FromClothingPath(((ClothingStoreDataModel.ClothingCardData)itemDatas[i]).asset_thumbnail) : null,
                ColorSlot = clothingType ? string.Empty : colorSlot,
                ColorSlotColor = color,
                clickAction = OnConfirmCardPressed,
            };

            cardContextList.Add(cardInfo);
        }

        if (scrollList != null)
        {
            currentConfirmPanel.ScrollList.SetData(cardContextList.ToArray(), true);
        }

        // This list, not the selection, is what ProcessPurchase charges.
        shoppingCartCardDatas = itemDatas.Cast<CardData>().ToList();

        // Totals sum the whole source list by currency: items at 100 and 250 cash plus one at 5
        // "prem" give 350 cash and 5 crowns; each total element is hidden when its sum is zero.
        var totalCashCost = selectedCardData.Where(c => c.currency_type_1 == "cash").Sum(c => c.price_1);
        var totalCrownCost = selectedCardData.Where(c => c.currency_type_1 == "prem").Sum(c => c.price_1);

        if (totalCashCost > 0)
        {
            currentConfirmPanel.TotalCashElement.SetActive(true);
            currentConfirmPanel.CashText.text = totalCashCost.ToString();
        }
        else
        {
            currentConfirmPanel.TotalCashElement.SetActive(false);
        }

        if (totalCrownCost > 0)
        {
            currentConfirmPanel.TotalCrownElement.SetActive(true);
            currentConfirmPanel.CrownsText.text = totalCrownCost.ToString();
        }
        else
        {
            currentConfirmPanel.TotalCrownElement.SetActive(false);
        }

        // Counts the whole source list, so three items give "BUY (3)".
        currentConfirmPanel.BuyBtnText.text = "BUY " + "(" + selectedCardData.Count + ")";

        if ( friendGiftInfo != null )
        {
            // we checked the player had enough already when going to confirmation.
            var numGifts = StarPlayerInfo.Instance.GetNumGiftsWeCanSend() - sourceDatas.Count;

            numGifts = Mathf.Max( numGifts, 0 );

            string text = pellaNo.gtVariableTable.GetString( "store_cart_gift_message" );

            text = string.Format( text, numGifts );

            currentConfirmPanel.GiftInfoText.text = text;
            currentConfirmPanel.GiftPlayerNameText.text = friendGiftInfo.userBaseInfo.username;
        }
    }

    /// <summary>
    /// Switches the color list to the "hair2" family for highlights, doing nothing if that family
    /// is undefined; the list is refreshed after its data is replaced.
    /// </summary>
    public void ChangeToColorHighlights()
    {
        if ( !StarPlayerInfo.Instance.DefinedColors.CompiledCharacterColorFamilyNameExists( "hair2" ) )
        {
            return;
        }

        IsColoringHighlights = true;

        var colors = standaloneMode ? colorDataModel.GetFreeColorsForFamilyName("hair2") : colorDataModel.GetColorsForFamilyName("hair2");
        var colorSwatches = colors.Select((c, index) => new ColorSwatchCardContext()
        {
            cardData = c,
            shopController = this,
            clickAction = OnColorCardPressed
        }).ToList();

        colorScrollList.SetData(colorSwatches.ToArray(), true);

        colorCardContexts = colorSwatches;

        colorScrollList.Refresh();
    }

    /// <summary>
    /// Switches the color list to the "hair" family for roots; unlike the highlights version it
    /// does not call Refresh afterwards.
    /// </summary>
    public void ChangeToColorRoots()
    {
        if ( !StarPlayerInfo.Instance.DefinedColors.CompiledCharacterColorFamilyNameExists( "hair" ) )
        {
            return;
        }

        IsColoringHighlights = false;

        var colors = standaloneMode ? colorDataModel.GetFreeColorsForFamilyName("hair") : colorDataModel.GetColorsForFamilyName("hair");
        var colorSwatches = colors.Select((c, index) => new ColorSwatchCardContext()
        {
            cardData = c,
            shopController = this,
            clickAction = OnColorCardPressed
        }).ToList();

        colorScrollList.SetData(colorSwatches.ToArray(), true);

        colorCardContexts = colorSwatches;
    }

    /// <summary>
    /// Sends one sink event per purchased item, in "cash" or "prem" with its price; items in other
    /// currencies send nothing.
    /// </summary>
    private void SendAnalyticSinkEvents(List<CardData> shoppingCartCardDatas)
    {
        if (!StarAnalytics.exists() )
        {
            return;
        }

        if (shoppingCartCardDatas == null || shoppingCartCardDatas.Count == 0)
        {
            return;
        }

        var cashpurchases = shoppingCartCardDatas.Where(s => s.currency_type_1 == "cash").ToList();

        if (cashpurchases != null && cashpurchases.Count > 0)
        {
            foreach (var purchase in cashpurchases)
            {
                StarAnalyticsEvents.SinkEvent("cash", "ClothingStore", purchase.asset_category, purchase.asset_name, purchase.price_1, "self");
            }
        }

        cashpurchases.Clear();

        var crownpurchases = shoppingCartCardDatas.Where(s => s.currency_type_1 == "prem").ToList();

        if (crownpurchases != null && crownpurchases.Count > 0)
        {
            foreach (var purchase in crownpurchases)
            {
                StarAnalyticsEvents.SinkEvent("prem", "ClothingStore", purchase.asset_category, purchase.asset_name, purchase.price_1, "self");
            }
        }
    }

    /// <summary>
    /// Charges the cart built by LoadConfirmDialogData: cash and "prem" totals are both checked
    /// before either is spent, so if one is short nothing is charged or granted and the cart stays
    /// open.
    /// </summary>
    public void ProcessPurchase()
    {
        var clothingDatas = shoppingCartCardDatas.OfType<ClothingStoreDataModel.ClothingCardData>();

        int numClothingItems = clothingDatas.Count();

        // Gifting caps the cart at the number of gifts still allowed; only clothing items count
        // toward the cap.
        if (friendGiftInfo != null && numClothingItems > StarPlayerInfo.Instance.GetNumGiftsWeCanSend())
        {
            // they ran out of gifts in the middle of placing objects in their cart, plz advise.
            string title = pellaNo.gtVariableTable.GetString("too_many_gifts_in_cart_title");
            string body = null;

            if (StarPlayerInfo.Instance.GetNumGiftsWeCanSend() > 0)
            {
                body = pellaNo.gtVariableTable.GetString("too_many_gifts_in_cart_body");
            }
            else
            {
                body = pellaNo.gtVariableTable.GetString("cant_send_any_more_gifts_body");
            }

            if (!string.IsNullOrEmpty(body))
            {
                int numGiftsPossiblePerDay = StarPlayerInfo.Instance.GetNumGiftsWeCanSend();
                // Fills {0} with the gifts allowed and {1} with the clothing items in the cart.
                body = string.Format(body, numGiftsPossiblePerDay, numClothingItems);
            }

            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(title, body, objectSelectUI.transform);
            return;
        }

        var selectedItemsTotalCashCost = shoppingCartCardDatas.Where(s => s.currency_type_1 == "cash").Sum(s => s.price_1);
        var selectedItemsTotalPremCost = shoppingCartCardDatas.Where(s => s.currency_type_1 == "prem").Sum(s => s.price_1);
        // Style gained is summed over every cart item, including colors, and reported with the
        // clothing grant and the OnStyleSpend event.
        var selectedItemsTotalStyleGain = shoppingCartCardDatas.Sum(s => s.style);

        var currentCostCash = new pellaNo.Manager.ChatCostItem("cash", selectedItemsTotalCashCost);
        var currentCostGoodBars = new pellaNo.Manager.ChatCostItem("prem", selectedItemsTotalPremCost);

        if (StarPlayerInfo.Instance.CheckCost(currentCostCash) && StarPlayerInfo.Instance.CheckCost(currentCostGoodBars))
        {
            StarPlayerInfo.Instance.SpendCost(currentCostCash, null);
            StarPlayerInfo.Instance.SpendCost(currentCostGoodBars, null);

            SendAnalyticSinkEvents(shoppingCartCardDatas);

            if ( friendGiftInfo != null )
            {
                foreach ( var c in clothingDatas )
                {
                    // For a girl recipient buying "dress_01" the transaction id is
                    // "clothing%female%dress_01"; one gift is sent per clothing item.
                    string partialTransactionId = "clothing%" + ( friendGiftInfo.userBaseInfo.isBoy ? "male" : "female" ) + "%" + c.asset_name;
                    StarGameManager.Instance.GetComponent<StarNoticeProcess>().SendGiftToPlayer( friendGiftInfo.zenmetorID, partialTransactionId, c.style );
                }
            }
            else
            {
                // Clothing is granted with the total style gain; non-hair colors are granted with
                // zero style, and hair colors go through AddHairColorCustomization with each
                // swatch's own style.
                StarPlayerInfo.Instance.AddToOwnedCustomizations(false, (shoppingCartCardDatas.OfType<ClothingStoreDataModel.ClothingCardData>()).Select(s => s.ToCustomization()), selectedItemsTotalStyleGain, "clothing_store");
	            StarPlayerInfo.Instance.AddToOwnedCustomizations(true, (shoppingCartCardDatas.OfType<ColorStoreDataModel.ShopColorSwatchData>().Where( c => !c.colorType.Contains( "hair") )).Select(s => s.ToCustomization()), 0, "clothing_store");

	            var hairColorData = ( shoppingCartCardDatas.OfType<ColorStoreDataModel.ShopColorSwatchData>().Where( c => c.colorType.Contains( "hair" ) ));

	            for (int i = 0; i < hairColorData.Count(); i++)
	            {
	                var curl = hairColorData.ElementAt(i);
	                AddHairColorCustomization(curl);
	            }
            }


            RefreshStoreData();

            // LoadCategory resets the list, so the scroll position is saved here and restored
            // after reloading.
            float curScrollPos = scrollList.scrollRect.verticalNormalizedPosition;

            //store changes were made
            LoadCategory(curMajorCategory);

            currentConfirmPanel.MainPanel.SetActive(false);

            selectedCardDatas.Clear();
            // The selection is rebuilt from the working copy, which still holds the player's
            // edits, so the items just bought remain on the character.
            SelectCardsBasedOnCurrentCustomizations();

            UpdateStyle();

            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EWeekendEventFlags.OnStyleSpend, new EventDooberRequest(selectedItemsTotalStyleGain, null)));

            scrollList.scrollRect.verticalNormalizedPosition = curScrollPos;

            scrollList.Refresh();

        }
    }

	/// <summary>
	/// A hair swatch may act as a root, a highlight or both; each role grants its own customization
	/// under "hair_colors" or "hair2_colors", so a swatch with both flags is granted twice, each
	/// time with its style.
	/// </summary>
	private static void AddHairColorCustomization(ColorStoreDataModel.ShopColorSwatchData shopColorSwatchData)
	{
		if (shopColorSwatchData.isRoot)
		{
			var rootcust = shopColorSwatchData.ToCustomization();
			rootcust.slotName = "hair_colors";
			rootcust.colorName = "hair";
			StarPlayerInfo.Instance.AddToOwnedCustomization(true, rootcust, shopColorSwatchData.style, "clothing_store" );
		}

		if (shopColorSwatchData.isHighlight)
		{
			var hightlightcust = shopColorSwatchData.ToCustomization();
			hightlightcust.slotName = "hair2_colors";
			hightlightcust.colorName = "hair2";
			StarPlayerInfo.Instance.AddToOwnedCustomization(true, hightlightcust, shopColorSwatchData.style, "clothing_store");
		}
	}

	//shop dialogs --------------------------------

	private void SpawnInsufficientMoneyDialog(System.Action BeginPurchase)
    {
        GameObject dialog = Instantiate(dialogPopups.GenericDialogSmall);
        GenericDialogView dpView = dialog.GetComponent<GenericDialogView>();
        dialog.transform.SetParent(transform.parent.GetComponent<Canvas>().transform, false);
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);

        var cancelPurchase = new UnityAction(() =>
        {
            dpView.Close();
        });
        var beginPurchase = new UnityAction(() =>
        {
            BeginPurchase.Invoke();
            dpView.Close();
        });

        var cancel = new GenericDialogView.GenericDialogButtonAction() { action = cancelPurchase, text = "CANCEL" };
        var buy = new GenericDialogView.GenericDialogButtonAction() { action = beginPurchase, text = "ADD FUNDS" };

        dpView.Setup("Purchasing", "You have insufficient funds", new GenericDialogView.GenericDialogButtonAction[]{cancel, buy}, TextAnchor.MiddleCenter);
    }
    
    /// <summary>
    /// Buys one clothing item from its card: gifting sends it to the friend, otherwise the player
    /// gains ownership and its style, then the catalog and selection are rebuilt while keeping the
    /// scroll position.
    /// </summary>
    private void SpawnPurchaseOptions(ClothingStoreDataModel.ClothingCardData item)
    {
        System.Action BeginPurchase = () =>
        {
            if (friendGiftInfo != null)
            {
                string partialTransactionId = "clothing%" + ( friendGiftInfo.userBaseInfo.isBoy ? "male" : "female" ) + "%" + item.asset_name;
				StarGameManager.Instance.GetComponent<StarNoticeProcess>().SendGiftToPlayer( friendGiftInfo.zenmetorID, partialTransactionId, item.style );
            }
            else
            {
				StarPlayerInfo.Instance.AddToOwnedCustomizations(false, new StarPlayerInfo.Customization[] { item.ToCustomization() }, item.style, "clothing_store");
            }

            RefreshStoreData();

	        float curScrollPos = scrollList.scrollRect.verticalNormalizedPosition;

            LoadCategory(curMajorCategory);

            selectedCardDatas.Clear();
            SelectCardsBasedOnCurrentCustomizations();

            UpdateStyle();

	        pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(
		        new pellaNo.gtEvent(pellaNo.EWeekendEventFlags.OnStyleSpend, new EventDooberRequest(item.style, null))
	        );

			scrollList.scrollRect.verticalNormalizedPosition = curScrollPos;

			scrollList.Refresh();
        };

        SpawnPurchaseOptionsCommon(item, BeginPurchase);
    }

    /// <summary>
    /// Shows the buy and cancel dialog for one item; on buy it charges the item's single price and
    /// then runs purchasedAction. Both buttons also hide the floating color buy panel.
    /// </summary>
    private void SpawnPurchaseOptionsCommon( CardData item, System.Action purchasedAction )
    {
        GameObject dialog = Instantiate(dialogPopups.GenericDialogSmall);
        GenericDialogView dpView = dialog.GetComponent<GenericDialogView>();
        dialog.transform.SetParent(transform.parent.GetComponent<Canvas>().transform, false);
        dpView.SetInnerBoundsOnClickActiveState(false);
        dpView.SetOuterBoundsOnClickActiveState(false);

        var cancelPurchase = new UnityAction(() =>
        {
            dpView.Close();
            ColorBuyObject.gameObject.SetActive(false);
        });

        var beginPurchase = new UnityAction(() =>
        {
            // Gifting with no gifts left shows an okay dialog and returns before this purchase
            // dialog is closed.
            if ( friendGiftInfo != null && StarPlayerInfo.Instance.GetNumGiftsWeCanSend() == 0  )
            {
                // cannot gift anything more today, plz tell the player.
                string title = pellaNo.gtVariableTable.GetString( "cant_send_any_more_gifts_title" );
                string body = pellaNo.gtVariableTable.GetString( "cant_send_any_more_gifts_body" );

                if ( !string.IsNullOrEmpty( body ) )
                {
                    // Uses the design variable "NumGiftsCanSendPerDay", falling back to 5 when it
                    // is not set.
                    int numGiftsPossiblePerDay = DesignVariables.GetValue<int>( "NumGiftsCanSendPerDay", 5 );
                    body = string.Format( body, numGiftsPossiblePerDay );
                }

                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog( title, body, objectSelectUI.transform );
                return;
            }
            else
            {

                //item cost displayed in user basic info error message needs to be close, autosetup currency logic
                var currentItemCost = new pellaNo.Manager.ChatCostItem(item.currency_type_1, item.price_1);

                // The purchase sound plays before affordability is checked, so it plays even when
                // the player cannot pay.
                switch (item.currency_type_1)
                {
                    case "cash":
                        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnStorePurchaseSC);
                        break;
                    case "prem":
                        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnStorePurchaseHC);
                        break;
                }

                // When the cost check fails, the dialog closes without charging or granting
                // anything.
                if (StarPlayerInfo.Instance.CheckCost(currentItemCost))
                {
                    //take money from appropriate currency type

                    StarPlayerInfo.Instance.SpendCost(currentItemCost, null);
                    List<ShopController.CardData> context = new List<CardData>();
                    context.Add(item);
                    SendAnalyticSinkEvents(context);
                    purchasedAction.Invoke();
                }
            }
            dpView.Close();
            ColorBuyObject.gameObject.SetActive(false);
        });

        var cancel = new GenericDialogView.GenericDialogButtonAction() { action = cancelPurchase, text = "CANCEL" };
        var buy = new GenericDialogView.GenericDialogButtonAction() { action = beginPurchase, text = "BUY ITEM" };

        // Shows the price with the currency's display name, for example "This item costs 250 "
        // followed by that name.
        string message = "This item costs " + item.price_1 + " " + StarPlayerInfo.Instance.ConvertCurrencyToDisplayName(item.currency_type_1) + "";
        dpView.Setup("Purchasing", message, new GenericDialogView.GenericDialogButtonAction[] { buy, cancel }, TextAnchor.MiddleCenter);
    }

    /// <summary>
    /// Buys one swatch: non-hair colors are granted directly, while hair colors are split into
    /// their root and highlight roles; the color list is then reloaded with its horizontal scroll
    /// position kept.
    /// </summary>
    private void SpawnPurchaseOptions(ColorStoreDataModel.ShopColorSwatchData item)
    {
        System.Action BeginPurchase = () =>
        {
            if (!item.colorType.Contains("hair"))
            {
                StarPlayerInfo.Instance.AddToOwnedCustomizations(true, new StarPlayerInfo.Customization[] { item.ToCustomization() }, item.style, "clothing_store");
            }
            else
            {
                AddHairColorCustomization(item);
            }

            RefreshStoreData();

            float curScrollPos = colorScrollList.scrollRect.horizontalNormalizedPosition;

            // Hair reloads whichever half was showing, according to IsColoringHighlights; other
            // colors reload the family of the last item that opened the color panel.
            if (item.colorType.Contains("hair"))
            {
                if (IsColoringHighlights)
                {
                    ChangeToColorHighlights();
                }
                else
                {
                    ChangeToColorRoots();
                }
            }
            else
            {
                LoadColorCategory(currentColorSourceData);
            }

            UpdateStyle();

	        pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(
		        new pellaNo.gtEvent(pellaNo.EWeekendEventFlags.OnStyleSpend, new EventDooberRequest(item.style, null))
	        );

			colorScrollList.scrollRect.horizontalNormalizedPosition = curScrollPos;

			colorScrollList.Refresh();
        };

        SpawnPurchaseOptionsCommon(item, BeginPurchase);
    }
    //---------------------------------------------


    private void AddToPlayerOwnedCustomizations()
    {
    }

    /// <summary>
    /// Lists the selected items that still have to be paid for, leaving out owned, free and
    /// starting items; OnConfirmChanges and the gift counter both rely on it.
    /// </summary>
    private IEnumerable<CardData> GetUnOwnedItemsSelected()
    {
        List<CardData> unOwnedSelectedItems = new List<CardData>();

        for ( int i = 0; i < selectedCardDatas.Count; ++i )
        {
            // Stops at the first null entry and returns only what was collected before it.
            if (selectedCardDatas[i] == null)
            {
                return unOwnedSelectedItems;
            }

            if (selectedCardDatas[i].GetType() == typeof(ClothingStoreDataModel.ClothingCardData))
            {
                ClothingStoreDataModel.ClothingCardData clothingData = (ClothingStoreDataModel.ClothingCardData)selectedCardDatas[i];

                bool owned = false;

                // In gifting, ownership means the friend already owns the item or a gift of that
                // asset was already sent to them.
                if ( friendGiftInfo != null )
                {
                    var cust = clothingData.ToCustomization();

                    // sending gift to this friend already?
                    owned = friendGiftInfo.ownedClothes.ContainsKey(cust.SlotNameHash) &&
                        friendGiftInfo.ownedClothes[cust.SlotNameHash].Any(cst => cst.Equals(cust));

                    // sending gift to this friend already but outside of app? - they dont have the zenmetorID yet, check their asset name.
                    if( StarPlayerInfo.Instance.AlreadySentGift( friendGiftInfo.zenmetorID, clothingData.asset_name ) )
                    {
                        owned = true;
                    }
                }
                else
                {
                    owned = StarPlayerInfo.Instance.DoesOwnCustomization(false, clothingData.ToCustomization());
                }

                if (!owned)
                {
                    if (!clothingData.IsFree && !clothingData.starting_player_owned)
                    {
                        unOwnedSelectedItems.Add(clothingData);
                    }
                }
            }
            else
            {
                // Anything not exactly a clothing card is cast to a swatch and checked against the
                // player's owned colors.
                ColorStoreDataModel.ShopColorSwatchData clothingData = (ColorStoreDataModel.ShopColorSwatchData)selectedCardDatas[i];

                if (!StarPlayerInfo.Instance.DoesOwnCustomization(true, clothingData.ToCustomization()))
                {
                    if (!clothingData.IsFree)
                    {
                        unOwnedSelectedItems.Add(clothingData);
                    }
                }
            }
        }

        return unOwnedSelectedItems;
    }

    /// <summary>
    /// Saves and raises the clothing-changed script trigger and the chat update only when the
    /// working copy differs from the snapshot; slots that exist only in the snapshot are not
    /// counted as changes.
    /// </summary>
    private void FireScriptTrigers()
    {
        bool customizationChanged = false;

        foreach (int key in currentPlayerCustomizations.Keys)
        {
            if (!originalCustomizations.ContainsKey(key))
            {
                customizationChanged = true;
                break;
            }
            if (!originalCustomizations[key].Equals(currentPlayerCustomizations[key]))
            {
                customizationChanged = true;
                break;
            }
        }

        if (customizationChanged)
        {
            StarGameManager.Instance.DemandSave(true);

            if (ScriptManager.Instance != null)
            {
                ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnClothingChanged, string.Empty, string.Empty);
            }
            if (ChatWrapper.Instance != null)
            {
                ChatWrapper.Instance.HandleLocalPlayerCustomizationsChanged();
            }
        }
    }

    private void MarkTempView(List<ClothingCardContext> cardContexts)
    {
        // Accumulates contexts across category loads; Distinct removes repeats, such as a category
        // loaded twice.
        tempViewed.AddRange(cardContexts);

        tempViewed = tempViewed.Distinct().ToList();
    }

    private void MarkViewed(List<ClothingCardContext> contexts)
    {
        if ( StarPlayerInfo.Exists )
        {
            foreach( var context in contexts )
            {
                // Locked cards are never marked seen, so they can still show as new once unlocked.
                if (!context.Locked)
                {
                    StarPlayerInfo.Instance.Store.MarkClothingItemSeen(gtHelpers.Hash(context.ClothingData.asset_name));
                }
            }
        }
    }

    /// <summary>
    /// Recomputes categoryNew and shows or hides each category's new flag to match.
    /// </summary>
    private void RefreshNewFlags(bool useCached)
    {
        if (useCached)
        {
            UpdateCategoriesSeenUsingCachedSeen();
        }
        else
        {
            UpdateCategoriesSeen();
        }

        for (int i = 0; i < MajorCategoryNewFlags.Length; i++)
        {
            Safe.SetActive(MajorCategoryNewFlags[i], categoryNew[i]);
        }
    }

    /// <summary>
    /// Asks the data model, category by category, whether any unseen items at the player's level
    /// remain; every flag stays false without a player or in gifting mode.
    /// </summary>
    private void UpdateCategoriesSeen()
    {
        for (int i = 0; i < categoryNew.Length; i++)
        {
            categoryNew[i] = false;
        }

        if (!StarPlayerInfo.Exists || friendGiftInfo != null)
            return;

        // load minor categories aggregation from defined major categories
        for (int i = 0; i < categoryNew.Length; i++)
        {
            // Each index from 0 to 6 is cast to ClothingMajorCategory, so the array order must
            // follow the enum order.
            if (clothesDataModel.DoesCategoryHaveUnseenItems((ClothingMajorCategory)i, StarPlayerInfo.Instance.m_CurLevel))
                categoryNew[i] = true;
        }
    }

    /// <summary>
    /// Like UpdateCategoriesSeen, but a category browsed this session, meaning tempViewed holds one
    /// of its level-eligible cards, stays unflagged even before Close records the seen state.
    /// </summary>
    private void UpdateCategoriesSeenUsingCachedSeen()
    {
        for (int i = 0; i < categoryNew.Length; i++)
        {
            categoryNew[i] = false;
        }

        if (!StarPlayerInfo.Exists || friendGiftInfo != null)
            return;
        
        for (int i = 0; i < categoryNew.Length; i++)
        {
            bool hasBeenSeen = !tempViewed.Any(c => c.ClothingData.level_requirement <= StarPlayerInfo.Instance.m_CurLevel && c.ClothingData.asset_category == ((ClothingMajorCategory)i).ToString().ToLower());

            if (hasBeenSeen && clothesDataModel.DoesCategoryHaveUnseenItems((ClothingMajorCategory)i, StarPlayerInfo.Instance.m_CurLevel))
                categoryNew[i] = true;
        }
    }

    /// <summary>
    /// Pushes the current style to listeners, plays the gain animation unless told not to, and
    /// fires the goal event once style reaches "p_style_check": with a check of 1000 and style 1200
    /// it fires, and a check of 0 never fires.
    /// </summary>
    private void UpdateStyle(bool gainedStyle = true)
    {
        if (StarPlayerInfo.Instance != null)
        {
            OnStyleTextUpdate.Invoke(StarPlayerInfo.Instance.m_CurStyle);

	        if (gainedStyle)
	        {
		        OnGainedStyle.Invoke();
	        }
            
            int style_check = pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("p_style_check"));
            
            if (style_check > 0 && StarPlayerInfo.Instance.m_CurStyle >= style_check)
	        {
		        OnMetStyleGoal.Invoke();
	        }
        }
    }

    /// <summary>
    /// Shows selected versus remaining gifts: 2 selected with 3 left fills {0} with 2 and {1} with
    /// 3; a negative remaining count is shown as 0.
    /// </summary>
    private void UpdateGiftCountText()
    {
        int numGiftsRemainToSend = StarPlayerInfo.Instance.GetNumGiftsWeCanSend();
        numGiftsRemainToSend = Mathf.Max(numGiftsRemainToSend, 0);

        string giftCountTextVariableKey = "x_out_of_y_gifts_player_can_send";

        string msg = pellaNo.gtVariableTable.GetString( giftCountTextVariableKey );

        int itemsSelectedForGifting = GetUnOwnedItemsSelected().Count();

        Safe.SetText(giftCountText, string.Format(msg, itemsSelectedForGifting, numGiftsRemainToSend));
    }

    /// <summary>
    /// Drag threshold, in pixels, applied to the event system while the shop is open; the previous
    /// value is kept in originalPxlDragOffset until Close.
    /// </summary>
    [SerializeField] private int overridePixelDragOffsetWhenOpen = 15;
    private int originalPxlDragOffset;

    /// <summary>
    /// Set in Init when the active scene is "Store_clothing"; it switches to starting items, free
    /// colors only, and a scene change on close.
    /// </summary>
    private bool standaloneMode;

    /// <summary>
    /// if something has been selected, confirm buy panels will try to load and this should evaluate to true.
    /// </summary>
    protected bool somethingWasChanged;

    /// <summary>
    /// Working customizations keyed by the hash of the slot name; edited by SetupCustomization and
    /// EquipSelectedCards, and committed to the player only by OnConfirmChanges.
    /// </summary>
    public pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization> currentPlayerCustomizations;

    private DialogPopupsView dialogPopups;

    /// <summary>
    /// Plays an equip animation the front spine has, otherwise falls back to "Idle"; the animation
    /// is set only when it differs from the spine's current default, so repeated calls do not
    /// restart it.
    /// </summary>
    protected void AttemptPlayAnimation(string anim)
    {
        StarSpineComponent spine = charController.GetFrontSpine();

        if (string.IsNullOrEmpty(anim))
        {
            if ( spine.defaultAnimationName != "Idle" )
            {
                spine.SetAnimationType("Idle");
            }
        }
        else
        {
            if ( spine.HasAnimation(anim, true) )
            {
                if ( spine.defaultAnimationName != anim )
                {
                    spine.SetAnimationType(anim);
                }
            }
            else if ( spine.defaultAnimationName != "Idle" )
            {
                spine.SetAnimationType("Idle");
            }
        }
    }

    /// <summary>
    /// Rebuilds the working copy from the selection and dresses the character, but only while the
    /// display character is valid.
    /// </summary>
    protected void EquipSelectedCards()
    {
        if (charController.IsValid)
        {
            // Flags the player's clothing data for saving whenever the display character is
            // re-dressed.
            StarPlayerInfo.Instance.saveClothingData = true;

            // reset current selections back to empty: " ", so any unchanged cloth categories default back to their owned item.
            foreach (int key in currentPlayerCustomizations.Keys)
            {
                var customization = currentPlayerCustomizations[key];
                customization.customizationName = string.Empty;
            }

            // Entries are applied in list order, so a later entry for the same slot overwrites an
            // earlier one.
            foreach (CardData cData in selectedCardDatas)
            {
                System.Type type = cData.GetType();
                if (type == typeof(ClothingStoreDataModel.ClothingCardData))
                {
                    var clothing = (ClothingStoreDataModel.ClothingCardData)cData;
                    SetupCustomization(clothing.asset_slot_name, clothing.customizationName, clothing.color_type, clothing.color_index);
                }
                else if (type == typeof(ColorStoreDataModel.ShopColorSwatchData))
                {
                    var color = (ColorStoreDataModel.ShopColorSwatchData)cData;
                    // Swatches write only color data into their "<colorType>_colors" slot with an
                    // empty customization name.
                    SetupCustomization(color.colorType + "_colors", string.Empty, color.colorType, color.index);
                }
            }
            
            UpdateCustomizations(currentPlayerCustomizations);
        }
    }

    /// <summary>
    /// Override point for derived shops; the default dresses the display character with false as
    /// the second argument.
    /// </summary>
    public virtual void UpdateCustomizations(pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization> customizations)
    {
        charController.UpdateCustomizations(customizations, false);
    }

    /// <summary>
    /// Writes a name, color type and color index into a slot, creating the slot entry when the
    /// working copy does not have it yet.
    /// </summary>
    private void SetupCustomization(string slotName, string custName, string colorType, int colorIndex)
    {
        int slotNameHash = gtHelpers.Hash( slotName );

        StarPlayerInfo.Customization customization;

        if ( currentPlayerCustomizations.ContainsKey( slotNameHash ) )
        {
            customization = currentPlayerCustomizations[slotNameHash];
            customization.customizationName = custName;
        }
        else
        {
            currentPlayerCustomizations.Add(slotNameHash, new StarPlayerInfo.Customization(custName, slotName));
            customization = currentPlayerCustomizations[slotNameHash];
        }

        customization.colorName = colorType;
        customization.colorIndex = colorIndex;
    }

    /// <summary>
    /// Makes sure every mandatory slot has an item unless a selected item's slot excludes it; an
    /// empty slot gets the original item converted to a card, or else the first starting-owned
    /// catalog item for that slot.
    /// </summary>
    protected void ValidateMandatories()
    {
        StarSpineComponent spine = charController.GetFrontSpine();
        IEnumerable<string> exclusives = new List<string>();

        // pre-populate exclusives
        for (int i = 0; i < selectedCardDatas.Count; i++)
        {
            if (selectedCardDatas[i].GetType() != typeof(ClothingStoreDataModel.ClothingCardData))
            {
                continue;
            }

            var clothingCardData = (ClothingStoreDataModel.ClothingCardData)selectedCardDatas[i];
            var currentSpineCustSlot = spine.slots[gtHelpers.Hash(clothingCardData.asset_slot_name)];

            if (currentSpineCustSlot != null)
            {
                // Collects the exclusive-slot names of every selected clothing slot: if a selected
                // item's slot excludes "pants", a mandatory pants slot is not refilled.
                exclusives = exclusives.Union(currentSpineCustSlot.slotInfo.exclusives);
            }
        }

        // The chained Union is materialized once here so the loop below does not re-evaluate it
        // per slot.
        IList<string> exclusivesList = exclusives as IList<string> ?? exclusives.ToList();

        // populate mandatory slot information - can use default item to fulfill requirement of mandatory clothing slot
        foreach (int key in spine.slots.Keys)
        {
            if (spine.slots[key].slotInfo.isMandatory && !exclusivesList.Contains(spine.slots[key].slotName))
            {
                var cardData = selectedCardDatas.FirstOrDefault(s => s.GetType() == typeof(ClothingStoreDataModel.ClothingCardData) && ((ClothingStoreDataModel.ClothingCardData)s).asset_slot_name == spine.slots[key].slotName);

                if (cardData == null)
                {
                    StarPlayerInfo.Customization cust = null;

                    if( originalCustomizations.ContainsKey( gtHelpers.Hash( spine.slots[key].slotName ) ) )
                    {
                        cust = originalCustomizations[ gtHelpers.Hash( spine.slots[key].slotName ) ];
                    }

                    // The original is used only when its customization name is not empty;
                    // otherwise the starting-owned default is used.
                    if (cust != null && cust.customizationName != string.Empty)
                    {
                        var newCust = clothesDataModel.ConvertCustomizationToCard(cust);
                        if (newCust != null)
                        {
                            // Items added here skip AddCard and SelectCard, so no card context is
                            // marked until the selection is rebuilt.
                            selectedCardDatas.Add(newCust);
                        }
                    }
                    else
                    {
                        var defaultItem = AllCardData.FirstOrDefault(c => c.starting_player_owned && c.asset_slot_name == spine.slots[key].slotName);

                        if (defaultItem != null)
                        {
                            selectedCardDatas.Add(defaultItem);
                        }
                    }
                }
            }
        }
    }

    #region Debug stuff.. examples for testing styleBarView
    /// <summary>
    /// Editor context-menu helper that shows the threshold view with a value of 100.
    /// </summary>
    [ContextMenu("Show Style Threshold")]
    public void ShowThreshold()
    {
        styleThresholdView.Show(100);
    }

    [ContextMenu("Hide Style Threshold")]
    public void HideThreshold()
    {
        styleThresholdView.Hide();
    }
    #endregion

    /// <summary>
    /// Serializable bundle of the cart panel's widgets, so the normal and gifting panels can share
    /// the cart code through currentConfirmPanel.
    /// </summary>
    [System.Serializable]
    class ConfirmPanelView
    {
        public GameObject MainPanel;
        public StarScrollListUI ScrollList;
        public GameObject TotalCashElement;
        public GameObject TotalCrownElement;
        public Text CashText;
        public Text CrownsText;
        public Text BuyBtnText;
        public Text GiftInfoText;
        public Text GiftPlayerNameText;
    }

    [SerializeField]
    protected RectTransform ColorBuyObject;
    [SerializeField]
    protected Text ColorBuyCurrencyText;

    /// <summary>
    /// Invoked with a swatch's currency_type_1 so the buy panel can show the matching currency.
    /// </summary>
    public HudCurrencyView.StringEvent ColorBuyCurrencyTypeSet;

    /// <summary>
    /// Non-null means gifting mode; set on every Open from the argument, and it selects the panel,
    /// the catalog query, ownership checks and grant behaviour.
    /// </summary>
    private StarSocialUtil.FriendGiftInfo friendGiftInfo;

    private bool showCurrentStyle;

    public GameObject styleGroup;
    public ClothingStoreStyleBonusThresholdView styleThresholdView;
    public GameObject giftCountGroup;
    public Text giftCountText;

    /// <summary>
    /// Asset name of the last pressed clothing or color card.
    /// </summary>
    public string currentSelectedAsset;

    // keeps track of the currently selected card in the drop down menu.
    public ShopCardController.Context lastSelectedCard;
    /// <summary>
    /// The clothing item whose color family is on the color panel; reused to reload that family
    /// after a non-hair color purchase.
    /// </summary>
    private ClothingStoreDataModel.ClothingCardData currentColorSourceData;

    /// <summary>
    /// Counts down in Update; the gift counter text refreshes each time it reaches zero.
    /// </summary>
    private float updateGiftCountTextTimer;

    protected ClothingStoreDataModel clothesDataModel;
    protected ColorStoreDataModel colorDataModel;

    /// <summary>
    /// Last clothing card passed through SelectCard.
    /// </summary>
    protected ClothingStoreDataModel.ClothingCardData currentSelectedClothingData;
    protected ColorStoreDataModel.ShopColorSwatchData currentSelectedColorData;

    /// <summary>
    /// Atlas loaded in Init; DeSelectCard releases sprites from it and Close removes unused assets.
    /// </summary>
    protected pellaNo.Rendering.AtlasObject storeAtlas;

    // this dictionary maintains the customizations images applied on the current character.
    protected Dictionary<string, List<string>> customizationImages;
}
