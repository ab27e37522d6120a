using System;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one location button under this transform from the configured chat rooms, target scene,
/// quest scenes, chat scene and active projects. With one destination a click loads it directly.
/// With several, a click toggles a paged list of four entries per page.
/// </summary>
public class TelrotecEntranceButton : MonoBehaviour
{
    public class DoorDestination
    {
        public string displayName;

        public string scene;

        public bool isChat;

        public TelrotecActiveProject project;

        public int scriptPriority;
    }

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

    public float doorListStartX = 140f;

    public float doorListStartY = -30f;

    public float doorListOffsetX;

    public float doorListOffsetY;

    public TelrotecEntranceButton.DoorType defaultDoorType = TelrotecEntranceButton.DoorType.Other;

    public string targetScene;

    public List<string> questScenes;

    public string targetChatScene;

    public List<string> interiorChatRoomsToChooseFrom = new List<string>();

    public List<TelrotecEntranceButton.DoorDestination> destinations = new List<TelrotecEntranceButton.DoorDestination>();

    public bool tailOnLeft;

    [Tooltip("This should only be set to true for testing purposes")]
    public bool forceShowButton;

    private int currentDoorPage;

    private GameObject doorList;

    private bool isMultiChatRoomButton;

    private void Start()
    {
        // With more than one interior room, clicks store the room index and load the room instead
        // of setting script priority or the project.
        if (this.interiorChatRoomsToChooseFrom.Count > 1)
        {
            this.isMultiChatRoomButton = true;
        }
        this.Refresh();
    }

    private void OnDestroy()
    {
        // Unregisters the callback that Refresh adds only when a project button is built.
        gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleted, new gtEventHandler.CallbackFunction(this.OnProjectCompletedEvent));
    }

    public static void RefreshAll()
    {
        TelrotecEntranceButton[] array = UnityEngine.Object.FindObjectsOfType<TelrotecEntranceButton>();
        foreach (TelrotecEntranceButton telrotecEntranceButton in array)
        {
            telrotecEntranceButton.Refresh();
        }
    }

    /// <summary>
    /// Rebuilds everything from scratch. The callback is removed first so repeated refreshes never
    /// register it twice, and children are destroyed at once so the new button is the only child.
    /// </summary>
    public void Refresh()
    {
        gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleted, new gtEventHandler.CallbackFunction(this.OnProjectCompletedEvent));
        while (base.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(base.transform.GetChild(0).gameObject);
        }
        this.destinations.Clear();
        pellaNo.GameSystems.LocationData locationData = null;
        // flag becomes true when any quest door was found. It selects the quest button.
        bool flag = false;
        if (this.interiorChatRoomsToChooseFrom.Count > 0)
        {
            foreach (string current in this.interiorChatRoomsToChooseFrom)
            {
                locationData = gtGameManager.GetLocationDataFromSceneName(current);
                string displayName = current;
                if (locationData != null)
                {
                    displayName = locationData.LocationName;
                }
                this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                {
                    displayName = displayName,
                    scene = current,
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
            // A lone quest door adds no entry of its own and only marks the button as a quest. Two
            // or more doors add one entry per door, on top of the plain target scene entry.
            if (ScriptManager.Instance != null)
            {
                List<ScriptManager.DoorData> list = ScriptManager.Instance.FindPossibleQuestDoors(this.targetScene);
                if (list.Count > 0)
                {
                    flag = true;
                }
                if (list.Count > 1)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        string displayName2 = "No Quest Found";
                        if (gtSingleton<TelrotecQuestManager>.Instance != null)
                        {
                            TelrotecQuest quest = gtSingleton<TelrotecQuestManager>.Instance.GetQuest(list[i].questID);
                            if (quest != null)
                            {
                                displayName2 = quest.LocalizedName;
                            }
                        }
                        this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                        {
                            displayName = displayName2,
                            scene = this.targetScene,
                            isChat = false,
                            project = null,
                            scriptPriority = list[i].priority
                        });
                    }
                }
            }
        }
        foreach (string current2 in this.questScenes)
        {
            if (ScriptManager.Instance != null)
            {
                List<ScriptManager.DoorData> list2 = ScriptManager.Instance.FindPossibleQuestDoors(current2);
                if (list2.Count > 0)
                {
                    flag = true;
                }
                for (int j = 0; j < list2.Count; j++)
                {
                    string displayName3 = "No Quest Found";
                    if (gtSingleton<TelrotecQuestManager>.Instance != null)
                    {
                        TelrotecQuest quest2 = gtSingleton<TelrotecQuestManager>.Instance.GetQuest(list2[j].questID);
                        if (quest2 != null)
                        {
                            displayName3 = quest2.LocalizedName;
                        }
                    }
                    this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                    {
                        displayName = displayName3,
                        scene = current2,
                        isChat = false,
                        project = null,
                        scriptPriority = list2[j].priority
                    });
                }
            }
        }
        if (!string.IsNullOrEmpty(this.targetChatScene))
        {
            string displayName4 = gtVariableTable.FillInString("%public_chat%");
            // locationData is only looked up from the chat scene when no earlier scene supplied
            // it. Otherwise the public chat label is kept and the earlier scene's lock and
            // visibility rules apply.
            if (locationData == null)
            {
                locationData = gtGameManager.GetLocationDataFromSceneName(this.targetChatScene);
                if (locationData != null)
                {
                    displayName4 = locationData.LocationName;
                }
            }
            this.destinations.Add(new TelrotecEntranceButton.DoorDestination
            {
                displayName = displayName4,
                scene = this.targetChatScene,
                isChat = true,
                project = null
            });
        }
        // flag2 means locked: the location's lock variable reads 0. forceShowButton overrides it.
        bool flag2 = false;
        if (!this.forceShowButton && locationData != null && gtVariableTable.GetValue(gtHelpers.Hash(locationData.varLock)) == 0)
        {
            flag2 = true;
        }
        // flag3 means visible: the visibility variable reads 1, or forceShowButton is set.
        bool flag3 = false;
        if (this.forceShowButton || (locationData != null && gtVariableTable.GetValue(gtHelpers.Hash(locationData.varVisible)) == 1))
        {
            flag3 = true;
        }
        bool flag4 = false;
        if (!string.IsNullOrEmpty(this.targetScene) && gtSingleton<TelrotecProjectManager>.Instance != null)
        {
            foreach (TelrotecActiveProject proj in gtSingleton<TelrotecProjectManager>.Instance.GetActiveProjectsForLocation(this.targetScene))
            {
                // An active project replaces any quest door entry with the same script priority in
                // the same scene, so a door never appears twice.
                this.destinations.RemoveAll((TelrotecEntranceButton.DoorDestination i) => i.scriptPriority == proj.scriptPriority && i.scene == this.targetScene);
                this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                {
                    displayName = proj.LinkedProject.LocalizedName,
                    scene = this.targetScene,
                    isChat = false,
                    project = proj,
                    scriptPriority = proj.scriptPriority
                });
                flag4 = true;
            }
        }
        // This loop has no null check on the project manager, unlike the one above.
        foreach (TelrotecActiveProject current3 in gtSingleton<TelrotecProjectManager>.Instance.GetAllActiveProjects())
        {
            if (this.questScenes.Contains(current3.ProjectScene))
            {
                this.destinations.RemoveAll((TelrotecEntranceButton.DoorDestination i) => i.scriptPriority == current3.scriptPriority && i.scene == current3.ProjectScene);
                this.destinations.Add(new TelrotecEntranceButton.DoorDestination
                {
                    displayName = current3.LinkedProject.LocalizedName,
                    scene = current3.ProjectScene,
                    isChat = false,
                    project = current3,
                    scriptPriority = current3.scriptPriority
                });
                flag4 = true;
            }
        }
        // A hidden location builds nothing. When no location data was found at all, the button is
        // still built.
        if (!flag3 && locationData != null)
        {
            return;
        }
        if (this.destinations.Count == 0)
        {
            return;
        }
        GameObject gameObject = null;
        // The prefab is chosen in priority order: project, quest, locked, then by door type.
        // Projects and quests clear the lock, so they stay clickable.
        if (flag4)
        {
            gameObject = (UnityEngine.Object.Instantiate(this.ProjectPrefab) as GameObject);
            gameObject.transform.SetParent(base.transform, false);
            gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectCompleted, new gtEventHandler.CallbackFunction(this.OnProjectCompletedEvent), null);
            flag2 = false;
        }
        else if (flag)
        {
            gameObject = (UnityEngine.Object.Instantiate(this.QuestPrefab) as GameObject);
            gameObject.transform.SetParent(base.transform, false);
            flag2 = false;
        }
        else if (flag2)
        {
            TelrotecEntranceButton.DoorType doorType = this.defaultDoorType;
            if (doorType != TelrotecEntranceButton.DoorType.Home)
            {
                gameObject = (UnityEngine.Object.Instantiate(this.LockedPrefab) as GameObject);
                gameObject.transform.SetParent(base.transform, false);
            }
            else
            {
                gameObject = (UnityEngine.Object.Instantiate(this.HomeLockedPrefab) as GameObject);
                gameObject.transform.SetParent(base.transform, false);
            }
        }
        else
        {
            TelrotecEntranceButton.DoorType doorType = this.defaultDoorType;
            if (doorType != TelrotecEntranceButton.DoorType.Home)
            {
                if (doorType != TelrotecEntranceButton.DoorType.Exit)
                {
                    if (doorType != TelrotecEntranceButton.DoorType.InteriorCribRoom)
                    {
                        gameObject = (UnityEngine.Object.Instantiate(this.EnterPrefab) as GameObject);
                        gameObject.transform.SetParent(base.transform, false);
                    }
                    else
                    {
                        gameObject = (UnityEngine.Object.Instantiate(this.InteriorCribRoomPrefab) as GameObject);
                        gameObject.transform.SetParent(base.transform, false);
                    }
                }
                else
                {
                    gameObject = (UnityEngine.Object.Instantiate(this.ExitPrefab) as GameObject);
                    gameObject.transform.SetParent(base.transform, false);
                }
            }
            else
            {
                gameObject = (UnityEngine.Object.Instantiate(this.HomePrefab) as GameObject);
                gameObject.transform.SetParent(base.transform, false);
            }
        }
        if (gameObject)
        {
            gameObject.transform.localPosition = Vector3.zero;
        }
        // This would throw if every branch above had left gameObject null.
        TelrotecEntranceTailController component = gameObject.GetComponent<TelrotecEntranceTailController>();
        if (component != null)
        {
            component.SetTailSide(this.tailOnLeft);
        }
        GameObject gameObject2 = Utilities.FindGameObjectInAll(gameObject, "Text", 0);
        if (gameObject2 != null)
        {
            Text component2 = gameObject2.GetComponent<Text>();
            if (component2 != null)
            {
                // Label example: with two chat rooms it reads "Other Rooms", otherwise the
                // location name is shown in upper case.
                if (this.interiorChatRoomsToChooseFrom.Count > 0)
                {
                    component2.text = "Other Rooms";
                }
                else if (locationData != null)
                {
                    component2.text = locationData.LocationName.ToUpper();
                }
                else
                {
                    component2.text = "location info missing";
                }
            }
        }
        // A single unlocked, non-project destination is entered directly. Here a scriptPriority of
        // 0 is not applied, while the list entries apply any value above -1.
        if (this.destinations.Count == 1 && !flag2 && !flag4)
        {
            Button button = null;
            Transform child = gameObject.transform.GetChild(0);
            if (child != null)
            {
                button = child.GetComponentInChildren<Button>();
            }
            if (button == null)
            {
                button = gameObject.GetComponent<Button>();
            }
            if (button != null)
            {
                button.onClick.AddListener(delegate
                {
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
        else if (flag4 || !flag2)
        {
            // Builds the hidden list now so the first click only has to toggle it.
            this.currentDoorPage = 0;
            this.RefreshDoorPage();
            Button button2 = null;
            Transform child2 = gameObject.transform.GetChild(0);
            if (child2 != null)
            {
                button2 = child2.GetComponentInChildren<Button>();
            }
            if (button2 == null)
            {
                button2 = gameObject.GetComponent<Button>();
            }
            GameObject nameplate = Utilities.FindGameObjectInAll(gameObject, "Nameplate", 0);
            if (button2)
            {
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
        this.currentDoorPage++;
        this.RefreshDoorPage();
    }

    /// <summary>
    /// Pages hold four entries. Page p starts at p*4+1, which skips destination 0, except with more
    /// than one interior room, where page p starts at p*4.
    /// </summary>
    public void RefreshDoorPage()
    {
        if (this.doorList == null)
        {
            this.doorList = GameObject.CreatePrimitive(PrimitiveType.Plane);
            this.doorList.transform.SetParent(base.gameObject.transform, false);
            this.doorList.SetActive(false);
        }
        // Wraps around once the page start passes the end. For example, 6 destinations on page 2
        // gives 8 >= 6, so the list goes back to page 0.
        if (this.currentDoorPage * 4 >= this.destinations.Count)
        {
            this.currentDoorPage = 0;
        }
        while (this.doorList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(this.doorList.transform.GetChild(0).gameObject);
        }
        int num = 0;
        int num2 = this.currentDoorPage * 4 + 1;
        if (this.interiorChatRoomsToChooseFrom.Count > 1)
        {
            num2 = this.currentDoorPage * 4;
        }
        // Occupancy is only queried while the list is closed, meaning just before a toggle opens
        // it.
        if (this.interiorChatRoomsToChooseFrom.Count > 0 && !this.doorList.activeSelf && ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.QueryCurrentCribRooms();
        }
        for (int i = num2; i < this.destinations.Count; i++)
        {
            if (num >= 4)
            {
                break;
            }
            GameObject gameObject;
            if (this.interiorChatRoomsToChooseFrom.Count > 0)
            {
                gameObject = (UnityEngine.Object.Instantiate(this.InteriorCribDoorEntryPrefab) as GameObject);
                if (!this.doorList.activeSelf)
                {
                    TelrotecEntranceInteriorButtonOccupency component = gameObject.GetComponent<TelrotecEntranceInteriorButtonOccupency>();
                    if (component != null)
                    {
                        component.CheckIfSceneIsPopulatedWithAnyPlayers(this.destinations[i].scene);
                    }
                }
            }
            else
            {
                gameObject = (UnityEngine.Object.Instantiate(this.DoorEntryPrefab) as GameObject);
            }
            gameObject.transform.SetParent(this.doorList.transform, false);
            // Entry n sits at the start position plus n times the offset. The "more" entry takes
            // the next slot.
            Vector3 zero = new Vector3(this.doorListStartX, this.doorListStartY);
            zero.x += this.doorListOffsetX * (float)num;
            zero.y += this.doorListOffsetY * (float)num;
            gameObject.transform.localPosition = zero;
            GameObject gameObject2 = null;
            string text = this.destinations[i].displayName;
            if (this.destinations[i].project != null)
            {
                gameObject2 = Utilities.FindGameObjectInAll(gameObject, "Project_Expanded_Btn", 0);
                if (this.destinations[i].project.LinkedProject == null || this.destinations[i].project.LinkedProject.TimeLimit == 0u)
                {
                    GameObject gameObject3 = Utilities.FindGameObjectInAll(gameObject, "Timer Base", 0);
                    if (gameObject3 != null)
                    {
                        gameObject3.SetActive(false);
                    }
                }
                else
                {
                    GameObject gameObject4 = Utilities.FindGameObjectInAll(gameObject, "Timer_Text", 0);
                    if (gameObject4 != null)
                    {
                        TelrotecProjectTimerUpdater component2 = gameObject4.GetComponent<TelrotecProjectTimerUpdater>();
                        if (component2 != null)
                        {
                            component2.proj = this.destinations[i].project;
                        }
                    }
                }
                AnimatedSlider sliderForStar = this.GetSliderForStar(gameObject2, "Project Icon Meter 1");
                AnimatedSlider sliderForStar2 = this.GetSliderForStar(gameObject2, "Project Icon Meter 2");
                AnimatedSlider sliderForStar3 = this.GetSliderForStar(gameObject2, "Project Icon Meter 3");
                AnimatedSlider sliderForStar4 = this.GetSliderForStar(gameObject2, "Project Icon Meter 4");
                AnimatedSlider sliderForStar5 = this.GetSliderForStar(gameObject2, "Project Icon Meter 5");
                // Spreads progress over five meters, one unit each. For example, progress 0.5
                // gives 2.5, so the meters receive 2.5, 1.5, 0.5, -0.5 and -1.5.
                float num3 = this.destinations[i].project.CurrentProgress * 5f;
                sliderForStar.value = num3;
                num3 -= 1f;
                sliderForStar2.value = num3;
                num3 -= 1f;
                sliderForStar3.value = num3;
                num3 -= 1f;
                sliderForStar4.value = num3;
                num3 -= 1f;
                sliderForStar5.value = num3;
            }
            else
            {
                gameObject2 = Utilities.FindGameObjectInAll(gameObject, "Location_Option_Btn", 0);
            }
            if (gameObject2 != null)
            {
                gameObject2.SetActive(true);
            }
            GameObject gameObject5 = Utilities.FindGameObjectInAll(gameObject2, "txt", 0);
            if (gameObject5 != null)
            {
                Text component3 = gameObject5.GetComponent<Text>();
                if (component3 != null)
                {
                    component3.text = text.ToUpper();
                }
            }
            // This assumes the prefab holds the option button. Without it, a null reference is
            // thrown here.
            Button component4 = gameObject2.GetComponent<Button>();
            // The index is copied so each listener keeps its own entry rather than the loop
            // variable.
            int entryNum = i;
            component4.onClick.AddListener(delegate
            {
                if (this.isMultiChatRoomButton)
                {
                    gtVariableTable.SetValue("chat_room_number", entryNum);
                    StarAnalyticsEvents.ChatRoomSelectedEvent(this.destinations[entryNum].scene + "_" + entryNum.ToString());
                    TransitionSceneLoader.LoadScene(this.destinations[entryNum].scene);
                }
                else
                {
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
            num++;
        }
        // A "more" entry appears whenever there are more than four destinations, even on the last
        // page, and it cycles through the pages.
        if (this.destinations.Count > 4)
        {
            GameObject gameObject;
            if (this.interiorChatRoomsToChooseFrom.Count > 0)
            {
                gameObject = (UnityEngine.Object.Instantiate(this.InteriorCribDoorEntryPrefab) as GameObject);
            }
            else
            {
                gameObject = (UnityEngine.Object.Instantiate(this.DoorEntryPrefab) as GameObject);
            }
            gameObject.transform.SetParent(this.doorList.transform, false);
            Vector3 zero2 = new Vector3(this.doorListStartX, this.doorListStartY);
            zero2.x += this.doorListOffsetX * (float)num;
            zero2.y += this.doorListOffsetY * (float)num;
            gameObject.transform.localPosition = zero2;
            GameObject gameObject6 = Utilities.FindGameObjectInAll(gameObject, "Expanded_More_Btn", 0);
            if (gameObject6 != null)
            {
                gameObject6.SetActive(true);
            }
            Button component5 = gameObject6.GetComponent<Button>();
            component5.onClick.AddListener(delegate
            {
                this.NextDoorPage();
            });
        }
    }

    /// <summary>
    /// Returns null when either the meter or its "Slider" child is missing.
    /// </summary>
    private AnimatedSlider GetSliderForStar(GameObject parent, string starObjectName)
    {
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

    /// <summary>
    /// Refreshes only if the completed project is one of this button's destinations.
    /// </summary>
    public void OnProjectCompletedEvent(gtEvent e)
    {
        TelrotecProjectManager.ProjectCompleteEventData projectCompleteEventData = e.UserData as TelrotecProjectManager.ProjectCompleteEventData;
        int projectID = projectCompleteEventData.ProjectID;
        bool flag = false;
        foreach (TelrotecEntranceButton.DoorDestination current in this.destinations)
        {
            if (current.project != null && current.project.LinkedProject.ProjectID == projectID)
            {
                flag = true;
                break;
            }
        }
        if (flag)
        {
            base.StartCoroutine(TelrotecEntranceButton.DelayRefreshCoroutine(this));
        }
    }

    /// <summary>
    /// Waits one frame before rebuilding, so the rebuild happens outside the event dispatch.
    /// </summary>
    public static IEnumerator DelayRefreshCoroutine(TelrotecEntranceButton target)
    {
        yield return null;
        target.Refresh();
        yield break;
    }
}
