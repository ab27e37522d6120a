/*
 * Drives a Unity UI window that lists the player's crew contacts, optionally filtered by
 * occupation, and shows a spawned character preview for the selected one. Game events registered
 * in Start reach OnOpenContacts, which calls Open; Open initialises the list transform, clears it
 * and starts OpenRoutine, which waits two frames and then builds one row per sorted contact plus a
 * slot-purchase row. Rows are children of contactsList stacked downward by their height, each
 * holding an entryNumber taken from the running row count and a contactListNumber indexing the
 * contact manager's list. Selection, deletion and slot purchase all address rows by child
 * position, so they rely on that stacking staying in step with the counters. Update hides rows
 * scrolled outside a fixed band.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;

using UnityEngine;
using UnityEngine.UI;

public class StarContactsWindow : gtUIObject
{
	/// <summary>
	/// None marks no active tab; DeleteContact acts only while NPCs is the current tab.
	/// </summary>
	public enum TabType
	{
		None,
		NPCs,
		Friends,
		FindNewFriends,
		Messages
	}

	/// <summary>
	/// Decides which buttons ShowDisplayWindow turns on for the selected contact; AddNPCContacts
	/// adds the slot-purchase row only for None and Gift.
	/// </summary>
	public enum Context
	{
		None,
		Gift,
		CallProject,
		CallDate,
		CallParty
	}

	/// <summary>
	/// Added to the begin index in AddNPCContacts to give listCreationIndex while createList is
	/// still set.
	/// </summary>
	private const int chunkSize = 4;
	public StarHudContactsListEntry npcContactPrefab;
	public StarHudContactsListEntry emptyContactPrefab;
	public StarHudContactsListEntry increaseContactPrefab;

	public GameObject contactsList;
	public GameObject contactsListMask;
	public GameObject displayWindow;
	public GameObject deleteContactPopup;
	public GameObject confirmAddContactPopup;
	public GameObject failedAddContactPopup;
	public GameObject inviteToProjectBtn;

	public StarDisplayCharacterSpawner spawner;

	public Sprite selectedBorder;
	public Sprite unselectedBorder;

	public Text occupationText;
	public Image occupationImage;

	[SerializeField] private Sprite danceCrewImage;
	[SerializeField] private Sprite djCrewImage;
	[SerializeField] private Sprite hypeManCrewImage;
	[SerializeField] private Sprite rapperCrewImage;
	[SerializeField] private Sprite stylistCrewImage;
	[SerializeField] private Sprite singerCrewImage;

	Context context;

	readonly Color unselectedColor = new Color(0.101960786f, 0.101960786f, 0.101960786f, 1);
	readonly Color selectedColor = new Color(0.2f, 0.2f, 0.2f, 1);

	/// <summary>
	/// Child index of the highlighted row, or -1 for none; SetSelectedEntry uses it to unhighlight
	/// the previous row, so it must stay a valid child index.
	/// </summary>
	int selectedEntry = -1;
	private RectTransform contactsListRectTransform;
	TabType currentTabType = TabType.None;
	/// <summary>
	/// Drives layout: row n sits at y = -(n-1)*height and the list height is count*height.
	/// </summary>
	private int numberOfEntries;
	private string anchor;
	private int listCreationIndex;
	/// <summary>
	/// AddNPCContacts resets this to None once the end of the contact list is reached, which also
	/// zeroes listCreationIndex.
	/// </summary>
	public TabType createList = TabType.None;
	/// <summary>
	/// None shows every occupation; any other value limits contact rows to that occupation, while
	/// empty slots are added regardless.
	/// </summary>
	private StarContactManager.CrewOccupationType occupationFilter;

	private StarHudContactsListEntry selectedHudEntry;
	StarCrewPlacementMarker linkedCrewMarker;

	/// <summary>
	/// DisplayNPC destroys this before spawning a new one, so the field holds at most one live
	/// preview.
	/// </summary>
	private TelrotecDisplayCharacterController displayedNpc;


	/// <summary>
	/// Unselects (which hides the display window), destroys every row, resets the counters and
	/// snaps the scroll to the top. Destroy takes effect at frame end, so childCount still includes
	/// the old rows until then.
	/// </summary>
	public void ClearEntries()
	{
		SetSelectedEntry(-1);

		for( int i = 0 ; i < contactsListRectTransform.childCount ; ++i )
		{
			Destroy(contactsListRectTransform.GetChild(i).gameObject);
		}

		numberOfEntries = 0;
		listCreationIndex = 0;
		contactsListMask.GetComponent<ScrollRect>().velocity = new Vector2(0, 0);
		contactsListRectTransform.anchoredPosition = new Vector2(contactsListRectTransform.anchoredPosition.x, 0);

		anchor = string.Empty;
	}

	/// <summary>
	/// Ignores a repeat of the current tab, sets the scene camera's HUD flag when leaving None and
	/// clears it when going to None, and shows or hides the window by scaling it to 1 or 0.
	/// </summary>
	void CreateContactsList(TabType type)
	{
		if (currentTabType == type)
			return;

		if (currentTabType == TabType.None)
		{
			SceneCamera cam = GameObject.Find("SceneCamera").GetComponent<SceneCamera>();
			cam.isHudCamera = true;
		}
		
		ClearEntries();

		currentTabType = type;


		if (currentTabType == TabType.None)
		{
			SceneCamera cam = GameObject.Find("SceneCamera").GetComponent<SceneCamera>();
			cam.isHudCamera = false;
			this.rectTransform.localScale = new Vector3(0, 0, 0);
		}
		else
		{
			this.rectTransform.localScale = new Vector3(1, 1, 1);
		}

		createList = type;

		if (currentTabType != TabType.None)
		{
			contactsListMask.GetComponent<ScrollRect>().enabled = true;
			contactsListMask.GetComponent<ScrollRect>().velocity = new Vector2(0, 0);
			contactsListRectTransform.anchoredPosition = new Vector2(contactsListRectTransform.anchoredPosition.x, 0);
		}
	}

	/// <summary>
	/// Builds rows for sorted contacts 0 to 4 and selects and previews row 0, which assumes at
	/// least one row exists.
	/// </summary>
	[ContextMenu("Populate")]
	void PopulatNPCContacts()
	{
		ClearEntries();

		AddNPCContacts(0, 5);

		SetSelectedEntry(0);
		ShowDisplayWindow(0);
	}

	// Function that handles opening the crews window
	public void Open()
	{
		// Must run before ClearEntries, because it caches contactsListRectTransform.
		Init();

		gameObject.SetActive(true);
		ClearEntries();
		StartCoroutine(OpenRoutine());
	}

	// Function that handles opening the crews window that filters crews based off of the
	// specific occupation type provided.
	public void Open(StarContactManager.CrewOccupationType filter)
	{
		// Stored before any row is built, since AddNPCContacts and ExcludeContact read it.
		occupationFilter = filter;

		// With no filter the occupation label is hidden; otherwise it shows the enum name and the
		// matching icon.
		if (occupationFilter == StarContactManager.CrewOccupationType.None)
		{
			Safe.SetActive(occupationText, false);
		}
		else
		{
			Safe.SetActive(occupationText, true);
			Safe.SetText(occupationText, occupationFilter.ToString());

			if (occupationImage != null)
			{
				occupationImage.sprite = SetOccupationFilterImage(occupationFilter);
			}
		}

		Init();

		gameObject.SetActive(true); 
		ClearEntries();
		StartCoroutine(OpenRoutine());
	}

	// Method used to set the image of the occupation type filter
	public Sprite SetOccupationFilterImage(StarContactManager.CrewOccupationType filter)
	{
		Sprite occupationSprite = null;

		switch (filter)
		{
			case StarContactManager.CrewOccupationType.Dancer:
				occupationSprite = danceCrewImage;
				break;
			case StarContactManager.CrewOccupationType.DJ:
				occupationSprite = djCrewImage;
				break;
			case StarContactManager.CrewOccupationType.HypeMan:
				occupationSprite = hypeManCrewImage;
				break;
			case StarContactManager.CrewOccupationType.Rapper:
				occupationSprite = rapperCrewImage;
				break;
			case StarContactManager.CrewOccupationType.Singer:
				occupationSprite = singerCrewImage;
				break;
			case StarContactManager.CrewOccupationType.Stylist:
				occupationSprite = stylistCrewImage;
				break;
			default:
		    // No appropriate occupation filter for image to be used
				break;
		}

		return occupationSprite;
	}

	/// <summary>
	/// After two frames the rows destroyed by ClearEntries are gone, so new rows start at child 0
	/// in line with their entryNumber. It then builds rows for the whole contact list and previews
	/// row 0, which assumes at least one row was produced.
	/// </summary>
	IEnumerator OpenRoutine()
	{
		yield return null;
		yield return null;

		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		currentTabType = TabType.NPCs;
		AddNPCContacts(0, contactManager.contactsList.Count);		
		ShowDisplayWindow(0);
	}

	/// <summary>
	/// Adds rows for sorted contacts in [begin, end). Sorting a copy leaves the manager's order
	/// untouched, so each row looks its manager index up by key. Example: 6 contacts, begin 0, end
	/// 10: end clamps to 6, six rows plus the purchase row are added, createList becomes None and
	/// listCreationIndex 0.
	/// </summary>
	void AddNPCContacts(int begin, int end)
	{
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();

		var contacts = new List<StarContactManager.CrewDefinition>(contactManager.contactsList);
		contacts.Sort(CompareLevel);


		if (end >= contacts.Count)
		{
			end = contacts.Count;
			createList = TabType.None;
		}

		for (int i = begin; i < end; ++i)
		{
			// Empty Slot
			if (contacts[i].occupationType == StarContactManager.CrewOccupationType.None)
			{
				AddEmptyContact();
			}
			else if ((contacts[i].occupationType != StarContactManager.CrewOccupationType.None &&
				contacts[i].occupationType == occupationFilter) ||
				occupationFilter == StarContactManager.CrewOccupationType.None)
			{
				AddNPCContact(contacts[i]);

				// On a first chunk row 0 is reselected after each contact added, so the highlight
				// ends on row 0.
				if (begin == 0)
				{
					SetSelectedEntry(0);
				}
			}
		}

		if (end == contacts.Count)
		{
			if (context == Context.None ||
				context == Context.Gift)
			{
				AddIncreaseContact();
			}
		}

		begin = begin+chunkSize;

		if (createList != TabType.None)
			listCreationIndex = begin;
		else
			listCreationIndex = 0;
	}

	/// <summary>
	/// True when any current guest's entity name contains the contact's key, or when a filter is
	/// set and the contact's occupation differs; ShowDisplayWindow hides display child 4 for such
	/// contacts.
	/// </summary>
	bool ExcludeContact(StarContactManager.CrewDefinition contact)
	{
		for (int i = 0; i < StarPlayerInfo.Instance.m_Guests.Count; ++i)
		{
			if (StarPlayerInfo.Instance.m_Guests[i].entityName.Contains(contact.npcKey.ToString()))
			{
				return true;
			}
		}
		return (contact.occupationType != occupationFilter && occupationFilter != StarContactManager.CrewOccupationType.None);
	}

	/// <summary>
	/// Instantiates a row, parents it to the list and places it below the existing rows, growing
	/// the list to fit. Example: with 100-unit rows the third row gets y = -200 and the list
	/// becomes 300 tall. The row's Start is invoked here, before its rectTransform is read.
	/// </summary>
	T AddEntry<T>(T prefab) where T : gtUIObject
	{
		T entry = Instantiate(prefab);
		entry.Start();
		entry.rectTransform.SetParent(contactsListRectTransform);
		entry.rectTransform.anchoredPosition = Vector2.zero;

		++numberOfEntries;
		if (numberOfEntries > 0)
			entry.rectTransform.anchoredPosition = new Vector2(0, -1 * (numberOfEntries - 1) * entry.rectTransform.sizeDelta.y);
		contactsListRectTransform.sizeDelta = new Vector2(contactsListRectTransform.sizeDelta.x, numberOfEntries * entry.rectTransform.sizeDelta.y);

		entry.rectTransform.localScale = new Vector2(1.0f, 1.0f);

		return entry;
	}

	/// <summary>
	/// Fills a row from the NPC data for the contact's key; entryNumber is the new row's child
	/// position. The lambda captures this contact, so each row's call button invites its own key.
	/// </summary>
	StarHudContactsListEntry AddNPCContact(StarContactManager.CrewDefinition contact)
	{
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		StarHudContactsListEntry entry = AddEntry<StarHudContactsListEntry>(npcContactPrefab);
		StarNPCPrefabManager prefabManager = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();

		string key;
		key = contact.npcKey;
		NPCData npc = prefabManager.GetNPC(contact.npcKey);
		entry.SetName(npc.DisplayName);
		entry.SetProfession(npc.Occupation);
		entry.entryNumber = numberOfEntries-1;
		// Indexes the manager's unsorted list, so it generally differs from entryNumber;
		// RefreshContactListNumbers recomputes it after a deletion.
		entry.contactListNumber = contactManager.FindContactIndex(contact.npcKey);
		entry.AddCallback(ETouchEvent_Type.Click, OnEntryClicked, entry);
		entry.callButton.onClick.AddListener(() => { OnInviteToProjectClicked(contact.npcKey); });
		entry.SetRelationshipValue(contact);
		entry.npcKey = key;

		return entry;
	}

	StarHudContactsListEntry AddEmptyContact()
	{
		StarHudContactsListEntry entry = AddEntry<StarHudContactsListEntry>(emptyContactPrefab);

		return entry;
	}

	/// <summary>
	/// Inserts an empty row just above the last child (the purchase row when the list ends with
	/// one): that child is detached, the empty row takes the last slot and is moved up one row,
	/// then the child is re-attached last. The re-attached child keeps its old position here.
	/// </summary>
	void AddEmptyToEnd()
	{
		Transform child = contactsListRectTransform.GetChild(contactsListRectTransform.childCount - 1);
		child.SetParent(null);
		StarHudContactsListEntry entry = AddEmptyContact();
		entry.rectTransform.anchoredPosition = new Vector2(0, -1 * (numberOfEntries - 2) * entry.rectTransform.sizeDelta.y);
		child.SetParent(contactsListRectTransform);
	}

	StarHudContactsListEntry AddIncreaseContact()
	{
		StarHudContactsListEntry entry = AddEntry<StarHudContactsListEntry>(increaseContactPrefab);
		entry.AddCallback(ETouchEvent_Type.Click, OnAddContactSlotClicked, entry);

		return entry;
	}

	public void SetAnchor(string newAnchor)
	{
		anchor = newAnchor;
	}
	//-------------------------------------------------------

	void RefreshContactListNumbers()
	{
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();

		// Update the contact list with new contact entries
		for (int i = 0; i < contactsListRectTransform.childCount; ++i)
		{
			StarHudContactsListEntry child = contactsListRectTransform.GetChild(i).gameObject.GetComponent<StarHudContactsListEntry>();
			child.contactListNumber = contactManager.FindContactIndex(child.npcKey);
		}
	}

	/// <summary>
	/// The row itself is the callback's user data, so its entryNumber gives the child index to
	/// select and preview.
	/// </summary>
	void OnEntryClicked(gtEvent e)
	{
		int index = ((StarHudContactsListEntry)e.UserData).entryNumber;
		SetSelectedEntry(index);
		ShowDisplayWindow(index);
	}

	/// <summary>
	/// Only shows the confirmation popup; the selected row is deleted in
	/// OnConfirmDeleteContactClicked.
	/// </summary>
	public void OnDeleteContactClicked()
	{
		deleteContactPopup.SetActive(true);
	}

	public void OnConfirmDeleteContactClicked()
	{
		DeleteContact(selectedEntry);
		deleteContactPopup.SetActive(false);
	}

	public void OnCancelDeleteContactClicked()
	{
		deleteContactPopup.SetActive(false);
	}

	/// <summary>
	/// Only applies on the NPCs tab, to a selected entry. The child to destroy is still counted in
	/// childCount until the end of the frame, which affects the shifting loop below.
	/// </summary>
	void DeleteContact(int index)
	{
		if (currentTabType == TabType.NPCs && index != -1)
		{
			StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
			// The manager index has to be read before the row is destroyed.
			int listNumber = contactsListRectTransform.GetChild(index).GetComponent<StarHudContactsListEntry>().contactListNumber;
			contactManager.DeleteContact(listNumber);

			Destroy(contactsListRectTransform.GetChild(index).gameObject);
			numberOfEntries--;
			for (int i = index; i < contactsListRectTransform.childCount - 1; ++i)
			{
				RectTransform child = contactsListRectTransform.GetChild(i).gameObject.GetComponent<RectTransform>();
				child.anchoredPosition = new Vector2(0, -1 * (i - 1) * child.sizeDelta.y);
				child.gameObject.GetComponent<StarHudContactsListEntry>().entryNumber--;
			}
			AddEmptyToEnd();
		}
		// Runs on every call, so a call outside the NPCs tab or with -1 still clears the selection
		// and hides the display window.
		SetSelectedEntry(-1);
		RefreshContactListNumbers();
	}

	/// <summary>
	/// Shows the confirm popup if CheckCost passes for 5 under the hashed "prem" key, otherwise the
	/// failure popup, whose button leads to the store scene.
	/// </summary>
	void OnAddContactSlotClicked(gtEvent e)
	{
		if (StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("prem"), 5, true))
		{
			confirmAddContactPopup.SetActive(true);
		}
		else
		{
			failedAddContactPopup.SetActive(true);
		}
	}

	// Called when confirming to increase the player's contact list
	public void OnConfirmedAddContactSlotClicked()
	{
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();

		// Increase the size of the player's contact list
		contactManager.IncreaseContactsListSize(1);
		AddEmptyToEnd();
		confirmAddContactPopup.SetActive(false);

		// Set the position of the increase contacts entry to be at the end of the list again
		RectTransform changeStatePosition = contactsListRectTransform.GetChild(contactsListRectTransform.childCount - 1).GetComponent<RectTransform>();
		changeStatePosition.anchoredPosition = new Vector2(0, -1 * (numberOfEntries - 1) * changeStatePosition.sizeDelta.y);
	}

	public void OnFailedAddContactSlotClicked()
	{
		gtGameManager.StartSceneTransition("premium_store");
	}

	public void OnCancelAddContactSlotClicked()
	{
		confirmAddContactPopup.SetActive(false);
		failedAddContactPopup.SetActive(false);
	}
  
	/// <summary>
	/// Clears the marker, then hides through the same path as the close event.
	/// </summary>
	public void Close()
	{
		linkedCrewMarker = null;
		OnCloseContacts(null);
	}

	/// <summary>
	/// Raises an invite carrying the key and the marker the window was opened with, then closes.
	/// Close clears the marker, so it has to be copied into the event first.
	/// </summary>
	public void OnInviteToProjectClicked(string key)
	{
		InviteEventData data = new InviteEventData();
		data.key = key;
		data.marker = linkedCrewMarker;

		gtGameManager.instance.EventHandler.Raise(new gtEvent(EContactsWindow.InviteToProject, data));

		Close();
	}

	/// <summary>
	/// Unhighlights the previous row, then highlights and caches the new one, or hides the display
	/// window for -1. Both indices are used as child indices, so they must be in range of the
	/// current children.
	/// </summary>
	void SetSelectedEntry( int selectedIndex )
	{
		// Set the previously selected entry to be unselected
		if( selectedEntry != -1 )
		{
			contactsListRectTransform.GetChild(selectedEntry).gameObject.GetComponent<StarHudContactsListEntry>().SetUnselected();
		}

		// Initialize the selected entry's border to be of the selected color
		if( selectedIndex != -1 )
		{
			// Sets the selected entry's border to be of the selected color.
			contactsListRectTransform.GetChild(selectedIndex).gameObject.GetComponent<StarHudContactsListEntry>().SetSelected();
			selectedHudEntry = contactsListRectTransform.GetChild(selectedIndex).gameObject.GetComponent<StarHudContactsListEntry>();
		}
		else
		{
			HideDisplayWindow();
		}

		// Changes the selected entry number to be the new index number
		selectedEntry = selectedIndex;
	}

	/// <summary>
	/// Shows the panel and spawns the preview, then toggles display children by fixed index: child
	/// 4 when the contact is not excluded, child 2 in Gift context, and for call contexts child 1
	/// or child 3 with a countdown, chosen by the remaining wait. Empty rows return right after the
	/// preview step.
	/// </summary>
	void ShowDisplayWindow( int selectedIndex )
	{
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();

		displayWindow.SetActive(true);
		DisplayNPC(selectedIndex);
		GameObject selectedObject = contactsListRectTransform.GetChild(selectedIndex).gameObject;
		StarHudContactsListEntry entry = selectedObject.GetComponent<StarHudContactsListEntry>();
		int time = contactManager.TimeUntilContactIsAvailable(entry.contactListNumber);

		if (entry == null || entry.contactListNumber == -1 || contactManager.contactsList[entry.contactListNumber] == null)
		{
			// empty slot
			return;
		}
		if (contactManager.contactsList[entry.contactListNumber].npcKey != string.Empty && !ExcludeContact(contactManager.contactsList[entry.contactListNumber]))
		{
			displayWindow.transform.GetChild(4).gameObject.SetActive(true);
		}
		else
		{
			displayWindow.transform.GetChild(4).gameObject.SetActive(false);
		}

		switch(context)
		{
			case Context.None:
				break;
			case Context.Gift:
				displayWindow.transform.GetChild(2).gameObject.SetActive(true);
				break;
      case Context.CallProject:
			case Context.CallDate:
			case Context.CallParty:
				// time is in seconds and the two largest units are shown: 93784 s gives "1d 02h",
				// 3725 s gives "1h 02m", 65 s gives "1m 05s".
				if(time > 0)
				{
					displayWindow.transform.GetChild(1).gameObject.SetActive(false);
					displayWindow.transform.GetChild(3).gameObject.SetActive(true);
					TimeSpan spanTime = TimeSpan.FromSeconds(time);
					string timeString;

					if (spanTime.Days > 0)
						timeString = String.Format("{0:0}d {1:00}h", spanTime.Days, spanTime.Hours);
					else if (spanTime.Hours > 0)
						timeString = String.Format("{0:0}h {1:00}m", spanTime.Hours, spanTime.Minutes);
					else if (spanTime.Minutes > 0)
						timeString = String.Format("{0:0}m {1:00}s", spanTime.Minutes, spanTime.Seconds);
					else
						timeString = String.Format("{0:0}s", spanTime.Seconds);

					displayWindow.transform.GetChild(3).GetChild(2).GetComponent<Text>().text += timeString;
				} else {
					displayWindow.transform.GetChild(1).gameObject.SetActive(true);
					displayWindow.transform.GetChild(3).gameObject.SetActive(false);
				}
				break;
		}
	}

	void HideDisplayWindow()
	{
		displayWindow.SetActive(false);
	}

	/// <summary>
	/// Chooses a spawner character from the lowercase name of the NPC's prefab, defaulting to Girl
	/// for unmatched names, replaces the previous preview and applies the NPC's default
	/// customization to its front view. A key with no NPC data returns early and leaves the old
	/// preview in place.
	/// </summary>
	void DisplayNPC(int selectedIndex)
	{
		StarNPCPrefabManager prefabManager = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();
		GameObject selectedObject = contactsListRectTransform.GetChild(selectedIndex).gameObject;
		StarHudContactsListEntry entry = selectedObject.GetComponent<StarHudContactsListEntry>();

		string key;
		key = entry.npcKey;

		NPCData npc = prefabManager.GetNPC(key);

		if (npc == null)
			return;

		StarDisplayCharacterSpawner.SpawnableCharacters toSpawn = StarDisplayCharacterSpawner.SpawnableCharacters.Girl;
    
		switch (npc.GetCharacterPrefab().name.ToLower())
		{
			case "cindipope":
				toSpawn = StarDisplayCharacterSpawner.SpawnableCharacters.Girl;
				break;
			case "telrotec":
				toSpawn = StarDisplayCharacterSpawner.SpawnableCharacters.Telrotec;
				break;
			case "npc guy character":
				toSpawn = StarDisplayCharacterSpawner.SpawnableCharacters.Guy;
				break;
			case "npc big guy character":
				toSpawn = StarDisplayCharacterSpawner.SpawnableCharacters.Daris;
				break;
			case "npc character":
				toSpawn = StarDisplayCharacterSpawner.SpawnableCharacters.Guy;
				break;
		}

		if (displayedNpc != null)
			Destroy(displayedNpc.gameObject);
		displayedNpc = spawner.Spawn(toSpawn, string.Empty);
		displayedNpc.ShowFront();
		displayedNpc.GetFrontSpine().UpdateCustomizations(npc.DefaultCustomization.GetCustomizationTable(), true, true, string.Empty, null);
	}

	/// <summary>
	/// Sort order: contacts with an empty key go last, then higher occupation enum values first,
	/// then higher level first. Example: same occupation, item1 level 3 and item2 level 7:
	/// 7.CompareTo(3) is positive, so the level-7 contact sorts first.
	/// </summary>
	public static int CompareLevel(StarContactManager.CrewDefinition item1, StarContactManager.CrewDefinition item2)
	{
		if (item1.npcKey == string.Empty)
			return 1;
		else if (item2.npcKey == string.Empty)
			return -1;

		int result = item2.occupationType.CompareTo(item1.occupationType);
		if (result == 0)
		{
			result = item2.level.CompareTo(item1.level);
		}
		return result;
	}

	/// <summary>
	/// Caches the list's RectTransform, which the list methods and Update use.
	/// </summary>
	protected override void Init()
	{
		base.Init();

		contactsListRectTransform = contactsList.GetComponent<RectTransform>();
	}

	/// <summary>
	/// Both open events share OnOpenContacts; SceneObjectDestroyed removes the same three
	/// callbacks.
	/// </summary>
	void Start()
	{
		gtGameManager.instance.AddCallback(EContactsWindow.OpenWindow, OnOpenContacts, null);
		gtGameManager.instance.AddCallback(EContactsWindow.OpenWindowProjects, OnOpenContacts, null);
		gtGameManager.instance.AddCallback(EContactsWindow.CloseWindow, OnCloseContacts, null);
	}

	public override void SceneObjectDestroyed()
	{
		gtGameManager.instance.RemoveCallbacks(EContactsWindow.OpenWindow, OnOpenContacts);
		gtGameManager.instance.RemoveCallbacks(EContactsWindow.OpenWindowProjects, OnOpenContacts);
		gtGameManager.instance.RemoveCallbacks(EContactsWindow.CloseWindow, OnCloseContacts);
		
		base.SceneObjectDestroyed();
	}

	/// <summary>
	/// Open payload: the occupation filter, plus the marker later sent back with an invite.
	/// </summary>
	public class OpenEventData
	{
		public StarContactManager.CrewOccupationType filter;
		public StarCrewPlacementMarker marker;
	}

	public class InviteEventData
	{
		public string key = string.Empty;
		public StarCrewPlacementMarker marker;
	}

	/// <summary>
	/// Null user data opens unfiltered and leaves linkedCrewMarker unchanged; otherwise the marker
	/// and filter come from the data. The CanvasGroup is then made visible and interactive.
	/// </summary>
	private void OnOpenContacts(gtEvent e)
	{
		OpenEventData data = (OpenEventData)e.UserData;

		if (data == null)
		{
			Open(StarContactManager.CrewOccupationType.None);
		}
		else
		{
			linkedCrewMarker = data.marker;
			Open(data.filter);
		}

		CanvasGroup group = GetComponent<CanvasGroup>();
		group.alpha = 1;
		group.interactable = true;
		group.blocksRaycasts = true;
	}

	/// <summary>
	/// Hides through the CanvasGroup while the GameObject stays active; ClearEntries also hides the
	/// display window through SetSelectedEntry(-1).
	/// </summary>
	private void OnCloseContacts(gtEvent e)
	{
		linkedCrewMarker = null;
		ClearEntries();

		CanvasGroup group = GetComponent<CanvasGroup>();
		group.alpha = 0;
		group.interactable = false;
		group.blocksRaycasts = false;
	}

	// Update is called once per frame
	void Update()
	{
		if (contactsListRectTransform == null)
			return;
		if( contactsListRectTransform.childCount > 0 )
		{
			Transform child = contactsList.transform;

			for( int i = 0 ; i < child.childCount; ++ i )
			{
				RectTransform listEntry = child.GetChild(i).GetComponent<RectTransform>();
				float contactsListPosition = contactsListRectTransform.anchoredPosition.y;

				if( (listEntry.anchoredPosition.y + contactsListPosition > 300) ||
					(listEntry.anchoredPosition.y + contactsListPosition < -800) )
				{
					child.GetChild(i).gameObject.SetActive(false);
				}
				else
				{
					child.GetChild(i).gameObject.SetActive(true);
				}
			}
		}
	}
}
