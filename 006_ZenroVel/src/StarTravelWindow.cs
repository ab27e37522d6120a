/*
 * Runs a travel panel that slides up from the bottom and lists cities with their neighborhoods. On
 * the first Open it loads destination data from a CSV and flattens it into a list where each city
 * row comes before its neighborhoods. Update turns that list into UI rows eight per frame.
 * AddLocation hides, locks and prices each row from game variables. Picking a city expands or
 * collapses it with a height tween. Picking a neighborhood charges cash, loads that scene and
 * closes the panel. Open and Close move the panel along animation curves, and the Animating flag
 * blocks overlapping moves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using pellaNo.UI;
using pellaNo.Manager;
using pellaNo.GameSystems;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Utilities;

public class StarTravelWindow : gtUIObject
{
    /// <summary>
    /// One row of the flattened list. A null parent marks a city; otherwise it is a neighborhood of
    /// that parent. GetLocationList overwrites every default field.
    /// </summary>
    public class LocationDefinition
    {
        public LocationDefinition parent = null;
        public string displayName = "Location";
        public string name = "AlexTest";
        public int cost = -1;
        public bool manuallyLocked = true;
        public string varLock = string.Empty;
        public string varVisible = string.Empty;
        public int levelReq = -1;
    }

    /// <summary>
    /// Number of locationList items turned into rows per Update frame while createList is set.
    /// </summary>
    private const int chunkSize = 8;

    public GameObject travelListMask;
    public StarTravelListEntry locationPrefab;
    public GameObject travelList;

    public UnityEvent OnExpanding;
    public UnityEvent OnClosing;
    public UnityEvent OnClosed;
    
    private RectTransform travelListRectTransform;
    private StarTravelListEntry currentCity;
    /// <summary>
    /// Set by CreateTravelWindow so it builds only once. ClearEntries resets it.
    /// </summary>
    private bool open = false;
    /// <summary>
    /// Rows counted for vertical layout. Neighborhood rows do not raise it (see AddLocation), so it
    /// counts only cities.
    /// </summary>
    private int numberOfEntries = 0;
    private List<LocationDefinition> locationList = new List<LocationDefinition>();
    /// <summary>
    /// True while rows are still being created over successive frames.
    /// </summary>
    private bool createList = false;
    /// <summary>
    /// Index of the next locationList item that Update passes to AddLocations.
    /// </summary>
    private int listCreationIndex = 0;
    /// <summary>
    /// One-shot flag. Update reads it to run its sizing and auto-expand pass once the build is
    /// done.
    /// </summary>
    private bool finishedCreating = false;

    /// <summary>
    /// Set on the first Open, which also loads destinationInfo. RefreshKnown does nothing until
    /// then.
    /// </summary>
    private bool firstCreation = false;

    /// <summary>
    /// entryNumber of the expanded city, used as a child index of the list; -1 means none.
    /// </summary>
    private int selectedEntry = -1;
    
    /// <summary>
    /// Names of COST_ variables used for neighborhood prices. They are removed when the player
    /// travels, so prices are rolled again next time.
    /// </summary>
    private List<string> costVars = new List<string>();

    public TravelMenuData destinationInfo;

    public AnimationCurve ShowPanelCurve;
    public AnimationCurve HidePanelCurve;



    /// <summary>
    /// Filled by Init. ShownPostion is the layout position. HidePosition moves it down by the
    /// panel's own height.
    /// </summary>
    private Vector3 ShownPostion;
    private Vector3 HidePosition;

    /// <summary>
    /// True while ShowHideRoutine is moving the panel. Open and Close return early during that
    /// time.
    /// </summary>
    private bool Animating = false;
    private bool shown = false;


    private void OnTappedDismiss()
    {
        Close();
    }

    TapOffToDismiss tapDismiss;
    /// <summary>
    /// The dismiss catcher is created and given its listener only once. Later opens just reactivate
    /// it.
    /// </summary>
    private void EnableTapDismiss()
    {
        if(tapDismiss == null)
        {
            tapDismiss = TapOffToDismiss.Create(transform);
            tapDismiss.OnClicked.AddListener(OnTappedDismiss);
        }
        Safe.SetActive(tapDismiss, true);
    }

    /// <summary>
    /// Finds the panel by its absolute hierarchy path. Does nothing if the object or component is
    /// not there.
    /// </summary>
    public static void StaticClose()
    {
        GameObject root = GameObject.Find("/Hud Canvas/Bottom/Travel Panel");

        if (root != null)
        {
            StarTravelWindow window = root.GetComponent<StarTravelWindow>();

            if (window != null)
                window.Close();
        }
    }

    /// <summary>
    /// Same lookup as StaticClose, but it rebuilds the list instead of closing.
    /// </summary>
    public static void Refresh()
    {
        GameObject root = GameObject.Find("/Hud Canvas/Bottom/Travel Panel");
        if (root != null)
        {
            StarTravelWindow window = root.GetComponent<StarTravelWindow>();
            if (window != null)
            {
                window.RefreshKnown();
            }
        }
    }

    /// <summary>
    /// Rebuilds by clearing the rows and starting a new chunked build. The new rows appear over the
    /// following Update frames.
    /// </summary>
    public void RefreshKnown()
    {
        if(firstCreation == false)
            return;

        ClearEntries();
        CreateTravelList();
    }


    public void ClearEntries()
    {
        //Reset the travelList
        if(travelListRectTransform == null)
            travelListRectTransform = travelList.GetComponent<RectTransform>();
        // Destroy only removes objects at the end of the frame, so childCount and the indices stay
        // stable during this loop.
        for(int i = 0; i < travelListRectTransform.childCount; i++)
        {
            Destroy(travelListRectTransform.GetChild(i).gameObject);
        } 
        // Scale zero hides the panel's contents until CreateTravelList sets it back to one.
        this.GetComponent<RectTransform>().localScale = new Vector3(0.0f, 0.0f, 0.0f);
        travelListMask.GetComponent<ScrollRect>().enabled = false;
        travelListMask.GetComponent<ScrollRect>().velocity = new Vector2(0.0f,0.0f);
        travelListRectTransform.anchoredPosition = new Vector2(travelListRectTransform.anchoredPosition.x, 0.0f);
        travelListRectTransform.sizeDelta = new Vector2(0.0f,0.0f);
        numberOfEntries = 0;
        selectedEntry = -1;
        open = false;
        // Emptied so GetLocationList does not append onto a stale list.
        locationList.Clear();
    }

    public void CreateTravelWindow()
    {
        if(open == true)
            return;
        
        open = true;
        CreateTravelList();
    }

    private void CreateTravelList()
    {
        //Reset the travelList
        if(travelListRectTransform == null)
            travelListRectTransform = travelList.GetComponent<RectTransform>();
        // Only arms the build. The rows themselves are created in later Update calls.
        createList = true;
        this.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        travelListMask.GetComponent<ScrollRect>().enabled = true;
        travelListMask.GetComponent<ScrollRect>().velocity = new Vector2(0.0f,0.0f);
        travelListRectTransform.anchoredPosition = new Vector2(travelListRectTransform.anchoredPosition.x, 0.0f);

        GetLocationList();

    }

    /// <summary>
    /// A new city row starts whenever a destination's city differs from the previous one's. A
    /// city's entries must therefore come one after another in enumeration order. For example,
    /// X(C), Y(C), Z(D) gives C, X, Y, D, Z. If a city shows up again after another city, it gets a
    /// second row.
    /// </summary>
    private void GetLocationList()
    {
        SList list = gtVariableTable.ListManager.GetList(gtHelpers.Hash("travel_screen:name"));
		
        LocationDefinition current = null;
        foreach(KeyValuePair<string, TravelMenuData.DestinationInfo> location in destinationInfo.destinations)
        {
            if(current == null || current.name != location.Value.city)
            {
                current = new LocationDefinition();
                current.name = location.Value.city;
                LocationData localData = gtGameManager.GetLocationDataFromSceneName(current.name);
                // City names are upper-cased. Neighborhood names keep their own case.
                current.displayName = localData.LocationName.ToUpper();
                current.cost = 0;
                current.varLock = localData.varLock;
                current.varVisible = localData.varVisible;
                current.parent = null;
                current.levelReq = 0;
                current.manuallyLocked = localData.locked;
                locationList.Add(current);
            }

            // The dictionary key becomes the neighborhood name, and AddLocation later uses it to
            // look up prices. Its list cost is the local minimum price.
            LocationDefinition child = new LocationDefinition();
            child.name = location.Key;
            LocationData locData = gtGameManager.GetLocationDataFromSceneName(child.name);
            child.displayName = locData.LocationName;
            child.cost = location.Value.localPrice.Min;
            child.varLock = locData.varLock;
            child.varVisible = locData.varVisible;
            child.parent = current;
            child.levelReq = 0;
            child.manuallyLocked = locData.locked;
            locationList.Add(child);
        }
        
    }
    
    /// <summary>
    /// The end index is clamped and the build stops once it reaches the list length. For 19 items
    /// the frames cover 0–8, 8–16, then 16–19. For exactly 16 items, the second chunk already
    /// reaches 16, so it ends after two frames.
    /// </summary>
    private void AddLocations(int begin, int end)
    {
        if(end >= locationList.Count)
        {
            end = locationList.Count;
            createList = false;
        }

        for(int i = begin; i < end; ++i)
        {
            bool isPlayerCity = false;

            // A city is the player's city if any of its neighborhoods, scanned up to the next city
            // row, is the loaded scene.
            if (locationList[i].parent == null)
            {
                for (int j = i + 1; j < locationList.Count; ++j)
                {
                    if (locationList[j].parent == null)
                    {
                        break;
                    }

                    if (locationList[j].name == Application.loadedLevelName)
                    {
                        isPlayerCity = true;
                        break;
                    }
                }
            }
            else
            {
                // A neighborhood is the player's location only if it is itself the loaded scene.
                isPlayerCity = (locationList[i].name == Application.loadedLevelName);
            }

            AddLocation(locationList[i], isPlayerCity);
        }
        
        // When the build finishes, locationList is emptied and finishedCreating triggers Update's
        // final pass.
        begin += chunkSize;
        if(createList == true)
        {
            listCreationIndex = begin;
        }
        else
        {
            finishedCreating = true;
            listCreationIndex = 0;
            locationList.Clear();
        }
    }
    
    /// <summary>
    /// Creates a row, parents it to the list and stacks it downward by numberOfEntries. The list
    /// height then becomes the count times the row height. For example, the third counted row sits
    /// at y = -2h and the list is 3h tall.
    /// </summary>
    T AddEntry<T>(T prefab) where T : gtUIObject
	{
		T newEntry = Instantiate(prefab);
		newEntry.Start();
		newEntry.rectTransform.SetParent(travelListRectTransform, false);
        newEntry.rectTransform.anchoredPosition = Vector2.zero;

		numberOfEntries++;
        if(numberOfEntries > 0)
        {
            newEntry.rectTransform.anchoredPosition = new Vector2(0.0f, -1*((numberOfEntries - 1) * newEntry.rectTransform.sizeDelta.y));
            newEntry.transform.localPosition = new Vector3(newEntry.transform.localPosition.x, newEntry.transform.localPosition.y, 0.0f);
        }

		travelListRectTransform.sizeDelta = new Vector2(travelListRectTransform.sizeDelta.x, numberOfEntries * newEntry.rectTransform.sizeDelta.y);
		newEntry.rectTransform.localScale = new Vector2(1.0f, 1.0f);

		return newEntry;
    }

    StarTravelListEntry AddLocation(LocationDefinition location, bool isPlayerCity)
    {
		// A row is skipped if its own visibility variable reads zero, or for a neighborhood, its
		// city's does. Skipped rows take no layout slot.
		if(gtVariableTable.GetValue(gtHelpers.Hash(location.varVisible)) == 0
			|| (location.parent != null) && gtVariableTable.GetValue(gtHelpers.Hash(location.parent.varVisible)) == 0
			)
			return null;

        // Level gating uses the city's levelReq, for the city row and for each of its
        // neighborhoods.
        if(location.parent == null && location.levelReq > StarPlayerInfo.Instance.m_CurLevel)
            return null;

        if(location.parent != null && location.parent.levelReq > StarPlayerInfo.Instance.m_CurLevel)
            return null;

        bool locked = false;
        
        // Locked if the row, or for a neighborhood its city, is manually locked or has a lock
        // variable that reads zero.
        if(
			location.manuallyLocked ||  gtVariableTable.GetValue(gtHelpers.Hash(location.varLock)) == 0
			|| ((location.parent != null) && (location.parent.manuallyLocked || gtVariableTable.GetValue(gtHelpers.Hash(location.parent.varLock)) == 0))
			) 
			locked = true;

        // Cancels the increment in AddEntry, so a neighborhood takes its city's position and
        // entryNumber. For city A with two neighborhoods followed by city B, A and both
        // neighborhoods sit at y=0 with entryNumber 0, and B sits at -h with entryNumber 1.
        if(location.parent != null)
            --numberOfEntries;

		StarTravelListEntry newEntry = AddEntry(locationPrefab);
        newEntry.travelListRectTransform = travelListRectTransform;
        newEntry.gameObject.name = location.name;

        // Neighborhood rows attach to the latest city row. This relies on the city-first order
        // built by GetLocationList.
        if(location.parent == null)
            currentCity = newEntry;
        
        newEntry.window = this;

        newEntry.SetIsPlayerCity(isPlayerCity);
        newEntry.SetLocationName(location.name);

        if(location.parent != null)
            newEntry.SetParent(currentCity);

        newEntry.SetText(location.displayName);

        if(location.parent != null)
        {
            TravelMenuData.DestinationInfo dest = destinationInfo.destinations[location.name];

            if(costVars.Contains("COST_"+location.name) == false)
                costVars.Add("COST_"+location.name);

            // In the player's city, the price is stored in COST_<name>, so reopening shows the
            // same number. Range(int,int) excludes its max, so with +1 the price falls in
            // Min+1..Max; for Min 10 and Max 20 that is 11 to 20. Other cities get a fresh,
            // unstored price on every build.
            if(newEntry.parent.isPlayerCity == true)
            {
                if(gtVariableTable.ValueExists("COST_"+location.name))
                    newEntry.SetCostValue(gtVariableTable.GetValue("COST_"+location.name));
                else
                {
                    int cost = UnityEngine.Random.Range(dest.localPrice.Min, dest.localPrice.Max)+1;
                    newEntry.SetCostValue(cost);
                    gtVariableTable.SetValue("COST_"+location.name, cost);
                }
            }
            else
            {
                newEntry.SetCostValue(UnityEngine.Random.Range(dest.outOfCityPrice.Min, dest.outOfCityPrice.Max)+1);
            }

        }
        // Without an object named ExteriorScene, the row's cost is forced to zero, overriding any
        // price set above.
        GameObject exterior = GameObject.Find("ExteriorScene");

        if(exterior == null)
            newEntry.SetCostValue(0);

        newEntry.entryNumber = numberOfEntries-1;
        newEntry.SetImage();
        newEntry.SetLocked(location.levelReq, locked);

        // Each lambda captures its own row, so every button reports the row it belongs to.
        if(location.parent != null)
            newEntry.currentBackground.GetComponent<Button>().onClick.AddListener(() => OnNeighborhoodSelected(newEntry));
        else
            newEntry.currentBackground.GetComponent<Button>().onClick.AddListener(() => OnCitySelected(newEntry));

        newEntry.SetCost();
    
        return newEntry;
    }

    /// <summary>
    /// Collapses the previously selected city, then expands this one unless it was already
    /// expanded, so tapping an expanded city only closes it. The list's final size is read after
    /// Expand or Collapse, then reset to the starting size and tweened there.
    /// </summary>
    public void OnCitySelected(StarTravelListEntry entry)
    {
        if(true == entry.isTweening)
        {
            return;
        }

        if(entry.isLocked == true)
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnBuildingTransition, "locked");
            return;
        }

        bool entityCurrentlyExpanded = entry.isExpanded;
        
        Vector2 listOrigSizeDelta = travelListRectTransform.sizeDelta;
        if(selectedEntry != -1)
        {
            StarTravelListEntry selEntry = travelListRectTransform.GetChild(selectedEntry).GetComponent<StarTravelListEntry>();
            if(selEntry.isExpanded == true)
            {
                selEntry.Collapse();
            }
        }

        if(entityCurrentlyExpanded == false)
        {
            selectedEntry = entry.entryNumber;
            entry.Expand();
        }

        Vector2 listEndSizeDelta = travelListRectTransform.sizeDelta;
        
        // Restoring the original size first lets the tween start from the old height instead of
        // jumping.
        travelListRectTransform.sizeDelta = listOrigSizeDelta;
        StartCoroutine(ListSizeDeltaTweener(listEndSizeDelta));

    }
    
    /// <summary>
    /// Rows that are locked, or that are the player's current location, only play the locked sound.
    /// </summary>
    public void OnNeighborhoodSelected(StarTravelListEntry entry)
    {
        if(entry.isLocked == true || (true == entry.isPlayerCity))
        {
            StarSFXManager.TriggerSFX(sfxTriggerEvent.OnBuildingTransition, "locked");
            return;
        }

        // The neighborhood price is waived if the player owns a car for that city. The city's
        // price is waived with a plane or inside the current city. For example, 15 + 40 = 55 with
        // neither waiver.
        int travelCost = entry.cost;
        int extraCost = entry.parent.cost;
        if(true == entry.OwnsCarForCity())
            travelCost = 0;
        if(true == entry.OwnsPlane() || true == entry.parent.isPlayerCity)
            extraCost = 0;
        
        int amountToSpend = travelCost + extraCost;
        
        // If the player cannot afford the trip, all remaining cash is taken and the trip still
        // happens. Analytics logs the amount actually spent.
        if(StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("cash"), amountToSpend, false))
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("cash"), amountToSpend, transform);
        else
        {
            amountToSpend = StarPlayerInfo.Instance.m_Cash;
            StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("cash"), amountToSpend);
        }
        if(StarAnalytics.exists())
            StarAnalyticsEvents.SinkEvent("cash", "travel", entry.locationName, "travel", amountToSpend);
        
        if (ScriptManager.Instance != null)
        {
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnSceneExit, Application.loadedLevelName, string.Empty);
        }

        // Scene-exit scripts are queued before the scene load starts. The cached COST_ variables
        // are then dropped so the next visit rolls new prices.
        TransitionSceneLoader.LoadScene(entry.locationName);
        
        foreach(string cost in costVars)
            gtVariableTable.RemoveValue(cost);

        //Close window
        Close();
    }

    public void CreateTravelPopup()
    {
    }

    public void OnConfirmTravelClicked()
    {
    }
	
    /// <summary>
    /// Starts the panel off-screen. With a rect 600 units tall, HidePosition.y is -600 while x and
    /// z stay at the shown position.
    /// </summary>
    protected override void Init()
    {
        RectTransform rt  = transform as RectTransform;
        if(rt == null)
        {
            return;
        }

        ShownPostion = rt.anchoredPosition3D;
        HidePosition = ShownPostion;
        HidePosition.y = rt.rect.height * -1;
        rt.anchoredPosition3D = HidePosition;
    }

    /// <summary>
    /// Rebuilding after a scene load updates which city and neighborhood count as the player's.
    /// </summary>
    private void OnLevelWasLoaded(int id)
    {
        RefreshKnown();
    }

    /// <summary>
    /// Builds one chunk per frame. After the last chunk, it runs one pass that auto-expands the
    /// player's city and sizes the background.
    /// </summary>
    void Update()
    {
        if(createList == true)
        {
            AddLocations(listCreationIndex, listCreationIndex+chunkSize);
        }
        else if(finishedCreating == true)
        {
            //Reset to off position
            finishedCreating = false;

            float totalSize = 0.0f;
            foreach(Transform child in travelListRectTransform)
            {                    
                StarTravelListEntry entry = child.gameObject.GetComponent<StarTravelListEntry>();
                if(entry.isPlayerCity == true && entry.parent == null)
                    OnCitySelected(entry);

                // Only city rows add height, because neighborhood rows share their city's slot.
                if(entry.parent == null)
                    totalSize += (child as RectTransform).sizeDelta.y;
                
            }

            GameObject bgGo = Utilities.FindGameObjectInAll(this.gameObject, "bg", 0);
            if(bgGo != null)
            {
                RectTransform bgTransform = null;

                bgTransform = bgGo.transform as RectTransform;
                if(bgTransform)
                    bgTransform.sizeDelta = new Vector2(bgTransform.sizeDelta.x, totalSize);
            }
        }
    }

    public void ToggleOpenState()
    {
        if(shown)
        {
            Close();
            }
        else
        {
            Open();
        }
    }
    /// <summary>
    /// Ignored while already shown or animating. The first call loads the CSV and builds the list;
    /// later calls rebuild it.
    /// </summary>
    public void Open()
    {
        if(shown || Animating)
            return;

        OnExpanding.Invoke();

        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTravelMenuOpen);

        if(firstCreation == false)
        {
            firstCreation = true;
            destinationInfo = new TravelMenuData();
            destinationInfo.LoadFromCSV("CSV/travel_menu");
            CreateTravelWindow();
        }
        else
        {
            RefreshKnown();
        }

        if(Animating == false)
            StartCoroutine(ShowHideRoutine());
        EnableTapDismiss();
        // shown flips after the coroutine starts. StartCoroutine runs the routine up to its first
        // yield at once, so it still reads the old value and moves from hidden to shown.
        shown = true;
    }

    public void Close()
    {
        if(!shown || Animating)
            return;

        OnClosing.Invoke();

        StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTravelMenuClose);

        if(Animating == false)
            StartCoroutine(ShowHideRoutine());

        Safe.SetActive(tapDismiss, false);
        // As in Open, shown changes after the routine has captured its start and end positions.
        // Its final check then sees false and invokes OnClosed after the slide ends.
        shown = false;

    }

    /// <summary>
    /// The quest event data is not used; it only forwards to Refresh.
    /// </summary>
    public static void refreshTravelWindow(QuestEventData eventData = null)
    {
        Refresh();
    }

    /// <summary>
    /// Moves between the two positions along the curve chosen by the current shown state. It snaps
    /// to the end position afterwards, because the last sampled time is below transitionTime.
    /// </summary>
    IEnumerator ShowHideRoutine(float transitionTime = 0.5f)
    {
        float currentTime = 0;
        Vector3 startPosition = shown? ShownPostion : HidePosition;
        Vector3 endPosition = !(shown)? ShownPostion : HidePosition;

        AnimationCurve curve = shown? HidePanelCurve : ShowPanelCurve;

        RectTransform rt = transform as RectTransform;
        if(rt != null)
        {
            Animating = true; 
            while(currentTime < transitionTime)
            {
                rt.anchoredPosition3D = Vector3.Lerp(startPosition, endPosition, curve.Evaluate(currentTime/transitionTime));

                currentTime += Time.deltaTime;
                yield return null;
            }
            rt.anchoredPosition3D = endPosition;
            Animating = false;
        }
        
        if(shown == false)
            OnClosed.Invoke();

    }

    /// <summary>
    /// Eases the list height toward endDelta over 0.2 seconds. The background follows the list's
    /// position and height, and the panel's rect takes the background's size.
    /// </summary>
    IEnumerator ListSizeDeltaTweener(Vector2 endDelta, float transitionTime = 0.2f)
    {
        float currentTime = 0;
        Vector2 startPosition = travelListRectTransform.sizeDelta;
        
        GameObject bg = Utilities.FindGameObjectInAll(this.gameObject, "bg", 0);
        RectTransform bgTransform = null;
        
        if(bg != null)
        {
            bgTransform = bg.transform as RectTransform;
        }
        
        if(travelListRectTransform != null)
        {
            while(currentTime < transitionTime)
            {
                // Time is advanced before sampling, so the first frame already moves. The clamp
                // keeps the ease factor between 0 and 1.
                currentTime += Time.deltaTime;
                travelListRectTransform.sizeDelta = Vector2.Lerp(startPosition, endDelta, Mathf.Clamp(pellaNo.Utilities.gtMath.EaseIn(currentTime/transitionTime), 0.0f, 1.0f));

                if(bgTransform != null)
                {
                    bgTransform.position = travelListRectTransform.position;
                    bgTransform.sizeDelta = new Vector2(bgTransform.sizeDelta.x, travelListRectTransform.sizeDelta.y);

                    RectTransform pTransform = transform as RectTransform;
                    pTransform.sizeDelta = bgTransform.sizeDelta;
                }
                yield return null;
            }

            // Snaps to the exact target in case the last frame stopped short of it.
            travelListRectTransform.sizeDelta = endDelta;
        }
    }

}
