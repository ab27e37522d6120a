/*
 * Runs a data-driven game script system as one shared scene component. Quest packages load named
 * scripts into a table, and game and UI events become queued triggers. Once initialized, Update
 * matches those triggers against every loaded script's trigger blocks and runs the matching
 * blocks' actions in order. A matched block becomes a ScriptInstance whose pos walks its action
 * list through ParseAction; an action that must wait parks the instance until a callback hands it
 * back through QueueScriptInstance. Scene-load triggers are filtered by a running priority. Active
 * packages, that priority and timers are persisted through the variable table and a protobuf save
 * block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using pellaNo.Manager;
using pellaNo;
using pellaNo.Objects;
using ZenroVel.Scripting;
using ZenroVel.Scripting.Actions;

public class ScriptManager : MonoBehaviour
{
	/// <summary>
	/// Payload passed to the debug event and to every registered log callback. triggerNum and
	/// actionNum are one-based copies of blockID and pos, left at -1 when no instance is given.
	/// dataType stays at its default, Error (the first enum member), unless a logger sets it.
	/// </summary>
	public class DebugLogData
	{
		public enum Type
		{
			Error,
			Warning,
			Action,
			Trigger,
		}
		public Type dataType;
		public GameScript script;
		public string packageName = "()";
		public int triggerNum = -1;
		public int actionNum = -1;
		public string message = string.Empty;
	}//%END DEBUG LOG CLASS%
	
	/// <summary>
	/// Listeners added by AddLogCallback; every log method calls them synchronously, in the order
	/// added, after raising the debug event.
	/// </summary>
	private List<Action<DebugLogData>> LogCallbacks = new List<Action<DebugLogData>>();
	
	/// <summary>
	/// Package names read line by line from the quest list text asset in Init; this is the only
	/// list used to map stored name hashes back to names.
	/// </summary>
	private List<string> questPackageNames = new List<string>();
	/// <summary>
	/// gtHelpers.Hash values of the names of currently loaded packages; their order is what
	/// SetPackageSave writes and LoadPackageSave reads back.
	/// </summary>
	private List<int> activeQuestPackages = new List<int>();
	/// <summary>
	/// Keyed by package name hash. Init adds a null entry for every listed package, LoadPackage
	/// fills it, and UnloadPackage nulls it again without removing the key, so the direct indexer
	/// in OnSetCheckpoint fails for packages not in the quest list.
	/// </summary>
	private Dictionary<int, QuestPackageVarSnapshot> questPackageVarSnapshots = new Dictionary<int, QuestPackageVarSnapshot>();
	/// <summary>
	/// Loaded scripts keyed by name; because the dictionary is sorted, a broadcast trigger visits
	/// scripts in name order, which decides the order their matching blocks are queued and run.
	/// </summary>
	private SortedDictionary<string, GameScript> scripts = new SortedDictionary<string, GameScript>();
	/// <summary>
	/// Cleared on every level load.
	/// </summary>
	private Dictionary<string, int> sceneVariables = new Dictionary<string, int>();
	/// <summary>
	/// One running copy of a single trigger block: pos is the index of the next action in that
	/// block's action list, and entityList caches characters found by GetCharacterForScript for
	/// this run only.
	/// </summary>
	public class ScriptInstance
	{
		public GameScript script;
		public string scriptName = string.Empty;
		public int blockID = -1;
		public int pos;
		public List<GameScript.ScriptAction> actionList;
		public TriggerType waitingTrigger;
		public string waitingTriggerParam = string.Empty;
		public SortedDictionary<string, GameObject> entityList = new SortedDictionary<string, GameObject>();
		
		public ScriptInstance(GameScript s, int block)
		{
			script = s;
			scriptName = s.name; //helps when saving and loading
			blockID = block;
			actionList = s.Triggers[block].Actions;
		}
	}
	
	/// <summary>
	/// A pending trigger event: param is handed to each trigger's CheckParameters, and a non-empty
	/// context naming a loaded script limits the check to that script; otherwise every loaded
	/// script is checked.
	/// </summary>
	public class QueueTrigger
	{
		public TriggerType type;
		public string param = string.Empty;
		public string context = string.Empty;
		
		public QueueTrigger () { }
		public QueueTrigger(TriggerType t, string p, string c)
		{
			type = t;
			param = p;
			context = c;
		}
	}
	
	/// <summary>
	/// Triggers queued since the last Update; consumed and cleared early in the next Update, so a
	/// trigger queued while scripts run is handled the following frame.
	/// </summary>
	private List<QueueTrigger> queuedTriggers = new List<QueueTrigger>();
	/// <summary>
	/// Instances to run on the next Update: blocks matched outside the priority rule and instances
	/// resumed by QueueScriptInstance. Update moves them into queuedScripts before running
	/// anything.
	/// </summary>
	private List<ScriptInstance> alwaysScripts = new List<ScriptInstance>();
	/// <summary>
	/// Priority-filtered scene instances collected during trigger checking; wiped when a
	/// higher-priority OnSceneLoad block shows up in the same frame.
	/// </summary>
	private List<ScriptInstance> queuedScripts = new List<ScriptInstance>();
	/// <summary>
	/// Instances whose current action returned true from ParseAction; they stay here until
	/// QueueScriptInstance moves them back or their script is unloaded.
	/// </summary>
	private List<ScriptInstance> waitingScripts = new List<ScriptInstance>();
	/// <summary>
	/// -1 means no scene priority is in force; otherwise only scene-load scripts at or above this
	/// value, or exactly this value while forcingPriority is set, may start.
	/// </summary>
	private int runningPriority = -1;
	private int lastRunningPriority = -1;
	private bool chatting = false;
	/// <summary>
	/// forcingPriority limits scene scripts to exactly runningPriority; startingPriorityForce lets
	/// that force survive the first TransitionScene load after the Priority setter turned it on
	/// (see OnLevelWasLoaded).
	/// </summary>
	private bool forcingPriority = false;
	private bool startingPriorityForce = false;
	
	/// <summary>
	/// Exact names compared with the loaded level name: ignored scenes never queue scene-load
	/// triggers, and don't-wait scenes queue them at once instead of waiting for the HUD.
	/// </summary>
	public string[] IgnoreScenes;
	public string[] DontWaitForHudLoadedScenes;
	/// <summary>
	/// Package names loaded during a game load in the load scene when no saved package count
	/// exists.
	/// </summary>
	public string[] DefaultPackages;
	
	/// <summary>
	/// Set once OnSceneLoad and OnPlayerEnter have been queued for the current level and reset on
	/// each level load, so the level-load path and the HUD-initialized callback cannot both queue
	/// them.
	/// </summary>
	private bool sceneTriggersQueued = false;
	
	/// <summary>
	/// A named countdown. FinishTime is an absolute time in the units of
	/// gtHelpers.GetCurrentTimeSeconds. Save decides whether SaveData writes the timer. Triggered
	/// stops it firing twice while it stays in the list.
	/// </summary>
	private class TimerInfo
	{
		public string Label;
		public uint FinishTime;
		public bool Save;
		public bool Triggered;
	}
	private List<TimerInfo> timers = new List<TimerInfo>();
	
	#region Debug
	public bool debugTriggerStarted = false;
	public bool debugTriggerQueued = false;
	public bool debugActionCall = false;
	#endregion
	
	[HideInInspector]
	public MarkerManager markerManager;
	
	public bool initialized;
	/// <summary>
	/// Created in OnFirstLoad only when the protobuf serializer exists; timer changes set its
	/// markForSave flag.
	/// </summary>
	private SaveData saveData;
	
	#region Singleton
	private static ScriptManager instance = null;
	
	/// <summary>
	/// The first ScriptManager to wake becomes the shared instance; a later one leaves instance
	/// alone, and its Start and OnDestroy then do nothing because they test the same condition.
	/// </summary>
	private void Awake()
	{
		if(ScriptManager.instance != null && instance != this)
		{
			return;
		}
		
		ScriptManager.instance = this;
	}
	#endregion
	
	#region Action Method
	/// <summary>
	/// Runs one action for an instance and returns true when the instance must pause on it. Null
	/// and disabled actions return false, so RunScript steps past them. Cases here work on scene
	/// objects directly; any other type falls to the action's own Execute. The blocking camera
	/// cases increment inst.pos themselves before returning true, so a resumed instance continues
	/// after the action instead of repeating it.
	/// </summary>
	private bool ParseAction(ScriptInstance inst, GameScript.ScriptAction action)
	{
		if(action == null)
		{
			Debug.LogError("<color=red>Error:</color><color=orange>Null action encountered in script.</color>");
			return false;
		}
		
		if(action.Disabled)
			return false;
		
		//log data for debug
		LogScriptAction(inst);
				
		//run the action's function
		switch(action.GetActionType())
		{
		#region Character
		case ActionType.SetCharacterVisible:
		{
			SetCharacterVisible act = action as SetCharacterVisible;
			GameObject character = GetCharacterForScript(inst, act.CharacterId);
			if(character != null)
			{
				bool visible = act.Visible;
				IsoCharacterOrientationController ioc = character.GetComponentInChildren<IsoCharacterOrientationController>();;
				if(ioc != null)
				{
					ioc.Visible = visible;
				}
			}
			else
			{
				LogScriptError("Could not find the character " + act.CharacterId + " to change their visibility", inst);
			}
		}
		break;
		case ActionType.MoveTo:
		{
			MoveCharacter act = action as MoveCharacter;
			GameObject character = GetCharacterForScript(inst, act.CharacterId);
			
			if(character != null)
			{
				// Tile coordinates become the tile centre in grid-local space before conversion to
				// world space: with TileSize 2 and tile (3, 1) the local point is (7, 3, 0).
				IsoGrid grid = GameObject.Find("Grid").GetComponent<IsoGrid>();
				float size = grid.TileSize;
				float halfSize = size * 0.5f;
				Vector3 targetPos = grid.transform.TransformPoint(act.TileX*size + halfSize, act.TileY*size + halfSize, 0.0f); 
				targetPos = new Vector3(targetPos.x, targetPos.y, targetPos.z);
				QueueTrigger qt = null;
				// When requested, the completion trigger carries the action's trigger id and this
				// script's name as context, so only this script's OnCharacterMoveComplete blocks
				// are checked.
				if(act.SendTrigger)
				{
					qt = new QueueTrigger(TriggerType.OnCharacterMoveComplete, act.TriggerId, inst.scriptName);
				}
				
				StarSimpleTapGesture tg = character.GetComponentInChildren<StarSimpleTapGesture>();
				if(tg)
				{
					tg.enabled = false;
				}
				
				// Only the first mover found, including ones on inactive objects, is used; with no
				// mover nothing moves and no completion trigger is ever queued.
				StarCharacterMover[] movs = character.GetComponentsInChildren<StarCharacterMover>(true);
				if( movs.Length > 0 )
				{
					if(qt != null )
					{
						// The callback goes through the static Instance and queues the prepared
						// trigger when the mover invokes it.
						movs[0].SetupMove( targetPos, () => {
							ScriptManager.Instance.QueueScriptTrigger( qt );
						}, null);
					}
					else
					{
						movs[0].SetupMove(targetPos);
					}
				}
			}
			else
			{
				LogScriptError("Could not find the character " + act.CharacterId + " to move them", inst);
			}
		}
		break;
		case ActionType.SetCharacterPosition:
		{
			SetCharacterPosition act = action as SetCharacterPosition;
			GameObject character = GetCharacterForScript(inst, act.CharacterId);
			
			if(character != null)
			{
				IsoGrid grid = GameObject.Find("Grid").GetComponent<IsoGrid>();
				float size = grid.TileSize;
				float halfSize = size * 0.5f;
				Vector3 targetPos = grid.transform.TransformPoint(act.TileX*size + halfSize, act.TileY*size + halfSize, 0.0f); 
				
				StarCharacterMover[] movs = character.GetComponentsInChildren<StarCharacterMover>(true);
				if( movs.Length > 0 )
				{
					// Snaps the character to the tile centre computed as in MoveTo, without
					// queuing any trigger.
					movs[0].PlaceCharacter(targetPos, false);
				}
			}
			else
			{
				LogScriptError("Could not find the character " + act.CharacterId + " to move them", inst);
			}
		}
		break;
		case ActionType.ChangeFacing:
		{
			ChangeFacing act = action as ChangeFacing;
			GameObject character = GetCharacterForScript(inst, act.CharacterId);
			
			if(character != null)
			{
				// Reorienting is deferred one frame through a coroutine on this component; the
				// integer facing is cast straight to CharacterOrientation.
				StartCoroutine(WaitOneFrame(()=>{
					CharacterOrientation or = (CharacterOrientation)act.Facing;
					
					IsoCharacterOrientationController ioc = character.GetComponentInChildren<IsoCharacterOrientationController>();
					if(ioc != null)
					{
						ioc.Reorient(or);
					}
				}));
			}
			else
			{
				LogScriptError("Could not find the character " + act.CharacterId + " to change their orientation", inst);
			}
		}
		break;
		#endregion
		#region Dialog
		case ActionType.ShowDialogIndicator:
		{
			ShowDialogueIndicator act = action as ShowDialogueIndicator;
			Vector3 pos = new Vector3(0,0,0);
			GameObject dialog = null;
			// Each marker type picks its own indicator prefab; a type not listed here leaves
			// dialog null.
			switch(act.Type)
			{
			case ShowDialogueIndicator.MarkerType.Blank:
				dialog = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Dialog/DialogIndicatorBlankAutoScale"),pos,Quaternion.identity);
				break;
			case ShowDialogueIndicator.MarkerType.Exclamation:
				dialog = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Dialog/DialogIndicatorAutoScale"),pos,Quaternion.identity);
				break;
			case ShowDialogueIndicator.MarkerType.NewContact:
				dialog = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Dialog/DialogIndicatorContactAutoScale"),pos,Quaternion.identity);
				break;
			case ShowDialogueIndicator.MarkerType.Friend:
				dialog = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Dialog/DialogIndicatorFriendAutoScale"),pos,Quaternion.identity);
				break;
			case ShowDialogueIndicator.MarkerType.RapGenerator:
				dialog = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Dialog/DialogIndicatorMusicNoteAutoScale"),pos,Quaternion.identity);
				break;
			case ShowDialogueIndicator.MarkerType.LyricVideo:
				dialog = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Dialog/DialogIndicatorLyricVideoAutoScale"),pos,Quaternion.identity);
				break;
			case ShowDialogueIndicator.MarkerType.Promoter:
				dialog = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Dialog/DialogIndicatorPromoterAutoScale"),pos,Quaternion.identity);
				break;
			}
			// The indicator is created before the character and canvas are checked, so each
			// failure branch below destroys it immediately.
			GameObject character = GetCharacterForScript(inst, act.CharacterId);
			if(character == null)
			{
				GameObject.DestroyImmediate(dialog);
				LogScriptError("Could not find the character " + act.CharacterId + " to create a dialog indicator", inst);
			}
			else
			{
				GameObject canvasObject = GameObject.Find("UI Canvas");
				if(canvasObject == null)
				{
					GameObject.DestroyImmediate(dialog);
					LogScriptError("Could not find the UI Canvas to create a dialog indicator", inst);
				}
				else
				{
					Canvas canvas = canvasObject.GetComponent<Canvas>();
					if(canvas == null)
					{
						GameObject.DestroyImmediate(dialog);
						LogScriptError("Could not find the UI Canvas to create a dialog indicator", inst);
					}
					else
					{
						dialog.name = "ScriptDialogIndicator" + inst.pos;
						dialog.transform.SetParent(canvas.transform);
						dialog.transform.localScale = new Vector3(1,1,1);
						dialog.transform.localEulerAngles = new Vector3(0,0,0);
						UnityEngine.UI.Button bt = dialog.GetComponent<UnityEngine.UI.Button>();
						bt.interactable = true;
						
						//setup offset
						Vector3 characterOffset = dialog.GetComponent<TestFollowCharacterScreenPos>().characterOffset;
						// check and fix if no child on character prefab.
						characterOffset = (character.transform.childCount==0)? Vector3.zero: characterOffset;
						//check direction
						if(!act.OnLeft == true)
						{
							// When the indicator is not on the left, the pivot moves to the left
							// edge, the horizontal offset flips sign, and the left tail replaces
							// the right one, but only when both tail objects exist.
							RectTransform dialRect = dialog.transform as RectTransform;
							Vector2 temp = dialRect.pivot;
							temp.x = 0.0f;
							dialRect.pivot = temp;
							characterOffset.x *= -1;
							//invert figures
							GameObject leftTail = Utilities.FindGameObjectInAll(dialog, "tail_left");
							GameObject rightTail = Utilities.FindGameObjectInAll(dialog, "tail_right");
							if(leftTail != null && rightTail != null)
							{
								rightTail.SetActive(false);
								leftTail.SetActive(true);
							}
						}
						// The start point is projected to the screen with the main camera and back
						// into the canvas with the canvas camera; if that projection fails the
						// indicator keeps its spawn position.
						Vector3 dialStart = character.transform.position + characterOffset;
						Vector2 startScreenPos = RectTransformUtility.WorldToScreenPoint(Camera.main,dialStart);
						Vector3 resultPos;
						if(RectTransformUtility.ScreenPointToWorldPointInRectangle( dialog.GetComponent<RectTransform>(), startScreenPos, canvas.worldCamera, out resultPos ))
							dialog.GetComponent<RectTransform>().position = resultPos;
						//setup dialog indicator
						// user character canvas position but with the offset for offset dialogs with no child
						dialog.GetComponent<TestFollowCharacterScreenPos>().SetTargetAndCanvas((characterOffset!=Vector3.zero)? character.transform.GetChild(0).gameObject : character, canvas, characterOffset);
						// Tapping plays the tap SFX, queues OnStartDialog with the dialogue id for
						// this script only, and destroys the indicator, so it can be used once.
						bt.onClick.AddListener(()=>{
							StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDialogueIndicatorTap);
							QueueScriptTrigger(TriggerType.OnStartDialog, act.DialogueId, inst.scriptName);
							GameObject.Destroy(dialog);});
					}	
				}
			}
		}
		break;
		case ActionType.DialogOption:
		// Both option kinds share this code. A StyleCheckDialogOption whose CheckIfShowDialog
		// fails is skipped with nothing created; one that passes sets showStyle so the first
		// option can use the style prefab.
		case ActionType.StyleCheckDialogOption:
		{
			bool showStyle = false;
			if( action.GetActionType() ==  ActionType.StyleCheckDialogOption )
			{
				StyleCheckDialogOption addDialog = action as StyleCheckDialogOption;
				if ( addDialog == null || !addDialog.CheckIfShowDialog( inst ) )
					break;
				showStyle = true;
			}
			
			//save the script position so we don't go into out of index
			int currentScriptPos = inst.pos - 1;
			StartCoroutine(WaitOneFrame(()=>{
				DialogueOption act = action as ZenroVel.Scripting.Actions.DialogueOption;
				// Walks back over consecutive option actions to the action above them, which must
				// be a Dialog, FloatingDialog or PhoneDialog. Example: a dialog at 4 and options
				// at 5 and 6; for the option at 6, currentScriptPos is 5, the walk steps to 4 and
				// stops.
				int dialogIndex = currentScriptPos;
				//go back to find dialog option's right above
				while(dialogIndex >= 0 && (inst.actionList[dialogIndex].GetActionType () == ActionType.DialogOption || inst.actionList[dialogIndex].GetActionType () == ActionType.StyleCheckDialogOption ) )
				{
					dialogIndex--;
				}
				if(dialogIndex < 0 ||
				(inst.actionList[dialogIndex].GetActionType () != ActionType.Dialog &&
				inst.actionList[dialogIndex].GetActionType () != ActionType.FloatingDialog &&
				inst.actionList[dialogIndex].GetActionType () != ActionType.PhoneDialog))
				{
					LogScriptError("Could not create a dialog option because there was no preceding dialog", inst);
					return;
				}
				
				// Each preceding dialog counts the options scheduled for it. This option takes the
				// current count as its slot, and the counter is bumped at the end of this
				// callback, before the delayed spawn runs.
				int currentDialogueOptionIndex = (inst.actionList[dialogIndex] as DialogueBase).DialogueOptionsCounter;
				
				//locate dialog
				GameObject canvas = GameObject.Find("UI Canvas");
				if(canvas == null)
				{
					LogScriptError("Could not find the UI Canvas to create a dialog response", inst);
					return;
				}
				Canvas canvasComponent = GameObject.Find("UI Canvas").GetComponent<Canvas>();
				if(canvasComponent == null)
				{
					LogScriptError("Could not find the UI Canvas to create a dialog response", inst);
					return;
				}
				// The dialog's UI object is looked up directly under the canvas by the name
				// scriptName_blockID_dialog_index; the option is only created if an object with
				// exactly that name exists there.
				Transform dialogArea = canvasComponent.transform.FindChild(inst.scriptName + "_" + inst.blockID + "_dialog_" + dialogIndex);
				if(dialogArea == null)
				{
					LogScriptError("Could not find the Dialog Object to create a dialog response", inst);
					return;
				}
				GameObject dialog = dialogArea.gameObject;
				// Options appear staggered by 0.1 seconds per slot: slot 0 at once, slot 3 after
				// 0.3 seconds. The dialog may be destroyed by then, hence the null check.
				StartCoroutine(WaitForTime(currentDialogueOptionIndex*0.1f, () => {
					if(dialog == null)
					{
						LogScriptError("Dialog was destroyed before option was spawned.", inst);
						return;
					}
					Vector2 parentPos = dialog.GetComponent<RectTransform>().anchoredPosition;
					DialogBoxSkinView dialogSkin = dialog.GetComponent<DialogBoxSkinView>();
					RectTransform dialogRect = dialogSkin.GetRectTransformForDialogOptions();
					
					string response = "Prefabs/Dialog/DialogResponsePremiumAutoScale";
					string responseSoft = "Prefabs/Dialog/DialogResponseSoftAutoScale";
					string responseEnergy = "Prefabs/Dialog/DialogResponseEnergyAutoScale";
					string responseBase = "Prefabs/Dialog/DialogResponseAutoScale";
					string showStylePath = "Prefabs/Dialog/DialogResponseStyle";
					string showStylePathAchieved = "Prefabs/Dialog/DialogResponseStyleAchived";
					if(showStyle)
					{
						dialogSkin.ShowStyleGoalUI();
						// The achieved variant is used when the player's current style is at least
						// the value stored in the p_style_check variable.
						showStylePath = ( StarPlayerInfo.Instance.m_CurStyle >= gtVariableTable.GetValue( gtHelpers.Hash("p_style_check") ) ) ? showStylePathAchieved : showStylePath;
					}
					// Only the option in slot 0 uses the style prefab; later options of a style
					// check use the plain one unless a cost replaces the path below.
					string selectedPath = (showStyle && currentDialogueOptionIndex == 0) ? showStylePath : responseBase;
					string resultCostString = string.Empty;
					// Set by the purchase-confirmation buttons and read after the confirmation
					// dialog closes; it is reset to false after every click.
					bool refusedCost = false;
					
					// Default validation lets every click through; a cost replaces it with a
					// balance check.
					Func<bool> validateResponseOption = ()=>{
						return true;
					};
					System.Action onValidateAction = null;
					
					if(act.DialogCost.hasCost)
					{
						// Without the NPC prefab manager or its NPC list, the option is never
						// spawned.
						var npcPrefabMgr = gtGameManager.instance.GetComponent<StarNPCPrefabManager>();
						if(npcPrefabMgr == null)
							return;
						if(npcPrefabMgr.npcAssetList == null || npcPrefabMgr.npcAssetList.NpcList == null)
							return;
						NPCData npcData = npcPrefabMgr.GetNPC( dialogSkin.TalkerNpcKey );
						// Premium cost: the premium prefab is used and shows the cost, the click
						// is validated with CheckCost, and the spend happens either at once or
						// after a yes/no confirmation.
						if( act.DialogCost.currency == "prem" )
						{
							selectedPath = response;
							resultCostString = act.DialogCost.cost.ToString() ;
							
							validateResponseOption = () => {
								return StarPlayerInfo.Instance.CheckCost( gtHelpers.Hash("prem"), act.DialogCost.cost, true);
							};
							StarDialogManager.ButtonClicked onAcceptSpend = (obj) => {
								StarPlayerInfo.Instance.SpendCost( gtHelpers.Hash("prem"), act.DialogCost.cost, dialogRect);
								
								// if crib purchase make sure to set the amount spent
								// seting static var cost to current purchase cost. 
								// Make sure we have a valid cost DialogueOption so cost set before unlockCrib
								if( act.DialogCost.isCribPurchase )
								{
									UnlockCrib.cost = act.DialogCost;
								}
								refusedCost = false;
								gtStaticComponent<StarDialogManager>.Instance.Hide();
							};
							StarDialogManager.ButtonClicked onRejectSpend = (obj) => {
								refusedCost = true;
								gtStaticComponent<StarDialogManager>.Instance.Hide();
							};
							// Counts every DialogueOption in the whole block, not only this
							// dialog's group. The confirmation is shown when the count is above
							// one and the disable_hc_confirmations variable is not 1; with a
							// single option the cost is spent at once.
							onValidateAction = () => {
								int count = 0;
								if(inst.actionList.Count > 0)
								{
									foreach(var scriptAction in inst.actionList)
									{
										if(scriptAction as DialogueOption)
										{
											count++;
										}
									}
								}
								bool showWarning = count > 1;
								if( gtVariableTable.GetValue("disable_hc_confirmations") == 1 )
								{
									showWarning = false;
								}
								//do this little check to save some code
								if(showWarning)
								{
									//confirm this transaction
									string costLabel = "Are you sure you want to spend " + act.DialogCost.cost + " Crowns?";
									//call the load
									gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("Purchase",
										costLabel,
										gtVariableTable.GetString("general_yes"),
										gtVariableTable.GetString("general_no"),
										onAcceptSpend,onRejectSpend,
										null,null,-1,-1.0f);
								}
								else
								{
									// for spending crowns use current dialog boxes rect transform
									StarPlayerInfo.Instance.SpendCost( gtHelpers.Hash("prem"), act.DialogCost.cost, dialogRect);
									
									// if crib purchase make sure to set the amount spent
									// seting static var cost to current purchase cost. 
									// Make sure we have a valid cost DialogueOption so cost set before unlockCrib
									if( act.DialogCost.isCribPurchase )
									{
										UnlockCrib.cost = act.DialogCost;
									}
								}
							};
						}
						else if(act.DialogCost.currency == "cash")
						{
							//check how much cash I got
							selectedPath = responseSoft;
							// Cash and energy costs skip confirmation: validation checks the
							// balance, and the spend happens as soon as the click passes it. Only
							// cash records a crib purchase cost.
							resultCostString = act.DialogCost.cost.ToString();
							validateResponseOption = () => {
								return StarPlayerInfo.Instance.CheckCost( gtHelpers.Hash("cash"), act.DialogCost.cost, true);
							};
							onValidateAction = () => {
								//spends cash from DialogueOption cost block
								// use cur dialogRect for current dialogs cash
								StarPlayerInfo.Instance.SpendCost( gtHelpers.Hash("cash"), act.DialogCost.cost, dialogRect);
								
								// if crib purchase make sure to set the amount spent
								// seting static var cost to current purchase cost. 
								// Make sure we have a valid cost DialogueOption so cost set before unlockCrib
								if( act.DialogCost.isCribPurchase )
								{
									UnlockCrib.cost = act.DialogCost;
								}
							};
						}
						else if(act.DialogCost.currency == "energy")
						{
							//check how much energy I got
							selectedPath = responseEnergy;
							resultCostString = act.DialogCost.cost.ToString();
							validateResponseOption = () => {
								return StarPlayerInfo.Instance.CheckCost( gtHelpers.Hash("energy"), act.DialogCost.cost, true);
							};
							onValidateAction = () => {
								//spends energy from DialogueOption cost block
								// use cur dialogRect For currents speech dialogues energy cost
								StarPlayerInfo.Instance.SpendCost( gtHelpers.Hash("energy"), act.DialogCost.cost, dialogRect);
							};
						}
					} // end if(act.hasCost)
					
					// Loads the chosen response prefab; resultCostString stays empty for options
					// without a cost.
					GameObject responseDialog = (GameObject)GameObject.Instantiate(Resources.Load(selectedPath),Vector3.zero,Quaternion.identity);
					DialogResponseView responseView = responseDialog.GetComponent<DialogResponseView>();
					responseView.SetCostText(resultCostString);
					
					// Named by distance from the dialog minus one, so the first option after the
					// dialog is Response0 and the next Response1; the button and its parent take
					// the same name.
					responseDialog.name = "Response" + ( currentScriptPos - dialogIndex );
					responseView.clickBtn.gameObject.name = responseDialog.name;
					if(responseView.clickBtn.transform.parent != null)
						responseView.clickBtn.transform.parent.name = responseDialog.name;
					responseDialog.transform.SetParent(canvasComponent.transform,false);
					responseDialog.transform.localScale = new Vector3(1,1,1);
					
					//play the SFX
					StarSFXManager.TriggerSFX(sfxTriggerEvent.OnDialogueResponseSpawn);
					
					// Starts from the dialog's anchored position, shifted by the options rect's
					// pivot times its size, then steps each slot down by response height plus gap
					// and across by the horizontal step. Example: height 60, gap 10, slot 2 moves
					// 140 units down before heightInitialOffset is subtracted.
					Vector2 initialPos = new Vector2( parentPos.x - dialogRect.pivot.x * dialogRect.rect.width,
					                                 parentPos.y - dialogRect.pivot.y * dialogRect.rect.height );
					initialPos.y -= (responseDialog.GetComponent<RectTransform>().rect.height + responseView.heightOffsetBetweenOptions) * currentDialogueOptionIndex;
					initialPos.x += responseView.horizontalOffsetBetweenOptions * currentDialogueOptionIndex;
					initialPos.y -= responseView.heightInitialOffset;
					responseDialog.GetComponent<RectTransform>().anchoredPosition = initialPos;
					responseDialog.GetComponent<RectTransform>().pivot = new Vector2( responseView.horizontalOffset, responseDialog.GetComponent<RectTransform>().pivot.y);
					responseDialog.GetComponent<UIProxyParent>().SetParent(dialog.GetComponent<RectTransform>());
					
					string projectDurationLabel = string.Empty;
					//get duration to be used on the button if show project duration is on
					if(act.ProjectStart.ShowProjectDuration && act.ProjectStart.ProjectId >= 0 )
					{
						int gotoID = act.ProjectStart.ProjectId;
						if(inst.script != null && inst.script.IsForProcedural)
						{
							gotoID = ProceduralsManager.GetProjectID(inst.script.questPackages[0].name,gotoID);
						}
						
						//get project
						TelrotecProject project = gtSingleton<TelrotecProjectManager>.Instance.GetProject(gotoID);
						if(project != null)
						{
							//find duration
							if(project.TimeLimit == 0)
							{
								projectDurationLabel =  " (No Time Limit)";
							}
							else
							{
								// TimeLimit is split into whole hours and leftover minutes, and
								// seconds are dropped: 5400 gives " (1h 30m)", 7200 gives " (2
								// hours)", and 1800 gives " (30 min.)".
								uint hours = project.TimeLimit / (3600);
								uint minutes = (project.TimeLimit % 3600) / 60;
								projectDurationLabel = " (";
								if(hours != 0 && minutes != 0)
								{
									projectDurationLabel += hours + "h " + minutes + "m";
								}
								else if(hours != 0)
								{
									projectDurationLabel += hours + (hours == 1 ? " hour" : " hours");
								}
								else if(minutes != 0)
								{
									projectDurationLabel += minutes + " min.";
								}
								projectDurationLabel += ")";
							}
						}
					}
					
					// Procedural scripts fill the text from their package first; variable
					// placeholders are then filled before and again after the duration suffix is
					// appended.
					string tempString = act.Text;
					if(inst != null && inst.script.IsForProcedural)
					{
						tempString = ProceduralsManager.StringPopulate(inst.script.questPackages[0].name, tempString);
					}
					tempString = pellaNo.gtVariableTable.FillInString(tempString);
					responseView.SetResponseText(pellaNo.gtVariableTable.FillInString(tempString + projectDurationLabel));
					UnityEngine.UI.Button button = responseView.clickBtn;
					if(button == null)
						return;
					string gotoLabel = act.JumpTo;
					// On click the validation must pass, then the spend or confirmation runs, and
					// the rest waits until the dialog manager has no open dialog. Unless the
					// player declined, the jump label is queued as OnDialogOption for this script,
					// every DialogResponse button is disabled at once, and the dialog and
					// responses are destroyed a frame later.
					button.onClick.AddListener(()=>{
						if( !validateResponseOption() )
							return;
						
						if( onValidateAction != null )
						{
							onValidateAction();
						}
						
						StartCoroutine(WaitForDialogManagerDialogToClose(()=>{
							if( !refusedCost ) {
								QueueScriptTrigger(TriggerType.OnDialogOption, gotoLabel, inst.scriptName);
								UnityEngine.GameObject[] responses = GameObject.FindGameObjectsWithTag("DialogResponse");
								foreach(var r in responses)
								{
									UnityEngine.UI.Button rbutton = r.GetComponent<UnityEngine.UI.Button>();
									if(rbutton != null)
									{
										rbutton.interactable = false;
									}
								}
								StartCoroutine(WaitOneFrame(()=>{
									Destroy(dialog);
									foreach(var responseObject in responses)
									{
										Destroy(responseObject);
									}
								}));
							}
							refusedCost = false;
						}));
					});
				}));
				(inst.actionList[dialogIndex] as DialogueBase).DialogueOptionsCounter++;
			}));
		}
		
		break;
		#endregion
		#region Player
		case ActionType.LockPlayerMovement:
		{
			// Locking disables the player's first tap gesture, searched including inactive
			// children; unlocking enables it. A missing player does nothing.
			bool unlock = !(action as LockPlayerMovement).Lock;
			GameObject character = GetCharacterForScript(inst, "player_avatar");
			if(character == null)
			{
				break;
			}
			
			StarSimpleTapGesture[] tg = character.GetComponentsInChildren<StarSimpleTapGesture>(true);
			if( tg.Length > 0 )
			{
				tg[0].enabled = unlock;
			}
		}
		break;
		#endregion
		#region Camera
		case ActionType.LockCamera:
		{
			// Without the iso camera controller, the first StarIsoPanner on the main camera is
			// toggled instead. With it, input is toggled, objectives are shown on unlock unless
			// connected to a chat room, and hidden on lock.
			bool unlock = !(action as LockCamera).Lock;
			GameObject mainCamera = Camera.main.gameObject;
			
			//isocamera
			PriveniaCameraController camCtrl = mainCamera.GetComponent<PriveniaCameraController>();
			if(camCtrl == null)
			{
				//iso grid camera
				StarIsoPanner[] ctrl = mainCamera.GetComponents<StarIsoPanner>();
				if(ctrl.Length >0)
				{
					ctrl[0].enabled = unlock;
				}
				break;
			}
			
			
			camCtrl.InputEnabled = unlock;
			//ui hud objectives
			if( unlock && StarChatManager.Instance.isConnectedToChatRoom == false )
			{
				gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EDisplayHud_Type.ShowObjectives);
			}
			if( !unlock )
			{
				gtGameManager.instance.EventHandler.RaiseEvent(pellaNo.EDisplayHud_Type.HideObjectives);
			}
		}
		break;
		case ActionType.ZoomCamera:
		{
			var act = action as ZoomCamera;
			
			GameObject mainCamera = Camera.main.gameObject;
			PriveniaCameraController camCtrl = mainCamera.GetComponent<PriveniaCameraController>();
			if(camCtrl == null)
			{
				break;
			}
			
			// Durations are stored in milliseconds: 1500 becomes 1.5 seconds.
			float timeInSeconds = act.TimeInMilliseconds / 1000.0f;
			System.Action onCameraComplete = null;
			// A blocking action keeps the script paused until the camera calls back. That callback
			// requeues the instance first and then queues the completion trigger, if asked. A
			// non-blocking action only queues the trigger, if any.
			if(act.BlockFollowingActions)
			{
				if(act.SendTrigger)
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
						
						QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
					};
				}
				else
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
					};
				}
			}
			else if(act.SendTrigger)
			{
				onCameraComplete = () => {
					QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
				};
			}
			// The zoom level is inverted before use: ZoomLevel 30 is passed as 70.
			camCtrl.ZoomCamera(100 - act.ZoomLevel, true, timeInSeconds, null, onCameraComplete);
			
			// pos is advanced here because RunScript does not advance an instance that waits; on
			// resume it continues with the next action.
			if(act.BlockFollowingActions)
			{
				inst.pos++;
				return true;
			}
		}
		break;
		case ActionType.MoveCamera:
		{
			var act = action as MoveCamera;
			
			GameObject mainCamera = Camera.main.gameObject;
			PriveniaCameraController camCtrl = mainCamera.GetComponent<PriveniaCameraController>();
			if(camCtrl == null)
			{
				break;
			}
			
			// The target is given in the camera parent's local space and converted to world space;
			// z is always 0.
			Vector3 cameraPos = new Vector3(act.TargetPosition.x, act.TargetPosition.y, 0);
			float timeInSeconds = act.TimeInMilliseconds / 1000.0f;
			System.Action onCameraComplete = null;
			if(act.BlockFollowingActions)
			{
				if(act.SendTrigger)
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
						QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
					};
				}
				else
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
					};
				}
			}
			else if(act.SendTrigger)
			{
				onCameraComplete = () => {
					QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
				};
			}
			camCtrl.MoveCamera(mainCamera.transform.parent.TransformPoint(cameraPos), timeInSeconds, null, onCameraComplete);
			
			if(act.BlockFollowingActions)
			{
				inst.pos++;
				return true;
			}
		}
		break;
		case ActionType.EditCamera:
		{
			var act = action as EditCamera;
			
			GameObject mainCamera = Camera.main.gameObject;
			PriveniaCameraController camCtrl = mainCamera.GetComponent<PriveniaCameraController>();
			if(camCtrl == null)
			{
				break;
			}
			
			Vector3 cameraPos = new Vector3(act.TargetPosition.x, act.TargetPosition.y, 0);
			float timeInSeconds = act.TimeInMilliseconds / 1000.0f;
			System.Action onCameraComplete = null;
			if(act.BlockFollowingActions)
			{
				if(act.SendTrigger)
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
						QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
					};
				}
				else
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
					};
				}
			}
			else if(act.SendTrigger)
			{
				onCameraComplete = () => {
					QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
				};
			}
			camCtrl.MoveCamera(mainCamera.transform.parent.TransformPoint(cameraPos), timeInSeconds, null, onCameraComplete);
			// The zoom runs over the same duration as the move; only the move carries the
			// completion callback.
			camCtrl.ZoomCamera(100 - act.Zoom, true, timeInSeconds);
			
			if(act.BlockFollowingActions)
			{
				inst.pos++;
				return true;
			}
		}
		break;
		case ActionType.CenterCameraOnCharacter:
		{
			var act = action as CenterCameraOnCharacter;
			GameObject character = GetCharacterForScript(inst, act.CharacterId);
			if(character == null)
			{
				break;
			}
			
			GameObject mainCamera = Camera.main.gameObject;
			PriveniaCameraController camCtrl = mainCamera.GetComponent<PriveniaCameraController>();
			if(camCtrl == null)
			{
				break;
			}
			
			float timeInSeconds = act.TimeInMilliseconds / 1000.0f;
			Vector3 cameraPos;
			
			// Aims at the character's GridObject, raised 7 units on y.
			cameraPos = character.GetComponentInChildren<GridObject>().transform.position;
			cameraPos.y += 7.0f;
			System.Action onCameraComplete = null;
			if(act.BlockFollowingActions)
			{
				if(act.SendTrigger)
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
						QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
					};
				}
				else
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
					};
				}
			}
			else if(act.SendTrigger)
			{
				onCameraComplete = () => {
					QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
				};
			}
			camCtrl.MoveCamera(cameraPos, timeInSeconds, null, onCameraComplete);
			
			if(act.BlockFollowingActions)
			{
				inst.pos++;
				return true;
			}
		}
		break;
		case ActionType.CenterCameraOnPlayer:
		{
			var act = action as CenterCameraOnPlayer;
			
			GameObject mainCamera = Camera.main.gameObject;
			PriveniaCameraController camCtrl = mainCamera.GetComponent<PriveniaCameraController>();
			if(camCtrl == null)
			{
				break;
			}
			
			float timeInSeconds = act.TimeInMilliseconds / 1000.0f;
			Vector3 cameraPos;
			
			// Same framing as for a character, using the player avatar.
			cameraPos = GetCharacterForScript(inst, "player_avatar").GetComponentInChildren<GridObject>().transform.position;
			cameraPos.y += 7.0f;
			System.Action onCameraComplete = null;
			if(act.BlockFollowingActions)
			{
				if(act.SendTrigger)
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
						QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
					};
				}
				else
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
					};
				}
			}
			else if(act.SendTrigger)
			{
				onCameraComplete = () => {
					QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
				};
			}
			camCtrl.MoveCamera(cameraPos, timeInSeconds, null, onCameraComplete);
			
			if(act.BlockFollowingActions)
			{
				inst.pos++;
				return true;
			}
		}
		break;
		case ActionType.CenterCameraOnGridTile:
		{
			var act = action as CenterCameraOnGridTile;
			
			// Uses the tile-centre conversion from MoveTo; a missing grid object or grid component
			// ends the action without waiting.
			GameObject gridObj = GameObject.Find ("Grid");
			if(gridObj == null)
				break;
			
			IsoGrid grid = gridObj.GetComponent<IsoGrid>();
			if(grid == null)
				break;
			
			float size = grid.TileSize;
			float halfSize = size * 0.5f;
			GameObject mainCamera = Camera.main.gameObject;
			Vector3 targetWorldPos = grid.transform.TransformPoint(act.TileX*size + halfSize, act.TileY*size + halfSize, 0f);
			
			
			PriveniaCameraController camCtrl = mainCamera.GetComponent<PriveniaCameraController>();
			if(camCtrl == null)
			{
				break;
			}
			float timeInSeconds = act.TimeInMilliseconds / 1000.0f;
			System.Action onCameraComplete = null;
			if(act.BlockFollowingActions)
			{
				if(act.SendTrigger)
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
						QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
					};
				}
				else
				{
					onCameraComplete = () => {
						QueueScriptInstance(inst);
					};
				}
			}
			else if(act.SendTrigger)
			{
				onCameraComplete = () => {
					QueueScriptTrigger(TriggerType.OnCameraChangeComplete, act.TriggerId, inst.scriptName);
				};
			}
			camCtrl.MoveCamera(targetWorldPos, timeInSeconds, null, onCameraComplete);
			
			if(act.BlockFollowingActions)
			{
				inst.pos++;
				return true;
			}
		}
		break;
		#endregion
		#region Animation
		case ActionType.PlayAnimation:
		{
			var act = action as PlayAnimation;
			// A non-empty override is written into the action's own animation data before playing.
			if(!string.IsNullOrEmpty(act.OverrideAnimName))
			{
				act.Animation.animationName = act.OverrideAnimName;
			}
			if(act.Animation.animationName == string.Empty)
				break;
			
			GameObject character = GetCharacterForScript(inst, act.CharacterID);
			if(character == null)
			{
				LogScriptError("Could not find the character " + act.CharacterID + " to animate", inst);
				break;
			}
			
			GameObject characterAvatar = null;
			StarSpineComponent spine = null;
			// The front or back avatar child is picked by the animation's facing flag. A missing
			// avatar ends the action; an animation the skeleton lacks is not played and queues no
			// trigger.
			if(!act.Animation.animationFacing)
				characterAvatar = Utilities.FindGameObjectInAll(character, "TestCharacter");
			else
				characterAvatar = Utilities.FindGameObjectInAll(character, "TestCharacterBack");
			if(characterAvatar == null)
				return false;
			else
				spine = characterAvatar.GetComponent<StarSpineComponent>();
			
			if(spine != null && spine.HasAnimation(act.Animation.animationName))
			{
				Spine.AnimationState.StartEndDelegate onAnimComplete = null;
				if(act.SendTrigger)
				{
					onAnimComplete = (state, index) => {
						QueueScriptTrigger(TriggerType.OnAnimationComplete, act.TriggerId, inst.scriptName);
					};
				}
				//play the animation
				spine.PlayAnimation(act.Animation.animationName, act.Loop,0,onAnimComplete);
			}
		}
		break;
		#endregion
		#region Quests
		case ActionType.AddTaskMarker:
			// Uses the shared instance's markerManager and the current level name. The marker's
			// progress view gets the full name of the action's variable and advances its task
			// whenever progress is requested.
			var addMarkerAction = action as AddTaskMarker;
			GameObject newMarker = instance.markerManager.SpawnMarkerFromScriptedAction(MarkerTypes.Task,
				Application.loadedLevelName, addMarkerAction.TaskMarkerGroupId, addMarkerAction.TaskMarkerId, addMarkerAction.TaskMarkerPositionId);
			if (newMarker == null)
			{
				LogScriptError("Could not find the task marker: " + addMarkerAction.TaskMarkerId + ".", inst);
				break;
			}	
			
			newMarker.SetActive(true);
			
			TestQuestProgressView style_task_marker = newMarker.GetComponent<TestQuestProgressView>();
			string fullScriptActionVarName = addMarkerAction.Variable.GetFullName();
			style_task_marker.ScriptActionVarName = (fullScriptActionVarName);
			style_task_marker.RequestProgress += (a) => {
				// set the progress to the value turned when someone press Do Task
				style_task_marker.ProgressTask();
			};
			
			break;
		#endregion
		#region Contacts
		case ActionType.AddNPCToCrew:
		{
			// Hard cast, so a mismatched action type throws here instead of giving null. The NPC
			// is looked up by character id and added as a contact with its occupation; an unknown
			// id adds nothing.
			AddToContactList act = (AddToContactList)action;
			if(StarPlayerInfo.Instance == null)
			{
				LogScriptError("StarPlayerInfo Instance is somehow null.", inst);
				break;
			}
			GameObject playerInfo = StarPlayerInfo.Instance.gameObject;
			StarContactManager contactManager = playerInfo.GetComponent<StarContactManager>();
			StarNPCPrefabManager npcManager = playerInfo.GetComponent<StarNPCPrefabManager>();
			NPCData npc = npcManager.GetNPC(act.CharacterId);
			if(npc != null)
			{
				contactManager.AddContact(act.CharacterId, npc.occupationType);
			}
		}
		break;
		#endregion
		#region Script Control
		case ActionType.Goto:
		{
			Goto act = action as Goto;
			// Goto is a trigger back into the same script. The label is queued as an OnGoto param
			// with this script as context and starts a new instance on the next Update, while the
			// current instance carries on.
			QueueScriptTrigger(TriggerType.OnGoto, act.Label, inst.scriptName);
		}
		break;
		case ActionType.FireScript:
		{
			FireScript act = action as FireScript;
			// The target script's name is the context, so when that script is loaded only its
			// OnFireScript blocks are checked; an empty or unloaded name checks every loaded
			// script.
			QueueScriptTrigger(TriggerType.OnFireScript, string.Empty, act.ScriptName);
		}
		break;
		case ActionType.ScriptCompleted:
		{
			// Announces completion with this script's name as param and no context, so any loaded
			// script can react.
			QueueScriptTrigger(TriggerType.OnScriptComplete, inst.scriptName, string.Empty);
		}
		break;
		case ActionType.NoOp:
		{
			//do nothing
		}
		break;
		#endregion

		#region ChatInspirationTasks
		case ActionType.StartChatTasks:
		{
			StartChatTasks act = action as StartChatTasks;
			// Each chat-task action uses the first manager whose ManagerID matches
			// case-insensitively; with no match nothing happens.
			ChatInspirationQuestManager[] inspirationManagers = FindObjectsOfType<ChatInspirationQuestManager>();
			foreach(ChatInspirationQuestManager inspirationManager in inspirationManagers)
			{
				if(String.Compare(inspirationManager.ManagerID, act.chatTaskManagerID, true) == 0)
				{
					inspirationManager.StartChatTasks(act.forceGroupToStart);
					break;
				}
			}
		}
			break;
		case ActionType.StopChatTasks:
		{
			StopChatTasks act = action as StopChatTasks;
			ChatInspirationQuestManager[] inspirationManagers = FindObjectsOfType<ChatInspirationQuestManager>();
			foreach(ChatInspirationQuestManager inspirationManager in inspirationManagers)
			{
				if(String.Compare(inspirationManager.ManagerID, act.chatTaskManagerID, true) == 0)
				{
					inspirationManager.StopChatTasks();
					break;
				}
			}
		}
			break;
		case ActionType.PauseChatTasks:
		{
			PauseChatTasks act = action as PauseChatTasks;
			ChatInspirationQuestManager[] inspirationManagers = FindObjectsOfType<ChatInspirationQuestManager>();
			foreach(ChatInspirationQuestManager inspirationManager in inspirationManagers)
			{
				if(String.Compare(inspirationManager.ManagerID, act.chatTaskManagerID, true) == 0)
				{
					inspirationManager.PauseChatTasks(true);
					break;
				}
			}
		}
			break;
		case ActionType.ResumeChatTasks:
		{
			ResumeChatTasks act = action as ResumeChatTasks;
			ChatInspirationQuestManager[] inspirationManagers = FindObjectsOfType<ChatInspirationQuestManager>();
			foreach(ChatInspirationQuestManager inspirationManager in inspirationManagers)
			{
				if(String.Compare(inspirationManager.ManagerID, act.chatTaskManagerID, true) == 0)
				{
					inspirationManager.PauseChatTasks(false);
					break;
				}
			}
		}
			break;
		case ActionType.ShowChatCharatcters:
		{
			var act = action as ShowChatCharacters;
			if(ChatWrapper.Instance != null)
			{ // what we go visible or setup offscreen
				ChatWrapper.Instance.ShowRemoteCharacters(act.showCharacters);
			}
		}
			break;
		case ActionType.UnlockCribChat:
			{
				if( StarPlayerInfo.Instance != null )
				{ // Unlock Crib Chatt Mode
					StarPlayerInfo.Instance.UnlockCribChat();
				}
			}
			break;
		#endregion
		default:
		{
			// Any other type runs its own Execute, and its return value becomes the wait flag.
			return action.Execute(inst);
		}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the type of the first non-null, enabled action after inst.pos, or NoOp when none
	/// remains.
	/// </summary>
	public static ActionType GetTypeOfNextActiveAction(ScriptInstance inst)
	{
		for(int i = inst.pos + 1; i < inst.actionList.Count; i++)
		{
			if(inst.actionList[i] != null && inst.actionList[i].Enabled)
			{
				return inst.actionList[i].GetActionType();
			}
		}
		return ActionType.NoOp;
	}
	#endregion
	
	#region Variables
	/// <summary>
	/// While true, AllowScriptToRun holds back scripts that are not flagged to run during chat.
	/// </summary>
	public bool InChat
	{
		get
		{
			return chatting;
		}
		set
		{
			chatting = value;
		}
	}
	
	public static ScriptManager Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Setting any value other than -1 also turns on forcingPriority and startingPriorityForce;
	/// setting -1 leaves both flags as they were.
	/// </summary>
	public int Priority
	{
		get
		{
			return runningPriority;
		}
		set
		{
			runningPriority = value;
			if( runningPriority != -1 )
			{
				forcingPriority = startingPriorityForce = true;
			}
		}
	}
	/// <summary>
	/// Stores the current running priority for GetLastPriority; nothing here restores it.
	/// </summary>
	public void SetLastPriority()
	{
		lastRunningPriority = runningPriority;
	}
	public int GetLastPriority()
	{
		return lastRunningPriority;
	}
	
	/// <summary>
	/// Set at the end of OnGameLoad; timers do not advance before it.
	/// </summary>
	private bool GameWasLoaded{ get; set; }
	#endregion
	
	#region Debug Log
	public void AddLogCallback(Action<DebugLogData> callback)
	{
		LogCallbacks.Add(callback);
	}
	
	/// <summary>
	/// Removes every registration of the same delegate.
	/// </summary>
	public void RemoveLogCallback(Action<DebugLogData> callback)
	{
		LogCallbacks.RemoveAll(a => a == callback);
	}
	
	void ClearAllLogCalbacks()
	{
		LogCallbacks.Clear();
	}
	
	/// <summary>
	/// Lists the script's packages that are active. Example: packages A, B and C with A and C
	/// active give "(A, C)"; no packages or none active give "()".
	/// </summary>
	string GetPossiblePackages(GameScript scr)
	{
		string possiblePackages = string.Empty;
		
		if(scr != null && scr.questPackages.Count != 0)
		{
			bool first = true;
			possiblePackages = "(";
			foreach(var package in scr.questPackages)
			{
				if(activeQuestPackages.Contains(gtHelpers.Hash(package.name)))
				{
					if(first)
					{
						first = false;
						possiblePackages += package.name;
					}
					else
					{
						possiblePackages += ", " + package.name;
					}
				}
			}
			possiblePackages += ")";
		}
		else
		{
			possiblePackages = "()";
		}
		
		return possiblePackages;
	}
	
	/// <summary>
	/// Fills one-based trigger and action numbers from the instance, raises the debug log event,
	/// then calls each registered callback; the data type stays Error.
	/// </summary>
	public void LogScriptError(string message, ScriptInstance inst = null)
	{
		DebugLogData data = new DebugLogData();
		data.message = message;
		if(inst != null)
		{
			data.script = inst.script;
			data.packageName = GetPossiblePackages(data.script);
			data.triggerNum = inst.blockID+1;
			data.actionNum = inst.pos+1;
		}
		
		
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EDebug_Type.DebugScriptLog, data));
		
		foreach(var callback in LogCallbacks)
		{
			callback(data);
		}
		
		if(inst != null)
		{
			string debugMessage = string.Empty;
			debugMessage += "Package: " + data.packageName + ", ";
			debugMessage += "Script: " + data.script.name + ", ";
			if(data.script.Triggers.Count <= data.triggerNum-1)
			{
				debugMessage += "Trigger: (" + data.triggerNum + ") INDEX OUT OF RANGE";
			}
			else
			{
				debugMessage += "Trigger: (" + data.triggerNum + ") " + data.script.Triggers[data.triggerNum-1].GetTriggerType () + ", ";
			}
			if((data.script.Triggers.Count <= data.triggerNum-1) || (data.script.Triggers[data.triggerNum-1].Actions.Count <= data.actionNum-1))
			{
				debugMessage += "Action: (INDEX OUT OF RANGE)";
			}
			else
			{
				debugMessage += "Action: (" + data.actionNum + ") " + data.script.Triggers[data.triggerNum-1].Actions[data.actionNum-1].GetActionType () + " -- ";
			}
			debugMessage += message;
			debugMessage += string.Empty;
		}
	}
	
	/// <summary>
	/// Same flow as LogScriptError, but the data is marked as a warning when an instance is given.
	/// </summary>
	public void LogScriptWarning(string message, ScriptInstance inst = null)
	{
		DebugLogData data = new DebugLogData();
		data.message = message;
		if(inst != null)
		{
			data.dataType = DebugLogData.Type.Warning;
			data.script = inst.script;
			data.packageName = GetPossiblePackages(data.script);
			data.triggerNum = inst.blockID+1;
			data.actionNum = inst.pos+1;
		}
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EDebug_Type.DebugScriptLog, data));
		
		foreach(var callback in LogCallbacks)
		{
			callback(data);
		}
		
		if(inst != null)
		{
			string debugMessage = string.Empty;
			debugMessage += "Package: " + data.packageName + ", ";
			debugMessage += "Script: " + data.script.name + ", ";
			debugMessage += "Trigger: (" + data.triggerNum + ") " + data.script.Triggers[data.triggerNum-1].GetTriggerType () + ", ";
			debugMessage += "Action: (" + data.actionNum + ") " + data.script.Triggers[data.triggerNum-1].Actions[data.actionNum-1].GetActionType () + " -- ";
			debugMessage += message;
			debugMessage += string.Empty;
		}
	}

	/// <summary>
	/// Logs the start of a block with no action number, which stays -1; Update calls it only for
	/// instances at pos 0.
	/// </summary>
	void LogScriptTrigger(ScriptInstance inst)
	{
		if(inst == null)
			return;
		
		
		DebugLogData data = new DebugLogData();
		data.dataType = DebugLogData.Type.Trigger;
		data.script = inst.script;
		data.packageName = GetPossiblePackages(data.script);
		data.triggerNum = inst.blockID+1;
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EDebug_Type.DebugScriptLog, data));
		
		foreach(var callback in LogCallbacks)
		{
			callback(data);
		}
	}
	
	/// <summary>
	/// Called by ParseAction for each non-null, enabled action just before it runs.
	/// </summary>
	void LogScriptAction(ScriptInstance inst)
	{
		if(inst == null)
			return;
		
		DebugLogData data = new DebugLogData();
		data.dataType = DebugLogData.Type.Action;
		data.script = inst.script;
		data.packageName = GetPossiblePackages(data.script);
		data.triggerNum = inst.blockID+1;
		data.actionNum = inst.pos+1;
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EDebug_Type.DebugScriptLog, data));
		
		foreach(var callback in LogCallbacks)
		{
			callback(data);
		}
	}
	#endregion
	
	#region Enum Parsing
	/// <summary>
	/// Case-sensitive exact name match over every member; an unknown name gives OnNever.
	/// </summary>
	private static TriggerType StringToTriggerType(string type)
	{
		foreach(TriggerType trigger in System.Enum.GetValues(typeof(TriggerType)))
		{
			if(trigger.ToString() == type)
			{
				return trigger;
			}
		}
		return TriggerType.OnNever;
	}
	/// <summary>
	/// Case-sensitive exact name match over every member; an unknown name gives NoOp.
	/// </summary>
	private static ActionType StringToActionType(string type)
	{
		foreach(ActionType action in System.Enum.GetValues(typeof(ActionType)))
		{
			if(action.ToString() == type)
			{
				return action;
			}
		}
		return ActionType.NoOp;
	}
	#endregion
	
	#region Variable Concerns
	/// <summary>
	/// Tells each loaded package's snapshot to update its copy of the given variable; unloaded
	/// packages have null entries and are skipped.
	/// </summary>
	public void ForceSaveLocalVariable(int varHash)
	{
		foreach(var snapshot in questPackageVarSnapshots)
		{
			if(snapshot.Value != null)
				snapshot.Value.UpdateSnapshotedVariable(varHash);
		}
	}
	#endregion
	
	#region Quest Concerns
	public IEnumerable<string> GetPackageList()
	{
		return questPackageNames.AsReadOnly ();
	}
	
	/// <summary>
	/// Returns names in activation order by matching each stored hash against every listed name;
	/// two names with the same hash would both be returned.
	/// </summary>
	public List<string> GetActivePackageList()
	{
		var ret = new List<string>();
		
		foreach(int hashPackageName in activeQuestPackages)
		{
			foreach(string activePackage in questPackageNames)
			{
				if(hashPackageName == gtHelpers.Hash (activePackage))
				{
					ret.Add(activePackage);
				}
			}
		}
		
		return ret;
	}
	/// <summary>
	/// Tests the name hash, so a package counts as loaded as soon as it is marked active, even
	/// while its scripts are still loading.
	/// </summary>
	public bool IsPackageLoaded(string packageName)
	{
		int hashPackageName = gtHelpers.Hash (packageName);
		if(activeQuestPackages.Contains (hashPackageName))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Marks the package active, creates a fresh variable snapshot, persists the active list and
	/// loads its scripts. When restoring, LoadPackageSave has already put the hash in the list, so
	/// the duplicate check and add are skipped. With asyncLoad false every script is loaded before
	/// returning; otherwise one script loads per frame.
	/// </summary>
	public void LoadPackage(QuestPackage package, bool asyncLoad = true, bool restoring = false)
	{
		int hashPackageName = gtHelpers.Hash (package.name);
		if(!restoring)
		{
			if(activeQuestPackages.Contains (hashPackageName))
			{
				return;
			}
			activeQuestPackages.Add (hashPackageName);
		}
		questPackageVarSnapshots[hashPackageName] = new QuestPackageVarSnapshot(package);
		questPackageVarSnapshots[hashPackageName].OnPackageLoad();
		SetPackageSave();
		
		if(!asyncLoad)
		{
			foreach(var script in package.scripts)
			{
				LoadScript(script, package);
			}
			return;
		}
		
		
		//lets load the coroutine
		StartCoroutine(LoadScriptsCoroutine(package));
	}
	
	/// <summary>
	/// Loads one script per frame and stops early if the package has been unloaded in the meantime,
	/// leaving its remaining scripts unloaded.
	/// </summary>
	IEnumerator LoadScriptsCoroutine(QuestPackage package)
	{
		int hashPackageName = gtHelpers.Hash (package.name);
		foreach(var script in package.scripts)
		{
			if(!activeQuestPackages.Contains (hashPackageName)) //quit out if the package gets forgotten logically
				break;
			
			LoadScript(script, package);
			yield return null;
		}
	}
	/// <summary>
	/// Deactivates the package: its snapshot is unloaded and nulled with the key kept, and its
	/// PACKAGE_ variables and checkpoint value leave the variable table. Each listed script then
	/// loses one reference and the active list is saved again; a script unload error is logged, so
	/// the save still happens.
	/// </summary>
	public void UnloadPackage(string packageName, List<string> scriptsToLoad)
	{
		int hashPackageName = gtHelpers.Hash (packageName);
		activeQuestPackages.Remove (hashPackageName);
		if(questPackageVarSnapshots.ContainsKey(hashPackageName))
		{
			if(questPackageVarSnapshots[hashPackageName] != null)
			{
				questPackageVarSnapshots[hashPackageName].OnPackageUnload();
				questPackageVarSnapshots[hashPackageName] = null;
			}
		}
		
		//clear package variables from variable table
		var package = StarResources.Load<QuestPackage>("GameContent/Quests/" + packageName);
		foreach(var variable in package.variables)
		{
			gtVariableTable.RemoveValue("PACKAGE_"+packageName+"_"+variable);
		}
		gtVariableTable.RemoveValue("PACKAGE_"+packageName+"_"+"checkpoint");
		
		try
		{
			if(scriptsToLoad != null && scriptsToLoad.Count != 0)
			{
				for(int i = 0; i < scriptsToLoad.Count; i++)
				{
					UnloadScript(scriptsToLoad[i]);
				}
			}
		}
		catch(Exception e)
		{
			Debug.LogException(e);
		}
		
		SetPackageSave();
	}
	/// <summary>
	/// Force-completes the quests and projects registered by each of the package's scripts through
	/// UnloadScriptQuests; scripts that are not loaded are skipped.
	/// </summary>
	public void UnloadPackageQuests(string packageName)
	{
		var package = StarResources.Load<QuestPackage>("GameContent/Quests/" + packageName);
		
		foreach(var script in package.scripts)
		{
			UnloadScriptQuests(script);
		}
	}
	public void UnloadAllPackages()
	{
		//gather up all the packagenames
		var listToLoad = new List<int> (activeQuestPackages);
		// Iterates a copy because UnloadPackage removes each hash from activeQuestPackages, which
		// would break enumeration of the live list. Hashes with no listed name, or whose asset
		// fails to load, stay active.
		foreach(int hashPackaageName in listToLoad)
		{
			foreach(string package in questPackageNames)
			{
				if(gtHelpers.Hash (package) == hashPackaageName)
				{
					QuestPackage qPackage = StarResources.Load<QuestPackage>("GameContent/Quests/" + package);
					if(qPackage != null)
						UnloadPackage(package, qPackage.scripts);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes the active hashes as a count plus one indexed entry each: two packages give
	/// ActivePackageCount 2 and ActivePackageNum_0 and _1. Nothing is written before the variable
	/// table is initialized.
	/// </summary>
	void SetPackageSave()
	{
		if(!gtVariableTable.IsInititialized())
			return;
		
		gtVariableTable.SetValue("SCRIPTMANAGER_ActivePackageCount", activeQuestPackages.Count);
		for(int i = 0; i < activeQuestPackages.Count; i++)
		{
			gtVariableTable.SetValue("SCRIPTMANAGER_ActivePackageNum_" + i.ToString(), activeQuestPackages[i]);
		}
	}
	
	/// <summary>
	/// Appends the saved hashes to activeQuestPackages; anything already in the list is kept.
	/// </summary>
	void LoadPackageSave()
	{
		if(!gtVariableTable.IsInititialized())
			return;
		
		int count = gtVariableTable.GetValue("SCRIPTMANAGER_ActivePackageCount");
		for(int i = 0; i < count; i++)
		{
			activeQuestPackages.Add (gtVariableTable.GetValue("SCRIPTMANAGER_ActivePackageNum_" + i.ToString()));
		}
	}
	
	/// <summary>
	/// The first load adds the script under its asset name with the reference count reset to zero;
	/// every load then adds one reference, points a null first package entry at the loading
	/// package, and runs the script's OnRegisterQuests blocks.
	/// </summary>
	public void LoadScript(string filename, QuestPackage qp)
	{
		GameScript scr = StarResources.Load<GameScript>("GameContent/Scripts/" + filename);
		if(scr != null)
		{
			if(!scripts.ContainsKey(filename))
			{
				scripts.Add(scr.name, scr);
				scr.RefCount = 0;
			}
			scr.RefCount++;
			
			//fix pointer if broken
			if(scr.questPackages.Count > 0 && scr.questPackages[0] == null)
			{
				scr.questPackages[0] = qp;
			}
			
			RunRegisterQuests(scr);
		}
	}

	/// <summary>
	/// Returns the first package name of a loaded script, or an empty string when the script is
	/// unknown or has no packages.
	/// </summary>
	public string GetActivePackageNameContainingScript(string scriptName)
	{
		if(!scripts.ContainsKey(scriptName))
		{
			return string.Empty;
		}
		var packages = scripts[scriptName].questPackages;
		if(packages == null || packages.Count == 0)
		{
			return string.Empty;
		}
		return packages[0].name;
	}
	
	public void LoadScripts(IEnumerable<string> scriptsToLoad, QuestPackage qp)
	{
		foreach(var filename in scriptsToLoad)
		{
			LoadScript(filename, qp);
		}
	}
	
	/// <summary>
	/// Drops one reference; when none remain, removes the script's waiting instances, forgets the
	/// script and unloads its asset.
	/// </summary>
	public void UnloadScript(string name)
	{
		if(!scripts.ContainsKey(name))
			return;
		
		GameScript scr = scripts[name];
		if(scr != null)
		{
			scr.RefCount--;
			if(scr.RefCount > 0)
				return;
			
			//remove any scripts that were waiting on this one so we don't keep garbage memory
			for(int i = 0; i < waitingScripts.Count; i++)
			{
				if(waitingScripts[i].script == scr)
				{
					// Decrementing first lets the removal at i + 1 take the current element while
					// the loop's increment lands on the element that shifted into its slot.
					i--;waitingScripts.RemoveAt(i+1);
				}
			}
			
			scripts.Remove(name);
			Resources.UnloadAsset(scr);
		}
	}
	
	public void UnloadScripts(IEnumerable<string> scriptsToUnload)
	{
		foreach(var filename in scriptsToUnload)
		{
			UnloadScript(filename);
		}
	}

	/// <summary>
	/// Collects RegisterQuest and RegisterProject actions from every trigger block, disabled ones
	/// included, and force-completes those quests and projects, completing projects both normally
	/// and as trending.
	/// </summary>
	void UnloadScriptQuests(string name)
	{
		if(!scripts.ContainsKey(name))
			return;
		
		GameScript scr = scripts[name];
		if(scr != null)
		{
			//quests
			var preRegisteredQuestList = from t in scr.Triggers
				from a in t.Actions
					where a.GetActionType() == ActionType.RegisterQuest
					select a as RegisterQuest;
			
			var preRegisteredQuests = preRegisteredQuestList.ToList();
			for(int i = 0; i < preRegisteredQuests.Count; i++)
			{
				if(preRegisteredQuests[i] != null)
				{
					gtSingleton<TelrotecQuestManager>.Instance.ForceCompleteQuest(preRegisteredQuests[i].QuestID);
				}
			}
			
			//projects
			var preRegisteredProjectList = from t in scr.Triggers
				from a in t.Actions
					where a.GetActionType() == ActionType.RegisterProject
					select a as RegisterProject;
			
			var preRegisteredProjects = preRegisteredProjectList.ToList();
			for(int i = 0; i < preRegisteredProjects.Count; i++)
			{
				if(preRegisteredProjects[i] != null)
				{
					gtSingleton<TelrotecProjectManager>.Instance.ForceCompleteProject(preRegisteredProjects[i].ProjectID);
					gtSingleton<TelrotecProjectManager>.Instance.ForceCompleteTrendingProject(preRegisteredProjects[i].ProjectID);
				}
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Marks the manager ready for Update even when the quest list asset is missing. Each non-empty
	/// line becomes a package name with a null snapshot slot; a duplicate name makes Dictionary.Add
	/// throw. Finally creates the quest and project managers if absent.
	/// </summary>
	public void Init()
	{
		initialized = true;
		var textObject = StarResources.Load<TextAsset>("GameContent/Quests/_QuestList");
		if(textObject == null)
			return;
		
		string[] listOfQuests = textObject.text.Split(new char[]{'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);
		foreach(var quest in listOfQuests)
		{
			if(quest != string.Empty)
			{
				questPackageNames.Add(quest);
				questPackageVarSnapshots.Add(gtHelpers.Hash(quest), null);
			}
		}
		
		if (gtSingleton<TelrotecQuestManager>.Instance == null)
		{
			gtSingleton<TelrotecQuestManager>.Create();
			gtSingleton<TelrotecQuestManager>.Instance.Initialize();
		}
		
		if (gtSingleton<TelrotecProjectManager>.Instance == null)
		{
			gtSingleton<TelrotecProjectManager>.Create();
			gtSingleton<TelrotecProjectManager>.Instance.Initialize();
		}
	}
	
	/// <summary>
	/// Only the shared instance subscribes to game events; each handler turns its event into queued
	/// triggers.
	/// </summary>
	private void Start()
	{
		if(ScriptManager.instance != null && instance != this)
		{
			return;
		}
		
		gtGameManager.instance.EventHandler.AddCallback(UISceneManager.UISceneLoads.OnHudInitialized, OnHudInitialized, null, true);
		gtGameManager.instance.AddCallback(EVariableTable_Type.VariableChanged, OnVariableChangedEvent, null);
		gtGameManager.instance.AddCallback(EQuestStatusUpdate_Type.QuestStarted, OnQuestStartedEvent, null);
		gtGameManager.instance.AddCallback(EQuestStatusUpdate_Type.QuestCompleted, OnQuestCompletedEvent, null);
		gtGameManager.instance.AddCallback(EQuestStatusUpdate_Type.QuestObjectiveCompleted, OnQuestObjectiveCompletedEvent, null);
		
		gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectStarted, OnProjectStartedEvent, null);
		gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectResumed, OnProjectResumedEvent, null);
		gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectCompleteDialogClosed, OnProjectCompletedEvent, null);
		gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectTrendingCompleted, OnProjectTrendingCompletedEvent, null);
		
		gtGameManager.instance.AddCallback(ESceneTransition_Type.FadeInBegin, OnSceneFadeInBegin, null);
		gtGameManager.instance.AddCallback(ESceneTransition_Type.FadeInComplete, OnSceneFadeInComplete, null);
		
		gtGameManager.instance.AddCallback(EDoobersPop.Collected, OnDooberCollected, null);
		gtGameManager.instance.AddCallback(EDoobersPop.QueueCleared, OnDooberQueueCleared, null);
	}
	
	/// <summary>
	/// Creates the quest and project managers if needed. When the serializer exists, registers and
	/// loads this manager's save block, which restores priority and timers. Then calls both
	/// managers' OnFirstLoad.
	/// </summary>
	public void OnFirstLoad()
	{
		if (gtSingleton<TelrotecQuestManager>.Instance == null)
		{
			gtSingleton<TelrotecQuestManager>.Create();
			gtSingleton<TelrotecQuestManager>.Instance.Initialize();
		}
		
		if (gtSingleton<TelrotecProjectManager>.Instance == null)
		{
			gtSingleton<TelrotecProjectManager>.Create();
			gtSingleton<TelrotecProjectManager>.Instance.Initialize();
		}

		//serializer at start so other classes can access the serializer from their loads.
		if(StarProtoBufSerialization.Exists())
		{
			saveData = new SaveData();
			StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("SMSD", "SCRIPT_MANAGER_DATA", saveData);
		}

		gtSingleton<TelrotecProjectManager>.Instance.OnFirstLoad();
		gtSingleton<TelrotecQuestManager>.Instance.OnFirstLoad();
	}
	
	#region Script Load
	/// <summary>
	/// In the load scene, saved package hashes are reloaded synchronously in restore mode and
	/// hashes not in the quest list are dropped. Unlinked projects are cleared, and RestoreQuests
	/// is queued if any package remains. With no saved count, the default packages load instead.
	/// The universal package's scripts load on every call, then the level-load handler runs by hand
	/// and timers are enabled.
	/// </summary>
	public void OnGameLoad()
	{
		if(Application.loadedLevelName == "loadscene")
		{
			LoadPackageSave();
			if( gtVariableTable.ValueExists("SCRIPTMANAGER_ActivePackageCount") )
			{
				List<int> removedScriptsOnLoad = new List<int>();
				foreach(var hashPackageName in activeQuestPackages)
				{
					bool foundPackage = false;
					foreach(var packageName in questPackageNames)
					{
						if(gtHelpers.Hash(packageName) == hashPackageName)
						{
							var package = StarResources.Load<QuestPackage>("GameContent/Quests/" + packageName);
							if(package != null && package.scripts != null)
							{
								LoadPackage(package, false, true);
							}
							foundPackage = true;
							break;
						}
					}
					if(foundPackage == false)
					{
						removedScriptsOnLoad.Add (hashPackageName);
					}
				}
				//erase the old ones from the list after we're done with the foreach.
				foreach(var toBeRemoved in removedScriptsOnLoad)
				{
					activeQuestPackages.Remove (toBeRemoved);
				}
				
				gtSingleton<TelrotecProjectManager>.Instance.ClearUnlinkedProjects();
				
				if(activeQuestPackages.Count > 0)
				{
					QueueScriptTrigger(TriggerType.RestoreQuests, string.Empty, string.Empty);
				}
			}
			else
			{
				//load default quests
				for(int i = 0; i < DefaultPackages.Length; i++)
				{
					var package = StarResources.Load<QuestPackage>("GameContent/Quests/" + DefaultPackages[i]);
					if(package != null && package.scripts != null)
					{
						LoadPackage(package, false);
					}
				}
			}
		}
		
		var screenPadGameInit = StarResources.Load<QuestPackage>("GameContent/Quests/_Universal");
		if(screenPadGameInit != null && screenPadGameInit.scripts != null)
		{
			LoadScripts(screenPadGameInit.scripts, screenPadGameInit);
		}
		
		OnLevelWasLoaded(0);
		GameWasLoaded = true;
	}
	#endregion
	

	/// <summary>
	/// Tells the package's snapshot about the checkpoint, then queues OnCheckpointSet with the
	/// package name for all scripts. A package missing from the quest list makes the dictionary
	/// lookup throw.
	/// </summary>
	public void OnSetCheckpoint(QuestPackage package, int checkpoint)
	{
		int hashPackageName = gtHelpers.Hash (package.name);
		if(questPackageVarSnapshots[hashPackageName] != null)
		{
			questPackageVarSnapshots[hashPackageName].OnSetCheckpoint();
		}
		
		QueueScriptTrigger(TriggerType.OnCheckpointSet, package.name, string.Empty);
	}
	
	
	#region Destructor
	/// <summary>
	/// Only the shared instance unsubscribes, destroys the quest and project managers, and unloads
	/// every package before clearing instance.
	/// </summary>
	private void OnDestroy()
	{
		if(ScriptManager.instance == this)
		{
			gtGameManager.instance.RemoveCallbacks(EVariableTable_Type.VariableChanged, OnVariableChangedEvent);
			gtGameManager.instance.RemoveCallbacks(EQuestStatusUpdate_Type.QuestStarted, OnQuestStartedEvent);
			gtGameManager.instance.RemoveCallbacks(EQuestStatusUpdate_Type.QuestCompleted, OnQuestCompletedEvent);
			gtGameManager.instance.RemoveCallbacks(EQuestStatusUpdate_Type.QuestObjectiveCompleted, OnQuestObjectiveCompletedEvent);
			
			gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectStarted, OnProjectStartedEvent);
			gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectResumed, OnProjectResumedEvent);
			gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectCompleteDialogClosed, OnProjectCompletedEvent);
			gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectTrendingCompleted, OnProjectTrendingCompletedEvent);
			
			gtGameManager.instance.RemoveCallbacks(ESceneTransition_Type.FadeInBegin, OnSceneFadeInBegin);
			gtGameManager.instance.RemoveCallbacks(ESceneTransition_Type.FadeInComplete, OnSceneFadeInComplete);
			
			gtGameManager.instance.RemoveCallbacks(EDoobersPop.Collected, OnDooberCollected);
			gtGameManager.instance.RemoveCallbacks(EDoobersPop.QueueCleared, OnDooberQueueCleared);

			// delete managers when script manager is destroyed so they are reinitialized correctly
			// on first load.
			gtSingleton<TelrotecQuestManager>.Destroy();
			gtSingleton<TelrotecProjectManager>.Destroy();
			
			UnloadAllPackages();
			instance = null;
		}
	}
	#endregion

	#region OnLevelWasLoaded
	/// <summary>
	/// Handles a level load for the shared instance. Ignored scenes go straight to the grid
	/// hook-up, and don't-wait scenes queue scene triggers at once. Other scenes queue them only
	/// when the HUD is already loaded, after package snapshots get OnLevelLoad. Otherwise the
	/// method returns early, OnHudInitialized queues the triggers later, and the grid hook-up is
	/// skipped.
	/// </summary>
	private void OnLevelWasLoaded(int id)
	{
		if( ScriptManager.instance != this)
			return;
		
		sceneVariables.Clear ();
		string levelName = Application.loadedLevelName;
		currentIsoScene = GameObject.FindObjectOfType<StarIsoScene>();

		// The first TransitionScene load after the Priority setter only consumes
		// startingPriorityForce; the next one turns forcing off and keeps runningPriority as it
		// is.
		if(levelName == "TransitionScene")
		{
			if( startingPriorityForce )
			{
				startingPriorityForce = false;
			}
			else // hasn't forced a start priority, just turn off forcing priority
			{ // but do not reset the priority to 0 
				forcingPriority = false;
			}
		}
		
		if(IsIgnoredScene (levelName) == false)
		{
			// The project manager is told about the scene two frames later.
			StartCoroutine(WaitForFrames(2, () => {
					gtSingleton<TelrotecProjectManager>.Instance.OnSceneLoaded();
			}));
		}
		
		sceneTriggersQueued = false;
		if(IsDontWaitForHudLoadScene(levelName))
		{
			// The load object added here is removed in QueueSceneLoadTriggers once scene triggers
			// are queued.
			StarGameManager.Instance.AddLoadObject(null);
			QueueSceneLoadTriggers(levelName);
		}
		else if(IsIgnoredScene(levelName) == false)
		{
			StarGameManager.Instance.AddLoadObject(null);
			// Stays true when the HUD has not finished loading, which makes the method return
			// below.
			bool hudWasAlreadyLoaded = true;
			UISceneManager scm = StarGameManager.Instance.gameObject.GetComponent<UISceneManager>();
			if(scm != null)
			{
				if(scm.HudLoaded)
				{
					hudWasAlreadyLoaded = false;
					//load quest data
					foreach(var snapshot in questPackageVarSnapshots)
					{
						if(snapshot.Value != null)
							snapshot.Value.OnLevelLoad();
					}
					
					QueueSceneLoadTriggers(levelName);
				}
			}
			
			if(hudWasAlreadyLoaded)
			{
				//don't run the code below, do not remove the line, do not trigger this until the hud shows up.
				return;
			}
		}
		
		
		IsoGrid grid = GameObject.FindObjectOfType<IsoGrid>();
		if(grid != null)
		{
			// Each placed grid entity queues OnObjectPlaced for all scripts with the first two
			// underscore-separated parts of its name: "sofa_red_03" gives "sofa_red", and a name
			// without an underscore is ignored. The handler is added on each level load that
			// reaches this point.
			grid.GridEntityAdded += (obj) => {
				string[] entityName = obj.name.Split('_');
				if(entityName.Length < 2)
				{
					return;
				}
				string triggerData = entityName[0] + "_" + entityName[1];
				QueueScriptTrigger(TriggerType.OnObjectPlaced, triggerData);
			};
		}
	}

	public struct DoorData
	{
		public int questID;
		public int priority;
	}
	/// <summary>
	/// Lists OnSceneLoad blocks that would start a quest on entering the named scene. A qualifying
	/// block belongs to a script placed in that scene or on the player, with true script and block
	/// conditions, priority above zero, and an entry quest id above zero or procedural. Each
	/// matching block adds an entry, so one script can appear more than once.
	/// </summary>
	public List<DoorData> FindPossibleQuestDoors(string sceneName)
	{
		List<DoorData> doors = new List<DoorData>();
		//check for new triggers to start, check currently for scene triggers
		foreach(var scr in scripts)
		{
			//early outs
			switch(scr.Value.LocalType)
			{
			case GameScript.LocationType.Scene:
				if(!scr.Value.Scene.Contains(sceneName + ".unity"))
				{
					continue;
				}
				break;
			case GameScript.LocationType.Crib:
				continue;
			case GameScript.LocationType.Player:
				break;
			case GameScript.LocationType.Interior:
				continue;
			case GameScript.LocationType.Exterior:
				continue;
			}
			if(!scr.Value.AreConditionsTrue())
			{
				continue;
			}
			int checkpoint = scr.Value.GetCurrentCheckpoint();
			for(int i = 0; i < scr.Value.Triggers.Count; i++)
			{
				var trig = scr.Value.Triggers[i];
				if(trig == null)
				{
					continue;
				}
				if(trig.Disabled)
				{
					continue;
				}
				if(!trig.IsCheckpointValid(checkpoint))
				{
					continue;
				}
				if(trig.GetTriggerType () != TriggerType.OnSceneLoad)
				{
					continue;
				}
				if(!trig.CheckParameters(sceneName))
				{
					continue;
				}
				//ok we have a possible door, 
				if(trig.AreConditionsTrue(scr.Value) && scr.Value.TruePriority > 0)
				{
					//find out which door actually starts the quest
					if(scr.Value.AdjustedEntryQuestID > 0 || scr.Value.IsForProcedural)
					{
						doors.Add(new DoorData{questID = scr.Value.AdjustedEntryQuestID, priority = scr.Value.TruePriority});
					}
				}
			}
		}
		return doors;
	}
	#endregion
	
	#region Update Logic
	/// <summary>
	/// Does nothing until Init. Timers run first and may queue triggers, so those are handled this
	/// frame. Each queued trigger is checked against its context script, or against all scripts if
	/// the context is empty or not loaded. Then the always-queue is merged in, and each instance
	/// runs until it finishes or waits.
	/// </summary>
	void Update()
	{
		if(!initialized)
			return;


		UpdateTimers();
		#region Process Triggers
		if(queuedTriggers.Count > 0)
		{
			for(int i = 0; i < queuedTriggers.Count; i++)
			{
				if(queuedTriggers[i].context != string.Empty && scripts.ContainsKey(queuedTriggers[i].context))
				{
					CheckTriggersInScript(queuedTriggers[i], scripts[queuedTriggers[i].context]);
				}
				else
				{
					foreach(var scr in scripts)
					{
						CheckTriggersInScript(queuedTriggers[i], scr.Value);
					}
				}
			}
			queuedTriggers.Clear();
		}
		#endregion
		
		#region Process Scripts
		queuedScripts.AddRange(alwaysScripts);
		alwaysScripts.Clear();
		while(queuedScripts.Count > 0)
		{
			// Only fresh instances log a trigger start; resumed ones are past pos 0.
			if(queuedScripts[0].pos == 0)
			{
				LogScriptTrigger(queuedScripts[0]);
			}
			
			RunScript(queuedScripts[0]);
			queuedScripts.RemoveAt(0);
		}
		#endregion
		
		gtSingleton<TelrotecProjectManager>.Instance.Update();
		gtSingleton<TelrotecQuestManager>.Instance.Update();
	}
	
	private StarIsoScene currentIsoScene;
	void CheckTriggersInScript(QueueTrigger qt, GameScript scr)
	{
		// Only OnSceneLoad and OnSceneTransitionComplete triggers on scripts whose priority is not
		// -1 go through the priority rule; everything else uses the always-queue.
		bool useAlwaysQueue = (scr.TruePriority == -1 || (qt.type != TriggerType.OnSceneLoad && qt.type != TriggerType.OnSceneTransitionComplete));
		
		//early outs
		if(!useAlwaysQueue)
		{
			// Scripts below the running priority are skipped, and while forcing, so is any
			// priority but that exact one. Example: running 2, not forcing; priority 1 is skipped,
			// while 3 may proceed.
			if((scr.TruePriority < runningPriority) || (forcingPriority && scr.TruePriority != runningPriority))
			{
				return;
			}
		}
		
		if(!AllowScriptToRun(scr))
		{
			return;
		}
		
		// Scene scripts need the loaded level in their scene list as "<name>.unity"; crib,
		// interior and exterior scripts need a current iso scene of that type; player scripts pass
		// anywhere.
		switch(scr.LocalType)
		{
		case GameScript.LocationType.Scene:
			if(!scr.Scene.Contains(Application.loadedLevelName + ".unity"))
			{
				return;
			}
			break;
		case GameScript.LocationType.Crib:
			if(currentIsoScene == null || currentIsoScene.Type != StarIsoScene.LevelType.Crib)
			{
				return;
			}
			break;
		case GameScript.LocationType.Interior:
			if(currentIsoScene == null || currentIsoScene.Type != StarIsoScene.LevelType.Interior)
			{
				return;
			}
			break;
		case GameScript.LocationType.Exterior:
			if(currentIsoScene == null || currentIsoScene.Type != StarIsoScene.LevelType.Exterior)
			{
				return;
			}
			break;
		}
		if(!scr.AreConditionsTrue())
		{
			return;
		}
		int checkpoint = scr.GetCurrentCheckpoint();
		for(int i = 0; i < scr.Triggers.Count; i++)
		{
			var trig = scr.Triggers[i];
			if(trig == null)
			{
				continue;
			}
			if(trig.Disabled)
			{
				continue;
			}
			if(!trig.IsCheckpointValid(checkpoint))
			{
				continue;
			}
			if(trig.GetTriggerType () != qt.type)
			{
				continue;
			}
			if(!trig.CheckParameters(qt.param))
			{
				continue;
			}
			if(trig.AreConditionsTrue(scr))
			{
				if(useAlwaysQueue)
				{
					alwaysScripts.Add(new ScriptInstance(scr, i));
				}
				else
				{
					// A higher-priority OnSceneLoad block raises runningPriority and wipes scene
					// instances already queued. Example: at -1, a script at 2 raises it to 2; a
					// later script at 3 raises it again and drops the first; one at 1 is skipped
					// above. OnSceneTransitionComplete blocks never raise it and are queued only
					// at -1 or the exact priority.
					if(scr.TruePriority > runningPriority && trig.GetTriggerType () == TriggerType.OnSceneLoad)
					{
						runningPriority = scr.TruePriority;
						queuedScripts.Clear();
					}
					if(runningPriority == -1 || scr.TruePriority == runningPriority)
					{
						queuedScripts.Add(new ScriptInstance(scr, i));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs matching OnRegisterQuests blocks of a scene-located script immediately, outside the
	/// queues, each time the script is loaded.
	/// </summary>
	private void RunRegisterQuests( GameScript scr )
	{
		if(scr.LocalType != GameScript.LocationType.Scene)
		{
			return;
		}
		if(!scr.AreConditionsTrue())
		{
			return;
		}
		int checkpoint = scr.GetCurrentCheckpoint();
		for(int i = 0; i < scr.Triggers.Count; i++)
		{
			var trig = scr.Triggers[i];
			if(trig == null)
			{
				continue;
			}
			if(trig.Disabled)
			{
				continue;
			}
			if(!trig.IsCheckpointValid(checkpoint))
			{
				continue;
			}
			if(trig.GetTriggerType () != TriggerType.OnRegisterQuests)
			{
				continue;
			}
			if(!trig.CheckParameters(string.Empty))
			{
				continue;
			}
			if(trig.AreConditionsTrue(scr))
			{
				RunScript(new ScriptInstance(scr, i));
			}
		}
	}
	
	/// <summary>
	/// Scripts are held back during chat unless flagged to run then, and always while a remote crib
	/// chat host id is set.
	/// </summary>
	private bool AllowScriptToRun( GameScript script )
	{
		if(chatting && !script.runDuringChat)
		{
			return false;
		}
		
		if( !string.IsNullOrEmpty( StarChatManager.Instance.RemoteCribChatHostID ) )
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Runs actions until one asks to wait, then parks the instance in waitingScripts. pos is not
	/// advanced for a waiting action here; the blocking cases in ParseAction advance it themselves.
	/// </summary>
	private void RunScript(ScriptInstance inst)
	{
		while(inst.pos < inst.actionList.Count)
		{
			bool wait = ParseAction(inst, inst.actionList[inst.pos]);
			
			if(wait == true)
			{
				//wait for a trigger, this script cannot continue until its trigger has finished running
				waitingScripts.Add(inst);
				break;
			}
			else
			{
				//not waiting on anything, continue to the next action
				inst.pos++;
			}
		}
	}
	
	/// <summary>
	/// Resumes a parked instance by moving it to the always-queue; an instance that is not waiting
	/// is ignored, so a repeated callback cannot run it twice.
	/// </summary>
	public void QueueScriptInstance(ScriptInstance inst)
	{
		if(waitingScripts.Contains(inst))
		{
			waitingScripts.Remove(inst);
			alwaysScripts.Add (inst);
		}
	}
	
	
	public void QueueScriptTrigger(TriggerType trigger, string triggerData = "", string triggerContext = "")
	{
		//queue up script from trigger
		QueueScriptTrigger(new QueueTrigger(trigger, triggerData, triggerContext));
	}
	public void QueueScriptTrigger(QueueTrigger trigger)
	{
		//queue up script from trigger
		queuedTriggers.Add(trigger);
	}
	
	/// <summary>
	/// Procedural scripts first fill package values into the id. The player avatar is searched
	/// under "Characters" on every call. Other ids are cached per instance after the first
	/// successful search, which tries under "Characters" and then FindGameObjectInAll on the id
	/// alone. Failed lookups are not cached.
	/// </summary>
	public GameObject GetCharacterForScript(ScriptInstance inst, string character_id)
	{
		if(inst != null && inst.script.IsForProcedural)
		{
			character_id = ProceduralsManager.StringPopulate(inst.script.questPackages[0].name, character_id);
		}
		
		GameObject character = null;
		if(character_id == "player_avatar")
		{
			var characterContainer = GameObject.Find("Characters");
			character = Utilities.FindGameObjectInAll(characterContainer, "player_avatar");
		}
		else if(!inst.entityList.TryGetValue(character_id, out character))
		{
			var characterContainer = GameObject.Find("Characters");
			character = Utilities.FindGameObjectInAll(characterContainer, character_id);
			character = character != null ? character : Utilities.FindGameObjectInAll(character_id);
			if(character != null)
			{
				inst.entityList.Add(character_id, character);
			}
		}
		return character;
	}
	
	#endregion
	
	#region Events
	public bool IsIgnoredScene(string sceneName)
	{
		foreach(var scene in IgnoreScenes)
		{
			if(scene == sceneName)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public bool IsDontWaitForHudLoadScene(string sceneName)
	{
		foreach(var scene in DontWaitForHudLoadedScenes)
		{
			if(scene == sceneName)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Queues scene triggers when the HUD reports ready; sceneTriggersQueued stops this from
	/// repeating what OnLevelWasLoaded already queued.
	/// </summary>
	private void OnHudInitialized(gtEvent pEvent)
	{
		string levelName = Application.loadedLevelName;
		QueueSceneLoadTriggers(levelName);
	}
	
	/// <summary>
	/// Queues OnSceneLoad, then OnPlayerEnter, with the scene name for all scripts, at most once
	/// per level, and releases the load object.
	/// </summary>
	private void QueueSceneLoadTriggers(string sceneName)
	{
		if(sceneTriggersQueued || IsIgnoredScene(sceneName))
		{
			return;
		}
		sceneTriggersQueued = true;
		//check for new triggers to start, check currently for scene triggers
		QueueScriptTrigger(TriggerType.OnSceneLoad, sceneName, string.Empty);
		QueueScriptTrigger(TriggerType.OnPlayerEnter, sceneName, string.Empty);
		StarGameManager.Instance.RemoveLoadObject(null);
	} 
	
	public void RemoveScriptTimer(string label)
	{
		var t = timers.Find(a => a.Label == label);
		if(t != null)
		{
			timers.Remove(t);
			saveData.markForSave = true;
		}

	}
	/// <summary>
	/// A label already in use is left untouched, even if its timer has fired. FinishTime is now
	/// plus duration: duration 60 at time 1000 gives 1060.
	/// </summary>
	public void CreateScriptTimer(string label, uint duration, bool save)
	{
		var t = timers.Find(a => a.Label == label);
		if(t != null)
		{
			return;
		}
		timers.Add(new TimerInfo{Label = label, FinishTime = gtHelpers.GetCurrentTimeSeconds() + duration, Save = save});
		if(save)
		{
			saveData.markForSave = true;
		}
	}
	/// <summary>
	/// Used by SaveData.Load. Restored timers are always saved again, and empty or already present
	/// labels are refused.
	/// </summary>
	bool RestoreScriptTimer(string label, uint finishTime)
	{
		if(string.IsNullOrEmpty(label))
			return false;
		
		var t = timers.Find(a => a.Label == label);
		if(t != null)
		{
			return false;
		}
		timers.Add(new TimerInfo{Label = label, FinishTime = finishTime, Save = true});
		return true;
	}
	/// <summary>
	/// Fires each timer once when the current time is strictly past FinishTime: a timer finishing
	/// at 1060 fires at 1061. Unsaved timers are removed, with i stepped back so the next one is
	/// not skipped; saved ones stay, marked, until RemoveScriptTimer.
	/// </summary>
	void UpdateTimers()
	{
		if(!GameWasLoaded)
			return;
		
		uint currentTime = gtHelpers.GetCurrentTimeSeconds();
		for(int i = 0; i < timers.Count; i++)
		{
			if(!timers[i].Triggered && timers[i].FinishTime < currentTime)
			{
				timers[i].Triggered = true;
				QueueScriptTrigger(TriggerType.OnTimerFinished, timers[i].Label);
				if(!timers[i].Save)
				{
					timers.RemoveAt(i--);
				}
			}
		}
	}
	public void OnVariableChangedEvent(gtEvent e)
	{
		// The variable's label hash is sent as decimal text in the trigger param.
		int changedVariableLabelHash = (int)e.UserData;
		QueueScriptTrigger(TriggerType.OnVariableChanged, changedVariableLabelHash.ToString());
	}
	public void OnQuestStartedEvent(gtEvent e)
	{
		TelrotecQuestManager.QuestStartedEventData eventData = (TelrotecQuestManager.QuestStartedEventData)e.UserData;
		QueueScriptTrigger(TriggerType.OnQuestStarted, eventData.QuestID.ToString());
	}
	public void OnQuestCompletedEvent(gtEvent e)
	{
		TelrotecQuestManager.QuestCompleteEventData eventData = (TelrotecQuestManager.QuestCompleteEventData)e.UserData;
		if(eventData.Success)
		{
			QueueScriptTrigger(TriggerType.OnQuestCompleted, eventData.QuestID.ToString());
		}
		else
		{
			QueueScriptTrigger(TriggerType.OnQuestFailed, eventData.QuestID.ToString());
		}
	}
	public void OnQuestObjectiveCompletedEvent(gtEvent e)
	{
		TelrotecQuestManager.QuestObjectiveCompleteEventData eventData = (TelrotecQuestManager.QuestObjectiveCompleteEventData)e.UserData;
		if(eventData.Success)
		{
			// Objective triggers carry "questId-objectiveId" as their param, for example "12-3".
			QueueScriptTrigger(TriggerType.OnQuestObjectiveCompleted, eventData.QuestID.ToString() + "-" + eventData.ObjectiveID.ToString());
		}
		else
		{
			QueueScriptTrigger(TriggerType.OnQuestObjectiveFailed, eventData.QuestID.ToString() + "-" + eventData.ObjectiveID.ToString());
		}
	}
	
	public void OnProjectStartedEvent(gtEvent e)
	{
		TelrotecProjectManager.ProjectStartEventData eventData = (TelrotecProjectManager.ProjectStartEventData)e.UserData;
		QueueScriptTrigger(TriggerType.OnProjectStarted, eventData.ProjectID.ToString());
	}
	public void OnProjectResumedEvent(gtEvent e)
	{
		TelrotecProjectManager.ProjectResumeEventData eventData = (TelrotecProjectManager.ProjectResumeEventData)e.UserData;
		QueueScriptTrigger(TriggerType.OnProjectResumed, eventData.ProjectID.ToString());
	}
	public void OnProjectCompletedEvent(gtEvent e)
	{
		TelrotecProjectManager.ProjectCompleteEventData eventData = (TelrotecProjectManager.ProjectCompleteEventData)e.UserData;
		QueueScriptTrigger(TriggerType.OnProjectCompleted, eventData.ProjectID.ToString());
	}
	public void OnProjectTrendingCompletedEvent(gtEvent e)
	{
		TelrotecProjectManager.ProjectTrendingCompleteEventData eventData = (TelrotecProjectManager.ProjectTrendingCompleteEventData)e.UserData;
		QueueScriptTrigger(TriggerType.OnProjectTrendingCompleted, eventData.ProjectID.ToString());
	}
	
	public void OnSceneFadeInBegin(gtEvent e)
	{
		QueueScriptTrigger(TriggerType.OnSceneTransitionBegin, null);
	}
	public void OnSceneFadeInComplete(gtEvent e)
	{
		QueueScriptTrigger(TriggerType.OnSceneTransitionComplete, Application.loadedLevelName);
	}
	
	public void OnDooberCollected(gtEvent e)
	{
		QueueScriptTrigger(TriggerType.OnDooberCollected, e.UserData.ToString());
	}
	public void OnDooberQueueCleared(gtEvent e)
	{
		QueueScriptTrigger(TriggerType.OnDooberQueueCleared, null);
	}
	#endregion
	
	#region Serialization
	/// <summary>
	/// StringToActionType matches these member names exactly, so renaming a member changes which
	/// strings parse.
	/// </summary>
	public enum ActionType
	{
		NoOp,
		
		ShowClothingShop,
		LoadCharacter, //not scriptable right now
		SetCharacterVisible,
		SetCharacterCustomization,
		MoveTo,
		SetCharacterPosition,
		ChangeFacing,
		ClearEnergy,
		ShowDialogIndicator,
		FloatingDialog,
		Dialog,
		DialogOption,
		StyleCheckDialogOption,
		ShowPhone,
		ClosePhone,
		PhoneDialog,
		RunNotificationQueue,
		MuteNotificationQueue,
		StyleCheckDialog,
		LockPlayer,
		LockPlayerMovement,
		LockCamera,
		ZoomCamera,
		MoveCamera,
		EditCamera,
		MoveCameraForDialog,
		CenterCameraOnPlayer,
		CenterCameraOnCharacter,
		CenterCameraOnGridTile,
		PlaySFX,
		StopSFX,
		MusicStart,
		MusicVolume,
		MusicStop,
		SetObjectEnabled,
		PlayAnimation,
		LoadScene,
		LoadPreviousLocation,
		StartScriptPackage,
		CompleteQuestsInPackage,
		CompleteQuestLine,
		FadeScreen,
		SetLocationAvailability,
		RefreshDoors,
		SetLocationOverride,
		ToggleBeatbookClose,
		UnlockCrib,
		SetMixerSnapshot,
		StartVolumeCheck,
		StopVolumeCheck,
		StopAllChecksOnVolume,
		StartCameraVolumeCheck,
		StopCameraVolumeCheck,
		StartQuest,
		RegisterQuest,
		RegisterQuestObjective,
		AddQuestObjective,
		AddTaskMarker,
		RingPhone,
		SetCheckpoint,
		SpawnDoobersAtLocation,
		StartProject,
		RegisterProject,
		AddNPCToCrew,
		CallCrewMemberToProject,
		Timer,
		GiveReward,
		ShowTwitter,
		StarSongRecording,
		EndSongLoop,
		StartChatTasks,
		StopChatTasks,
		PauseChatTasks,
		ResumeChatTasks,
		ShowChatCharatcters,
		TutorialStart,			//new tutorial
		TutorialEnd,
		TutorialUnlockButton,
		TutorialSetEnergyTimerVisibility,
		TutorialSetEnergyTimerValue,
		TutorialSetNaturalMarkersActive,
		TutorialForceTaskMarker,
		SetStyleGoal,
		StartCameraScrollTutorial,
		StopCameraScrollTutorial,
		StartTapTutorial,
		StopTapTutorial,
		StartScreenDim,
		StopScreenDim,
		AutoScroll,
		ShowGameModeSelection,
		OpenBeatbook,
		Goto,
		Label,
		Wait,
		FireScript,
		ScriptCompleted,
		EditVariable,
		ShowHint,
		Comment,
		EnterPlayerName,
		ShowLevelUpDialogPopup,
		EnableHudComponents,
		DisplayHudComponents,
		DisplayHubMenuComponents,
		EnableMixtapeMode,
		UnlockCribChat,
		AnalyticsLogNUEProgress,
		AnalyticsGenericCall,
		EnablePushNotifications,
		ShowGeneralPopupDialog, //deprecated
		EditBeatbookComponents,
		CloseProcedural, //not scriptable right now
		PopDoobers,
		GiftCustomization,
		RestartGame,
	}
	//note: change in GameScript::DrawTriggerPropertyOptions()
	public enum TriggerType
	{
		/// <summary>
		/// Returned by StringToTriggerType for any name that matches no member.
		/// </summary>
		OnNever,
		
		OnSceneLoad,
		OnPlayerEnter,
		OnSceneExit,
		
		OnVolumeEntered,
		OnVolumeExit,
		
		OnRegisterQuests,
		OnQuestStarted,
		OnQuestObjectiveCompleted,
		OnQuestObjectiveFailed,
		OnQuestCompleted,
		OnQuestFailed,
		
		OnTweetClosed,
		
		OnProjectStarted,
		OnProjectResumed,
		OnProjectCompleted,
		OnProjectTrendingCompleted,
		
		OnTimerFinished,
		
		OnStartDialog,
		OnDialogOption,
		
		OnPhoneClosed,
		
		RestoreQuests,
		
		OnFireScript,
		OnScriptComplete,
		OnGoto,
		OnVariableChanged,
		OnWaitTimer,
		OnCharacterMoveComplete,
		OnCharacterNamed,
		OnCheckpointSet,
		OnAnimationComplete,
		OnScreenFadeComplete,
		OnFurnitureRotated,
		OnFurnitureMoved,
		OnFurniturePurchased,
		OnCameraChangeComplete,
		OnCameraContainsVolume,
		OnCameraContainedByVolume,
		OnSFXComplete,
		OnComment,
		OnObjectPlaced,
		
		OnFurnitureSelected,
		OnFurnitureDeselected,
		OnFurnitureDragStart,
		OnFurnitureDragEnd,
		OnFurnitureValidPlacement,
		
		OnClothingChanged,
		
		OnInteractWith,
		
		OnButtonPressed,
		
		OnEnergySpent,
		
		OnTaskMarkerComplete,
		
		OnPhoneActions,
		OnPhoneOptions,
		
		OnMixtapeMade,
		
		OnLeveledUp,
		
		OnInspirationFull,
		
		OnDooberCollected,
		OnDooberQueueCleared,
		
		OnSceneTransitionBegin,
		OnSceneTransitionComplete,
		
		OnBeatbookAboutMeExit,
		OnBeatbookMottoExit,
		
		OnTutorialStart,
		OnTutorialEnd,
		OnTutorialButtonPressed,
	}
	
	/// <summary>
	/// Persists the running priority and every timer marked Save through the player protobuf
	/// serializer, reading and writing the shared Instance rather than state of its own.
	/// </summary>
	private class SaveData : StarSaveManager.ProtoSave
	{
		public override void Save (ref System.IO.MemoryStream m)
		{
			PlayerSave.ScriptManagerData sData = new PlayerSave.ScriptManagerData();
			
			sData.priority = Instance.runningPriority;
			
			foreach(var item in Instance.timers)
			{
				if(item.Save)
				{
					PlayerSave.ScriptTimerInfo sInfo = new PlayerSave.ScriptTimerInfo();
					sInfo.timerId = item.Label;
					sInfo.finishTime = item.FinishTime;
					sData.timers.Add(sInfo);
				}
			}
			
			StarProtoBufSerialization.PlayerSerializer.Serialize(m, sData);
			
			base.Save (ref m);
		}
		
		public override void Load (System.IO.MemoryStream m)
		{
			PlayerSave.ScriptManagerData sData = (PlayerSave.ScriptManagerData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, null, typeof(PlayerSave.ScriptManagerData));
			
			// In the load scene the priority goes through the Priority setter, which turns forcing
			// on for any value other than -1; elsewhere only the raw field is set.
			if(Application.loadedLevelName == "loadscene")
			{
				ScriptManager.Instance.Priority = sData.priority;
			}
			else
			{
				ScriptManager.Instance.runningPriority = sData.priority;
			}
			
			foreach(var item in sData.timers)
			{
				ScriptManager.Instance.RestoreScriptTimer(item.timerId, item.finishTime);
			}
		}
	}
	#endregion
	
	#region Waiter
	/// <summary>
	/// Coroutine helpers that run the callback after their wait, on whichever component started
	/// them.
	/// </summary>
	public static IEnumerator WaitOneFrame(Action call)
	{
		yield return null;
		call();
	}
	/// <summary>
	/// Runs the callback after the given number of frames; 0 calls it on the first step without
	/// waiting.
	/// </summary>
	public static IEnumerator WaitForFrames(uint frames, Action call)
	{
		while(frames != 0)
		{
			yield return null;
			frames--;
		}
		call();
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so a time scale of 0 holds the callback back.
	/// </summary>
	public static IEnumerator WaitForTime(float seconds, Action call)
	{
		yield return new WaitForSeconds(seconds);
		call();
	}
	public static IEnumerator WaitUntilComponentIsActive(Action call, MonoBehaviour obj)
	{
		yield return null;
		call();
	}
	/// <summary>
	/// Polls once per frame until the menu reports open.
	/// </summary>
	public static IEnumerator WaitForMenuToOpen(string menuId, Action call)
	{
		while(!ZenroVel.Scripting.Actions.WaitForMenuToOpen.IsMenuOpen(menuId))
		{
			yield return null;
		}
		call();
	}
	/// <summary>
	/// Polls once per frame while the dialog manager shows a dialog; with none open, the callback
	/// runs on the first step.
	/// </summary>
	public static IEnumerator WaitForDialogManagerDialogToClose(Action call)
	{
		while(gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
		{
			yield return null;
		}
		call();
	}
	#endregion

	public const string unlockChatScriptVariablName = "chat_cribs_unlocked";
	public const string completedQuickChatTutorial = "completed_quickchat_tutorial";
	public const string hasStartedStoryMode = "has_started_story_mode";
}
