/*
 * Draws one shop card inside a scroll list that reuses its cells. A Context holds the card's data
 * and flags; each setter redraws the bound cell, and SetData binds a context to a cell so later
 * changes appear on screen. Refresh turns the flags into icons, quantity text and price text, and
 * starts an icon load from an asset bundle or, if there is none, from Resources. A version counter
 * lets a cell that is reused or deactivated drop loads begun for its earlier data. IconInfo builds
 * the bundle and resource names for furniture and clothing icons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopCardController : StarScrollListUIEntry {

	public Button ClickButton;
	public Button BuyButton;
	public GameObject SelectedBorder;
	public GameObject LockedIcon;
	public Image LockedIconImage;
	public Text LockedText;
	public GameObject SponsoredIcon;
	public GameObject MissionIcon;
	public GameObject NewIcon;
	public GameObject RemovableIcon;
	public Image Icon;
	public Text QuantityText;
	public GameObject QuantityPanel;
	public Text PriceText;
	public GameObject PricePanel;
	public bool HidePricePanelIfFree;
	public bool HidePricePanelIfLocked;

	public GameObject IconSC;
	public GameObject IconHC;
	public Image IconBG;
	public Color IconBGSelectedColor;
	public GameObject colorIcons;
	public HudCurrencyView.StringEvent OnColorSlot;

	/// <summary>
	/// With no bound cell, a setter changes only its field, and the display catches up when SetData
	/// binds the context.
	/// </summary>
	public class Context : StarScrollListUI.ISelectableData {
		public ShopCardController controller;
		public ShopController shopController;
		public System.Action<Context> clickAction;
		public System.Action<Context> buyAction;

		public ShopController.CardData cardData = new ShopController.CardData();

		private bool selected;
		private bool highlighted;
		private bool hidePriceIfOwned;
		private bool locked;
		private bool sponsored;
		private bool removable;
		private bool mission;
		private bool newItem;
		private string lockedText = string.Empty;
		int quantity;
		int ownedQuantity;
		IconInfo icon;
		string colorSlot;

		public bool Selected {
			get {
				return selected;
			}
			set {
				selected = value;
				// A change of selection redraws only the selection border, not the whole card.
				if(controller != null) {
					controller.RefreshSelected();
				}
			}
		}

		public bool Highlighted {
			get {
				return highlighted;
			}
			set {
				highlighted = value;
				if(controller != null) {
					controller.RefreshSelected();
				}
			}
		}

		public bool HidePriceIfOwned {
			get {
				return hidePriceIfOwned;
			}
			set {
				hidePriceIfOwned = value;
				Refresh();
			}
		}

		public bool Locked {
			get {
				return locked;
			}
			set {
				locked = value;
				Refresh();
			}
		}

		public string LockedText {
			get {
				return lockedText;
			}
			set {
				lockedText = value;
				Refresh();
			}
		}

		public bool Sponsored {
			get {
				return sponsored;
			}
			set {
				sponsored = value;
				Refresh();
			}
		}

		public bool Removable {
			get {
				return removable;
			}
			set {
				removable = value;
				Refresh();
			}
		}

		public bool Mission {
			get {
				return mission;
			}
			set {
				mission = value;
				Refresh();
			}
		}

		public bool NewItem {
			get {
				return newItem;
			}
			set {
				newItem = value;
				Refresh();
			}
		}

		public int Quantity {
			get {
				return quantity;
			}
			set {
				quantity = value;
				Refresh();
			}
		}

		public int OwnedQuantity {
			get {
				return ownedQuantity;
			}
			set {
				ownedQuantity = value;
				Refresh();
			}
		}

        public IconInfo Icon {
			get {
				return icon;
			}
			set {
				icon = value;
				Refresh();
			}
        }

		public string ColorSlot {
			get {
				return colorSlot;
			}
			set {
				colorSlot = value;
				Refresh();
			}
		}

		/// <summary>
		/// Setting this does not redraw the card, so set it before ColorSlot for the redraw to use
		/// it.
		/// </summary>
		public Color ColorSlotColor {
			get;
			set;
		}

		public virtual void Refresh() {
			if(controller != null) {
				controller.Refresh();
			}
		}
		/// <summary>
		/// Hook called after a cell has been bound to this context and drawn.
		/// </summary>
		public virtual void OnSetData() { }
	}

	public class IconInfo {
		public string IconPath;
		public string BundleName;
		public string BundleIconName;

		/// <summary>
		/// Example: path "Icons/shirt_red" gives BundleIconName "shirt_red" and, on a device that
		/// is not 2x, bundle "shirt_red_icon.1x".
		/// </summary>
		public static IconInfo FromClothingPath(string path) {
			IconInfo info = new IconInfo();
			info.IconPath = path;
			info.BundleIconName = System.IO.Path.GetFileName(path);
			info.BundleName = (info.BundleIconName + "_icon" + (gtHelpers.GetIs2xDevice() ? ".2x" : ".1x")).ToLower();
			return info;
		}

		/// <summary>
		/// Example: prefab "Sofa" on a 2x device gives bundle "sofa_icon.2x" and resource path
		/// "Furniture/Icons/2X/Sofa"; only the bundle name is lowercased.
		/// </summary>
		public static IconInfo FromFurniturePrefabName(string prefabName) {
			bool is2xDevice = gtHelpers.GetIs2xDevice();
			IconInfo info = new IconInfo();

			info.BundleIconName = prefabName;
			info.BundleName = (info.BundleIconName + "_icon" + (is2xDevice ? ".2x" : ".1x")).ToLower();
			info.IconPath = "Furniture/Icons/" + (is2xDevice ? "2X" : "1X") + "/" + prefabName;

            return info;
		}
	}

	Context context;
	Sprite loadedSprite;
	/// <summary>
	/// Raised by each load and each deactivation; a load whose version no longer matches throws its
	/// sprite away.
	/// </summary>
	int iconLoadVersion;
	Color startingIconBGColor;
	string freeText = "FREE";
	string currencyDenomination = "$";

	void Awake() {

		if(ClickButton != null) {
			ClickButton.onClick.AddListener(OnClick);
		}

		if(BuyButton != null) {
			BuyButton.onClick.AddListener(OnBuyClick);
		}

		if(IconBG != null) {
			// Saved so that a card that stops being highlighted returns to its original
			// background.
			startingIconBGColor = IconBG.color;
		}
	}

	void OnDestroy() {
		Button button = GetComponent<Button>();
		if(button != null) {
			button.onClick.RemoveListener(OnClick);
		}
	}

	private void Refresh() {
		RefreshSelected();

		Safe.SetActive(LockedIcon, context.Locked);
		Safe.SetText(LockedText, context.LockedText);
		Safe.SetActive(SponsoredIcon, context.Sponsored);
		Safe.SetActive(RemovableIcon, context.Removable);
		Safe.SetActive(MissionIcon, context.Mission);
		Safe.SetActive(NewIcon, context.NewItem);

		if(QuantityText != null) {
			// Example: 3 owned shows "x3"; none owned with Quantity 1 hides the panel.
			if(context.OwnedQuantity > 0) {
				Safe.SetActive(QuantityPanel, true);
				QuantityText.text = "x" + context.OwnedQuantity;
			} else {
				Safe.SetActive(QuantityPanel, context.Quantity > 1);
				QuantityText.text = context.Quantity + "";
			}
		}

		if(PriceText != null) {
			PriceText.enabled = true;
			// A paid item hides its price once owned if HidePriceIfOwned is set; a free item
			// either hides the panel or shows the free label.
			if(context.cardData.price_1 > 0) {
				if(context.HidePriceIfOwned && context.OwnedQuantity > 0) {
					Safe.SetActive(PricePanel, false);
					Safe.SetActive(BuyButton, false);
				} else {
					if(HidePricePanelIfLocked && context.Locked) {
						PricePanel.SetActive(false);
					} else {
						PricePanel.SetActive(true);
					}

					PriceText.text = context.cardData.price_1 + "";
					// The buy button appears only for a highlighted card that has a buy action.
					Safe.SetActive(BuyButton, context.buyAction != null && context.Highlighted);
				}
			} else if(HidePricePanelIfFree) {
				PricePanel.SetActive(false);
				Safe.SetActive(BuyButton, false);
			} else {
				Safe.SetActive(PricePanel, true);
				Safe.SetActive(BuyButton, false);
				PriceText.text = freeText;
			}
		}

		bool costsMoney = context.cardData.price_1 > 0;
		// Currency icons appear only for a paid item whose currency is "cash" or "prem".
		Safe.SetActive(IconSC, costsMoney && context.cardData.currency_type_1 == "cash");
		Safe.SetActive(IconHC, costsMoney && context.cardData.currency_type_1 == "prem");

		// A load starts only when there is no sprite, so redraws after a load do not fetch the
		// icon again; UnloadIcon clears the sprite, and the next Refresh then loads it again.
		if(Icon.sprite == null) {
			StartCoroutine(LoadIcon(context.Icon));
		}

		if(IconBG != null) {
			IconBG.color = context.Highlighted ? IconBGSelectedColor : startingIconBGColor;
		}

		// A colour slot replaces the icon with a tinted background and passes the slot name to
		// listeners.
		if(!string.IsNullOrEmpty(context.ColorSlot)) {
			colorIcons.SetActive(!string.IsNullOrEmpty(context.ColorSlot));
			IconBG.color = context.ColorSlotColor;
            Icon.enabled = false;
			OnColorSlot.Invoke(context.ColorSlot);
		} else {
			Safe.SetActive(colorIcons, false);
			Icon.enabled = true;
		}

		gameObject.name = context.cardData.asset_name + "_btn";
	}

	private void RefreshSelected() {
		Safe.SetActive(SelectedBorder, context.Selected);
	}

	public override void OnEntryDeativated() {
		// Raising the version makes any load still in progress stop before it assigns a sprite.
		iconLoadVersion++;
		UnloadIcon();
	}

	public override void SetData(object data) {
		// The old context is unbound only if it still points to this cell, so a context already
		// bound to another cell keeps that link.
		if(context != null && context.controller == this) {
			context.controller = null;
		}

		context = data as Context;
		if(context == null) {
			return;
		}

		context.controller = this;
		Refresh();
		context.OnSetData();
	}

	private System.Collections.IEnumerator LoadIcon(IconInfo iconInfo) {
		if(Icon == null || iconInfo == null) {
			yield break;
		}

		// Unloads the current sprite before fetching, so the cell never shows the icon of its
		// earlier data.
		int version = ++iconLoadVersion;
		UnloadIcon();
		Sprite newSprite = null;

		if(StarAssetBundleManager.Instance.DoesAssetBundleExist(iconInfo.BundleName)) {
			yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(iconInfo.BundleName, false));
			if(StarAssetBundleManager.Instance.IsAssetBundleLoaded(iconInfo.BundleName)) {
				newSprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(iconInfo.BundleName, iconInfo.BundleIconName);
			}
			// The bundle is unloaded with false, so the sprite already loaded from it stays
			// usable.
			StarAssetBundleManager.Instance.unloadAssetBundle(iconInfo.BundleName, false);
		} else {
			newSprite = Resources.Load<Sprite>(iconInfo.IconPath);
		}

		// A newer load or a deactivation has replaced this one.
		if(version != iconLoadVersion) {
			yield break;
		}

		// When no sprite is found, the asset name is shown in the locked label, centred
		// vertically, in place of the icon.
		if(newSprite == null) {
			Safe.SetText(LockedText, context.cardData.asset_name);
			LockedText.rectTransform.anchoredPosition = new Vector2(LockedText.rectTransform.anchoredPosition.x, 0);
			Safe.SetActive(LockedIconImage, false);
			Safe.SetActive(LockedIcon, true);
			yield break;
		}

		Icon.enabled = true;
		Icon.sprite = newSprite;
		this.loadedSprite = newSprite;
		if(Icon.sprite == null) {
			Safe.SetActive(LockedIcon, true);
		}
	}

	private void UnloadIcon() {
		if(Icon != null) {
			Icon.sprite = null;
		}
		if(loadedSprite != null) {
			// Frees both the texture and the sprite that this cell loaded.
			Resources.UnloadAsset(loadedSprite.texture);
			Resources.UnloadAsset(loadedSprite);
			loadedSprite = null;
		}
	}

	public void OnClick() {
		// Clicks do nothing unless the context has both a shop controller and an action.
		if(context.shopController != null && context.clickAction != null) {
			context.clickAction(context);
		}
	}

	public void OnBuyClick() {
		if(context.shopController != null && context.buyAction != null) {
			context.buyAction(context);
		}
	}

	public static IconInfo GetFurnitureIconInfo(string itemName) {
		// Matches itemName against each item id as text, and returns null when no store entry
		// matches.
		CribStoreData data = StarCribRoomManager.Instance.AllStoreData.FirstOrDefault(c => c.itemId.ToString() == itemName);
		if(data != null) {
			return IconInfo.FromFurniturePrefabName(data.name);
		}
		return null;
	}

	public static IconInfo GetClothesThumbnailName(string itemName) {
		string path = StarPlayerInfo.Instance.storeData.GetThumbnailForCustomization(itemName);
		return IconInfo.FromClothingPath(path);
	}
}
public class ShopColorSwatch {
	public Image color;
	public Button button;
}
