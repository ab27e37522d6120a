/*
 * Runs the crib furniture shop. Opening it locks the player's crib through chat when needed, hides
 * part of the HUD, and fills a scroll list with one card context per store item of the chosen
 * major category. Pressing an unlocked card hands the item to the placement grid and hides the
 * shop. The grid's results come back through ItemPlaced, ItemStored or PlacementCancel, which
 * re-show the shop or refresh owned counts. Close marks seen items, saves rooms and logs
 * analytics, while Update polls the animators and, once all are closed, deactivates the object and
 * restores the HUD state that Open saved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using pellaNo.Manager;
using pellaNo;

public class CribShopController : ShopController {

	private FurnitureMajorCategory curMajorCategory = FurnitureMajorCategory.Furniture;

	public GameObject[] MajorCategories = new GameObject[6];
	public GameObject[] MinorCategories = new GameObject[4];
	public List<Animator> animators;
	public Button buyButton;
	public GameObject questFlag;
	public GameObject[] MajorCategoryNewFlags = new GameObject[6];

	[System.Serializable]
	public class CribShopCardData : ShopController.CardData {
		public CribStoreData storeData;
	}

	/// <summary>
	/// Setting the input also gives it a back-reference to this shop; a null value is stored
	/// without that step.
	/// </summary>
	public PlacementGridInput PlacementGridInput {
		get {
			return placementGridInput;
		}
		set {
			placementGridInput = value;
			if(placementGridInput != null) {
				placementGridInput.CribShopController = this;
			}
		}
	}

	public static CribShopController Instance { get; private set; }
	public bool HasLoadedData { get; private set; }
	public bool IsOpen { get; private set; }
	public bool RearrangeModeActive {
		get { return rearrangeModeActive; }
	}

	public class CribCardContext : ShopCardController.Context {
		public CribShopCardData CribData { get { return cardData as CribShopCardData; } }

		/// <summary>
		/// Orders by ascending unlock level, in the shape of a Comparison delegate usable with
		/// List.Sort.
		/// </summary>
		public static int CompareByUnlockLevel(CribCardContext a, CribCardContext b) {
			return a.CribData.storeData.unlockLevel.CompareTo(b.CribData.storeData.unlockLevel);
		}
	}

	/// <summary>
	/// Number of HudElements values saved in Open and restored in WatchForClose, read by casting 0
	/// through 16 to HudElements.
	/// </summary>
	private const int HudElementCount = 17;

	private CribCardContext selectedContext;
	private CribCardContext questContext;
	private List<CribCardContext> datas = new List<CribCardContext>();
	private CanvasGroup canvasGroup;
	private PlacementGridInput placementGridInput;
	private bool rearrangeModeActive;
	private bool allowNewFlags = true;
	/// <summary>
	/// Item ids shown as new since the last flush; MarkViewed writes them to the player's store
	/// record and empties the set.
	/// </summary>
	private HashSet<int> viewedItemIds = new HashSet<int>();
	/// <summary>
	/// HUD visibility captured in Open, indexed by HudElements value, and replayed once the close
	/// animation has finished.
	/// </summary>
	private List<HudManagerView.HudCanvasGroupState> previousHudState = new List<HudManagerView.HudCanvasGroupState>();

	protected override void Awake() {
		base.Awake();
		canvasGroup = GetComponent<CanvasGroup>();
		Safe.SetActive(questFlag, false);
		Instance = this;
	}

	protected override void OnDestroy() {
		if(Instance == this) {
			Instance = null;
		}
		base.OnDestroy();
	}

	protected override void Init() {
		// The flag makes StarCribRoomManager.Init run once per instance instead of on every Open.
		if(HasLoadedData) {
			return;
		}
		StarCribRoomManager.Init();
		HasLoadedData = true;

		if(buyButton != null) {
			buyButton.interactable = false;
		}
	}

	private void MarkViewed() {
		// When Open found a quest furniture id above zero, the set is left as it is and nothing is
		// written.
		if(!allowNewFlags) {
			return;
		}
		if(StarPlayerInfo.Exists) {
			foreach(var id in viewedItemIds) {
				StarPlayerInfo.Instance.Store.MarkCribItemSeen(id);
			}
			viewedItemIds.Clear();
		}
	}

	private void RefreshNewFlags() {
		for(int i = 0; i < MajorCategoryNewFlags.Length; i++) {
			// The array index is cast to the category, so the flag array must follow
			// FurnitureMajorCategory order.
			Safe.SetActive(MajorCategoryNewFlags[i],
				allowNewFlags && StarCribRoomManager.Instance.HasNewItems((FurnitureMajorCategory)i));
		}
	}

	void Update() {
		// The quest flag is re-evaluated each frame only while it is shown; WatchForClose runs on
		// every frame the object is active.
		if(questFlag != null && questFlag.activeSelf) {
			RefreshQuestFlag();
		}
		WatchForClose();
	}

	public bool LoadCategory(FurnitureMajorCategory majorCategory) {
		curMajorCategory = majorCategory;
		MoveMajorSelectionToObject(MajorCategories[(int)curMajorCategory]);
		selectedContext = null;
		if(buyButton != null) {
			buyButton.interactable = false;
		}

		datas.Clear();
		foreach(var curData in StarCribRoomManager.Instance.AllStoreData) {
			// Skips other categories, and hidden store entries unless the player has at least one
			// of them stored.
			if(curData.category != majorCategory || (!curData.visible && StarPlayerInfo.Instance.GetStoredFurnitureQuantity(curData.name) == 0)) {
				continue;
			}

			CribCardContext curContext = new CribCardContext();
			CribShopCardData cardData = new CribShopCardData();
			cardData.asset_name = curData.name;
			cardData.storeData = curData;
			cardData.price_1 = curData.price_1;
			cardData.price_2 = curData.price_2;
			cardData.currency_type_1 = curData.currency_type_1;
			cardData.currency_type_2 = curData.currency_type_2;

			curContext.shopController = this;
			curContext.cardData = cardData;
			curContext.Selected = false;
			curContext.LockedText = "LEVEL " + curData.unlockLevel;
			curContext.Sponsored = curData.featured;
			curContext.Mission = false;
			curContext.Icon = ShopCardController.IconInfo.FromFurniturePrefabName(curData.name);
			if(StarPlayerInfo.Exists) {
				curContext.OwnedQuantity = StarPlayerInfo.Instance.GetStoredFurnitureQuantity(curData.name);
				// Example: at player level 5, an item with unlockLevel 8 and none owned is locked
				// and labelled "LEVEL 8"; owning one unlocks it whatever the level.
				curContext.Locked = StarPlayerInfo.Instance.m_CurLevel < curData.unlockLevel && curContext.OwnedQuantity == 0;
				curContext.HidePriceIfOwned = true;
				// Only unlocked items the store record has not seen are flagged new; their ids are
				// queued so that closing marks them seen.
				curContext.NewItem = allowNewFlags && !curContext.Locked && !StarPlayerInfo.Instance.Store.HasSeenCribItem(curContext.CribData.storeData.itemId);
			}
			if(curContext.NewItem) {
				viewedItemIds.Add(curData.itemId);
			}
			curContext.clickAction = OnCardPressed;
			datas.Add(curContext);
		}

		// OrderBy is stable, so items with the same unlock level keep their AllStoreData order.
		datas = datas.OrderBy(d => d.CribData.storeData.unlockLevel).ToList();

		// Runs after the list is rebuilt, because it looks the quest item up in datas.
		RefreshQuestFlag();
		if(scrollList != null) {
			scrollList.SetData(datas.ToArray(), true);
		}
		return true;
	}

	private void MarkAllAsViewed() {
		if(!StarPlayerInfo.Exists) {
			return;
		}
		foreach(var data in StarCribRoomManager.Instance.AllStoreData) {
			int owned = StarPlayerInfo.Instance.GetStoredFurnitureQuantity(data.name);
			if(!data.visible && owned == 0) {
				continue;
			}
			bool locked = StarPlayerInfo.Instance.m_CurLevel < data.unlockLevel && owned == 0;
			if(allowNewFlags && !locked && !StarPlayerInfo.Instance.Store.HasSeenCribItem(data.itemId)) {
				viewedItemIds.Add(data.itemId);
			}
		}
	}

	private void OnCardPressed(ShopCardController.Context context) {
		if(context.Locked) {
			return;
		}
		scrollList.SelectData(context);
		selectedContext = context as CribCardContext;
		if(buyButton != null) {
			buyButton.interactable = selectedContext != null;
		}
		CardSelectionEventData data = new CardSelectionEventData();
		data.slotName = "default";
		data.sender = context.controller.gameObject;
		OnSelected.Invoke(data);
		// Selecting a card spawns its item on the grid at once, and PlacementStarted hides the
		// shop.
		StartPlacingObject();
	}

	public void StartPlacingObject() {
		if(selectedContext != null) {
			CribShopCardData cardData = selectedContext.cardData as CribShopCardData;
			StartPlacingObject(
				cardData.storeData.name,
				cardData.currency_type_1,
				cardData.price_1,
				cardData.storeData.gridItemUIYOffset
			);
		}
	}

	/// <summary>
	/// PlacementStarted runs even without a grid input, so the shop still hides.
	/// </summary>
	public void StartPlacingObject(string itemName, string currencyType, int currencyPrice, float gridItemUIYOffset = 0) {
		if(placementGridInput != null) {
			placementGridInput.SpawnItemForPlacement(itemName, currencyType, currencyPrice, gridItemUIYOffset);
		}
		PlacementStarted();
	}

	public void Show(bool show) {
		// The showing guard stops the same object being pushed onto the back-key stack twice;
		// showing also ends rearrange mode and clears the previous selection.
		if(show && !showing) {
			if(rearrangeModeActive) {
				EndRearrangeMode();
			}
			scrollList.SelectData(null);
			RefreshQuestFlag();
			showing = true;
			OnShow.Invoke();
			BackKeyManager.Instance.AddToStack(gameObject);
		} else if(!show && showing) {
			showing = false;
			OnHide.Invoke();
			BackKeyManager.Instance.RemoveFromStack(gameObject);
		}
	}

	/// <summary>
	/// Callback for the lock request raised in Open; a refusal leaves the shop closed.
	/// </summary>
	public void OnLockCribResult(bool success) {
		if(success) {
			if(ChatWrapper.Instance != null) {
				ChatWrapper.Instance.LockCribForCribShop(this);
			}
			Open();
		}
	}

	public void Open() {
		// A second Open while already open only re-shows the panel and skips locking, HUD capture
		// and reload.
		if(IsOpen) {
			Show(true);
			return;
		}

		if(ChatWrapper.Instance != null) {
			// When the player must confirm, a lock request is raised and Open stops here; it
			// continues through OnLockCribResult.
			if(ChatWrapper.Instance.ShouldNotifyPlayerCribShopStopsChat()) {
				ChatAdminPanelController.LockCribRequestUserData data = new ChatAdminPanelController.LockCribRequestUserData ();
				data.onRequestResult = OnLockCribResult;
				data.bodyText = "To decorate your crib will require locking it. Locking will kick out any players visiting this crib. Is this ok?";
				gtGameManager.instance.EventHandler.Raise(new gtEvent (EChat_Type.LockCrib, data));
				return;
			} else {
				if(!StarPlayerInfo.Instance.IsCribLocked(StarChatManager.Instance.CurrentCribRoomID)) {
					ChatWrapper.Instance.LockCribForCribShop(this);
				}
				ChatWrapper.Instance.OnCribStoreOpened(this);
			}
		}

		IsOpen = true;
		Init();

		int questItemId = gtVariableTable.GetValue("notification_quest_furniture");
		// A quest furniture id above zero turns off every new-item flag while the shop is open.
		allowNewFlags = questItemId <= 0;
		RefreshNewFlags();

		gameObject.SetActive(true);
		canvasGroup.interactable = true;
		foreach(GameObject go in ObjectsToDisableDuringShop) {
			if(go != null) {
				go.SetActive(false);
			}
		}

		if(Hud != null) {
			previousHudState.Clear();
			// The HUD is saved before any element changes, so the restore brings back the state
			// from before the shop opened.
			for(int i = 0; i < HudElementCount; i++) {
				previousHudState.Add(Hud.GetHudElementVisibleAndEnabledState((HudElements)i));
			}
			Hud.SetHudElementVisibleState(true, HudElements.Cash, false);
			Hud.SetHudElementVisibleState(true, HudElements.Crowns, false);
			Hud.SetHudElementVisibleState(true, HudElements.Energy, false);
			Hud.SetHudElementVisibleState(false, HudElements.Fans, false);
			Hud.SetHudElementVisibleState(false, HudElements.Sales, false);
			Hud.SetHudElementVisibleState(false, HudElements.Travel, false);
			Hud.SetHudElementVisibleState(false, HudElements.Clothing, false);
			Hud.SetHudElementVisibleState(false, HudElements.Crib, false);
			Hud.SetHudElementVisibleState(false, HudElements.BeatbookBtn, false);
			Hud.SetHudElementVisibleState(false, HudElements.QuickChat, false);
		}

		LoadCategory(curMajorCategory);
		Show(true);
		gtGameManager.instance.EventHandler.RaiseEvent(EOverlayMenu.Opened);
		// Start time for the open duration sent to analytics in Close.
		timeCribEditorOpened = Time.realtimeSinceStartup;
		OnOpen.Invoke();
	}

	public void Close() {
		if(!IsOpen) {
			return;
		}

		IsOpen = false;
		// Collects unseen, unlocked items across every category, not only the loaded one, so
		// MarkViewed can then write them and clear the set; in the other order the set would stay
		// unwritten until a later close.
		MarkAllAsViewed();
		MarkViewed();
		foreach(GameObject go in ObjectsToDisableDuringShop) {
			if(go != null) {
				go.SetActive(true);
			}
		}
		if(rearrangeModeActive) {
			EndRearrangeMode();
		}
		if(scrollList != null) {
			scrollList.DeactivateAllCells();
		}
		selectedContext = null;

		if (StarCribRoomManager.Instance != null) {
			StarCribRoomManager.Instance.HandleCribShopClosed();
		}
		Show(false);
		gtGameManager.instance.EventHandler.RaiseEvent(EOverlayMenu.Closed);
		OnClose.Invoke();

		StarCribRoomManager.Instance.SaveRoomsToServer();

		float timeCribEditorOpen = Time.realtimeSinceStartup - timeCribEditorOpened;
		string sceneName = Application.loadedLevelName;
		StarAnalyticsEvents.CribCustomizationEvent(sceneName, StarCribRoomManager.Instance.CurrentRoomItemNames(), timeCribEditorOpen);
	}

	private void WatchForClose() {
		// Closed means every animator is past the end of its "closed" state on layer 0 and not in
		// a transition; an empty list counts as closed, because TrueForAll returns true for it.
		bool isClosed = animators.TrueForAll(
			(Animator a) => {
				AnimatorStateInfo stateInfo = a.GetCurrentAnimatorStateInfo(0);
				return !a.IsInTransition(0) && stateInfo.normalizedTime > 1 && stateInfo.IsName("closed");
			}
		);

		if(isClosed) {
			gameObject.SetActive(false);
			if(Hud != null) {
				for(int i = 0; i < HudElementCount; i++) {
					Hud.SetHudElementVisibleState(previousHudState[i].IsVisible, (HudElements)i, true);
				}
				previousHudState.Clear();
				OnFinalClose.Invoke();
			}
		}
	}

	public void PlacementStarted() {
		Show(false);
		OnItemPlacementStart.Invoke();
	}

	/// <summary>
	/// Saves, re-shows the shop, and reloads the card's owned count from storage; an item outside
	/// the loaded category has no card and is skipped.
	/// </summary>
	public void ItemPlaced(string itemName) {
		StarCribRoomManager.Instance.SaveRoomsToServer();
		Show(true);
		OnItemPlaced.Invoke();
		CribCardContext curContext = GetContextByItemName(itemName);
		if(curContext != null) {
			curContext.OwnedQuantity = StarPlayerInfo.Instance.GetStoredFurnitureQuantity(itemName);
		}
	}

	public void ItemStored(string itemName) {
		StarCribRoomManager.Instance.SaveRoomsToServer();
		CribCardContext curContext = GetContextByItemName(itemName);
		if(curContext != null) {
			curContext.OwnedQuantity = StarPlayerInfo.Instance.GetStoredFurnitureQuantity(itemName);
		}
	}

	public void PlacementCancel() {
		Show(true);
		OnPlacementCancel.Invoke();
	}

	public void BeginRearrangeMode() {
		rearrangeModeActive = true;
		Show(false);
		OnBeginRearrangeMode.Invoke();
	}

	public void EndRearrangeMode() {
		rearrangeModeActive = false;
		Show(true);
		// Rebuilds the cards so owned counts and locks reflect changes made while rearranging.
		LoadCategory(curMajorCategory);
		OnEndRearrangeMode.Invoke();
	}

	public void SwitchToClothingShop() {
		OnSwitchToClothingShop.Invoke();
	}

	public void OnRearrangeButtonClick() {
		if(rearrangeModeActive) {
			EndRearrangeMode();
		} else {
			BeginRearrangeMode();
		}
	}

	public void OnHouseButtonClick() {
		if(rearrangeModeActive) {
			EndRearrangeMode();
		} else if(!showing) {
			Show(true);
		}
	}

	private CribCardContext GetContextByItemName(string itemName) {
		return datas.Find((CribCardContext d) => { return d.CribData.storeData.name == itemName; });
	}

	private CribCardContext GetContextByItemId(int itemId) {
		return datas.Find((CribCardContext d) => { return d.CribData.storeData.itemId == itemId; });
	}

	public UnityEvent OnItemPlacementStart;
	public UnityEvent OnItemPlaced;
	public UnityEvent OnPlacementCancel;
	public UnityEvent OnBeginRearrangeMode;
	public UnityEvent OnEndRearrangeMode;
	public UnityEvent OnSwitchToClothingShop;

	private struct HudStatePair {
		public HudElements element;
		public bool state;
		public HudStatePair(HudElements element, bool state) {
			this.element = element;
			this.state = state;
		}
	}

	private float timeCribEditorOpened = -1;

	/// <summary>
	/// The quest counts as active only in edit mode with a furniture id above zero. A card marked
	/// earlier is cleared when the quest ends or its id changes, and the card matching the current
	/// id, if it is in the loaded category, gets Mission set to match.
	/// </summary>
	private void RefreshQuestFlag() {
		if(questFlag != null) {
			int requiredItemId = gtVariableTable.GetValue("notification_quest_furniture");
			bool questActive = StarCribRoomManager.Instance.EditMode && requiredItemId > 0;
			questFlag.SetActive(questActive);

			if(questContext != null) {
				if(!questActive || questContext.CribData.storeData.itemId != requiredItemId) {
					questContext.Mission = false;
					questContext = null;
				}
			}
			questContext = GetContextByItemId(requiredItemId);
			// Comparing first avoids a redraw when the mission state has not changed.
			if(questContext != null && questContext.Mission != questActive) {
				questContext.Mission = questActive;
			}
		}
	}
}
