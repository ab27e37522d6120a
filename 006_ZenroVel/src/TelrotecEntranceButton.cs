/*
 * Builds a location door button at runtime. Refresh collects every place the door can lead into
 * destinations: interior chat rooms, the target scene, quest doors, a chat scene and active
 * projects. It then picks one prefab from the project, quest, lock and door-type state and wires
 * its click. If there is exactly one destination, it is unlocked and no project is involved, the
 * click loads that scene directly. Otherwise the click toggles a paged door list that
 * RefreshDoorPage fills with four entries per page and a More entry. Before a scene loads, the
 * chosen entry's script priority and project are handed to ScriptManager and
 * TelrotecProjectManager. Refresh is rerun by RefreshAll and one frame after a listed project
 * completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

public class TelrotecEntranceButton : MonoBehaviour
{
    /// <summary>
    /// One door-list entry. scriptPriority stays 0 for plain location entries. This matters because
    /// a project entry replaces any entry that has the same priority and scene.
    /// </summary>
    public class DoorDestination
    {
        public string displayName;

        public string scene;

        public bool isChat;

        public TelrotecActiveProject project;

        public int scriptPriority;
    }

    /// <summary>
    /// Selects the unlocked prefab, and for Home also the locked one. It applies only when no
    /// project or quest door takes precedence.
    /// </summary>
    public enum DoorType
    {
        Home,
        Exit,
        Other,
        InteriorCribRoom
    }

    [SerializeField]
    private GameObject EnterPrefab;

    [SerializeField]
    private GameObject ExitPrefab;

    [SerializeField]
    private GameObject HomePrefab;

    [SerializeField]
    private GameObject ProjectPrefab;

    [SerializeField]
    private GameObject QuestPrefab;

    [SerializeField]
    private GameObject PromoPrefab;

    [SerializeField]
    private GameObject LockedPrefab;

    [SerializeField]
    private GameObject HomeLockedPrefab;

    [SerializeField]
    private GameObject DoorEntryPrefab;

    [SerializeField]
    private GameObject InteriorCribRoomPrefab;

    [SerializeField]
    private GameObject InteriorCribDoorEntryPrefab;

    /// <summary>
    /// Local position of the first list entry. Each following entry on a page is shifted by
    /// doorListOffsetX/Y times its slot index.
    /// </summary>
    public float doorListStartX = 140f;

    public float doorListStartY = -30f;

    public float doorListOffsetX;

    public float doorListOffsetY;

    public TelrotecEntranceButton.DoorType defaultDoorType = TelrotecEntranceButton.DoorType.Other;

    public string targetScene;

    public List<string> questScenes;

    public string targetChatScene;

    /// <summary>
    /// Any room here makes the label "Other Rooms", switches entries to the crib prefab and
    /// triggers occupancy queries. More than one room also makes isMultiChatRoomButton true in
    /// Start.
    /// </summary>
    public List<string> interiorChatRoomsToChooseFrom = new List<string>();

    public List<TelrotecEntranceButton.DoorDestination> destinations = new List<TelrotecEntranceButton.DoorDestination>();

    public bool tailOnLeft;

    [Tooltip("This should only be set to true for testing purposes")]
    public bool forceShowButton;

    /// <summary>
    /// Zero-based page index. RefreshDoorPage resets it to 0 when the page start runs past the
    /// list.
    /// </summary>
    private int currentDoorPage;

    /// <summary>
    /// Created lazily by RefreshDoorPage as a child of this object, so Refresh destroys it along
    /// with the other children.
    /// </summary>
    private GameObject doorList;

    private bool isMultiChatRoomButton;

    private void Start()
    {
        // isMultiChatRoomButton is set only here, once. Refresh does not recompute it.
        if (this.interiorChatRoomsToChooseFrom.Count > 1)
        {
            this.isMultiChatRoomButton = true;
        }
        this.Refresh();
    }

    private void OnDestroy()
    {
        // Unregisters the completion handler so the game manager stops calling it once this button
        // is destroyed.
        gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleted, new gtEventHandler.CallbackFunction(this.OnProjectCompletedEvent));
    }

    public static void RefreshAll()
    {
        // FindObjectsOfType skips inactive objects, so buttons on inactive objects are not
        // refreshed.
        TelrotecEntranceButton[] array = UnityEngine.Object.FindObjectsOfType<TelrotecEntranceButton>();
        foreach (TelrotecEntranceButton telrotecEntranceButton in array)
        {
            telrotecEntranceButton.Refresh();
        }
    }

    public void Refresh()
    {
        // Unregistering first keeps the handler from being added twice, because the project branch
        // below registers it again on every Refresh.
        gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleted, new gtEventHandler.CallbackFunction(this.OnProjectCompletedEvent));
        // DestroyImmediate removes the child at once, so childCount falls and the loop ends. A
        // deferred Destroy would leave childCount unchanged. This also removes the previous button
        // and doorList.
        while (base.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(base.transform.GetChild(0).gameObject);
        }
        this.destinations.Clear();
        // Holds the result of the most recent lookup. With both interior rooms and a targetScene
        // it ends up as the target scene's data. The chat name, lock, visibility and label below
        // all read it.
        pellaNo.GameSystems.LocationData locationData = null;
        // hasQuestDoor becomes true when any quest door was found. It selects the quest button.
        bool hasQuestDoor = false;
        if (this.interiorChatRoomsToChooseFrom.Count > 0)
        {
            foreach (string chatRoomScene in this.interiorChatRoomsToChooseFrom)
            {
                locationData = gtGameManager.GetLocationDataFromSceneName(chatRoomScene);
                string displayName = chatRoomScene;
                if (locationData != null)
                {
                    displayName = locationData.LocationName;
                }
                this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                {
                    displayName = displayName,
                    scene = chatRoomScene,
                    isChat = false,
                    project = null
                });
            }
        }
        if (!string.IsNullOrEmpty(this.targetScene))
        {
            locationData = gtGameManager.GetLocationDataFromSceneName(this.targetScene);
            string displayName = this.targetScene;
            if (locationData != null)
            {
                displayName = locationData.LocationName;
            }
            this.destinations.Add(new TelrotecEntranceButton.DoorDestination
            {
                displayName = displayName,
                scene = this.targetScene,
                isChat = false,
                project = null
            });
            if (ScriptManager.Instance != null)
            {
                // A single quest door only sets hasQuestDoor and is reached through the plain
                // target entry. Individual quest entries are listed only for two or more. For
                // example, one quest door leaves one destination, while three give four: the
                // target plus three quests.
                List<ScriptManager.DoorData> questDoors = ScriptManager.Instance.FindPossibleQuestDoors(this.targetScene);
                if (questDoors.Count > 0)
                {
                    hasQuestDoor = true;
                }
                if (questDoors.Count > 1)
                {
                    for (int i = 0; i < questDoors.Count; i++)
                    {
                        string questName = "No Quest Found";
                        if (gtSingleton<TelrotecQuestManager>.Instance != null)
                        {
                            TelrotecQuest quest = gtSingleton<TelrotecQuestManager>.Instance.GetQuest(questDoors[i].questID);
                            if (quest != null)
                            {
                                questName = quest.LocalizedName;
                            }
                        }
                        this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                        {
                            displayName = questName,
                            scene = this.targetScene,
                            isChat = false,
                            project = null,
                            scriptPriority = questDoors[i].priority
                        });
                    }
                }
            }
        }
        foreach (string questScene in this.questScenes)
        {
            if (ScriptManager.Instance != null)
            {
                // Unlike the target scene, each quest door of a quest scene gets its own entry,
                // even when there is only one.
                List<ScriptManager.DoorData> questDoors = ScriptManager.Instance.FindPossibleQuestDoors(questScene);
                if (questDoors.Count > 0)
                {
                    hasQuestDoor = true;
                }
                for (int j = 0; j < questDoors.Count; j++)
                {
                    string questName = "No Quest Found";
                    if (gtSingleton<TelrotecQuestManager>.Instance != null)
                    {
                        TelrotecQuest quest = gtSingleton<TelrotecQuestManager>.Instance.GetQuest(questDoors[j].questID);
                        if (quest != null)
                        {
                            questName = quest.LocalizedName;
                        }
                    }
                    this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                    {
                        displayName = questName,
                        scene = questScene,
                        isChat = false,
                        project = null,
                        scriptPriority = questDoors[j].priority
                    });
                }
            }
        }
        if (!string.IsNullOrEmpty(this.targetChatScene))
        {
            // The name stays the %public_chat% text unless no earlier lookup produced location
            // data and this scene's lookup does. In that case the chat scene's data also drives
            // the lock and visibility checks.
            string chatDisplayName = gtVariableTable.FillInString("%public_chat%");
            if (locationData == null)
            {
                locationData = gtGameManager.GetLocationDataFromSceneName(this.targetChatScene);
                if (locationData != null)
                {
                    chatDisplayName = locationData.LocationName;
                }
            }
            this.destinations.Add(new TelrotecEntranceButton.DoorDestination
            {
                displayName = chatDisplayName,
                scene = this.targetChatScene,
                isChat = true,
                project = null
            });
        }
        // isLocked: the location's lock variable reads 0. forceShowButton overrides it.
        bool isLocked = false;
        // With no location data the button is not locked.
        if (!this.forceShowButton && locationData != null && gtVariableTable.GetValue(gtHelpers.Hash(locationData.varLock)) == 0)
        {
            isLocked = true;
        }
        // isVisible: the visibility variable reads 1, or forceShowButton is set.
        bool isVisible = false;
        if (this.forceShowButton || (locationData != null && gtVariableTable.GetValue(gtHelpers.Hash(locationData.varVisible)) == 1))
        {
            isVisible = true;
        }
        bool hasProject = false;
        if (!string.IsNullOrEmpty(this.targetScene) && gtSingleton<TelrotecProjectManager>.Instance != null)
        {
            // Each active project at the target scene replaces the target-scene entries that share
            // its scriptPriority. For example, a project with priority 0 removes the plain target
            // entry, which has priority 0, and the project's own entry is appended at the end of
            // the list.
            foreach (TelrotecActiveProject proj in gtSingleton<TelrotecProjectManager>.Instance.GetActiveProjectsForLocation(this.targetScene))
            {
                this.destinations.RemoveAll((TelrotecEntranceButton.DoorDestination i) => i.scriptPriority == proj.scriptPriority && i.scene == this.targetScene);
                this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                {
                    displayName = proj.LinkedProject.LocalizedName,
                    scene = this.targetScene,
                    isChat = false,
                    project = proj,
                    scriptPriority = proj.scriptPriority
                });
                hasProject = true;
            }
        }
        foreach (TelrotecActiveProject activeProject in gtSingleton<TelrotecProjectManager>.Instance.GetAllActiveProjects())
        {
            // Projects whose scene is one of questScenes are swapped in the same way, matched on
            // the project's own scene and priority.
            if (this.questScenes.Contains(activeProject.ProjectScene))
            {
                this.destinations.RemoveAll((TelrotecEntranceButton.DoorDestination i) => i.scriptPriority == activeProject.scriptPriority && i.scene == activeProject.ProjectScene);
                this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                {
                    displayName = activeProject.LinkedProject.LocalizedName,
                    scene = activeProject.ProjectScene,
                    isChat = false,
                    project = activeProject,
                    scriptPriority = activeProject.scriptPriority
                });
                hasProject = true;
            }
        }
        // The button is skipped only when location data exists and its visibility variable is not
        // 1. With no location data it is still built, as long as some destination exists.
        if (!isVisible && locationData != null)
        {
            return;
        }
        if (this.destinations.Count == 0)
        {
            return;
        }
        GameObject buttonObject = null;
        // An active project takes precedence over a quest door, which takes precedence over the
        // lock. Both the project and quest branches clear isLocked, so those buttons get a click
        // handler below.
        if (hasProject)
        {
            buttonObject = UnityEngine.Object.Instantiate(this.ProjectPrefab);
            buttonObject.transform.SetParent(base.transform, false);
            // Only project buttons register the completion handler, so only they refresh when a
            // listed project completes.
            gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectCompleted, new gtEventHandler.CallbackFunction(this.OnProjectCompletedEvent), null);
            isLocked = false;
        }
        else if (hasQuestDoor)
        {
            buttonObject = UnityEngine.Object.Instantiate(this.QuestPrefab);
            buttonObject.transform.SetParent(base.transform, false);
            isLocked = false;
        }
        else if (isLocked)
        {
            // Only Home uses HomeLockedPrefab. Every other type, including Exit and
            // InteriorCribRoom, uses LockedPrefab.
            TelrotecEntranceButton.DoorType doorType = this.defaultDoorType;
            if (doorType != TelrotecEntranceButton.DoorType.Home)
            {
                buttonObject = UnityEngine.Object.Instantiate(this.LockedPrefab);
                buttonObject.transform.SetParent(base.transform, false);
            }
            else
            {
                buttonObject = UnityEngine.Object.Instantiate(this.HomeLockedPrefab);
                buttonObject.transform.SetParent(base.transform, false);
            }
        }
        else
        {
            // Home, Exit and InteriorCribRoom get their own prefabs, and Other gets EnterPrefab.
            TelrotecEntranceButton.DoorType doorType = this.defaultDoorType;
            if (doorType != TelrotecEntranceButton.DoorType.Home)
            {
                if (doorType != TelrotecEntranceButton.DoorType.Exit)
                {
                    if (doorType != TelrotecEntranceButton.DoorType.InteriorCribRoom)
                    {
                        buttonObject = UnityEngine.Object.Instantiate(this.EnterPrefab);
                        buttonObject.transform.SetParent(base.transform, false);
                    }
                    else
                    {
                        buttonObject = UnityEngine.Object.Instantiate(this.InteriorCribRoomPrefab);
                        buttonObject.transform.SetParent(base.transform, false);
                    }
                }
                else
                {
                    buttonObject = UnityEngine.Object.Instantiate(this.ExitPrefab);
                    buttonObject.transform.SetParent(base.transform, false);
                }
            }
            else
            {
                buttonObject = UnityEngine.Object.Instantiate(this.HomePrefab);
                buttonObject.transform.SetParent(base.transform, false);
            }
        }
        if (buttonObject)
        {
            buttonObject.transform.localPosition = Vector3.zero;
        }
        // This would throw if every branch above had left buttonObject null.
        TelrotecEntranceTailController tailController = buttonObject.GetComponent<TelrotecEntranceTailController>();
        if (tailController != null)
        {
            tailController.SetTailSide(this.tailOnLeft);
        }
        GameObject labelObject = Utilities.FindGameObjectInAll(buttonObject, "Text", 0);
        if (labelObject != null)
        {
            Text label = labelObject.GetComponent<Text>();
            if (label != null)
            {
                // Any interior room overrides the label. Otherwise the label is the upper-cased
                // location name.
                if (this.interiorChatRoomsToChooseFrom.Count > 0)
                {
                    label.text = "Other Rooms";
                }
                else if (locationData != null)
                {
                    label.text = locationData.LocationName.ToUpper();
                }
                else
                {
                    label.text = "location info missing";
                }
            }
        }
        // Only one unlocked, non-project destination gets a direct scene load. A locked button
        // with no project or quest passes both branches and gets no click listener.
        if (this.destinations.Count == 1 && !isLocked && !hasProject)
        {
            Button button = null;
            // Looks for a Button under the first child of the prefab, then falls back to one on
            // the prefab root.
            Transform child = buttonObject.transform.GetChild(0);
            if (child != null)
            {
                button = child.GetComponentInChildren<Button>();
            }
            if (button == null)
            {
                button = buttonObject.GetComponent<Button>();
            }
            if (button != null)
            {
                // The listener reads destinations[0] at click time. Refresh rebuilds the list and
                // this listener together, so the two stay matched.
                button.onClick.AddListener(delegate
                {
                    // Here only a priority above 0 is sent. NextCurrentProject is always
                    // overwritten, with null for non-project entries.
                    if (this.destinations[0].scriptPriority > 0 && ScriptManager.Instance != null)
                    {
                        ScriptManager.Instance.Priority = this.destinations[0].scriptPriority;
                    }
                    if (gtSingleton<TelrotecProjectManager>.Instance != null)
                    {
                        gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject = this.destinations[0].project;
                    }
                    TransitionSceneLoader.LoadScene(this.destinations[0].scene);
                });
            }
        }
        else if (hasProject || !isLocked)
        {
            // The list is built now while still inactive, then rebuilt from page 0 on each click
            // before its visibility flips.
            this.currentDoorPage = 0;
            this.RefreshDoorPage();
            Button button2 = null;
            Transform child2 = buttonObject.transform.GetChild(0);
            if (child2 != null)
            {
                button2 = child2.GetComponentInChildren<Button>();
            }
            if (button2 == null)
            {
                button2 = buttonObject.GetComponent<Button>();
            }
            GameObject nameplate = Utilities.FindGameObjectInAll(buttonObject, "Nameplate", 0);
            if (button2)
            {
                // Each click flips the list and the nameplate, so a nameplate that starts active
                // is hidden while the list is open. SetAsLastSibling moves this button to the end
                // of its parent's children, which in UI draws it above its siblings.
                button2.onClick.AddListener(delegate
                {
                    this.currentDoorPage = 0;
                    this.RefreshDoorPage();
                    this.doorList.SetActive(!this.doorList.activeSelf);
                    if (nameplate != null)
                    {
                        nameplate.SetActive(!nameplate.activeSelf);
                    }
                    base.transform.SetAsLastSibling();
                });
            }
        }
    }

    public void NextDoorPage()
    {
        // Has no bound check. RefreshDoorPage wraps back to page 0 once the page start reaches the
        // list length.
        this.currentDoorPage++;
        this.RefreshDoorPage();
    }

    /// <summary>
    /// Pages hold four entries. Page p starts at p*4+1, which skips destination 0, except with more
    /// than one interior room, where page p starts at p*4.
    /// </summary>
    public void RefreshDoorPage()
    {
        // Unity's overloaded == treats a destroyed object as null, so a list destroyed by Refresh
        // is recreated here.
        if (this.doorList == null)
        {
            this.doorList = GameObject.CreatePrimitive(PrimitiveType.Plane);
            this.doorList.transform.SetParent(base.gameObject.transform, false);
            this.doorList.SetActive(false);
        }
        // With 6 destinations, page 1 gives 4 < 6 and is kept, while page 2 gives 8 >= 6 and wraps
        // to 0.
        if (this.currentDoorPage * 4 >= this.destinations.Count)
        {
            this.currentDoorPage = 0;
        }
        // DestroyImmediate is used for the same reason as in Refresh: childCount must fall for the
        // loop to end.
        while (this.doorList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(this.doorList.transform.GetChild(0).gameObject);
        }
        int entriesShown = 0;
        int startIndex = this.currentDoorPage * 4 + 1;
        if (this.interiorChatRoomsToChooseFrom.Count > 1)
        {
            startIndex = this.currentDoorPage * 4;
        }
        // The list is inactive only on the first build or when the click listener is about to open
        // it, since the listener refreshes before toggling. Room queries and occupancy checks
        // therefore run on opening, not on closing.
        if (this.interiorChatRoomsToChooseFrom.Count > 0 && !this.doorList.activeSelf && ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.QueryCurrentCribRooms();
        }
        for (int i = startIndex; i < this.destinations.Count; i++)
        {
            if (entriesShown >= 4)
            {
                break;
            }
            GameObject entryObject;
            if (this.interiorChatRoomsToChooseFrom.Count > 0)
            {
                entryObject = UnityEngine.Object.Instantiate(this.InteriorCribDoorEntryPrefab);
                if (!this.doorList.activeSelf)
                {
                    TelrotecEntranceInteriorButtonOccupency occupancy = entryObject.GetComponent<TelrotecEntranceInteriorButtonOccupency>();
                    if (occupancy != null)
                    {
                        // This call comes right after Instantiate, before the entry's Start runs,
                        // and Start is where the request is read.
                        occupancy.CheckIfSceneIsPopulatedWithAnyPlayers(this.destinations[i].scene);
                    }
                }
            }
            else
            {
                entryObject = UnityEngine.Object.Instantiate(this.DoorEntryPrefab);
            }
            entryObject.transform.SetParent(this.doorList.transform, false);
            // With the default start (140, -30) and a doorListOffsetY of -40, the third entry on a
            // page (entriesShown 2) sits at (140, -110).
            Vector3 entryPosition = new Vector3(this.doorListStartX, this.doorListStartY);
            entryPosition.x += this.doorListOffsetX * (float)entriesShown;
            entryPosition.y += this.doorListOffsetY * (float)entriesShown;
            entryObject.transform.localPosition = entryPosition;
            GameObject optionButtonObject = null;
            string entryName = this.destinations[i].displayName;
            if (this.destinations[i].project != null)
            {
                optionButtonObject = Utilities.FindGameObjectInAll(entryObject, "Project_Expanded_Btn", 0);
                // The timer is hidden when there is no linked project or its TimeLimit is 0.
                // Otherwise the timer text's updater is given the project.
                if (this.destinations[i].project.LinkedProject == null || this.destinations[i].project.LinkedProject.TimeLimit == 0u)
                {
                    GameObject timerBase = Utilities.FindGameObjectInAll(entryObject, "Timer Base", 0);
                    if (timerBase != null)
                    {
                        timerBase.SetActive(false);
                    }
                }
                else
                {
                    GameObject timerText = Utilities.FindGameObjectInAll(entryObject, "Timer_Text", 0);
                    if (timerText != null)
                    {
                        TelrotecProjectTimerUpdater timerUpdater = timerText.GetComponent<TelrotecProjectTimerUpdater>();
                        if (timerUpdater != null)
                        {
                            timerUpdater.proj = this.destinations[i].project;
                        }
                    }
                }
                AnimatedSlider sliderForStar = this.GetSliderForStar(optionButtonObject, "Project Icon Meter 1");
                AnimatedSlider sliderForStar2 = this.GetSliderForStar(optionButtonObject, "Project Icon Meter 2");
                AnimatedSlider sliderForStar3 = this.GetSliderForStar(optionButtonObject, "Project Icon Meter 3");
                AnimatedSlider sliderForStar4 = this.GetSliderForStar(optionButtonObject, "Project Icon Meter 4");
                AnimatedSlider sliderForStar5 = this.GetSliderForStar(optionButtonObject, "Project Icon Meter 5");
                // Progress is scaled to five meters, and each later meter gets one less. For
                // example, CurrentProgress 0.5 gives 2.5, 1.5, 0.5, -0.5 and -1.5 for meters 1 to
                // 5.
                float meterValue = this.destinations[i].project.CurrentProgress * 5f;
                sliderForStar.value = meterValue;
                meterValue -= 1f;
                sliderForStar2.value = meterValue;
                meterValue -= 1f;
                sliderForStar3.value = meterValue;
                meterValue -= 1f;
                sliderForStar4.value = meterValue;
                meterValue -= 1f;
                sliderForStar5.value = meterValue;
            }
            else
            {
                optionButtonObject = Utilities.FindGameObjectInAll(entryObject, "Location_Option_Btn", 0);
            }
            if (optionButtonObject != null)
            {
                optionButtonObject.SetActive(true);
            }
            GameObject labelObject = Utilities.FindGameObjectInAll(optionButtonObject, "txt", 0);
            if (labelObject != null)
            {
                Text label = labelObject.GetComponent<Text>();
                if (label != null)
                {
                    label.text = entryName.ToUpper();
                }
            }
            Button optionButton = optionButtonObject.GetComponent<Button>();
            // A for loop shares i across iterations, so the listener captures this per-iteration
            // copy. Capturing i directly would make every entry see the final loop value.
            int entryNum = i;
            optionButton.onClick.AddListener(delegate
            {
                if (this.isMultiChatRoomButton)
                {
                    // For multi-room buttons the list index goes into chat_room_number and is
                    // reported with the scene: scene "Room" at index 2 is sent as "Room_2". Script
                    // priority and project are not set on this path.
                    gtVariableTable.SetValue("chat_room_number", entryNum);
                    StarAnalyticsEvents.ChatRoomSelectedEvent(this.destinations[entryNum].scene + "_" + entryNum.ToString());
                    TransitionSceneLoader.LoadScene(this.destinations[entryNum].scene);
                }
                else
                {
                    // Any priority of 0 or more is sent here, unlike the direct path, which skips
                    // 0.
                    if (this.destinations[entryNum].scriptPriority > -1 && ScriptManager.Instance != null)
                    {
                        ScriptManager.Instance.Priority = this.destinations[entryNum].scriptPriority;
                    }
                    if (gtSingleton<TelrotecProjectManager>.Instance != null)
                    {
                        gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject = this.destinations[entryNum].project;
                    }
                    TransitionSceneLoader.LoadScene(this.destinations[entryNum].scene);
                }
            });
            entriesShown++;
        }
        // With more than four destinations, a More entry is added on every page, in the slot after
        // the last entry shown. NextDoorPage advances the page and eventually wraps back to page
        // 0.
        if (this.destinations.Count > 4)
        {
            GameObject entryObject;
            if (this.interiorChatRoomsToChooseFrom.Count > 0)
            {
                entryObject = UnityEngine.Object.Instantiate(this.InteriorCribDoorEntryPrefab);
            }
            else
            {
                entryObject = UnityEngine.Object.Instantiate(this.DoorEntryPrefab);
            }
            entryObject.transform.SetParent(this.doorList.transform, false);
            Vector3 morePosition = new Vector3(this.doorListStartX, this.doorListStartY);
            morePosition.x += this.doorListOffsetX * (float)entriesShown;
            morePosition.y += this.doorListOffsetY * (float)entriesShown;
            entryObject.transform.localPosition = morePosition;
            GameObject moreButtonObject = Utilities.FindGameObjectInAll(entryObject, "Expanded_More_Btn", 0);
            if (moreButtonObject != null)
            {
                moreButtonObject.SetActive(true);
            }
            Button moreButton = moreButtonObject.GetComponent<Button>();
            moreButton.onClick.AddListener(delegate
            {
                this.NextDoorPage();
            });
        }
    }

    private AnimatedSlider GetSliderForStar(GameObject parent, string starObjectName)
    {
        // Returns null when the named star object or its Slider child is missing.
        GameObject gameObject = Utilities.FindGameObjectInAll(parent, starObjectName, 0);
        if (gameObject != null)
        {
            gameObject = Utilities.FindGameObjectInAll(gameObject, "Slider", 0);
            if (gameObject != null)
            {
                return gameObject.GetComponent<AnimatedSlider>();
            }
        }
        return null;
    }

    public void OnProjectCompletedEvent(gtEvent e)
    {
        // The completed project's ID is compared with the linked project of each project entry. A
        // match schedules a refresh.
        TelrotecProjectManager.ProjectCompleteEventData projectCompleteEventData = e.UserData as TelrotecProjectManager.ProjectCompleteEventData;
        int projectID = projectCompleteEventData.ProjectID;
        bool isDestination = false;
        foreach (TelrotecEntranceButton.DoorDestination destination in this.destinations)
        {
            if (destination.project != null && destination.project.LinkedProject.ProjectID == projectID)
            {
                isDestination = true;
                break;
            }
        }
        if (isDestination)
        {
            // Deferring by a frame means Refresh, which unregisters and may re-register this
            // handler, runs outside the event dispatch.
            base.StartCoroutine(TelrotecEntranceButton.DelayRefreshCoroutine(this));
        }
    }

    public static IEnumerator DelayRefreshCoroutine(TelrotecEntranceButton target)
    {
        // yield return null resumes the coroutine on the next frame.
        yield return null;
        target.Refresh();
        yield break;
    }
}
