/*
 * Drives a character-creation scene: it spawns a girl and a guy display character, shows the one
 * matching the saved gender, and fills StarPlayerInfo's customization table with a random outfit
 * and colours drawn from that gender's clothing and colour store data. SetToGirl and SetToGuy
 * switch the shared state (store data model, slot chance list) that RandomizeCharacter and
 * GetValidCustomization read, so a gender must be set before randomizing. Start fixes the starting
 * gender, and a coroutine half a second later either randomizes or re-applies the customizations
 * kept from the clothing store. Finishing leads through a name popup to loading the first level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;

public class StarPlayerCreation : MonoBehaviour
{
	/// <summary>
	/// Scene name handed to TestSceneLoader once a valid name has been entered.
	/// </summary>
	public string firstLevelName;

	/// <summary>
	/// When true, randomization draws only from the store data's starting items and the store opens
	/// in character-customization mode; when false the per-slot pass in RandomizeCharacter adds no
	/// clothing, since GetValidCustomization returns null.
	/// </summary>
	public bool onlyOwnedCustomizations = true;

	/// <summary>
	/// Slot names here are hashed with gtHelpers.Hash and compared against slot keys in
	/// GenerateRandomSlots.
	/// </summary>
	public List<string> excludedSlotsList = new List<string>();

	/// <summary>
	/// Threshold for optional slots without a chance-list entry: a random value above it picks an
	/// item, so 0.5 gives about even odds.
	/// </summary>
	public float defaultSlotChance = 0.5f;

	private GameObject currentCharacter;

	private StarSpineComponent currentSpine;

	public string exportOrder;

	public string exportedCharacter;

	public bool export;

	public GameObject preview;

	public SlotRandomizationChanceList girlSlotChanceList;

	public SlotRandomizationChanceList guySlotChanceList;

	public StarDisplayCharacterSpawner girlSpawner;

	public StarDisplayCharacterSpawner guySpawner;

	private TelrotecDisplayCharacterController girlDisplay;

	private TelrotecDisplayCharacterController boyDisplay;

	/// <summary>
	/// Groups of mutually exclusive slot names built by GenerateRandomSlots, keyed by the hash of
	/// the slot that started each group.
	/// </summary>
	private gtHashTable<List<string>> randomSlotList;

	ClothingStoreDataModel girlClothingStoreData;

	ClothingStoreDataModel guyClothingStoreData;

	/// <summary>
	/// Points at girlClothingStoreData or guyClothingStoreData, as set by SetToGirl or SetToGuy.
	/// </summary>
	ClothingStoreDataModel currentClothingStoreData;

	ColorStoreDataModel colorStoreData;

	SlotRandomizationChanceList currentslotChanceList;

	/// <summary>
	/// Track whether each gender has already been randomized in this scene; CharacterSelected
	/// randomizes a gender only while its flag is false.
	/// </summary>
	bool isBoyInitialized;

	bool isGirlInitialized;

    public Animator boySelectedAnimator;

    public Animator girlSelectedAnimator;

    public DialogPopupsView popupsView;

    public Canvas popupCanvas;


    void Awake()
    {
        DialogPopupsController popupsController = gameObject.AddComponent<DialogPopupsController>();
        popupsController.Initialize(popupsView, null, popupCanvas);

        // wait til on load to start the transition animation for character creation
        if (StarGameManager.Instance.IsTransitionActive())
        {
            // DelayedCharacterUpdate calls RemoveLoadObject under the same IsTransitionActive
            // check after the first outfit is applied.
            StarGameManager.Instance.AddLoadObject("StarPlayerCreation: Awake");
        }       
    }

	void Start()
	{
        // PlayerPrefs persists across sessions, so this event fires only until the key below has
        // been written once.
        if (!PlayerPrefs.HasKey("INITIAL_LOAD_FINISHED"))
        {
            StarAnalyticsEvents.FinishFirstTimeLoadEvent();
        }

        PlayerPrefs.SetInt("INITIAL_LOAD_FINISHED", 1);

        // Each display is spawned only if its spawner is assigned; SetToGirl and SetToGuy then use
        // both displays.
        if (girlSpawner != null)
		{
			girlDisplay = girlSpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Girl, string.Empty);
		}

		if (guySpawner != null)
		{
			boyDisplay = guySpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Guy, string.Empty);
		}

		// The bool argument differs per gender, true for the girl's model and false for the guy's;
		// colours come from StarPlayerInfo.DefinedColors.
		girlClothingStoreData = new ClothingStoreDataModel(true);
		guyClothingStoreData = new ClothingStoreDataModel(false);
		colorStoreData = new ColorStoreDataModel(StarPlayerInfo.Instance.DefinedColors, false);
		StarSpineComponent character;

		if (StarPlayerInfo.Instance.m_isBoy)       
			character = SetToGuy();
		else
			character = SetToGirl();

		// Only the starting gender counts as initialized, so the first switch to the other gender
		// in CharacterSelected randomizes it.
		isGirlInitialized = !StarPlayerInfo.Instance.m_isBoy;
		isBoyInitialized = StarPlayerInfo.Instance.m_isBoy;

        // UpdateSelectedGenderUI takes isGirl, hence the negation of m_isBoy.
        UpdateSelectedGenderUI(!StarPlayerInfo.Instance.m_isBoy);
       
		currentSpine = character;
		currentCharacter = currentSpine.gameObject;

		// The outfit is applied by the coroutine rather than here.
		StartCoroutine(DelayedCharacterUpdate());
	}

	public void OnOptionsButtonClicked()
	{
        if (StarGameManager.Instance != null)
        {
            StarGameManager.Instance.EventHandler.RaiseEvent(TelrotecOptionsMenu.Event.OpenMenu);
        }   
	}

	/// <summary>
	/// Candidates are the distinct slots of the starting store items when onlyOwned is set,
	/// otherwise every spine slot not in excludedSlotsList. Each candidate joins the first existing
	/// group that already contains one of its exclusives, bringing its own exclusives along;
	/// otherwise it starts a new group. Example: "hat" with exclusive "hair_long" starts {hat,
	/// hair_long}; a later "hair_long" listing "hat" finds that group and merges into it.
	/// </summary>
	gtHashTable<List<string>> GenerateRandomSlots(bool onlyOwned)
	{
		// A fresh table replaces the field on each call, so earlier groups are discarded.
		randomSlotList = new gtHashTable<List<string>>();

		var realList = currentCharacter.GetComponent<StarSpineComponent>().slots;
		var list = new gtHashTable<StarSpineComponent.CustomizationSlot>();
		// Lazy query: the names are re-hashed on every Contains call below.
		var excludedSlots = excludedSlotsList.Select(s => gtHelpers.Hash(s));

		if (onlyOwned)
		{
			// In this mode excludedSlotsList is not applied to the candidates themselves, only to
			// the exclusives added to groups.
			var storeData = currentClothingStoreData.GetStarting();       
            var realSlots = storeData.Select(s => gtHelpers.Hash(s.asset_slot_name)).Distinct();

            foreach(int slot in realSlots)
			{
				list.Add(slot, realList[slot]);
			}
		}
		else
		{
			foreach (int slot in realList.Keys)
			{
				if (!excludedSlots.Contains(slot))
				{
					list.Add(slot, realList[slot]);
				}
			}
		}

			foreach (int slot in list.Keys)
			{
				var match = false;
				var key = -1;

				foreach (string exclusive in list[slot].slotInfo.exclusives)
				{
					// "none" ends the exclusive list, so names after it are ignored.
					if (exclusive == "none")
						break;

					foreach (int randomSlot in randomSlotList.Keys)
					{
						if (randomSlotList[randomSlot].Contains(exclusive))
						{
							match = true;
							key = randomSlot;
							break;
						}
					}
					if (match)
						break;
				}

				if (match)
				{
					if (!randomSlotList[key].Contains(list[slot].slotName))
						randomSlotList[key].Add(list[slot].slotName);

					foreach (string ex in list[slot].slotInfo.exclusives)
					{
						if (!randomSlotList[key].Contains(ex))
						{
                        // In owned mode an exclusive is added only if it is itself a candidate
                        // slot; excluded names are skipped in both modes.
                        if (onlyOwned && !list.ContainsKey(gtHelpers.Hash(ex))) continue;
                        if (excludedSlots.Contains(gtHelpers.Hash(ex))) continue;

                        randomSlotList[key].Add(ex);
						}
					}
				}
				else
				{
					randomSlotList.Add(slot, new List<string>());

					randomSlotList[slot].Add(list[slot].slotName);
					foreach (string ex in list[slot].slotInfo.exclusives)
					{
						if (ex == "none")
							break;

                    if (onlyOwned && !list.ContainsKey(gtHelpers.Hash(ex))) continue;
                    if (excludedSlots.Contains(gtHelpers.Hash(ex))) continue;

                    randomSlotList[slot].Add(ex);
					}
				}
			}


		return randomSlotList;

	}
	/// <summary>
	/// Rebuilds m_PlayerCustomizations from scratch in three passes, then pushes it to the spine
	/// via UpdateCharacter. Pass one visits every spine slot in shuffled order and adds a random
	/// starting item unless a slot it lists as exclusive is already set, so whichever of two
	/// exclusive slots comes first wins. Pass two adds a random free colour per entry returned by
	/// the colour store. Pass three, driven by the gender's chance list, fills at most one slot per
	/// required grouping with a free item.
	/// </summary>
	public void RandomizeCharacter()
	{
		StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();

		// Flags StarPlayerInfo to persist the new clothing.
		StarPlayerInfo.Instance.saveClothingData = true;

		var shuffledSlots = new List<StarSpineComponent.CustomizationSlot>();

		foreach (int key in currentSpine.slots.Keys)
		{
			shuffledSlots.Add(currentSpine.slots[key]);
		}

		shuffledSlots.Shuffle();

		//we want to go through each Slot for the current character and randomly assign a customization
		foreach (StarSpineComponent.CustomizationSlot slot in shuffledSlots)
		{
			var key = gtHelpers.Hash(slot.slotName);
			// null leaves the slot empty: it lost its chance roll, has no starting items, or
			// onlyOwnedCustomizations is false.
			var randomCustomization = GetValidCustomization(key, slot.slotName, false, onlyOwnedCustomizations);

			if (randomCustomization != null)
			{
				//THEN WE CHECK TO SEE IF WE HAVE ALREADY SELETED ONE OF THE EXCLUSIVES FOR THIS SLOT
				var hasExclusive = slot.slotInfo.exclusives.Any(s => (IsSlotInCustomizations(gtHelpers.Hash(s))));

				if (!hasExclusive)
				{
					// add the first randomly selected Customization for this Gender to our playerCustomizations for this newly selected Gender
					StarPlayerInfo.Instance.m_PlayerCustomizations.Add(key, randomCustomization);
				}
			}           
		}

		foreach (var color in colorStoreData.GetRandomFreeColorForAllCharacterFamilies())
		{
			var colorIndex = color.index;
			// For example colorType "Hair" gives key "hair_colors", stored under its hash together
			// with the colour's index.
			var colorKey = color.colorType.ToLower() + "_colors";

			StarPlayerInfo.Customization customization = new StarPlayerInfo.Customization(0, colorKey);          

			customization.colorIndex = colorIndex;
			customization.colorName = color.colorType;


			StarPlayerInfo.Instance.m_PlayerCustomizations.Add(gtHelpers.Hash(colorKey), customization);			
		}

		if (currentslotChanceList != null)
		{
			// No copy is made, so the shuffle acts on the chance list asset's own slotWeights.
			List<SlotRandomizationChance> shuffledSlotOptions = currentslotChanceList.slotWeights;

			shuffledSlotOptions.Shuffle();

			List<int> addedGroupingList = new List<int>();
			foreach (var slot in shuffledSlotOptions)
			{
				// Chance entries naming a slot this spine lacks, or whose slot has no exclusives
				// list, are ignored.
				if (!currentSpine.slots.ContainsKey(gtHelpers.Hash(slot.slotName)))
				{
					continue;
				}
				var spineSlotInfo = currentSpine.slots[gtHelpers.Hash(slot.slotName)].slotInfo;


				if (spineSlotInfo.exclusives == null)
				{
					continue;
				}

				var hashedExclusives = spineSlotInfo.exclusives.Select(e => gtHelpers.Hash(e));

				// Only slots tied to a grouping take part in this pass.
				if (slot.requiredGrouping != RequiredGroupings.none)
				{
					var isCurrentlyInTheCustomizations = StarPlayerInfo.Instance.m_PlayerCustomizations.ContainsKey(gtHelpers.Hash(slot.slotName));
					var isInOutSelectionArr = addedGroupingList.Contains(slot.requiredGrouping);
					var hasExclusives = hashedExclusives.Any(IsSlotInCustomizations);


					// Adds an item only if the slot is still empty, its grouping has not been
					// filled in this pass, and none of its exclusives is set; the first slot of a
					// grouping that gets an item claims the grouping.
					if (!isCurrentlyInTheCustomizations && !isInOutSelectionArr && !hasExclusives)
					{
						var randomClothingItem = currentClothingStoreData.GetRandomFreeItem(slot.slotName);

						if (randomClothingItem != null)
						{
							addedGroupingList.Add(slot.requiredGrouping);

							StarPlayerInfo.Instance.m_PlayerCustomizations.Add(gtHelpers.Hash(slot.slotName), randomClothingItem.ToCustomization());
						}
					}
				}
			}
		}


		UpdateCharacter();
	}

	/// <summary>
	/// Keys are slot-name hashes from gtHelpers.Hash; also passed as a method group to Any above.
	/// </summary>
	bool IsSlotInCustomizations(int slotKey)
	{
		return StarPlayerInfo.Instance.m_PlayerCustomizations.ContainsKey(slotKey);
	}

	public static void SetRandomPlayerCustomizations()
	{
	}

	/// <summary>
	/// Picks a random starting item for one slot, or null. Mandatory slots get an item whenever the
	/// slot has starting items. Optional slots roll against a threshold: a configured chance of 0.3
	/// becomes 0.7, so Random.value must exceed 0.7, about 30% of the time; without a config entry
	/// defaultSlotChance is the threshold itself. With onlyOwned false no item is chosen.
	/// </summary>
	StarPlayerInfo.Customization GetValidCustomization(int slotKey, string slot, bool colors, bool onlyOwned)
	{
		if (onlyOwned)
		{
			var spineSlot = currentSpine.slots[slotKey];

			if (spineSlot.slotInfo.isMandatory)
			{
				var inventory = currentClothingStoreData.GetStartingItemsForSlot(slot).ToList();

				if(inventory.Count == 0)
				{
					return null;
				}

				// Range with int arguments excludes the upper bound, so the index is valid for any
				// non-empty list.
				var randomIndex = UnityEngine.Random.Range(0, inventory.Count);
				return inventory[randomIndex].ToCustomization();
			}
			else
			{
				float chance = defaultSlotChance;
				if (currentslotChanceList != null)
				{
                    // Entries are matched by exact slot name.
                    var configInfo = currentslotChanceList.slotWeights.FirstOrDefault(s => s.slotName == slot);
                    chance = (configInfo != null) ? (1f - configInfo.chance) : defaultSlotChance;
				}

				var randomFloat = UnityEngine.Random.value;


				if (randomFloat > chance)
				{
					var inventory = currentClothingStoreData.GetStartingItemsForSlot(slot).ToList();

                    if (inventory.Count == 0)
                    {
                        return null;
                    }

					var randomIndex = UnityEngine.Random.Range(0, inventory.Count);
					return inventory[randomIndex].ToCustomization();
				}

				return null;
			}
		}

		return null;
	}

	void PutOnMandatoryClothes(bool onlyOwned, int defaultCustomizationIndex = -1)
	{
	}

	/// <summary>
	/// The level loads only after a valid name has been entered in the popup.
	/// </summary>
	public void FinishedWithCreation()
	{
		StarAnalyticsEvents.PlayGameEvent();
		ShowNameEntryPopup();
	}

	void ShowNameEntryPopup()
	{
		// A new instance is loaded from Resources each time this runs, including after an
		// invalid-name notice.
		GameObject namebox = (GameObject)Instantiate(Resources.Load("Prefabs/Utilities/PlayerNameInputBox"));
		if(namebox == null)
		{
			return;
		}

		GameObject box = Utilities.FindGameObjectInAll(namebox, "Box");
		if(box == null)
		{
			return;
		}
		
		box.SetActive(true);

		// Hiding Cancel leaves no on-screen way to skip naming.
		Transform cancelObject = box.transform.Find("Cancel");
		if(cancelObject != null)
			cancelObject.gameObject.SetActive(false);		 

		// The back key fires btn_close's onClick as if it had been tapped.
		BackKeyManager.Instance.AddToStack(namebox, ()=>
		{
			// Emulate button click for exit namebox
			namebox.transform.FindChild("btn_close").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		});

		StarPlayerNameInputBox nameBoxComponent = box.GetComponent<StarPlayerNameInputBox>();
		if(nameBoxComponent != null)
		{
			nameBoxComponent.OnGoodNameEntered.AddListener(()=>
			{
				// If Player enters a valid name, continue
				gtVariableTable.SetString(gtHelpers.Hash("avatar_name"), box.GetComponent<StarPlayerNameInputBox>().lastValidName);

				BackKeyManager.Instance.RemoveFromStack(namebox);
				FinishedEnteringName();	
			});

			nameBoxComponent.OnBadNameEntered.AddListener(()=>
			{
				// If Player enters an invalid name, show a notice
				if(StarDialogManager.Instance != null)
				{
					// The notice's OK handler reopens the name popup.
					StarDialogManager.Instance.SetupDialog("Invalid Name", "That name is taken. Please choose another", "Okay", InvalidNameNoticeOkButtonClicked);
				}
			});
		}
	}

	void InvalidNameNoticeOkButtonClicked(object data)
	{
		// Reopen name input box after player taps ok
		ShowNameEntryPopup();
	}

	public void FinishedEnteringName()
	{
		StarAnalyticsEvents.PlayerNamedEvent();
		StarPlayerInfo.Instance.UpdateStyle();

		// The scene loads only if a TestSceneLoader sits on this same GameObject.
		var t = GetComponent<TestSceneLoader>();
		
		if (t != null)
		{
		    t.LoadScene(firstLevelName);
		}
	}

	/// <summary>
	/// Shows the girl's front display, hides the guy's, re-applies the girl spine's own current
	/// customizations, and points the current store data, chance list and StarPlayerInfo.storeData
	/// at the girl's models. RandomizeCharacter reads these, so this has to run before it.
	/// currentSpine is left for the caller to set.
	/// </summary>
	StarSpineComponent SetToGirl()
	{
		var spineComponent = girlDisplay.GetFrontSpine();
		boyDisplay.HideFront();
		girlDisplay.ShowFront();
		spineComponent.UpdateCustomizations(spineComponent.GetCurrentCustomizations());

		currentClothingStoreData = girlClothingStoreData;
		currentslotChanceList = girlSlotChanceList;

		StarPlayerInfo.Instance.storeData = girlClothingStoreData;

		return spineComponent;
	}

	/// <summary>
	/// Mirror of SetToGirl for the guy display and models.
	/// </summary>
	StarSpineComponent SetToGuy()
	{
		var spineComponent = boyDisplay.GetFrontSpine();
		girlDisplay.HideFront();
		boyDisplay.ShowFront();
		spineComponent.UpdateCustomizations(spineComponent.GetCurrentCustomizations());

		currentClothingStoreData = guyClothingStoreData;
		currentslotChanceList = guySlotChanceList;
		StarPlayerInfo.Instance.storeData = guyClothingStoreData;

		return spineComponent;
	}

    /// <summary>
    /// "Pressed" marks the selected gender's button and "Normal" the other; nothing plays unless
    /// both animators are assigned.
    /// </summary>
    void UpdateSelectedGenderUI(bool isGirl)
    {
        if (girlSelectedAnimator != null && boySelectedAnimator != null)
        {
            if (isGirl)
            {
                girlSelectedAnimator.Play("Pressed");
                boySelectedAnimator.Play("Normal");
            }
            else
            {
                girlSelectedAnimator.Play("Normal");
                boySelectedAnimator.Play("Pressed");
            }
        }
    }

	/// <summary>
	/// Switches gender and rebuilds the player's customizations: owned items, owned colours and
	/// current customizations are cleared, then the gender is randomized the first time it is
	/// picked in this scene, or else its spine's current customizations are copied in. SetGender
	/// receives !isGirl.
	/// </summary>
	public void CharacterSelected(bool isGirl)
	{
		StarSpineComponent character = isGirl ? SetToGirl() : SetToGuy();

        UpdateSelectedGenderUI(isGirl);

		if (character == null)
		{
			return;
		}

		character.ShowCharacter();

		// currentSpine must be updated before RandomizeCharacter, which reads its slots.
		currentSpine = character;
		currentCharacter = currentSpine.gameObject;

		StarPlayerInfo.Instance.m_OwnedCustomizations.Clear();
		StarPlayerInfo.Instance.m_OwnedColors.Clear();
		StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();

		gtHashTable<StarPlayerInfo.Customization> currentCustomizations = character.GetCurrentCustomizations();

		// && binds tighter than ||, so this is true when the chosen gender's flag is still false.
		bool randomize = isGirl && !isGirlInitialized || !isGirl && !isBoyInitialized;

		if (randomize)
		{
			if (randomSlotList != null)
			{
				randomSlotList.Clear();               
			}

			StarPlayerInfo.Instance.m_PlayerCustomizations.Clear();
			RandomizeCharacter();

			if (!isGirlInitialized && isGirl)
			{
				isGirlInitialized = true;
			}

			if (!isBoyInitialized && !isGirl)
			{
				isBoyInitialized = true;
			}
		}
		else
		{
			foreach(int key in currentCustomizations.Keys)
			{
				// Each entry is wrapped in a new Customization built from the spine's one.
				StarPlayerInfo.Instance.m_PlayerCustomizations.Add(key, new StarPlayerInfo.Customization(currentCustomizations[key]));
			}
		}

		StarPlayerInfo.Instance.SetGender(!isGirl);
	}

	/// <summary>
	/// The store mode follows onlyOwnedCustomizations; returning from "Store_clothing" is what
	/// DelayedCharacterUpdate checks.
	/// </summary>
	public void StoreSelected()
	{
		if(onlyOwnedCustomizations)
		{
			StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.CharacterCustomization;
		}
		else
		{
			StarGameManager.Instance.m_storeType = StarGameManager.EStoreType.Player;
		}

		gtGameManager.StartSceneTransition("Store_clothing");
	}


	/// <summary>
	/// Sends the whole customization table to the current character's spine component.
	/// </summary>
	void UpdateCharacter()
	{
		var script = currentCharacter.GetComponent<StarSpineComponent>();

		script.UpdateCustomizations(StarPlayerInfo.Instance.m_PlayerCustomizations, false, true);
	}

	/// <summary>
	/// After 0.5 s, randomizes unless the player is returning from the clothing store with
	/// customizations already set, in which case those are re-applied.
	/// </summary>
	IEnumerator DelayedCharacterUpdate()
	{
		yield return new WaitForSeconds(0.5f);

		// check to update currently wearing from Player's randomization id when they come from panel point store
		if (StarGameManager.Instance.GetPreviousScene() != "Store_clothing" || StarPlayerInfo.Instance.m_PlayerCustomizations.Count == 0)
		{
			RandomizeCharacter();
		}
		else
		{
			UpdateCharacter();
		}

		if (StarGameManager.Instance.IsTransitionActive())
		{
			StarGameManager.Instance.RemoveLoadObject("StarPlayerCreation: DelayedCharacterUpdate");
		}

		StarSpineComponent script = currentCharacter.GetComponent<StarSpineComponent>();
	}
}
