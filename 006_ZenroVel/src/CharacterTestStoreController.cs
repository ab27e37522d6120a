using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Test and editor variant of the clothing shop: every card is free, there is no buy button, and
/// the last pressed card is recorded for prefab creation.
/// </summary>
public class CharacterTestStoreController : ClothingShopController
{
	public bool showAllItems;
	public CharacterTestEditorMode mode;
	public StarDisplayCharacterSpawner.SpawnableCharacters characterToEdit;
	public ClothingSource dataSource;
	public StarSpineCharacterInfo charInfo;
	public CustomizationData customizationData;
	public TestOpacityController opacityController;

	//These are here so that we can make prefabs later
	public string currentAssetName;
	public string currentCustomization;
	public string currentSlot;

	protected override void Init()
	{
		customizationImages = new Dictionary<string, List<string>>();

		storeAtlas = pellaNo.Manager.AtlasManager.GetAtlasByName( "store" );

		opacityController = FindObjectOfType<TestOpacityController>();
		//Hide fake characters for editor until we are done with this
		var sceneObjects = FindObjectsOfType<GameObject>();
		// Only root objects are hidden; children disappear from the hierarchy with them, so this
		// controller and its parent are made visible again right after.
		foreach (var obj in sceneObjects.Where(o => o.transform.parent == null))
		{
			obj.hideFlags = HideFlags.HideInHierarchy;
		}
		gameObject.hideFlags = HideFlags.None;
		// Assumes the controller has a parent; a root placement throws here.
		gameObject.transform.parent.hideFlags = HideFlags.None;

		//if we have a character info attatched to the controller, we want to prioritize it.
		// this controller is used both for editor pipeline, for generating UI, and 
		// we want both to be possible
		if (charInfo != null)
		{
			clothesDataModel = new ClothingStoreDataModel(charInfo);
		}
		else
		{
			// Without a character info, only the Girl choice selects the girl data; every other
			// spawnable character gets the non-girl data.
			clothesDataModel = new ClothingStoreDataModel(characterToEdit == StarDisplayCharacterSpawner.SpawnableCharacters.Girl);
		}
		// NOTE!!! we use the store's account_asset_data table to drive learned_date... 
		//				not the test character data this controller uses to spawn things
		// this is intentional until further notice
		AllCardData = clothesDataModel.GetStoreItems(getUnavailable: true).ToList();

		colorDataModel = new ColorStoreDataModel(StarPlayerInfo.Instance.DefinedColors, false);

		// The price is zeroed on the shared card objects, so every later use of AllCardData in
		// this controller sees them as free.
		foreach (ClothingStoreDataModel.ClothingCardData c in AllCardData)
		{
			// cost 0 so that "Buy" versin of UI is inaccessable
			c.price_1 = 0;
		}

		colorScrollList.transform.parent.gameObject.SetActive(false);

		IsCustomizingGirl = true;
		currentPlayerCustomizations = new pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization>();

		// NOTE, this might change in testing pipeline
		charController = charSpawner.Spawn(characterToEdit, string.Empty);

		if (mode == CharacterTestEditorMode.CharacterSetup)
		{
			// Clearing the default animation and including swaps keeps the setup pose still while
			// swaps are applied.
			charController.GetFrontSpine().defaultAnimationName = string.Empty;
			charController.GetBackSpine().defaultAnimationName = string.Empty;
			charController.GetFrontSpine().IncludeSwaps = true;
			charController.GetBackSpine().IncludeSwaps = true;
		}

		Open(null);
	}

	public override void Open( object userObj )
	{
		objectSelectUI.SetActive(true);
		selectedCardDatas.Clear();

		SelectCardsBasedOnCurrentCustomizations();
		StartCoroutine(DelayedCharacterUpdate());

		LoadCategory(ClothingMajorCategory.Shirts);
		OnOpen.Invoke();
	}

	protected override void UpdateBuyButtonText()
	{
		//Do nothing
	}

	public override void UpdateCustomizations( pellaNo.Collections.gtHashTable<StarPlayerInfo.Customization> customizations )
	{
		//After customizations are loaded, before they are applied, completely overwrite the appropriate ones with the toggle settings for opacity
		//This is a giant override we can't avoid with how the SetCustomizations work. We need to set each one individually
		foreach (int cKey in customizations.Keys)
		{
			StarPlayerInfo.Customization customization = customizations[cKey];
			if (opacityController != null)
			{
				// Only the "clothes" color follows the clothes toggle; every other color name
				// follows the skin toggle.
				if (customization.colorName == "clothes" && opacityController.ClothesTransparent)
				{
					customization.opacity = opacityController.TransparentLevel;
				}
				else if (customization.colorName == "clothes" && !opacityController.ClothesTransparent)
				{
					customization.opacity = opacityController.OpaqueLevel;
				}
				else if (customization.colorName != "clothes" && opacityController.SkinTransparent)
				{
					customization.opacity = opacityController.TransparentLevel;
				}
				else if (customization.colorName != "clothes" && !opacityController.SkinTransparent)
				{
					customization.opacity = opacityController.OpaqueLevel;
				}
			}
		}
		base.UpdateCustomizations(customizations);
	}

	protected override void OnCardPressed(ShopCardController.Context context)
	{
		HandleExclusions(context);
		ValidateMandatories();
		EquipSelectedCards();
		somethingWasChanged = true;

		ClothingStoreDataModel.ClothingCardData currentClothingData = context.cardData as ClothingStoreDataModel.ClothingCardData;
		if (currentClothingData != null)
		{
			LoadColorCategory(currentClothingData);
		}

		// Reads currentClothingData without the null check used above, so a non-clothing card
		// throws here.
		currentAssetName = currentClothingData.asset_name;
		currentCustomization = currentClothingData.customizationName;
		currentSlot = currentClothingData.asset_slot_name;

		if (mode != CharacterTestEditorMode.CharacterSetup)
		{
			// A deselect passes an empty name so no equip animation plays.
			AttemptPlayAnimation(context.Selected ? currentClothingData.equipAnim : string.Empty);
		}
		ZoomToCharacterRegion(context.cardData.asset_subcategory);
	}

	protected override void LoadColorCategory( ClothingStoreDataModel.ClothingCardData cData )
	{
		//Special case - we want to edit the clothes one always. its weird. but necessary
		bool clothesSpecialCase = cData.color_type == "clothes" && dataSource == ClothingSource.CharacterData;
		if (StarPlayerInfo.Instance.DefinedColors.CompiledCharacterColorFamilyNameExists(cData.color_type) || clothesSpecialCase)
		{
			colorScrollList.transform.parent.gameObject.SetActive(true);
			Color[] colors = StarPlayerInfo.Instance.DefinedColors.GetCompiledFamilyColorsByName(cData.color_type);
			List<ColorSwatchCardContext> colorContexts = colors.Select((Color c, int index) =>
			{
				return new ColorSwatchCardContext()
				{
					cardData = new ColorStoreDataModel.ShopColorSwatchData()
					{
						color  = c,
						index = index,
						colorType = cData.color_type,
					},
					shopController = this,
					clickAction = OnTestColorCardPressed
				};
			}).ToList();

			colorScrollList.SetData(colorContexts.ToArray(), true);
			colorCardContexts = colorContexts;

			//Enable roots buttons for color types ending in 2. we only customize roots
			//right now
			if (cData.color_type.EndsWith("2"))
			{
				RootsButtonsParent.SetActive(true);

				//Always set the active color type to roots, jank jank jank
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
			colorScrollList.transform.parent.gameObject.SetActive(false);
		}
	}

	protected void OnTestColorCardPressed(ShopCardController.Context context)
	{
		ColorStoreDataModel.ShopColorSwatchData cardData = context.cardData as ColorStoreDataModel.ShopColorSwatchData;
		if (cardData == null)
		{
			return;
		}

		currentSelectedColorData = cardData;

		// Stopping the velocity of the swipe menu here because the tweens stopping it seem jittery on slow devices
		colorScrollList.scrollRect.velocity = Vector2.zero;

		// Deselect all other cards and select this one
		foreach (ColorSwatchCardContext cc in colorCardContexts)
		{
			cc.Selected = false;
		}
		context.Selected = true;

		// Clears earlier swatches of this color type so only one stays selected per type.
		RemoveColorTypes(cardData.colorType);

		//Color is a special case. We are immediately editting the clothing color value, and then equipping that clothing

		if (cardData.colorType == "clothes")
		{
			if (currentSelectedClothingData != null)
				currentSelectedClothingData.color_index = currentSelectedColorData.index;
		}
		else
		{
			AddCard(context.cardData);
		}
		EquipSelectedCards();

		// Setup the color buy call to action panel values
		if (cardData.price_1 > 0)
		{
			SetBuyColorPanel(context);
			ColorBuyCurrencyText.text = cardData.price_1.ToString();
			ColorBuyCurrencyTypeSet.Invoke(cardData.currency_type_1);
		}
		else
		{
			ColorBuyObject.gameObject.SetActive(false);
		}

	}

	public override bool LoadCategory( ClothingMajorCategory majorCategory )
	{
		colorScrollList.transform.parent.gameObject.SetActive(false);

		// Cache the category last selected
		curMajorCategory = majorCategory;
		MoveMajorSelectionToObject(MajorCategories[(int)curMajorCategory]);

		// Query the embedded cards and sort the cards into visible and invisible
		cardContexts.Clear();
		foreach (ClothingStoreDataModel.ClothingCardData cData in AllCardData)
		{
			// Category match ignores case, so "shirts" and "Shirts" both list under Shirts.
			if (!string.Equals(cData.asset_category, majorCategory.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
				continue;

			ClothingCardContext item = new ClothingCardContext();
			item.shopController = this;
			item.cardData = cData;
			item.Selected = false;
			// An empty thumbnail marks the card locked, and the asset name is shown as its label.
			item.Locked = (cData.asset_thumbnail == string.Empty);	//cards without thumbnails show no icon (even lock) and adopt the name as hidden label
			item.Sponsored = false;
			item.Mission = false;
			item.Quantity = 1;
			item.Icon = ShopCardController.IconInfo.FromClothingPath(cData.asset_thumbnail);
			item.LockedText = cData.asset_name;

			item.clickAction = OnCardPressed;
			item.buyAction = null;	// No Buy button

			cardContexts.Add(item);
		}

		if (scrollList != null)
		{
			scrollList.SetData(cardContexts.ToArray(), true);
		}

		// Selected card data kept from other categories is marked again on cards in this category.
		var select = cardContexts.Where(c => selectedCardDatas.Contains(c.cardData));
		foreach (ClothingCardContext card in select)
		{
			SelectCard(card);
		}

		return true;
	}

	protected override void SelectCardsBasedOnCurrentCustomizations()
	{
		foreach (ClothingCardContext cardContext in cardContexts)
		{
			cardContext.Selected = false;
		}
		var itemsNotInStore = new List<ClothingStoreDataModel.ClothingCardData>();
		foreach (StarPlayerInfo.Customization customization in currentPlayerCustomizations.Values)
		{
			bool foundInStore = false;
			for (int i = 0; i < AllCardData.Count; i++)
			{
				if (customization.Compare(AllCardData[i]))
				{
					AddCard(AllCardData[i]);
					foundInStore = true;
					break;
				}
			}
			// Color entries and unnamed customizations are never turned into extra cards.
			if (!foundInStore && !customization.customizationName.Contains("color") && !string.IsNullOrEmpty(customization.customizationName))
			{
				// Duplicate check compares against the name plus "-" plus color index, so it only
				// matches if ConvertCustomizationToCard builds card names that way; otherwise the
				// same customization can be added more than once.
				if (!itemsNotInStore.Any(c => c.customizationName == (customization.customizationName + "-" + customization.colorIndex)))
				{
					var dynamicClothing = clothesDataModel.ConvertCustomizationToCard(customization);
					itemsNotInStore.Add(dynamicClothing);
					AddCard(dynamicClothing);
				}
			}
		}
		// Cards not sold in the store are appended to AllCardData permanently, and the category is
		// reloaded so their contexts exist before the selection pass below.
		if (itemsNotInStore.Count > 0)
		{
			foreach (var item in itemsNotInStore)
			{
				AllCardData.Add(item);
			}
			LoadCategory(curMajorCategory);
		}
		// Runs after the possible reload because LoadCategory rebuilds cardContexts, and selecting
		// on the old contexts would not show on the new cards.
		var selected = cardContexts.Where(c => selectedCardDatas.Contains(c.cardData));
		foreach (ClothingCardContext card in selected)
		{
			SelectCard(card);
		}
	}

	public void LoadCustomizationDataIntoCurrentCharacter()
	{
		if (customizationData == null)
		{
			return;
		}
		// The loaded table replaces the current customizations outright, and the selection is
		// cleared so it is rebuilt only from that table.
		currentPlayerCustomizations = customizationData.GetCustomizationTable();
		selectedCardDatas.Clear();
		charController.UpdateCustomizations(currentPlayerCustomizations, false);
		SelectCardsBasedOnCurrentCustomizations();
	}

}
