/*
 * Spawns, shows and retires the task and crew marker views for the current project, reacting to
 * game events registered in Start. A project start or resume clears every marker, loads the
 * scene's marker data, spawns one hidden task view per position, restores the project's saved
 * active markers and then fills free slots by weighted random choice. Completing a task marker
 * frees its slot, picks replacements and returns the view to the inactive pool. The active and
 * inactive view lists split the spawned task views between them, and the cutoff list runs parallel
 * to the current task models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenroVel.Scripting.Actions;
using UnityEngine;
using gt = pellaNo;

public class MarkerManager : MonoBehaviour
{
    public GameObject TaskMarkerBase;
    public GameObject TaskParent;
    public GameObject CrewMarkerBase;
    public GameObject CrewParent;
    /// <summary>
    /// Position groups for task markers; when this list is empty, the lookup fills it from the
    /// loaded scene's marker data.
    /// </summary>
    [SerializeField]
    public List<MarkerPositionGroup> TaskMarkerGroups = new List<MarkerPositionGroup>();
    public List<MarkerPositionGroup> CrewMarkerGroups = new List<MarkerPositionGroup>();

    private List<TaskMarkerDataModel> _currentTaskMarkerModels;
    /// <summary>
    /// Spawned task views that are hidden and free to take a task; views move between this list and
    /// the active one as tasks are assigned and completed.
    /// </summary>
    private readonly List<TestQuestProgressView> _inactiveTaskMarkers = new List<TestQuestProgressView>();
    private readonly List<TestQuestProgressView> _activeTaskMarkers = new List<TestQuestProgressView>();
    /// <summary>
    /// Cumulative normalised weights, one per entry of _currentTaskMarkerModels in the same order;
    /// only MarkerCleanup clears it.
    /// </summary>
    private readonly List<float> _taskMarkerCutoffs = new List<float>();
    private List<CrewMarkerDataModel> _currentCrewMarkerModels;
    private readonly List<StarCrewPlacementMarker> _currentCrewMarkers = new List<StarCrewPlacementMarker>();
    private readonly List<StarCrewPlacementMarker> _activeCrewMarkers = new List<StarCrewPlacementMarker>();
    private readonly System.Random _rng = new System.Random();
    /// <summary>
    /// Gates SelectNewTaskMarkers; while false, no task is placed automatically.
    /// </summary>
    private bool autoSpawnTaskMarkers = true;

    [ContextMenu("[TEST] Load Task Marker from CSV for Scene")]
    public void TestTaskMarkerGroupLoad() {
        string sceneName = Application.loadedLevelName;
        MarkerSceneDataModel mdm = MarkerSceneDataModel.LoadMarkersForScene(sceneName);
        if (mdm == null || mdm.TaskMarkerGroups == null) {
            return;
        }
        foreach (MarkerGroupModel<TaskMarkerDataModel> markerGroupModel in mdm.TaskMarkerGroups)
        {
            if (markerGroupModel.Markers == null) {
                continue;
            }
            foreach (TaskMarkerDataModel taskMarkerDataModel in markerGroupModel.Markers)
            {
            }
        }
    }

    [ContextMenu("[TEST] Load Crew Marker from CSV for Scene")]
    public void TestCrewMarkerGroupLoad() {
        string sceneName = Application.loadedLevelName;
        MarkerSceneDataModel mdm = MarkerSceneDataModel.LoadMarkersForScene(sceneName);
        if (mdm == null || mdm.CrewMarkerGroups == null) {
            return;
        }
        foreach (MarkerGroupModel<CrewMarkerDataModel> markerGroupModel in mdm.CrewMarkerGroups)
        {
            if (markerGroupModel.Markers == null) {
                continue;
            }
            foreach (CrewMarkerDataModel crewMarkerDataModel in markerGroupModel.Markers)
            {
            }
        }
    }

    public bool AutoSpawnTaskMarkers {
        get => autoSpawnTaskMarkers;
        // Turning auto spawn on fills any free task slots of the current project at once; turning
        // it off leaves shown markers in place.
        set {
            autoSpawnTaskMarkers = value;
            if (value && pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject() != null) {
                SelectNewTaskMarkers(pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject());
            }
        }
    }

    public void Start() {
        // Each handler registered here is removed in OnDestroy with the same event type and
        // method, so the two lists must be kept in step.
        pellaNo.Manager.gtGameManager.instance.AddCallback(pellaNo.ETaskMarkerUpdate_Type.TaskMarkerCompleted, OnTaskMarkerCompleteEvent);
        pellaNo.Manager.gtGameManager.instance.AddCallback(pellaNo.EProjectStatusUpdate_Type.ProjectStarted, OnProjectStartedEvent);
        pellaNo.Manager.gtGameManager.instance.AddCallback(pellaNo.EProjectStatusUpdate_Type.ProjectResumed, OnProjectResumedEvent);
        pellaNo.Manager.gtGameManager.instance.AddCallback(pellaNo.EProjectStatusUpdate_Type.ProjectCompleted, OnProjectCompletedEvent);
        pellaNo.Manager.gtGameManager.instance.AddCallback(pellaNo.EContactsWindow.InviteToProject, OnCrewMemberSelectedEvent);
        // Hands this instance to ScriptManager when one exists.
        if (ScriptManager.Instance != null) {
            ScriptManager.Instance.markerManager = this;
        }
    }

    public void OnDestroy() {
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(pellaNo.ETaskMarkerUpdate_Type.TaskMarkerCompleted, OnTaskMarkerCompleteEvent);
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(pellaNo.EProjectStatusUpdate_Type.ProjectStarted, OnProjectStartedEvent);
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(pellaNo.EProjectStatusUpdate_Type.ProjectResumed, OnProjectResumedEvent);
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(pellaNo.EProjectStatusUpdate_Type.ProjectCompleted, OnProjectCompletedEvent);
        pellaNo.Manager.gtGameManager.instance.RemoveCallbacks(pellaNo.EContactsWindow.InviteToProject, OnCrewMemberSelectedEvent);
    }

    public void Update() {
    }

    /// <summary>
    /// Finds the group by id in the named scene's data, then the marker model by markerId and the
    /// position by markerPositionId within the group's position group; returns the spawned, still
    /// hidden object, or null when a lookup fails.
    /// </summary>
    public GameObject SpawnMarkerFromScriptedAction(MarkerTypes markerType, string levelName, string markerDataGroupId, string markerId, string markerPositionId) {
        MarkerSceneDataModel mdm = MarkerSceneDataModel.LoadMarkersForScene(levelName);

        switch (markerType)
        {
                case MarkerTypes.Task:
                    MarkerGroupModel<TaskMarkerDataModel> taskMarkerGroupModel = mdm.GetGroupModelForTaskMarkerGroupId(markerDataGroupId);
                    if (taskMarkerGroupModel != null) {
                        TaskMarkerDataModel taskMarkerDataModel = taskMarkerGroupModel.Markers.FirstOrDefault(t => t.Id == markerId);
                        // A missing task model is allowed if the group names a position group; the
                        // marker then spawns without data.
                        if (taskMarkerDataModel != null || !String.IsNullOrEmpty(taskMarkerGroupModel.PositionGroupId)) {
                            // The ?. yields null when no position group has that name, which ends
                            // in a null return.
                            MarkerManager.MarkerPositionModel mpm = GetTaskMarkerPositionGroupForMarkerGroupId(taskMarkerGroupModel.PositionGroupId)?.TaskMarkers.FirstOrDefault(t => t.Id == markerPositionId);
                            if (mpm != null) {
                                return SpawnTaskMarkerFromModels(mpm, taskMarkerDataModel).gameObject;
                            }
                        }
                    }
                    break;
                case MarkerTypes.Crew:
                    MarkerGroupModel<CrewMarkerDataModel> crewMarkerGroupModel = mdm.GetGroupModelForCrewMarkerGroupId(markerDataGroupId);
                    if (crewMarkerGroupModel != null && !String.IsNullOrEmpty(crewMarkerGroupModel.PositionGroupId)) {
                        CrewMarkerDataModel crewMarkerDataModel = crewMarkerGroupModel.Markers.FirstOrDefault(t => t.Id == markerId);
                        MarkerManager.MarkerPositionModel mpm = GetCrewMarkerPositionGroupForMarkerGroupId(crewMarkerGroupModel.PositionGroupId).TaskMarkers.FirstOrDefault(t => t.Id == markerPositionId);
                        if (mpm != null) {
                            return SpawnCrewMarkerFromModels(mpm, crewMarkerDataModel).gameObject;
                        }
                    }
                    break;
        }

        return null;
    }

    /// <summary>
    /// Instantiates the task prefab under TaskParent, names it after the position id and returns
    /// its view hidden; that name is the key later matched against PossibleLocations and saved
    /// ActiveTaskMarker locations.
    /// </summary>
    private TestQuestProgressView SpawnTaskMarkerFromModels(MarkerManager.MarkerPositionModel mpm, TaskMarkerDataModel tmdm = null) {
        if (mpm == null) {
            return null;
        }
        GameObject obj = Instantiate(TaskMarkerBase);
        obj.name = mpm.Id;
        RectTransform rectTransform = obj.GetComponent<RectTransform>();
        if (rectTransform != null) {
            // Passing false keeps the prefab's local layout rather than its world position.
            rectTransform.SetParent(TaskParent.transform, false);
            rectTransform.gameObject.layer = LayerMask.NameToLayer("UI");
        }
        TestQuestProgressView testQuestProgressView = obj.GetComponent<TestQuestProgressView>();
        testQuestProgressView.SetPosition(mpm);
        if (tmdm != null) {
            testQuestProgressView.SetData(tmdm);
        }
        testQuestProgressView.Tapped += OnMarkerTapped;
        // Views start hidden; callers show them when a task is assigned.
        testQuestProgressView.gameObject.SetActive(false);
        StarScaleMaintainer starScaleMaintainer = obj.AddComponent<StarScaleMaintainer>();
        // Task markers use a fixed reference size of 13.
        starScaleMaintainer.SetReferenceSize(13f);
        return testQuestProgressView;
    }

    /// <summary>
    /// Same pattern as the task spawn, under CrewParent; the reference size is the main camera's
    /// orthographic size at the moment of spawning.
    /// </summary>
    private StarCrewPlacementMarker SpawnCrewMarkerFromModels(MarkerManager.MarkerPositionModel mpm, CrewMarkerDataModel cmdm = null) {
        if (mpm != null) {
            GameObject obj = Instantiate(CrewMarkerBase);
            obj.name = mpm.Id;
            RectTransform rectTransform = obj.GetComponent<RectTransform>();
            if (rectTransform != null) {
                rectTransform.SetParent(CrewParent.transform, false);
                rectTransform.gameObject.layer = LayerMask.NameToLayer("UI");
            }
            StarCrewPlacementMarker starCrewPlacementMarker = obj.GetComponent<StarCrewPlacementMarker>();
            starCrewPlacementMarker.SetPosition(mpm);
            if (cmdm != null) {
                starCrewPlacementMarker.SetData(cmdm);
            }
            starCrewPlacementMarker.gameObject.SetActive(false);
            StarScaleMaintainer starScaleMaintainer = obj.AddComponent<StarScaleMaintainer>();
            starScaleMaintainer.SetReferenceSize(Camera.main.orthographicSize);
            return starCrewPlacementMarker;
        }

        return null;
    }

    #region task markers

    /// <summary>
    /// Matches groups by Name and returns null when none matches; an empty inspector list is first
    /// filled from the positions for the loaded scene.
    /// </summary>
    private MarkerManager.MarkerPositionGroup GetTaskMarkerPositionGroupForMarkerGroupId(string id) {
        if (TaskMarkerGroups == null || TaskMarkerGroups.Count < 1) {
            TaskMarkerGroups = MarkerSceneDataModel.LoadTaskMarkerPositionsForScene(Application.loadedLevelName);
        }

        return TaskMarkerGroups.FirstOrDefault(markerGroup => markerGroup.Name == id);
    }

    #endregion

    #region crew markers

    /// <summary>
    /// Unlike the task lookup, only the inspector-assigned crew groups are searched.
    /// </summary>
    private MarkerManager.MarkerPositionGroup GetCrewMarkerPositionGroupForMarkerGroupId(string id) {
        return CrewMarkerGroups.FirstOrDefault(markerGroup => markerGroup.Name == id);
    }
      
    /// <summary>
    /// Linear search by GameObject name; returns the slot index or -1, so marker names must differ
    /// for slots to be told apart.
    /// </summary>
    public int GetCrewMarkerId(GameObject goMarker) {
        for(int i = 0; i < _currentCrewMarkers.Count; i++) {
            if(_currentCrewMarkers[i].name == goMarker.name) {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// A slot at or past the list's count gives null.
    /// </summary>
    public StarCrewPlacementMarker GetMarkerById(int slot) {
        if (slot >= _currentCrewMarkers.Count) {
            return null;
        }
        
        return _currentCrewMarkers[slot];
    }

    /// <summary>
    /// Reference lookup; -1 when the marker is not in the current list.
    /// </summary>
    public int GetMarkerId(StarCrewPlacementMarker marker) {        
        return _currentCrewMarkers.IndexOf(marker);
    }
    #endregion

    // Project markers

    private void SetupMarkersForProject(gt::gtEvent e) {        
        // Must run after MarkerCleanup, since it appends to the view and cutoff lists that cleanup
        // empties.
        TelrotecActiveProject currentProject = gt::Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();

        //Find scene data that holds the current proj markers?
        if (currentProject.LinkedProject == null) {
            return;
        }

        string taskID = currentProject.LinkedProject.TaskMarkerGroupId;
        MarkerSceneDataModel mdm = MarkerSceneDataModel.LoadMarkersForScene(Application.loadedLevelName);
        if (mdm == null) {
            return;
        }

        // Task Markers
        if (!String.IsNullOrEmpty(taskID)) {
            MarkerGroupModel<TaskMarkerDataModel> markerGroup = mdm.GetGroupModelForTaskMarkerGroupId(taskID);
            string taskPositionID = markerGroup != null ? markerGroup.PositionGroupId : null;
            // If no markers are set up, bail and display no markers
            if (markerGroup == null) {
                // With no models set, no task markers appear for this project.
                _currentTaskMarkerModels = null;
            }
            //Continue with spawning task markers
            else {
                if (!markerGroup.Markers.Any(m => m.PossibleLocations != null && m.PossibleLocations.Length > 0)) {
                    // No markers with a possible location
                    return;
                }
                // Example: MaxMarkers 3 with only two markers listing locations stops here and
                // shows none.
                if (markerGroup.Markers.Count(m => m.PossibleLocations != null && m.PossibleLocations.Length > 0) < currentProject.LinkedProject.MaxMarkers) {
                    // Not enough markers for a random selection
                    return;
                }

                // These models belong to the scene data object; DetermineCutoffValues rewrites
                // their weights in place.
                _currentTaskMarkerModels = markerGroup.Markers;
                DetermineCutoffValues(_currentTaskMarkerModels);

                //Create the Markers
                MarkerManager.MarkerPositionGroup markerPositions = GetTaskMarkerPositionGroupForMarkerGroupId(taskPositionID);
                // One hidden view per position, all starting inactive.
                foreach (MarkerManager.MarkerPositionModel mpm in markerPositions.TaskMarkers) {
                    _inactiveTaskMarkers.Add(SpawnTaskMarkerFromModels(mpm));
                }

                // Restores markers saved on the project: the view is matched by name to the saved
                // location and the model by id, and entries lacking either are skipped.
                foreach (TelrotecActiveProject.ActiveTaskMarker marker in currentProject.ActiveTaskMarkers) {
                    // Bail if can't find
                    TestQuestProgressView activeView = _inactiveTaskMarkers.Find(i => i.name == marker.location);
                    TaskMarkerDataModel activeModel = _currentTaskMarkerModels.Find(i => i.Id == marker.id);
                    if (activeView == null || activeModel == null) {
                        continue;
                    }

                    activeView.SetData(activeModel);
                    int currentProg = marker.progress;

                    _activeTaskMarkers.Add(activeView);
                    _inactiveTaskMarkers.Remove(activeView);
                    activeView.gameObject.SetActive(true);
                    // Saved progress is applied after the view is activated.
                    activeView.ForceCurrentProgress(currentProg);
                }

                // Fills the remaining slots up to MaxMarkers.
                SelectNewTaskMarkers(currentProject);
            }
        }
    }

    /// <summary>
    /// Shows the crew marker at markerId once, pairing it with the crew model at the same index,
    /// and records an open slot on the current project with the marker's required occupation; a
    /// marker already active is left alone.
    /// </summary>
    public void SetCrewMarkerActive(int markerId) {
        if (_currentCrewMarkers == null || _currentCrewMarkers.Count <= markerId || _currentCrewMarkers.Count <= markerId) {
            return;
        }
        StarCrewPlacementMarker crewMarker = _currentCrewMarkers[markerId];

        if (crewMarker != null && !_activeCrewMarkers.Contains(crewMarker)) {
            crewMarker.SetData(_currentCrewMarkerModels[markerId]);
            crewMarker.gameObject.SetActive(true);
            _activeCrewMarkers.Add(crewMarker);

            TelrotecActiveProject activeProject = gt::Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();
            if (activeProject != null) {
                // Slot is the marker's index in _currentCrewMarkers, the same index
                // GetCrewMarkerId later derives on invite.
                TelrotecUnoccupiedCrewSlot ns = new TelrotecUnoccupiedCrewSlot {CharacterOccupationFilter = crewMarker.RequiredOccupation, Slot = GetMarkerId(crewMarker)};
                activeProject.EmptySlots.Add(ns);
            }
        }
    }

    /// <summary>
    /// Each pass draws a model by weight, chooses an inactive view for it, records the pairing on
    /// the project with zero progress and moves the view to the active list. The loop stops when
    /// active markers reach MaxMarkers or no inactive view is left, and is capped at ten passes so
    /// draws that place nothing cannot loop forever.
    /// </summary>
    private void SelectNewTaskMarkers(TelrotecActiveProject project, bool clearActions = false) {
        if (!autoSpawnTaskMarkers) {
            return;
        }
        const int maxIterations = 10;
        int iteration;
        // Based on activeTaskMarkers and inactiveTaskMarkers
        for (iteration = 0; iteration < maxIterations; iteration++) {
            if (_activeTaskMarkers.Count >= project.LinkedProject.MaxMarkers || _inactiveTaskMarkers.Count <= 0) {
                break;
            }

            TaskMarkerDataModel nextTaskModel = PickWeightedModel();
            TestQuestProgressView newMarker = null;

            // Pick a new inactive marker - use a random location if specified
            if (nextTaskModel != null) {
                String[] arrPosition = nextTaskModel.PossibleLocations;
                if (arrPosition != null && arrPosition.Length > 0) {
                    if (!project.LinkedProject.Sequential) {
                        // An "all" first entry lets the task use any inactive view.
                        if (arrPosition[0] == "all") {
                            newMarker = _inactiveTaskMarkers[UnityEngine.Random.Range(0, _inactiveTaskMarkers.Count - 1)];
                        }
                        else {
                            // Tries the listed location names in random order, dropping each name
                            // with no free view, until one matches or none remain.
                            List<String> locList = arrPosition.ToList();
                            while (locList.Count > 0) {
                                int i = UnityEngine.Random.Range(0, locList.Count - 1);
                                newMarker = _inactiveTaskMarkers.FirstOrDefault(m => m.name == locList[i]);
                                if (newMarker != null) {
                                    break;
                                }

                                locList.Remove(locList[i]);
                            }
                        }
                    }
                    else {
                        // Sequential projects fill views in inactive-list order.
                        newMarker = _inactiveTaskMarkers[0];
                    }
                }
            }
            // Used if the data model didn't specify a location
            else {
                // Reached when the draw gave no model; the check below then skips the pass.
                newMarker = _inactiveTaskMarkers[0];
            }

            // Bail if not set
            if (newMarker == null || nextTaskModel == null) {
                // A skipped pass still uses one of the ten iterations.
                continue;
            }

            // Create a new active marker
            project.ActiveTaskMarkers.Add(new TelrotecActiveProject.ActiveTaskMarker {
                    location = newMarker.name,
                    id = nextTaskModel.Id,
                    progress = 0,
            });

            _activeTaskMarkers.Add(newMarker);
            _inactiveTaskMarkers.Remove(newMarker);

            //Initialize the view
            newMarker.SetData(nextTaskModel);
            newMarker.gameObject.SetActive(true);

            if (clearActions) {
                // True when replacing a completed marker, so the reused view starts without old
                // actions.
                newMarker.ClearActions();
            }
            // The handler captures this view, so its progress requests advance this marker.
            newMarker.RequestProgress += (a) => {
                newMarker.ProgressTask();
            };
        }
    }

    /// <summary>
    /// Normalises weights to sum to 1 and appends running totals to _taskMarkerCutoffs. Example:
    /// weights 2, 1, 1 give a sum of 4, shares 0.5, 0.25, 0.25 and cutoffs 0.5, 0.75, 1.0.
    /// </summary>
    private void DetermineCutoffValues(List<TaskMarkerDataModel> models) {
        // When every weight is zero or negative, all become 1, giving equal shares.
        if (Array.TrueForAll(models.ToArray(), (m) => m.Weight <= 0)) {
            // if all the Weights happen to be 0, set all to 1 to avoid divide by 0
            models.ForEach((m) => m.Weight = 1);
        }

        // ensure none are less than 0
        float weightSum = 0;
        foreach (TaskMarkerDataModel model in models) {
            // When some weight is positive, negative weights count as zero.
            if (model.Weight < 0) {
                model.Weight = 0;
            }
            weightSum += model.Weight;
        }

        // determine cutoff values based on the weight/sum ratio and cutoff value of the previous index
        for (int i = 0; i < models.Count; i++) {
            // Overwrites each model's Weight with its share, so stored weights are normalised
            // after this call.
            models[i].Weight = models[i].Weight / weightSum;
            float cutoffSum = 0;
            // j runs up to i inclusive so each cutoff includes its own share.
            for (int j = 0; j <= i; j++) {
                cutoffSum += models[j].Weight;
            }

            _taskMarkerCutoffs.Add(cutoffSum);
        }
    }

    /// <summary>
    /// Returns the first model whose cutoff exceeds a uniform draw in [0, 1); with cutoffs 0.5,
    /// 0.75, 1.0 a draw of 0.6 picks index 1. Gives null when no cutoff exceeds the draw, as when
    /// none were computed.
    /// </summary>
    private TaskMarkerDataModel PickWeightedModel() {
        // Weighted random selection over the cumulative cutoff values
        double rand = _rng.NextDouble();
        for (int i = 0; i < _taskMarkerCutoffs.Count; i++) {
            if (_taskMarkerCutoffs[i] > rand) {
                return _currentTaskMarkerModels[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Places a given task model at a named inactive view, recording it on the current project with
    /// zero progress; nothing changes when the id or the free location is not found. The loop does
    /// not break, so the last model with a matching id is used.
    /// </summary>
    public void SpawnTaskMarkerForProject(String id, String location) {
        TaskMarkerDataModel taskModel = null;
        for (int i = 0; i < _currentTaskMarkerModels.Count; i++) {
            if (_currentTaskMarkerModels[i].Id == id) {
                taskModel = _currentTaskMarkerModels[i];
            }
        }

        if (taskModel == null) {
            return;
        }

        // Spawn at the location
        TestQuestProgressView marker = _inactiveTaskMarkers.FirstOrDefault(m => m.name == location);

        if (marker == null) {
            return;
        }

        marker.Tapped += OnMarkerTapped;

        TelrotecActiveProject currentProject = gt::Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();

        // Create the Active info instance and add the task to the list of active tasks and remove it from the inactive list
        currentProject.ActiveTaskMarkers.Add(new TelrotecActiveProject.ActiveTaskMarker {
                location = marker.name,
                id = taskModel.Id,
                progress = 0,
        });
        _activeTaskMarkers.Add(marker);
        _inactiveTaskMarkers.Remove(marker);

        // Display it
        marker.SetData(taskModel);
        marker.gameObject.SetActive(true);

        marker.RequestProgress += (a) => {
            marker.ProgressTask();
        };
    }

    private void OnMarkerTapped(Transform markerTransform) {
        // sets the active task marker to top above others
        markerTransform.SetAsLastSibling();
    }

    #region event listeners

    /// <summary>
    /// The view leaves the active list before selection so its slot counts as free, and rejoins the
    /// inactive list only afterwards, so it cannot be chosen again for its own replacement.
    /// </summary>
    public void OnTaskMarkerCompleteEvent(gt::gtEvent e) {
        // UserData must be the completed TestQuestProgressView; any other type makes the cast
        // throw.
        TestQuestProgressView marker = (TestQuestProgressView) e.UserData;
        TelrotecActiveProject currentProject = gt::Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();

        // if the game has loaded a project and marker managers
        if (gt::Objects.gtSingleton<TelrotecProjectManager>.Instance != null && currentProject != null) {
            // Reset the marker and remove it from the active list.
            _activeTaskMarkers.Remove(marker);

            // Add a new one
            SelectNewTaskMarkers(currentProject, true);

            // Add the completed one to the inactive list
            _inactiveTaskMarkers.Add(marker);
            marker.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Cleanup comes first because setup appends to the lists it clears.
    /// </summary>
    public void OnProjectStartedEvent(gt::gtEvent e) {
        MarkerCleanup();
        SetupMarkersForProject(e);
    }

    public void OnProjectResumedEvent(gt::gtEvent e) {
        MarkerCleanup();
        SetupMarkersForProject(e);
    }

    /// <summary>
    /// Removes every marker and clears state without spawning new ones.
    /// </summary>
    public void OnProjectCompletedEvent(gt::gtEvent e) {
        MarkerCleanup();
    }

    #endregion

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, while the lists are emptied at once,
    /// so no destroyed view stays reachable through them.
    /// </summary>
    private void MarkerCleanup() {
        foreach (Transform markerTransform in this.TaskParent.transform) {
            Destroy(markerTransform.gameObject);
        }

        foreach (Transform markerTransform in this.CrewParent.transform) {
            Destroy(markerTransform.gameObject);
        }

        _inactiveTaskMarkers.Clear();
        _activeTaskMarkers.Clear();
        _taskMarkerCutoffs.Clear();

        _currentCrewMarkers.Clear();
        _activeCrewMarkers.Clear();
    }

    /// <summary>
    /// UserData must be a StarContactsWindow.InviteEventData; the slot comes from the marker's name
    /// through GetCrewMarkerId and is -1 when the name is not found.
    /// </summary>
    public void OnCrewMemberSelectedEvent(gt::gtEvent e) {
        if (gt::Objects.gtSingleton<TelrotecProjectManager>.Instance != null && gt::Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject() != null) {
            TelrotecActiveProject currentProject = gt::Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();

            // Add to the current project's list of invited npcs
            StarContactsWindow.InviteEventData eventdata = (StarContactsWindow.InviteEventData) e.UserData;
            TelrotecProjectNPC telrotecNPC = new TelrotecProjectNPC {Slot = GetCrewMarkerId(eventdata.marker.gameObject), NpcID = eventdata.key};
            currentProject.InvitedNPCs.Add(telrotecNPC);

            // Only the first open slot with that index is removed.
            for(int i = 0; i < currentProject.EmptySlots.Count; i++) {
                if(currentProject.EmptySlots[i].Slot == telrotecNPC.Slot) {
                    currentProject.EmptySlots.RemoveAt(i);
                    break;
                }
            }

            // Once off the active list, the marker can be shown again by SetCrewMarkerActive.
            _activeCrewMarkers.Remove(eventdata.marker);
        }
    }

    /// <summary>
    /// Name is matched against a marker group's PositionGroupId; TaskMarkers also holds the
    /// positions for crew groups.
    /// </summary>
    [Serializable]
    public class MarkerPositionGroup
    {
        [SerializeField]
        public string Name;
        [SerializeField]
        public List<MarkerPositionModel> TaskMarkers = new List<MarkerPositionModel>();
    }

    /**
     * These models don't tell us what marker to spawn - only where
     */
    [Serializable]
    public class MarkerPositionModel
    {
        /// <summary>
        /// Id becomes the spawned object's name, the key used for locations.
        /// </summary>
        [SerializeField]
        public string Id;
        [SerializeField]
        public Vector3 Position;
        [SerializeField]
        public int GridSpawnX;
        [SerializeField]
        public int GridSpawnY;
        [SerializeField]
        public LoadCharacter.facing Facing;
    }
}
