using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using pellaNo;
using pellaNo.Manager;
using pellaNo.GameSystems;
using pellaNo.Objects;
using QuestOutcome = PlayerSave.QuestOutcome;
using QuestGoalData = PlayerSave.QuestGoalData;

public class StarEvergreenManager : MonoBehaviour
{
	#region private data members
	private static readonly int proQuestLevelThreshold = 9; // lvl 9 (13 in display lvl) player can get pro work
	private static readonly int proQuestCountThreshold = 2; // max 2 active pro projects allowed
	public static readonly int numProOptions = 3;
	private static readonly int kNumTimeOptions = 3;
	
	private List<Pair<float, string>> date_role_options;
	private List<Pair<float, string>> hangout_role_options;
	private List<Pair<float, string>> pro_role_options;


	// effectively a config variable. delay between calls.
	private int randomCallDelay = 10;
	private uint hr_to_sec_factor = 3600; // if randomCallDelay is in hours, this converts to seconds. for quicker tuning.

	
	// helps with balancing. rolls for call generation before generating.
	// per update() tick.
	private bool generateDate;
	private float randomCallChance;
	
	public evgSocialOption[] evergreenChatOptions;
	private QuestData currTodo;
	#endregion
	
	#region Auto methods
	// Use this for initialization
	void Start()
	{
	}
	#endregion

	#region Logic methods
	public bool shouldCreateSocialProject {
		get {
			return gtVariableTable.GetValue("evergreen_active") == 0 &&
				evergreenTimerComplete();
		}
	}

	private bool EvgnProLevelRequirementMet()
	{
		// Levels are zero-based internally, so the player needs internal level 10 or more.
		return StarPlayerInfo.Instance.m_CurLevel > proQuestLevelThreshold;
	}

	private bool questCountUnderThreshold()
	{
		// This counts every active quest, not just pro ones.
		return gtSingleton<QuestDataManager>.Instance.NumActiveQuests() < proQuestCountThreshold;
	}

	public bool shouldCreateProfessionalProject {
		get {
			return EvgnProLevelRequirementMet() &&
				questCountUnderThreshold() &&
				gtVariableTable.GetValue("evergreen_pro_active") == 0 &&
				gtVariableTable.GetValue("evergreen_pro_call_waiting") == 0 &&
				gtVariableTable.GetValue("evergreen_pro_call_pending") == 0;
		}
	}

	public bool evergreenProEnabled
	{
		get { return gtVariableTable.GetValue("evergreen_pro_enabled") == 1; }
	}

	public bool evergreenSocialEnabled
	{
		get { return gtVariableTable.GetValue("evergreen_social_enabled") == 1; }
	}

	// Update is called once per frame
	void Update()
	{
		// Variables and the player have to exist before the flags below can be read.
		if(!gtVariableTable.IsInititialized() || !StarPlayerInfo.Instance.PlayerCreated())
		{
			return; // gameworld is not finished loading.
		}

		if(evergreenSocialEnabled && shouldCreateSocialProject)
		{
			CreateEVGSocialProject();
		}

		if(evergreenProEnabled && shouldCreateProfessionalProject)
		{
			CreateEVGProfessionalProject();
		}

	}

	// makes any necessary changes to constant strings and variables
	// that this class or others will access. set dependent on when evergeen is/was actove.
	private static void PrepareEvergreenSocialStrings()
	{
		if(gtVariableTable.GetValue("evergreen_active") == 1)
		{
			StarNPCManager ncpMgr = StarGameManager.Instance.GetComponent<StarNPCManager>();
			int idx = gtVariableTable.GetValue("evgn_social_npc");

			//convert string to variables
			gtVariableTable.SetString("evgn_fullname", ncpMgr.npcList[idx].GetFullName());
			gtVariableTable.SetString("evgn_firstname", ncpMgr.npcList[idx].firstName);
			gtVariableTable.SetString("evgn_personality", ncpMgr.GetNPCDetails(idx).personality);

		}
	}

	public void Initialize()
	{
		// Hack fix - make sure evergreen_pro_active is always initialized to something, to avoid the evergreen_pro
		// not working unless you turn it off and on and restart the game.
		if (!gtVariableTable.ValueExists("evergreen_pro_active"))
		{
			gtVariableTable.SetValue("evergreen_pro_active", 0);
		}
		
		// Same thing as above, for evergreen_active.
		if(!gtVariableTable.ValueExists("evergreen_active"))
		{
			gtVariableTable.SetValue("evergreen_active", 0);
		}
		else
		{
			// The flag already exists only in a loaded game, so this rebuilds the NPC strings that
			// an active social call depends on.
			PrepareEvergreenSocialStrings();
		}
		
		if (!gtVariableTable.ValueExists("evergreen_pro_call_waiting"))
		{
			gtVariableTable.SetValue("evergreen_pro_call_waiting", 0);
		}
		// set to 0 because it's transient and should be zero while the game isn't running.
		gtVariableTable.SetValue("evergreen_pro_call_pending", 0);

		// Load the options values from Datadef
		if(!int.TryParse(gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:nextcall_timer_hrs", 0), out randomCallDelay))
		{
			Debug.LogError ("Unable to parse randomCallDelay !");
		}

		if(!float.TryParse(gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:nextcall_proc",0), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out randomCallChance))
		{
			Debug.LogError ("Unable to parse randomCallChance!");
		}

		// these must be initialized and known before init of Chat or other protos since it's
		// used in those chat trees.
		evergreenChatOptions = new evgSocialOption[kNumTimeOptions];
		for(int i = 0; i < kNumTimeOptions; i++)
		{
			evgSocialOption opt = new evgSocialOption();
			
			if(!int.TryParse(gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:appointment_time_hrs", i), out opt.startDelay_hrs))
			{
				Debug.LogError ("Unable to parse evergreen_data:appointment time hrs (i = " + i + ")");
			}
			
			if(!float.TryParse(gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:relationship_bonus", i), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out opt.relationshipBonus))
			{
				Debug.LogError ("Unable to parse evergreen_data:relationship bonus (i = " + i + ")");
			}
			
			if(!float.TryParse(gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:datechain_bonus", i), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out opt.dateChainBonus))
			{
				Debug.LogError ("Unable to parse evergreen_data:dateChainBonus (i = " + i + ")");
			}
			
			evergreenChatOptions[i] = opt;
		}

		date_role_options = parseRoleOptions("date");
		hangout_role_options = parseRoleOptions("hangout");
		pro_role_options = parseRoleOptions("pro");

		// These callbacks are added on every Initialize call, so calling it twice would register
		// them twice.
		gtSingleton<QuestDataManager>.Instance.AddQuestFailedCallback(OnSocialEVGAppointmentMissed);
		gtSingleton<QuestDataManager>.Instance.AddQuestCompleteCallback(OnSocialEVGProjectComplete);
	}

	private List<Pair<float, string>> getRoleList(string roleType)
	{
		if(roleType == "date")
		{
			return date_role_options;
		}
		else if(roleType == "hangout")
		{
			return hangout_role_options;
		}
		else
		{
			return pro_role_options;
		}
	}

	/// <summary>
	/// Expects the cumulative list from parseRoleOptions, with ascending thresholds and a last
	/// value of 1.0. The first threshold at or above the roll wins.
	/// </summary>
	private string selectRandomRole(List<Pair<float, string>> roleList)
	{
		float r = UnityEngine.Random.value;

		for(int j = 0; j < roleList.Count; j++)
		{
			// The role is picked with <=, so a roll exactly on a threshold picks that role.
			if(r <= roleList[j].First)
			{
				return roleList[j].Second;
			}
		}

		Debug.LogError("No role fit random value="+r+"? Check the input. Shouldn't get here...");
		return null;
	}

	private List<string> getUnlockedLocations(SList locOptions)
	{
		List<string> validLocations = new List<string>(locOptions.numItems);

		for(int i = 0; i < locOptions.numItems; i++)
		{
			if(gtVariableTable.GetValue("navlock_" + locOptions[i]) == 1 &&
			   !gtStaticComponent<ProjectManager>.Instance.SceneHasActiveDateOrHangout(locOptions[i]))
			{
				validLocations.Add(locOptions[i]);
			}
		}

		return validLocations;
	}

	private string getRandomCompany()
	{
		return gtVariableTable.ListManager.GetRandomItem("companies:company") + " " +
			gtVariableTable.ListManager.GetRandomItem("companies:company2");
	}

	#endregion

	#region Professional EVG Code
	public void CreateEVGProfessionalProject()
	{
		// Marking the call as pending stops Update from creating another pro call on the next
		// frame. Selecting or dismissing an option clears the flag.
		gtVariableTable.SetValue("evergreen_pro_call_pending", 1);

		// caller gotta call
		string caller = gtVariableTable.ListManager.GetRandomItem("evergreen_data:pro_callers");

		List<evgProOption> options = getProOptions(getUnlockedLocations(gtVariableTable.ListManager.GetList(
			gtHelpers.Hash("evergreen_data:pro_locations"))));

		if(options.Count == 0)
		{
			gtVariableTable.SetValue("evergreen_pro_call_pending", 0);
			return;
		}

		ChatTreeData chatTree = CreateProEVGChatTree(caller, options);
		if(chatTree != null)
		{
			gtSingleton<ChatDataManager>.Instance.AddChatTreeToList(chatTree);
		}
	}

	// get the platform group for a scene
	protected static string GetPlatformGroupForScene(string sceneName) {
		int locIndex = gtVariableTable.ListManager.Find("evergreen_data:pro_locations", sceneName);
		if (locIndex < 0) {
			Debug.LogError("This scene is not in the potential locations for evergreen pro projects");
		}


		// When the scene is missing, the index is negative and this lookup gets -1.
		return gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:pro_location_platformgroup", locIndex);
	}

	// Get a random pro platform having selected the location already.
	private string GetRandomProPlatform(string locName)
	{
		string platformGroup = GetPlatformGroupForScene(locName);

		return gtVariableTable.ListManager.GetRandomItem("evergreen_data:" + platformGroup);
	}

	public static string GetScenePlatformFromIndex(string sceneName, int idx)
	{
		string platformGroup = GetPlatformGroupForScene(sceneName);

		return gtVariableTable.ListManager.GetItemAtIndex("evergreen_data:" + platformGroup, idx);
	}

	private int GetProPlatformIndex(string locName, string platformName)
	{
		string platformGroup = GetPlatformGroupForScene(locName);
		int platformIdx = gtVariableTable.ListManager.Find(
			"evergreen_data:" + platformGroup, platformName);

		if(platformIdx < 0)
		{
			Debug.LogError("Platform " + platformName + " not found in platform group " + platformGroup);
		}

		return platformIdx;
	}

	#region Chat tree generation
	private List<evgProOption> getProOptions(List<string> validProLocs)
	{
		List<evgProOption> options = new List<evgProOption>(numProOptions);
		// Shuffling first means the first options come from different locations whenever there are
		// enough of them.
		gtHelpers.Random_ShuffleList(validProLocs, validProLocs.Count); // shuffle the list so it's effectively random

		for(int i = 0; i < numProOptions && validProLocs.Count > 0; i++)
		{	
			// set option data
			string locName = validProLocs[i % validProLocs.Count];
			string projType = GetRandomProPlatform(locName);
			string projRole = selectRandomRole(getRoleList("pro"));

			options.Add(new evgProOption(locName, projType, projRole, getRandomCompany()));

		}

		return options;
	}
	
	private ChatTreeData CreateProEVGChatTree(string callerName, List<evgProOption> proOptions)
	{
		string chatTreeName = "Evergreen Pro Chat";
		ChatTreeData chatTree = new ChatTreeData();
		chatTree.isProcedural = true;
		chatTree.name = chatTreeName;

		for(int i = 0; i < proOptions.Count; i++)
		{
			ChatNodeData newNode = new ChatNodeData();

			newNode.priority = -1;
			newNode.entityName = callerName;
			newNode.autoOpen = true;
			newNode.isCall = true;
			newNode.chatTreeName = chatTreeName;
			newNode.requirements.Add(new ChatRequirementItem("is_outside", 1, 1));
			newNode.style = string.Empty;
			newNode.locationName = "everywhere";
			newNode.referenceId = i;
			//set text w/ %var% bullshit
			gtVariableTable.SetString("evgn_company", proOptions[i].company);
			gtVariableTable.SetString("evgn_pro_type", gtVariableTable.GetString(proOptions[i].projType)); // stringhelpers.format expects a string but it can be a dataref.
			gtVariableTable.SetString("evgn_pro_location", gtVariableTable.GetString(proOptions[i].locName));
			newNode.text.Add(gtVariableTable.FillInString("%evgn_call_pro%"));

			// add both [ok] and [next] options
			newNode.options.Add (createProSelectedOption(proOptions[i], newNode));
			newNode.options.Add (createProShowNextOption(i, proOptions, newNode));

			chatTree.nodes.Add(newNode);
		}

		// link the nodes together
		for(int i = 0; i < chatTree.nodes.Count; i++)
		{
			// Option 1 of each node is the "next" option, and it points to the following node. The
			// last node wraps back to the first, so the offers cycle.
			chatTree.nodes[i].options[1].targetNode = chatTree.nodes[(i+1)%chatTree.nodes.Count];
		}

		// end the chat tree with a "not right now vibe"
		chatTree.nodes[proOptions.Count - 1].options.Add(createProDismissOption(chatTree.nodes[proOptions.Count - 1]));
		return chatTree;
	}

	private ChatOptionData createProSelectedOption(evgProOption evgProOption, ChatNodeData parentNode)
	{
		ChatOptionData outOption = new ChatOptionData();
		QuestOutcome oct = new QuestOutcome();
		QuestEventData socialEventData = new QuestEventData("date_string", "evgn_company",
		                                                  gtVariableTable.GetString("evgn_company"));
		QuestEventData eventData = new QuestEventData("start_evergreen_pro_audition", evgProOption.locName,
		                                              evgProOption.projType, evgProOption.projRole);
		QuestEventData todoData = new QuestEventData("create_evergreen_pro_todo", evgProOption.locName, evgProOption.projType);
		QuestEventData activateEventData = new QuestEventData("TODO", "evergreen_pro_todo");
		QuestEventData refreshEntranceData = new QuestEventData("refresh_entrances");

		oct.outcomeEvents.Add(socialEventData);
		oct.outcomeEvents.Add(eventData);
		oct.outcomeEvents.Add(todoData);
		oct.outcomeEvents.Add(activateEventData);
		oct.outcomeEvents.Add(refreshEntranceData);

		oct.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_pro_call_pending", 0, VarChangeType.Set));
		// Setting this straight away stops another pro call being generated while the new one is
		// set up.
		oct.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_pro_active", 1, VarChangeType.Set)); //important to turn off right away (session time counter)
		int proPlatformValue = GetProPlatformIndex(evgProOption.locName, evgProOption.projType);
		oct.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_pro_platform", proPlatformValue, VarChangeType.Set));
		oct.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_pro_role", gtHelpers.Hash(evgProOption.projRole), VarChangeType.Set));

		outOption.onSelectOutcome = oct;
		outOption.ownerNode = parentNode;
		outOption.text = gtVariableTable.GetString("evgn_accept_text");

		return outOption;
	}

	private ChatOptionData createProShowNextOption(int i, List<evgProOption> proOptions, ChatNodeData parentNode)
	{
		ChatOptionData outOption = new ChatOptionData();
		// first try to simply refer to the node, next time maybe need to generate the node dynamically
		outOption.targetNodeIndex = i;
		
		// set option text to next vibe, or the dont show a new vibe
		QuestOutcome outcome = new QuestOutcome();
		QuestEventData eventData = new QuestEventData();
		eventData.eventType = "GOTO"; // this event is handled automatically by the Chat UI. Must tell chat UI what to do.
		// The target is the next option index, wrapping to 0 after the last, which matches the
		// links set in CreateProEVGChatTree.
		eventData.eventParams.Add(((i + 1) % proOptions.Count).ToString());
		outcome.outcomeEvents.Add(eventData);
		outOption.onSelectOutcome = outcome;
		
		// link option to node
		outOption.ownerNode = parentNode;
		// The last node's "next" leads back to the start, so its text offers a repeat instead.
		outOption.text = gtVariableTable.GetString((i == proOptions.Count - 1) ? "evgn_repeatoption_text" : "evgn_nextoption_text");
		return outOption;
	}

	private ChatOptionData createProDismissOption(ChatNodeData parentNode)
	{
		ChatOptionData outOption = new ChatOptionData();

		QuestOutcome outcome = new QuestOutcome();
		outcome.outcomeEvents.Add(new QuestEventData());
		outcome.outcomeEvents[0].eventType = "TODO";
		outcome.outcomeEvents[0].eventParams.Add("evgn_pro_wait_todo");
		outcome.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_pro_call_pending", 0, VarChangeType.Set));
		outcome.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_pro_call_waiting", 1, VarChangeType.Set));

		outOption.onSelectOutcome = outcome;
		outOption.ownerNode = parentNode;
		outOption.text = gtVariableTable.GetString("evgn_dismiss_text");
		return outOption;
	}
	#endregion

	public QuestData CreateProEVGTodo(string sceneName, string projType)
	{
		QuestData newTodo = new QuestData();

		// convert hashes to strings for display
		gtVariableTable.SetString("evgn_pro_type", gtVariableTable.GetString(projType));
		gtVariableTable.SetString("evgn_pro_location", gtVariableTable.GetString(sceneName));
		// set strings for dateref stuff
		newTodo.fileName = "evergreen_pro_todo";
		newTodo.questName = gtVariableTable.FillInString("%evgn_pro_todo_title%");
		newTodo.localizedName = newTodo.questName;
		string projectValue = "evgn_pro_" + sceneName;

		newTodo.failTime = 0; // never fail pro work to avoid race conditions with quests
		newTodo.failOutcome = new QuestOutcome();

		newTodo.successOutcome = new QuestOutcome();
		newTodo.successOutcome.outcomeRewards.Add(new QuestRewardData("cash", 10));

		newTodo.questGoals.Add(new QuestGoalData());
		newTodo.questGoals[0].goalName = gtVariableTable.FillInString("%evgn_pro_project_task%");
		newTodo.questGoals[0].localizedName = gtVariableTable.FillInString("%evgn_pro_project_task%");
		newTodo.questGoals[0].goalCompletionRequirement = 1;
		newTodo.questGoals[0].goalCompletionOutcome = new QuestOutcome();

		newTodo.questGoals[0].goalCompletionOutcome.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_pro_active",
			0, VarChangeType.Set));

		newTodo.questGoals[0].goalTypeName = "project";
		// The project goal matches on "evgn_pro_" plus the scene name.
		newTodo.questGoals[0].goalHashValue1 = projectValue; //this is why we needed to set the string, for ths function call
;
		return newTodo;
	}
	#endregion


	#region Social EVG Code

	private string GetRandomSocialEVGLocation()
	{
		List<string> validLocations = getUnlockedLocations(gtVariableTable.ListManager.GetList(
			gtHelpers.Hash("evergreen_data:social_locations")));

		if(validLocations.Count == 0)
		{
			Debug.LogWarning("There's no valid locations for the social evergreen project.");
			return null;
		}

		return validLocations[UnityEngine.Random.Range(0, validLocations.Count)];
	}

private uint prevEndTime{
		get{
			return (uint) gtVariableTable.GetValue("prev_evgsocial_endtime");
		}
		set{
			gtVariableTable.SetValue("prev_evgsocial_endtime", (int) value);
		}
	}

	private bool evergreenTimerComplete()
	{
		// Unsigned subtraction: if the stored end time is ever later than now, this wraps to a
		// huge value and the timer reads as complete.
		uint timeElapsed = gtHelpers.GetCurrentTimeSeconds() - prevEndTime;
		// The delay is in hours and the timer in seconds, so a delay of 10 means 10 * 3600 = 36000
		// seconds must pass since the last end time.
		return timeElapsed >= (uint) randomCallDelay*hr_to_sec_factor; 
	}
	
	public void updateEndTimeToNow()
	{
		prevEndTime = gtHelpers.GetCurrentTimeSeconds();
		gtVariableTable.SetValue("evergreen_active", 0);
	}
	
	private bool rollToGenerateCall()
	{
		if(!gtVariableTable.ValueExists("first_evgsocial_complete")) 
		{	// player has never done an evergreen job before.
			return true;
		}
		
		return UnityEngine.Random.value < randomCallChance;
	}

	private void toggleCallType()
	{
		generateDate = !generateDate;
	}

	#region debugging methods
	public void debugSetFailTimeToNow()
	{
		if(currTodo != null)
		{
			// in case someone has the pause menu open.
			currTodo.failTime = (int) gtHelpers.GetCurrentTimeSeconds() + 3; // 3 sec delay on fail time. enough?
			return;
		}
		
		Debug.LogWarning("No evergreen job exists--couldn't set time.");
	}
	#endregion
	void CreateEVGSocialProject()
	{
	}

	// Inits date and hangout options.
	private List<Pair<float, string>> parseRoleOptions(string roleType)
	{
		List<Pair<float, string>> roles = new List<Pair<float, string>>();
		
		SList roleCandidates = gtVariableTable.ListManager.GetList(gtHelpers.Hash("evergreen_data:" + roleType + "_roles"));
		SList roleSelChance = gtVariableTable.ListManager.GetList(gtHelpers.Hash("evergreen_data:" + roleType + "_role_chance"));

		if(roleCandidates.numItems != roleSelChance.numItems)
		{
			Debug.LogWarning("Mismatched " + roleType + " candidates and selection chance values!");
		}

		float currSelectionChance = 0.0f;
		for(int i = 0; i < roleCandidates.numItems; i++)
		{
			float selChance;
			// A value that fails to parse leaves selChance at 0, so that role adds nothing and can
			// only be picked if it is the last one.
			if(!float.TryParse(roleSelChance[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out selChance))
			{
				Debug.LogWarning("Parsing " + roleType + " roles had trouble parsing " + roleType + "_role_chance value at index " + i + "!");
			}
			
			// Add the option to selectable list.
			currSelectionChance += selChance;
			if(currSelectionChance > 1.0f)
			{
				Debug.LogWarning("Check date candidates roles lists. Addition is greater than 1.0, the later ones will be unselectable");
			}
			// Entries hold running totals, not single chances. Chances 0.5, 0.3, 0.2 are stored as
			// 0.5, 0.8, 1.0, so a roll of 0.6 picks the second role.
			roles.Add(new Pair<float, string>(currSelectionChance, roleCandidates[i]));
		}
		
		// ensure sum of chances to select = 1.0f;
		roles[roles.Count - 1].First = 1.0f;

		return roles;
	}
	#region date methods
	#region Utility
	private DateTime RoundToNearestHour(DateTime currTime)
	{
		if(currTime.Minute >= 30)
		{
			// Times at :30 or later round up, so 8:30 becomes 9:00. AddHours handles a day
			// rollover at 23:30.
			return new DateTime(currTime.Year, currTime.Month, currTime.Day, currTime.Hour, 0, 0).AddHours(1);
		}
		
		return new DateTime(currTime.Year, currTime.Month, currTime.Day, currTime.Hour, 0, 0);
	}

	// i = index of datetime option in list.
	private DateTime GetAppointmentTime(int idx)
	{
		return RoundToNearestHour(DateTime.Now).AddHours(evergreenChatOptions[idx].startDelay_hrs);
	}

	// i index of the datetime option. returns a string for Evergreen Social.
	private string GetSocialEVGOptionText(int idx)
	{
		if(idx >= evergreenChatOptions.Length)
		{
			// This guards against an index past the loaded options.
			return "BAD OPTION";
		}
		
		DateTime apptTime = GetAppointmentTime(idx); // returns the exact time rounded (so 8:00 AM).

		string apptString = string.Empty;
		// The date is compared against today's date, so an appointment that lands after midnight
		// gets the "Tomorrow" label.
		if(apptTime.Date > DateTime.Now.Date)
		{
			apptString += "Tomorrow, ";
		}
		apptString += apptTime.ToString("h tt");

		return apptString;
	}
	private string GetSocialEVGTimeText(int idx)
	{
		if(idx >= evergreenChatOptions.Length)
		{
			return "BAD OPTION";
		}
		
		DateTime apptTime = GetAppointmentTime(idx); // returns the exact time rounded (so 8:00 AM).
		
		string apptString = string.Empty;
		apptString += apptTime.ToString("h tt");
		if(apptTime.Date > DateTime.Now.Date)
		{
			apptString += " Tomorrow";
		}
		
		return apptString;
	}

	private ChatOptionData GetSocialDeclineOption(ChatNodeData parentNode)
	{
		ChatOptionData dismissOption = new ChatOptionData();
		dismissOption.text = gtVariableTable.GetString("evgn_dismiss_text");
		dismissOption.ownerNode = parentNode;
		
		QuestOutcome dismissOutcome = new QuestOutcome();
		QuestVarChangeData dismissChangeData = new QuestVarChangeData();
		dismissChangeData.changeType = VarChangeType.Set;
		dismissChangeData.variableName = "evergreen_active";
		dismissChangeData.variableValue = 0;
		
		// resets the timer before next appt is made.
		QuestEventData dismissEventData = new QuestEventData();
		dismissEventData.eventType = "reset_evergreen_social_timer";
		dismissEventData.eventParams = new List<string>();
		
		dismissOutcome.outcomeVarChanges.Add(dismissChangeData);
		dismissOutcome.outcomeEvents.Add(dismissEventData);
		dismissOption.onSelectOutcome = dismissOutcome;

		return dismissOption;
	}

	private QuestOutcome GetSocialEVGChatSelectedOutcome(int i, int npcIdx, string sceneName)
	{
		QuestOutcome outcome = new QuestOutcome();

		// index = i; basically, chosen date/time value.
		QuestVarChangeData indexAddData = new QuestVarChangeData("evgn_index", i, VarChangeType.Set);
		outcome.outcomeVarChanges.Add(indexAddData);

		// now some events. 
		QuestEventData stringSetData = new QuestEventData();
		stringSetData.eventType = "date_string";
		stringSetData.eventParams.Add("evgn_time");
		stringSetData.eventParams.Add(GetSocialEVGTimeText(i));

		// CreateSocialEVGTodo(int idx, int npcIdx)
		QuestEventData createEVGTodoData = new QuestEventData();
		createEVGTodoData.eventType = "create_evergreen_social_todo";
		createEVGTodoData.eventParams.Add(i.ToString());
		createEVGTodoData.eventParams.Add(npcIdx.ToString());
		createEVGTodoData.eventParams.Add(sceneName);

		// activate the todo
		QuestEventData todoData = new QuestEventData();
		todoData.eventType = "TODO";
		todoData.eventParams.Add("evergreen_social_todo");

		outcome.outcomeEvents.Add(stringSetData);
		outcome.outcomeEvents.Add(createEVGTodoData);
		outcome.outcomeEvents.Add(todoData);

		return outcome;
	}

	// idx = i from evergreenChatOptions to be chosen.
	private ChatOptionData CreateSocialEVGChatOption(ChatNodeData parentNode, int i, int npcIdx, string sceneName)
	{
		ChatOptionData option = new ChatOptionData();

		option.ownerNode = parentNode;
		option.onSelectOutcome = GetSocialEVGChatSelectedOutcome(i, npcIdx, sceneName);
		
		option.text = GetSocialEVGOptionText(i);
		option.targetNodeIndex = 0; // always no followup node to the date
		option.costs = new List<ChatCostItem>();

		return option;
	}
	#endregion
	#region EVergreen session generation
	private QuestOutcome GetEVGAuditionSelectOutcome(int npcIdx, string sceneName)
	{
		QuestOutcome outcome = new QuestOutcome();
		
		// create event to start audition with this npc as a date/hangout
		QuestEventData eventData = new QuestEventData();
		// generateDate --> date or Hangout
		string projType = gtVariableTable.GetString("evgn_type");
		eventData.eventType = "start_evergreen_social_audition";
		eventData.eventParams.Add(npcIdx.ToString());
		eventData.eventParams.Add(projType);
		eventData.eventParams.Add(sceneName);
		eventData.eventParams.Add(selectRandomRole(getRoleList(projType)));
		
		outcome.outcomeEvents.Add(eventData); // event winds up being the 1
		
		return outcome;
	}
	
	private QuestOutcome GetSocialEVGProjectCompleteOutcome(int npcIdx, string sceneName)
	{
		QuestOutcome outcome = new QuestOutcome();
		outcome.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_active", 0, VarChangeType.Set));
		
		return outcome;
	}

	// needed to avoid mid game crash issue. if user leaves the todo, then it's invalidated
	// and removed by this callback.
	public void DisableCurrFailTimer()
	{
		if(currTodo == null)
		{
			return;
		}
		currTodo.failTime = 0;
	}
	
	public QuestData CreateSocialEVGTodo(int idx, int npcIdx, string sceneName)
	{
		QuestData newTodo = new QuestData();
		
		newTodo.questName = "Go on Thing";
		newTodo.localizedName = gtVariableTable.FillInString("%evgn_todo_title%");
		newTodo.fileName = "evergreen_social_todo";
		
		newTodo.absoluteTime = true;
		
		newTodo.successOutcome = new QuestOutcome();
		newTodo.failOutcome = new QuestOutcome();
		newTodo.failOutcome.outcomeVarChanges.Add(new QuestVarChangeData("evergreen_active", 0, VarChangeType.Set));
		
		// make notification sent 10 minutes (600 sec) before date.
		uint timeToNotify = gtHelpers.GetTimeDifference_Seconds(DateTime.Now, GetAppointmentTime(idx));

		// it is possible for simulation lag to mean it seems like the appt. is later than expected
		// so I add an hour to the failure, to prevent failure of the procedural job.
		uint timeToFail = timeToNotify + 3600;
		// The notification fires 600 seconds before the appointment. If the appointment is less
		// than 10 minutes away, this unsigned subtraction wraps.
		StarGameManager.Instance.GetComponent<StarNotificationManager>().AddEvergreenNotification((int) (timeToNotify - 600));
		newTodo.failTime = (int) (gtHelpers.GetCurrentTimeSeconds() + timeToFail) ;
		
		// first goal, just to go somewhere
		QuestGoalData timerGoal = new QuestGoalData();
		
		timerGoal.goalName = gtVariableTable.FillInString("%evgn_wait_task%");
		timerGoal.localizedName = gtVariableTable.FillInString("%evgn_wait_task%");
		timerGoal.goalCompletionRequirement = 1;
		timerGoal.goalTypeName = "time";
		// The timer goal completes when the appointment time arrives, and its outcome then starts
		// the audition.
		timerGoal.goalHashValue1 = timeToNotify.ToString();
		timerGoal.goalCompletionOutcome = GetEVGAuditionSelectOutcome(npcIdx, sceneName);
		
		newTodo.questGoals.Add(timerGoal);
		
		// second goal, start a date/hangout procedural job
		
		string projectType = gtVariableTable.GetString("evgn_type");
		QuestGoalData projGoal = new QuestGoalData();
		
		projGoal.goalName = gtVariableTable.FillInString("%evgn_project_task%");
		projGoal.localizedName = gtVariableTable.FillInString("%evgn_project_task%");
		projGoal.goalCompletionRequirement = 1;
		projGoal.goalTypeName = "project";
		// This string has to follow the same "evgn_<type>_<scene>" pattern used to name the
		// procedural project, or the goal never completes.
		projGoal.goalHashValue1 = "evgn_" + projectType + "_" + sceneName;
		projGoal.goalCompletionOutcome = GetSocialEVGProjectCompleteOutcome(npcIdx, sceneName);
		
		newTodo.questGoals.Add(projGoal);
		currTodo = newTodo;
		return newTodo;
	}
	
	// callback when evg project is completed-->
	public void OnSocialEVGProjectComplete(ActiveQuest evgQuest)
	{
		// This compares by reference, so after a reload a stored quest that is no longer this
		// object will not reset the timer.
		if(evgQuest.linkedQuest == this.currTodo)
		{
			updateEndTimeToNow();
		}
	}
	
	// callback when evg project is missed-->
	public void OnSocialEVGAppointmentMissed(ActiveQuest evgQuest)
	{
		if(evgQuest.linkedQuest.fileName.Contains("evergreen_social_todo"))
		{
			// queue up a call to say oh well.
			ChatTreeData callTree = GenerateFailedSocialEVGChatTree(evgQuest);
			gtSingleton<ChatDataManager>.Instance.AddChatTreeToList(callTree);
			
			// stop the "working" sprite from appearing
			gtStaticComponent<ProjectManager>.Instance.RemoveProceduralProject(gtVariableTable.GetValue("evgn_project_id"));
			
			// reset the timer
			updateEndTimeToNow();
			
			// When the player is standing in the missed date's scene, the scene is reloaded with
			// the project hidden so it stops showing.
			if(gtHelpers.Hash(Application.loadedLevelName) == gtVariableTable.GetValue("evgn_loc_hash")) {
				gtVariableTable.SetValue("hide_project", 1);
				
				gtGameManager.StartSceneTransition(Application.loadedLevelName);
			}
		}
	}


	// generate a chat tree that fires immediately when reloading the scene--is a call.
	// Make the Chat option below it start a 8(?) hour timer where the NPC is not allowed to call for the player.
	private string GetSocialEVGFailedChatBody(ActiveQuest evgQuest)
	{
		
		int npc_index = gtVariableTable.GetValue("evgn_social_npc");
		StarNPCManager nMgr = StarGameManager.Instance.GetComponent<StarNPCManager>();
		
		StarNPCManager.NPCDefinition.NPCDetails details = 
			nMgr.GetNPCDetails(npc_index);
		
		
		
		string projType = string.Empty;
		// The first goal's value is a time count, not a project key, so "date" is not expected
		// there and the check falls through to "hangout".
		if(evgQuest.linkedQuest.questGoals[0].goalHashValue1.Contains("date")) 
		{
			projType = "date";
		} else {
			projType = "hangout";
		}
		
		// No separator is added before "missed", which gives keys such as
		// "npc_chat_evgn_datemissed".
		string msgIDStr = "npc_dialogue_" + details.personality + ":npc_chat_evgn_" + projType + "missed";
		string generatedMessage = gtVariableTable.ListManager.GetRandomItem(msgIDStr);
		
		generatedMessage = gtVariableTable.FillInString(generatedMessage);
		
		return generatedMessage;
	}
	
	private string GetSocialEVGChatBody(string personality, string sceneName)
	{
		string sceneStr = "%" + sceneName + "%";
		gtVariableTable.SetString("evgn_location", gtVariableTable.FillInString(sceneStr));
		
		string msgIDStr = "npc_dialogue_" + personality + ":npc_chat_evgn_";
		// The call text follows the current generateDate flag, so it has to agree with the value
		// of evgn_type when the tree is built.
		msgIDStr += generateDate ? "datecall" : "hangoutcall";
		string generatedMessage = gtVariableTable.ListManager.GetRandomItem(msgIDStr);
		
		generatedMessage = gtVariableTable.FillInString(generatedMessage);
		
		return generatedMessage;
	}

	private ChatTreeData GenerateSocialEVGChatTree(int npc_index, string sceneName)
	{
		StarNPCManager nMgr = StarGameManager.Instance.GetComponent<StarNPCManager>();
		
		ChatTreeData tree = new ChatTreeData();
		tree.name = "Evergreen Social Chat";
		tree.isProcedural = true;
		
		ChatNodeData node = new ChatNodeData();
		node.priority = -1;
		node.autoOpen = true;
		node.isCall = true;
		node.chatTreeName = "Evergreen Social Chat";
		node.requirements.Add(new ChatRequirementItem("is_outside", 1, 1));
		node.style = string.Empty;
		node.locationName = "everywhere";
		
		if(nMgr != null)
		{
			StarNPCManager.NPCDefinition.NPCDetails details = 
				nMgr.GetNPCDetails(npc_index);
			node.entityName = "npc_specific_" + npc_index;

			gtVariableTable.SetValue("evgn_social_npc", npc_index);
			// This holds the "npc_specific_" entity key rather than a readable name.
			// PrepareEvergreenSocialStrings writes the real full name when the game loads.
			gtVariableTable.SetString("evgn_fullname", node.entityName);
			gtVariableTable.SetString("evgn_firstname", nMgr.npcList[npc_index].firstName); // used in a response msg.
			gtVariableTable.SetString("evgn_personality", details.personality);
			
			
			
			node.text.Add(GetSocialEVGChatBody(details.personality, sceneName));
		}
		
		node.options = new List<ChatOptionData>();
		
		// multiple options
		for(int i = 0; i < evergreenChatOptions.Length; i++)
		{
			node.options.Add(CreateSocialEVGChatOption(node, i, npc_index, sceneName));
		}
		
		// add dismiss option
		node.options.Add(GetSocialDeclineOption(node));
		
		tree.nodes.Add(node);
		
		return tree;
	}
	
	private ChatTreeData GenerateFailedSocialEVGChatTree(ActiveQuest evgQuest)
	{
		int npc_index = gtVariableTable.GetValue("evgn_social_npc");
		StarNPCManager nMgr = StarGameManager.Instance.GetComponent<StarNPCManager>();
		
		ChatTreeData tree = new ChatTreeData();
		tree.name = "Sad Chat";
		tree.nodes = new List<ChatNodeData>();
		tree.isProcedural = true;
		
		ChatNodeData node = new ChatNodeData();
		node.autoOpen = true;
		node.isCall = true;
		node.chatTreeName = "Sad Chat";
		node.style = string.Empty;
		node.locationName = "everywhere";
		node.entityName = nMgr.npcList[npc_index].GetFullName();
		node.requirements.Add(new ChatRequirementItem("is_outside", 1, 1));
		
		node.text.Add(GetSocialEVGFailedChatBody(evgQuest));
		
		// add dismiss option
		ChatOptionData dismissOption = GetSocialDeclineOption(node);
		dismissOption.text = "Sorry...";
		// sad text
		node.options.Add(dismissOption);
		
		tree.nodes.Add(node);
		
		return tree;
	}
	#endregion
	#endregion // date methods
	#endregion

	#region Album release methods

	public QuestData CreateRecordEVGTodo(SProjectDef p_Project)
	{
		StarPlayerInfo.SongInfo songInfo = StarPlayerInfo.Instance.GetCurrentSong();
		QuestData newTodo = new QuestData();
		
		newTodo.questName = "New Hit Song";
		newTodo.localizedName = gtVariableTable.FillInString("%evgn_record_title%");
		newTodo.fileName = "evergreen_record_TODO";
		
		newTodo.absoluteTime = true;
		
		newTodo.successOutcome = new QuestOutcome();
		newTodo.failOutcome = new QuestOutcome();

		gtVariableTable.SetString("evgn_pro_location", gtGameManager.GetLocationDataFromSceneName(
			p_Project.workingStage.scenes[0].name).LocationName);
		gtVariableTable.SetString("evgn_pro_type", gtVariableTable.FillInString("%project_" + songInfo.GetProjectType() + "%"));

		// set second goal: project is completed
		QuestGoalData projectGoal = new QuestGoalData();
		
		projectGoal.goalName = gtVariableTable.FillInString("%evgn_promo_project_task%");
		projectGoal.localizedName = gtVariableTable.FillInString("%evgn_promo_project_task%");
		projectGoal.goalCompletionRequirement = 1;
		projectGoal.goalTypeName = "project";
		projectGoal.goalHashValue1 = p_Project.name;
		projectGoal.goalCompletionOutcome = new QuestOutcome();

		newTodo.questGoals.Add(projectGoal);
		return newTodo;
	}

	public QuestData CreatePromoEVGTodo(SProjectDef p_Project, string p_RoleID)
	{
		StarPlayerInfo.SongInfo songInfo = StarPlayerInfo.Instance.GetCurrentSong();
		QuestData newTodo = new QuestData();
		
		newTodo.questName = "New Hit Song";
		newTodo.localizedName = gtVariableTable.FillInString("%evgn_pro_todo_title%");
		newTodo.fileName = "evergreen_promo_TODO";
		
		newTodo.absoluteTime = true;
		
		newTodo.successOutcome = new QuestOutcome();
		newTodo.failOutcome = new QuestOutcome();

		// set first goal: wait for phone call
		QuestGoalData waitGoal = new QuestGoalData();

		// The wait length comes from the role's duration in seconds.
		uint waitInt = (uint)gtStaticComponent<ProjectManager>.Instance.GetRoleById(gtHelpers.Hash(p_RoleID)).timeSeconds;

		waitGoal.goalName = gtVariableTable.FillInString("%evgn_wait_promo_task%");
		waitGoal.localizedName = gtVariableTable.FillInString("%evgn_wait_promo_task%");
		waitGoal.goalCompletionRequirement = 1;
		waitGoal.goalTypeName = "time";
		waitGoal.goalHashValue1 = waitInt.ToString();
		waitGoal.goalHashValue2 = "phone_call";
		waitGoal.goalValueRangeMin = 1;
		waitGoal.goalValueRangeMax = 1;
		waitGoal.goalCompletionOutcome = new QuestOutcome();
		QuestEventData auditionEvent = new QuestEventData();
		auditionEvent.eventType = "start_audition";
		auditionEvent.eventParams.Add(p_Project.name);
		auditionEvent.eventParams.Add(p_RoleID);
		waitGoal.goalCompletionOutcome.outcomeEvents.Add(auditionEvent);
		newTodo.questGoals.Add(waitGoal);

		gtVariableTable.SetString("evgn_pro_location", gtGameManager.GetLocationDataFromSceneName(
			songInfo.GetProjectLocation()).LocationName);
		gtVariableTable.SetString("evgn_pro_type", gtVariableTable.FillInString("%project_" + songInfo.GetProjectType() + "%"));

		// set second goal: project is completed
		QuestGoalData projectGoal = new QuestGoalData();
		
		projectGoal.goalName = gtVariableTable.FillInString("%evgn_promo_project_task%");
		projectGoal.localizedName = gtVariableTable.FillInString("%evgn_promo_project_task%");
		projectGoal.goalCompletionRequirement = 1;
		projectGoal.goalTypeName = "project";
		projectGoal.goalHashValue1 = p_Project.name;
		projectGoal.goalCompletionOutcome = new QuestOutcome();
		
		newTodo.questGoals.Add(projectGoal);
		return newTodo;
	}

	#endregion
	#region Quest Callbacks
	public static void dateString(QuestEventData eventData = null)
	{
		// var name, value mapping
		gtVariableTable.SetString(gtHelpers.Hash(eventData.eventParams[0]), eventData.eventParams[1]);
	}

	public static void cancelDate(QuestEventData eventData)
	{
		StarPlayerInfo.Instance.RemoveGuests(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.uniqueId);
		gtStaticComponent<ProjectManager>.Instance.FinishProject(gtStaticComponent<ProjectManager>.Instance.CurrActiveProject);
		gtGameManager.StartSceneTransition(Application.loadedLevelName); // refresh the scene after
	}

	// (evgn_social_npc, evgn_type, sceneName)
	public static void startEvergreenSocialAudition(QuestEventData eventData)
	{
		// no testing needed, this is pretty straightforward where all the params should be provided
		gtStaticComponent<ProjectManager>.Instance.StartProceduralSocialAudition(int.Parse(eventData.eventParams[0]),
		                     eventData.eventParams[1], eventData.eventParams[2], eventData.eventParams[3]);
	}

	// (idx to the options array, npc idx to look up when occuring)
	public static void createEvergreenSocialTodo(QuestEventData eventData)
	{
		StarEvergreenManager evgMgr = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if(evgMgr != null)
		{
			gtSingleton<QuestDataManager>.Instance.AddQuestDataToList(evgMgr.CreateSocialEVGTodo(int.Parse(eventData.eventParams[0]),
			                                              int.Parse(eventData.eventParams[1]), eventData.eventParams[2]), true);
		}
	}

	// simply call the evg manager and ask it to update its previous end time to "now", in seconds since 1970
	public static void resetEvergreenSocialTimer(QuestEventData eventData)
	{
		StarEvergreenManager evgMgr = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if(evgMgr != null)
		{
			evgMgr.updateEndTimeToNow();
		}
	}

	public static void createEvergreenProProject(QuestEventData eventData)
	{
		StarEvergreenManager evgMgr = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if(evgMgr != null)
		{
			evgMgr.CreateEVGProfessionalProject();
		}
	}

	// (locName, projType)
	public static void createEvergreenProTodo(QuestEventData eventData)
	{
		StarEvergreenManager evgMgr = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if(evgMgr != null)
		{
			gtSingleton<QuestDataManager>.Instance.AddQuestDataToList(evgMgr.CreateProEVGTodo(eventData.eventParams[0],
			                                        eventData.eventParams[1]), true);
		}
	}

	public static void startEvergreenProAudition(QuestEventData eventData)
	{
		// now set up the procedural project environment. It takes time to load apparently.
		gtStaticComponent<ProjectManager>.Instance.StartProceduralProfessionalAudition(
			eventData.eventParams[0], eventData.eventParams[1], eventData.eventParams[2]);
	}

	public static void genericPromoSetup(QuestEventData eventData)
	{
		StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();
		
		// Don't display audition callback, we want to decide here which to display.
		song.PopProject();
		
		// Get the project name off the top of the stack
		string projectName = song.GetProjectName();
		
		// Set the display values based on whatever is on the stack.
		if (song.IsGeneric && projectName.Equals(string.Empty))
		{
			// No more projects.
			
			// Set the song as finished for playing.
			gtVariableTable.SetValue("song_loop_finish", 1);
		}
		else
		{
			// A promotion after the audition.
			gtVariableTable.SetValue("song_next_promo", 1);
			
			if (song.IsGeneric)
			{
				// We need to do generic promos.
				SProjectDef project = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash(projectName));
				
				gtVariableTable.SetString("promo_project_name", project.name);
				
				gtVariableTable.SetString(gtHelpers.Hash("promo_project_location"),
				                          gtGameManager.GetLocationDataFromSceneName(project.workingStage.scenes[0].name).LocationName);
				
				gtVariableTable.SetString(gtHelpers.Hash("promo_project_time"),
				                          gtStaticComponent<ProjectManager>.Instance.GetRoleById(project.roleName).timeSeconds.ToString());
				
				gtVariableTable.SetString(gtHelpers.Hash("promo_project_type"), project.platform);
			}
		}
		
		gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
	}

	public static void startEvergreenRecordAudition(QuestEventData eventData)
	{
		// now set up the procedural project environment. It takes time to load apparently.
		gtStaticComponent<ProjectManager>.Instance.StartProceduralProfessionalAudition(
			eventData.eventParams[0], eventData.eventParams[1], eventData.eventParams[2]);
	}


	#endregion

	public class evgSocialOption
	{
		/// <summary>
		/// A value of -1 marks an entry that was never parsed from data.
		/// </summary>
		public int startDelay_hrs = -1;
		public float relationshipBonus = -1.0f;
		public float dateChainBonus = -1.0f;
	}

	public class evgProOption
	{
		public evgProOption(string projectLocation, string projectType, string projectRole, string companyName)
		{
			locName = projectLocation;
			projType = projectType;
			projRole = projectRole;
			company = companyName;
		}
		public string locName;
		public string projType;
		public string projRole;
		public string company;
	}
}
