using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using zenmetor.Gluon;
using pellaNo;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using AppProtos;
using pellaNo.Manager;
using pellaNo.Collections;
using pellaNo.Objects;
using pellaNo.Utilities;

public class ChatWrapper : MonoBehaviour 
{
	/// <summary>
	/// Header tokens that open the bracketed sections of every outgoing message.
	/// GotMessageFromRemotePlayer cuts "[CMD,", "[WHISPER," and "[NAME," off by their lengths, so
	/// changing any of them changes the wire format that every client must share.
	/// </summary>
	const string commandHeader = "CMD";
	const string whisperHeader = "WHISPER";
	const string nameChangeHeader = "NAME";
	
	/// <summary>
	/// Command names carried after the CMD header. ParseCommand compares the first comma-separated
	/// field against these, so sender and receiver must use the same spellings.
	/// </summary>
	const string commandCustomizations 					= "CUSTOMIZATIONS";
	const string commandMove 							= "MOVE";
	const string commandStartPos 						= "START_POS";
	const string commandRequestStartPos 				= "REQUEST_START_POS";
	const string commandForceLeaveChat 					= "FORCE_LEAVE_CHAT";
	const string commandDoEmote							= "DO_EMOTE";
	const string commandQueryCurrentCribRooms 			= "QUERY_CURRENT_CRIB_ROOMS";
	const string commandCurCribRoom			 			= "CURRENT_CRIB_ROOM";
	const string commandNameChanged			 			= "HANDLE_CHARACTER_NAME_CHANGE";
	const string commandSetMiniGameState 				= "SET_MINIGAME_STATE";
	const string commandEnableMiniGames 				= "ENABLE_MINI_GAMES";
	const string commandTest 							= "TEST_CONNECTION";
	/// <summary>
	/// Default command section for plain text. Its command field is 0, and
	/// GotMessageFromRemotePlayer treats a command whose first character is '0' as an ordinary chat
	/// line rather than a command.
	/// </summary>
	const string commandEmpty 							= "[CMD,0]";
	const string commandSetWordDefinition 				= "MG_SET_WORD_DEF";
	const string commandSetDefVote 						= "MG_SET_DEF_VOTE";
	/// <summary>
	/// Number of remote avatar slots. Start sizes remotePlayer, spawnedPlayerPos and
	/// spawnedPlayerRoomID from this value, so all three arrays keep the size it had when Start
	/// ran.
	/// </summary>
	public static int maxRemoteChatters = 9;
	/// <summary>
	/// Room capacity counts the local player as well. With 9 remote slots the limit is 10, and both
	/// Gluon member-list handlers compare the member count against this number.
	/// </summary>
	public static int MaxPlayersInChatRoom()
	{
		return maxRemoteChatters + 1;
	}

    /// <summary>
    /// Singleton reference set by the first Awake. Other classes, including RemotePlayer, reach the
    /// wrapper through Instance to start coroutines and refresh the chat log.
    /// </summary>
    private static ChatWrapper _instance;
    
    [Tooltip("If this is a public chat room (not a player crib room) give the room a unique name from the other chat rooms. If this is part of a group of rooms all part of the same chat room, give them each the same room name. Leave this blank if this is a private crib chat room.")]
    public string publicChatRoomName;

    [Tooltip("If this is a player's crib chat room (not a public chat room) give the room a base name that matches the beginning of the scene name [ex: NYC_Studio or NYC_Penthouse]. This will be combined with the player's gluid to make a unique chat room name. If this is one of multiple rooms that should be part of the same chat room, give each room the same name. This value needs to go into chat_room_name field of crib_scene_data.cvs. Leave this blank if it is a public chat room.")]
    public string privateCribRoomName;

    [Tooltip("Mark this as true if this ChatWrapper is in a player owned crib room.")]
    public bool isPlayerOwnedChatRoom;

    public bool forceChatToStart = false;

	[Tooltip("Should be set to the TelrotecChatBubble prefab")]
	public GameObject chatBubblePrefab;

	[Tooltip("A ChatBubblesParent game object should be located under the UI Canvas game object. If not, create one and assign it to this field.")]
	public GameObject chatBubblesParentObject;

	[Tooltip("Leave blank")]
	public Text ChatText;

	[Tooltip("Leave blank")]
	public Text numInChatText;

	[Tooltip("Leave blank")]
	public Text loginStatusText;

	[Tooltip("Should be set to the Grid game object as that is usually the game object with the TestAISpawner component on it")]
	public TestAISpawner spawnerObject;
    
	[HideInInspector]
	public UnityEvent OnPlayerCountChange = new UnityEvent();

    /// <summary>
    /// Added as a component in Start when it is still null, and given a back-reference to this
    /// wrapper through Init.
    /// </summary>
    MiniGameManager miniGameManager = null;
   
    /// <summary>
    /// Set by StartChat to Public when publicChatRoomName is filled and to Private for a crib room.
    /// OnGetJoinedRoomsResponse uses it to decide whether rooms match by substring or by exact
    /// name.
    /// </summary>
    EChatType mChatType;
	GameObject localPlayerChatBubbleObject;
	ChatBubble localPlayerChatBubble;
	StarCharacterMover localCharacter;
	PlayerCharacterController playerCharacterController;

    /// <summary>
    /// Full room name that StartChat builds from the inspector base name. GetBaseRoomName returns
    /// it, and for public chat it is the substring that joined rooms are matched against.
    /// </summary>
    string roomName = string.Empty;
	GameObject whisperScrollList;
	/// <summary>
	/// Target of the next outgoing message only. SendChatMessage writes this player's nick into the
	/// whisper header and then clears the field.
	/// </summary>
	RemotePlayer playerToWhisperTo;

	HudManagerView hudManagerView;
	RemotePlayer 					playerToKick;
	StarScrollListUI 				chatLog;
	StarScrollListUI 				chatPlayersList;

	/// <summary>
	/// Set by ExitChatRoom and reset by StartChat. While it is true, incoming messages and member
	/// add and remove lists are ignored, so teardown is not undone by late network traffic.
	/// </summary>
	bool exitingChatRoom;
	/// <summary>
	/// Records that showing the mini profile closed the chat log, so that HideMiniProfile toggles
	/// the log back open.
	/// </summary>
	bool openedMiniProfileFromChatLog;
	/// <summary>
	/// Copied from StarChatManager's one-shot flags in Start, which then clears them there. The
	/// copies keep driving this scene's Travel panel, exit routing and analytics.
	/// </summary>
	bool enteredRoomFromQuickChat;
	bool enteredOwnRoomFromCribVisit;
	bool						isShowingRemoteCharacters = true;
	public bool IsShowingChatLog { get; private set; }

	/// <summary>
	/// Last received position and crib room ID for each remote slot. ParseCommand writes them and
	/// MoveRemotePlayer reads them; index i matches remotePlayer[i].
	/// </summary>
	Vector3[] 					spawnedPlayerPos;
	int[] 						spawnedPlayerRoomID;
	StarSocialUtil 				starSocialUtil;

	/// <summary>
	/// True only when LockCribForCribShop itself locked a crib that was unlocked.
	/// HandleCribStoreClosed and ExitChatRoom unlock the crib only when this is set, so a crib that
	/// was already locked stays locked.
	/// </summary>
	bool cribIsLockedForCribShop;

    /// <summary>
    /// Scene names that other members report in answer to QueryCurrentCribRooms.
    /// AddOccupiedCribRoom skips duplicates, and IsCribRoomOccupied looks names up here.
    /// </summary>
    private List<string> cribRoomsOccupied = new List<string>();
	/// <summary>
	/// Sales HUD visibility captured in StartChat. Hiding the top HUD for chat is later undone with
	/// this value in ToggleChatAndObjectivesPanel and ExitChatRoom.
	/// </summary>
	private bool wasSalesVisible = true;
	/// <summary>
	/// Set when the Travel panel was disabled before this room force-enabled it. A destroying exit
	/// that really leaves the chat then disables it again.
	/// </summary>
	bool disableTravelPanelOnExit;
	/// <summary>
	/// Once OnNameChanged sets this, every later outgoing message carries a NAME section with the
	/// current first name.
	/// </summary>
	bool nameChanged;
	/// <summary>
	/// Emote use counted per analytics key, only while another player is present. ExitChatRoom
	/// reports both counters and then resets them.
	/// </summary>
	int chatEmotesUsed = 0;
	Dictionary<string, int> emoteTracker = new Dictionary<string, int>();

	RemotePlayer[] remotePlayer;
	/// <summary>
	/// Analytics state for one StartChat. The enter event fires at most once, and ExitChatRoom
	/// sends the exit event only when the enter event was sent.
	/// </summary>
	bool hasSeenOtherPlayer;
	bool hasTriggeredAnalyticsChatEnterEvent;
	int totalMessagesSentByMe;
	float realtimeChatEntered;
	GameObject miniGameUI;

	/// <summary>
	/// Countdown that Update uses to retry spawning members whose data could not be fetched. It is
	/// set back to 10 seconds whenever unspawned names remain after a spawn pass, or while a member
	/// query is still pending.
	/// </summary>
	float attemptSpawnTimer = attempSpawnTimeDelay;
	const float attempSpawnTimeDelay = 10f;
	/// <summary>
	/// Nick names of room members who have no avatar yet. An entry leaves the list when that member
	/// spawns, leaves the room, or is no longer in Gluon's member list.
	/// </summary>
	List<string> nickNamesForUnspawnedPlayersInChatRoom = new List<string>();

	// ------------------------------------------------------------------------------
	// ------------------------- Unity Events ---------------------------------------
	// ------------------------------------------------------------------------------


	void Awake() 
	{
        // The first instance wins. A later wrapper on a different object destroys its whole
        // GameObject immediately. When the stored instance already lives on this same object, the
        // method simply returns and nothing is destroyed.
        if (_instance != null) {
            if (_instance.gameObject != gameObject)
                DestroyImmediate(gameObject);
            return;
        }
        _instance = this;
    }

    public static ChatWrapper Instance
    {
        get { return _instance; }
    }

	public bool InAnActiveChatRoom()
	{
		return StarChatManager.Instance.isConnectedToChatRoom;
	}

	public string GetBaseRoomName()
	{
		return roomName;
	}

	void Start() 
	{
        // Add the mini-game manager only once; Init gives it a back-reference to this wrapper.
        if(miniGameManager == null)
        {
            miniGameManager = gameObject.AddComponent<MiniGameManager>();
            miniGameManager.Init(this);
        }


		// All three arrays share indices: slot i holds one remote member, that member's last
		// position and that member's crib room ID.
		spawnedPlayerPos = new Vector3[maxRemoteChatters];
		spawnedPlayerRoomID = new int[maxRemoteChatters];
		remotePlayer = new RemotePlayer[maxRemoteChatters];

		
		// Promote the pending crib room ID to current and reset the pending value to -1, so a
		// later scene starts with no pending room.
		StarChatManager.Instance.CurrentCribRoomID = StarChatManager.Instance.NewCribRoomID;
		StarChatManager.Instance.NewCribRoomID = -1;

		// Take the one-shot entry flags and clear them in StarChatManager so the next room does
		// not inherit them.
		enteredRoomFromQuickChat = StarChatManager.Instance.justUsedQuickChatToEnterChatRoom;
		enteredOwnRoomFromCribVisit = StarChatManager.Instance.justEnteredOwnRoomFromCribVisit;
		StarChatManager.Instance.justUsedQuickChatToEnterChatRoom = false;
		StarChatManager.Instance.justEnteredOwnRoomFromCribVisit = false;

		if(StarPlayerInfo.Instance != null)
		{
			StarPlayerInfo.Instance.OnNameChanged.AddListener(OnNameChanged);
		}

		WaitForHud();
	}

	/// <summary>
	/// Resolves the HUD view in three ways: already cached, found in the scene now, or found when
	/// the UI scene raises its HUD-initialized event. Each path that finds the view continues with
	/// OnHudFound.
	/// </summary>
	void WaitForHud()
	{
		if(hudManagerView != null)
		{
			OnHudFound();
			return;
		}

		hudManagerView = FindObjectOfType<HudManagerView>();
		
		if(hudManagerView != null)
		{
			OnHudFound();
			return;
		}

		// The HUD is not loaded yet, so OnHudInitialized searches again when the UI scene raises
		// its event.
		gtGameManager.instance.EventHandler.AddCallback(UISceneManager.UISceneLoads.OnHudInitialized, OnHudInitialized);
	}

	void OnHudInitialized(gtEvent pEvent)
	{
		hudManagerView = FindObjectOfType<HudManagerView>();
		
		if(hudManagerView != null)
		{
			OnHudFound();
		}
		
		// The callback is removed after its first run, even when the view was still not found, so
		// later HUD initializations do not repeat the search.
		gtGameManager.instance.EventHandler.RemoveCallbacks(UISceneManager.UISceneLoads.OnHudInitialized, OnHudInitialized);
	}

	/// <summary>
	/// Sets up the chat log button and the Travel panel for the player's progress and the way the
	/// room was entered, then tries to start chat.
	/// </summary>
	void OnHudFound()
	{
		// The chat log button is shown unless this is the player's own crib while cribs are locked
		// for the FTUE, and it stays hidden in a crib the player does not own yet.
		if(!(isPlayerOwnedChatRoom && StarPlayerInfo.Instance.AreCibsLockedForFTUE() && !IsVisitingRemotePlayerChatRoom()))
		{
			if(!IsCurRoomACribChatRoomThePlayerCouldOwn())
			{
				hudManagerView.ShowChatLogButton(true);
			}
        }


		// Before story mode starts, Travel is forced visible and enabled. The method first records
		// whether Travel was disabled, so that a destroying exit can disable it again.
		if(!StarPlayerInfo.Instance.HasStartedStoryMode())
		{
			HudManagerView.HudCanvasGroupState travelState = hudManagerView.GetHudElementVisibleAndEnabledState(HudElements.Travel);
			if(!travelState.IsEnabled)
			{
				disableTravelPanelOnExit = true;
			}

			hudManagerView.SetHudElementVisibleState(true, HudElements.Travel, true);
			hudManagerView.SetHudElementEnabledState(true, HudElements.Travel, true);


			// The room's own admin, in their own crib with no remote host, raises HideChat at this
			// point.
			if(IsChatRoomAdmin())
			{
				gtGameManager.instance.EventHandler.Raise(new gtEvent(pellaNo.EDisplayHud_Type.HideChat, null));
			}
		}
		else if(!string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()) 
		        || !string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation())
		        || enteredRoomFromQuickChat
		        || enteredOwnRoomFromCribVisit
		        || IsVisitingRemotePlayerChatRoom())
		{
			// Entered by quick chat or a crib visit, visiting a remote crib, or with a stored exit
			// location: Travel gets the same record-and-enable treatment, but with false as the
			// third argument instead of true.
			HudManagerView.HudCanvasGroupState travelState = hudManagerView.GetHudElementVisibleAndEnabledState(HudElements.Travel);
			if(!travelState.IsEnabled)
			{
				disableTravelPanelOnExit = true;
			}

			hudManagerView.SetHudElementVisibleState(true, HudElements.Travel, false);
			hudManagerView.SetHudElementEnabledState(true, HudElements.Travel, false);
		}	

		AttemptToStartChat();
	}


	/// <summary>
	/// Both branches find and place the local avatar; StartChat runs afterwards only when
	/// ReadyToEnterChat allows it. HandleCribPurchased and HandleCribUnlocked call this again once
	/// the blocking condition has changed.
	/// </summary>
	void AttemptToStartChat()
	{
		if(ReadyToEnterChat())
		{
			StartCoroutine(WaitForLocalCharacter(StartChat));
		}
		else
		{
			StartCoroutine(WaitForLocalCharacter());
		}
	}


	/// <summary>
	/// Crib rooms: a remote visit joins, a crib the player could own but does not hands control to
	/// the IsoGrid and refuses, a locked crib refuses, and any other crib joins. Public rooms need
	/// ScriptManager.InChat or forceChatToStart.
	/// </summary>
	bool ReadyToEnterChat()
	{
		if(isPlayerOwnedChatRoom)
		{
			if(IsVisitingRemotePlayerChatRoom())
			{
				//player just used their magic hourglass to travel from one room to another and they will automatically join the remote player's crib
			}
			else if(IsCurRoomACribChatRoomThePlayerCouldOwn())
			{
				IsoGrid isoGrid = FindObjectOfType<IsoGrid>();
				
				if(isoGrid != null)
				{
					isoGrid.HandleEnteringChatRoomThePlayerCanOwn();
				}
				
				return false;
			}
			else if(StarPlayerInfo.Instance.IsCribLocked(StarChatManager.Instance.CurrentCribRoomID))
			{
				return false;
			}
		}			
		else if(!ScriptManager.Instance.InChat && !forceChatToStart)
		{
			return false;			
		}
		
		
		return true;
	}

	/// <summary>
	/// Polls every frame for the "player_avatar" object under "Characters" until it exists, then
	/// caches its mover and controller. It runs only once per wrapper, because later calls find
	/// localCharacter already set and go straight to the callback.
	/// </summary>
	IEnumerator WaitForLocalCharacter(System.Action onCharacterFound = null)
	{
		if(localCharacter==null)
		{
			// Find the local player character
			GameObject charContainer = GameObject.Find("Characters");
			GameObject character = Utilities.FindGameObjectInAll(charContainer, "player_avatar");
			
			// Scenes take a while to load and the character is not always immediately available.
			while(character==null)
			{
				charContainer = GameObject.Find("Characters");
				character = Utilities.FindGameObjectInAll(charContainer, "player_avatar");
				yield return null;
			}
			
			localCharacter = character.GetComponentInChildren<StarCharacterMover>();
			if (localCharacter!=null)
			{
				playerCharacterController = localCharacter.gameObject.GetComponent<PlayerCharacterController>();
				
				if(playerCharacterController == null)
				{
					playerCharacterController = FindObjectOfType<PlayerCharacterController>();
				}
				
				if(playerCharacterController != null)
				{				
					// When a controller is found, the avatar is moved randomly within one unit on
					// x and z. Example: from (4, 0, 7) it lands anywhere with x from 3 to 5 and z
					// from 6 to 8, with y unchanged.
					float randomOffset = 1f;
					
					Vector3 curPos = GetLocalPlayerPosition();
					Vector3 startPos = new Vector3(curPos.x + Random.Range(-randomOffset, randomOffset), curPos.y, curPos.z + Random.Range(-randomOffset, randomOffset));
					localCharacter.PlaceCharacter(startPos, true);
					
					// The NavProxy's grid collider is asked to run its enter check at the new
					// position.
					GameObject proxyObj = Utilities.FindGameObjectInAll(character, "NavProxy");
					if(proxyObj!=null)
					{
						
						CharacterGridCollider charGridCol = proxyObj.GetComponent<CharacterGridCollider>();
						if(charGridCol!=null)
							charGridCol.TryTriggerEnter();
					}
				}
			}
		}
		
		// Runs whether or not the character was already cached. The null default lets
		// AttemptToStartChat place the avatar without joining.
		if(onCharacterFound!=null)
		{
			onCharacterFound.Invoke();
		}
	}
    
    /// <summary>
    /// Chooses the room name and type, prepares the chat HUD, registers this wrapper with
    /// StarChatManager and the player controller, then logs in, joins, or on a same-chat crib move
    /// only waits to announce its position. It ends by making sure the local bubble exists.
    /// </summary>
    void StartChat()
    {
		hasSeenOtherPlayer = false;
		hasTriggeredAnalyticsChatEnterEvent = false;
		exitingChatRoom = false;
        // A public name takes precedence over the crib settings. A crib room needs
        // privateCribRoomName and combines it with the host's ID, and with neither set, chat does
        // not start.
        if (!string.IsNullOrEmpty(publicChatRoomName))
        {   
            roomName = StarChatManager.Instance.GetPublicChatRoomName(publicChatRoomName);
            mChatType = EChatType.Public;
        }
        else if(isPlayerOwnedChatRoom)
        {
            if(string.IsNullOrEmpty(privateCribRoomName))
            {
                return;
            }
            
            roomName = StarChatManager.Instance.GetCribChatRoomName(privateCribRoomName, GetZenmetorIDOfChatRoomHost());
            
            // The manager's room name is seeded only when none is stored, so a name that is
            // already set is kept.
            if(string.IsNullOrEmpty(StarChatManager.Instance.roomName))
            {
                StarChatManager.Instance.roomName = roomName;
            }
            
            mChatType = EChatType.Private;
        }
        else
        {
            return;
        }
        
		if(hudManagerView != null)
		{

			// Sales visibility is captured before the top HUD is hidden, so
			// ToggleChatAndObjectivesPanel and ExitChatRoom can restore it.
			HudManagerView.HudCanvasGroupState salesState = StarPlayerInfo.Instance.GetHudCanvasGroupState(HudElements.Sales);
			wasSalesVisible = salesState.IsVisible;
			hudManagerView.ShowTopHud(false, true);
			
			hudManagerView.SwitchToChatPanel(true);

            if(isPlayerOwnedChatRoom && StarPlayerInfo.Instance.AreCibsLockedForFTUE() && !IsVisitingRemotePlayerChatRoom())
            {
                hudManagerView.ShowChatLogButton(false);
            }
            else {
                hudManagerView.ShowChatLogButton(true);
            }
			
			hudManagerView.HideDebugStuff();
            
			if(StarPlayerInfo.Instance.HasStartedStoryMode())
			{
				hudManagerView.ShowChatAndObjectivesToggleButton(true);
			}
			else
			{
				hudManagerView.ShowChatAndObjectivesToggleButton(false);
			}

			// Visitors never get the crib shop button and owners get it once the FTUE crib lock is
			// lifted; public rooms leave the button as it was.
			if(IsVisitingRemotePlayerChatRoom())
			{
				hudManagerView.ShowCribShopButton(false);
			}
			else if(isPlayerOwnedChatRoom && !StarPlayerInfo.Instance.AreCibsLockedForFTUE())
			{
				hudManagerView.ShowCribShopButton(true);
			}
			
			chatPlayersList = hudManagerView.chatPlayersScrollList;
			chatLog = hudManagerView.chatLogScrollList;
			
		}

		if(starSocialUtil == null && StarGameManager.Instance != null)
		{
			starSocialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
		}

		// A move between crib rooms of the same chat room keeps the connection. The local player's
		// data is not added again and the room is not rejoined; start positions are exchanged once
		// the connection reports ready.
		bool quickChat = false;
		if(StarChatManager.Instance.IsEnteringNewCribRoomInSameChatRoom )
		{
			quickChat = true;
		}
		
		StarChatManager.Instance.IsEnteringNewCribRoomInSameChatRoom = false;

		StarChatManager.Instance.loginStatusText = loginStatusText;

		StarChatManager.Instance.myChatWrapper = this;
		if (!quickChat)
		{
			StarChatManager.Instance.AddPlayerDataForPlayerList(NetworkUserProxy.Instance.ZenmetorId, StarPlayerInfo.Instance.m_CharacterFirstName, StarPlayerInfo.Instance.m_CurFame);	
		}
		

		PlayerCharacterController pcc = localCharacter.gameObject.GetComponent<PlayerCharacterController>();
		if(pcc == null)
		{
			pcc = FindObjectOfType<PlayerCharacterController>();
		}

		if(pcc != null)
		{
			if(pcc != null)
			{
				pcc.myChatWrapper = this;
			}
		}

		// For debug, force the log-in
		if(!StarChatManager.Instance.isLoginSuccess)
		{
			Safe.SetText(loginStatusText, "Starting login");
			StarChatManager.Instance.InitGluon();
			StarChatManager.Instance.StartGluonLogin(); // this will call getRoomMembers and SpawnPlayers();
		}
		else if(!quickChat)
		{
			StarChatManager.Instance.JoinChatRoom();
		}


        // The local bubble is created once and reused. HandleChatInput also creates it when it is
        // still missing.
        if(localPlayerChatBubbleObject == null)
        {
			localPlayerChatBubbleObject = Alloc_Bubble(true);
            if(localPlayerChatBubbleObject != null)
            {
			    localPlayerChatBubble = localPlayerChatBubbleObject.GetComponentInChildren<ChatBubble>();
				if(!localPlayerChatBubble.IsSpawned())
				{
                	localPlayerChatBubble.Init(localCharacter);
				}            
            }       
        }

		if(quickChat)
		{
			StartCoroutine(WaitForConnectionToRequestStartPositions());
		}
    }


	/// <summary>
	/// After a same-chat crib move, waits until the connection is up, broadcasts the local start
	/// position and reconciles members with Gluon. skipJoinedChatLogging stops SpawnRemotePlayer
	/// from logging "Joined chat" for members who were already in the room.
	/// </summary>
	IEnumerator WaitForConnectionToRequestStartPositions()
	{
		while(!StarChatManager.Instance.isConnectedToChatRoom)
		{
			yield return null;
		}
		
		Vector3 startPos = localCharacter.NavAgentDestination;
		SendLocalStartPos(startPos);
		skipJoinedChatLogging = true;
		UpdateRemotePlayersList();
	}

	/// <summary>
	/// Counts the local player plus every filled slot. The result is 1 when alone and at most
	/// maxRemoteChatters + 1.
	/// </summary>
	public int GetNumPlayersInChat()
	{
		int numPlayers = 1;
		
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] != null)
			{
				numPlayers ++;
			}
		}
		
		return numPlayers;
	}
	
	/// <summary>
	/// Switches the HUD between the chat and objectives panels. The chat side hides the top HUD,
	/// and the objectives side restores it with the sales visibility captured in StartChat.
	/// </summary>
	public void ToggleChatAndObjectivesPanel(bool showChatPanel)
	{
		if(hudManagerView == null)
		{
			return;
		}
		
		hudManagerView.SwitchToChatPanel(showChatPanel);

		hudManagerView.SetHudElementVisibleState(showChatPanel, HudElements.ChatLog, true);
		
		if(showChatPanel)
		{
			hudManagerView.ShowTopHud(false, true);
			hudManagerView.ShowChatAndObjectivesToggleButton(true);
		}
		else
		{
			hudManagerView.ShowTopHud(true, wasSalesVisible);
			hudManagerView.ShowChatAndObjectivesToggleButton(false);
		}
	}
	
	public bool IsInLockedCribRoom()
	{
		return StarPlayerInfo.Instance.IsCribLocked(StarChatManager.Instance.CurrentCribRoomID);
	}

	/// <summary>
	/// Hides the chat log button while the crib shop is open and subscribes OnCribStoreClosed to
	/// the shop's final close.
	/// </summary>
	public void OnCribStoreOpened(CribShopController cribShopController)
	{
		hudManagerView.ShowChatLogButton(false);

		if(cribShopController != null)
		{
			cribShopController.OnFinalClose.AddListener(OnCribStoreClosed);
		}
	}

	/// <summary>
	/// Shows the button again unless the FTUE crib lock applies, queues the "crib_closed" trigger
	/// and unsubscribes through the shop singleton rather than through the instance passed in at
	/// open.
	/// </summary>
	public void OnCribStoreClosed()
	{
		if(!StarPlayerInfo.Instance.AreCibsLockedForFTUE())
		{
			hudManagerView.ShowChatLogButton(true);
		}

		if(CribShopController.Instance != null)
		{
			ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnObjectPlaced, "crib_closed"); // this is triggered here to fire after the closed scripts
			CribShopController.Instance.OnFinalClose.RemoveListener(OnCribStoreClosed);
		}
	}

	public bool IsCribLockedForCribShop()
	{
		return cribIsLockedForCribShop;
	}
	
	/// <summary>
	/// Locks the current crib for the shop and remembers whether it was unlocked before. It then
	/// hides the chat log button, hooks the store-closed handler, kicks everyone and leaves the
	/// room; HandleCribStoreClosed undoes the lock and restarts chat.
	/// </summary>
	public void LockCribForCribShop(CribShopController cribShopController)
	{
		if(!StarPlayerInfo.Instance.IsCribLocked(StarChatManager.Instance.CurrentCribRoomID))
		{
			cribIsLockedForCribShop = true;
		}
		
		StarPlayerInfo.Instance.LockCrib(StarChatManager.Instance.CurrentCribRoomID);

		if(hudManagerView != null)
		{
			hudManagerView.ShowChatLogButton(false);
		}
		
		if(cribShopController != null)
		{
			cribShopController.OnFinalClose.AddListener(HandleCribStoreClosed);
		}



		// Each remote client leaves when it receives a force-leave that names it and comes from
		// the room's host. Leaving here also clears every local slot.
		KickAllAndEndChat();
	}

	/// <summary>
	/// Undoes only a lock that this wrapper created, restores the chat HUD and calls
	/// HandleCribUnlocked, which runs AttemptToStartChat again.
	/// </summary>
	void HandleCribStoreClosed()
	{
		if(cribIsLockedForCribShop)
		{	
			cribIsLockedForCribShop = false;
			StarPlayerInfo.Instance.UnlockCrib(StarChatManager.Instance.CurrentCribRoomID);


			if(hudManagerView != null)
			{
				hudManagerView.ShowChatLogButton(true);

				hudManagerView.ShowTopHud(false, true);
			}
			
			HandleCribUnlocked();
		}

		if(CribShopController.Instance != null)
		{
			CribShopController.Instance.OnFinalClose.RemoveListener(HandleCribStoreClosed);
		}
	}

	/// <summary>
	/// True only when the crib is currently unlocked and at least one remote player is present,
	/// that is, when locking it for the shop would end a shared chat.
	/// </summary>
	public bool ShouldNotifyPlayerCribShopStopsChat()
	{
		if(StarPlayerInfo.Instance.IsCribLocked(StarChatManager.Instance.CurrentCribRoomID))
		{
			return false;
		}
		else if(GetNumPlayersInChat() <= 1)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Called by Update when the retry timer runs out. While a member query is still pending, it
	/// sets the timer for another 10 seconds instead; otherwise it passes the pending list to
	/// SpawnRemotePlayers.
	/// </summary>
	void TryToSpawnUnspawnedRemotePlayers()
	{
		if(nickNamesForUnspawnedPlayersInChatRoom.Count < 1)
		{
			return;
		}
		else if(waitingForGluonGetPlayersToRespond)
		{
			attemptSpawnTimer = attempSpawnTimeDelay;
			return;
		}

		StartCoroutine(SpawnRemotePlayers(nickNamesForUnspawnedPlayersInChatRoom));
	}

	/// <summary>
	/// Empties the pending list and every slot. RemotePlayer.Clear removes the member from
	/// StarChatManager's player list and destroys the avatar and bubble before the slot is set to
	/// null.
	/// </summary>
	public void ClearPlayers()
	{
		nickNamesForUnspawnedPlayersInChatRoom.Clear();
		
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] != null)
			{
				remotePlayer[i].Clear();
				remotePlayer[i] = null;
			}
		}
		
		OnPlayerCountChange.Invoke();
	}

	/// <summary>
	/// The host is the remote host ID when visiting, the local ID in one's own crib, and null for
	/// public rooms. StartChat folds it into the crib room name, and the force-leave handler checks
	/// the sender against it.
	/// </summary>
	public string GetZenmetorIDOfChatRoomHost()
	{
		if(IsVisitingRemotePlayerChatRoom())
		{
			return StarChatManager.Instance.RemoteCribChatHostID;
		}
		else if(isPlayerOwnedChatRoom)
		{
			return NetworkUserProxy.Instance.ZenmetorId;
		}
		
		return null;
	}

	/// <summary>
	/// True for a player-owned crib scene with no remote host whose schema crib ID is not in the
	/// player's crib list. A scene without a schema counts as neither ownable nor owned.
	/// </summary>
	public bool IsCurRoomACribChatRoomThePlayerCouldOwn()
	{
		if(!isPlayerOwnedChatRoom || !string.IsNullOrEmpty(StarChatManager.Instance.RemoteCribChatHostID))
		{
			return false;
		}
		
		StarCribRoomSchema roomSchema = StarCribRoomManager.Instance.FindRoomSchema(Application.loadedLevelName);
		if(roomSchema == null)
		{
			return false;
		}
		
		return !StarPlayerInfo.Instance.GetCribList().Contains(roomSchema.cribId);
	}
	
	/// <summary>
	/// Same checks as the previous method, but requires the crib to be in the list. Both return
	/// false for visits and for public rooms.
	/// </summary>
	public bool IsCurRoomACribChatRoomOwnedByLocalPlayer()
	{
		if(!isPlayerOwnedChatRoom || !string.IsNullOrEmpty(StarChatManager.Instance.RemoteCribChatHostID))
		{
			return false;
		}
		
		StarCribRoomSchema roomSchema = StarCribRoomManager.Instance.FindRoomSchema(Application.loadedLevelName);
		if(roomSchema == null)
		{
			return false;
		}
		
		return StarPlayerInfo.Instance.GetCribList().Contains(roomSchema.cribId);
	}
	


	public void HandleCribPurchased()
	{
		AttemptToStartChat();
	}
	
	/// <summary>
	/// Admin means being in one's own crib: a player-owned room with no remote host ID stored.
	/// Admins send force-leaves to blocked players instead of spawning them.
	/// </summary>
	public bool IsChatRoomAdmin()
	{
		return (isPlayerOwnedChatRoom && string.IsNullOrEmpty(StarChatManager.Instance.RemoteCribChatHostID));
	}
	
	public bool IsVisitingRemotePlayerChatRoom()
	{
		if(!isPlayerOwnedChatRoom)
		{
			return false;
		}
		return !string.IsNullOrEmpty(StarChatManager.Instance.RemoteCribChatHostID);
	}
		
	/// <summary>
	/// Nothing restricts the exit before story mode starts, and visitors must always return.
	/// Otherwise the exit is restricted when the room was entered by quick chat or from a crib
	/// visit, or when an exit location is stored.
	/// </summary>
	public bool ShouldOnlyExitRoomToPreviousRoom()
	{
		if(!StarPlayerInfo.Instance.HasStartedStoryMode())
		{
			return false;
		}
		else if(IsVisitingRemotePlayerChatRoom())
		{
			return true;
		}
		
		bool result = enteredOwnRoomFromCribVisit || enteredRoomFromQuickChat || !string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()) || !string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation());
		return result;
	}

	/// <summary>
	/// Reports exit analytics, marks the wrapper as exiting and clears all slots. On destroy it
	/// either leaves the chat or keeps it for the next crib room of the same chat; other callers
	/// always leave the room. The HUD top bar and panel are restored at the end.
	/// </summary>
	void ExitChatRoom(bool onDestroy = false)
	{
		// Exit analytics are sent only when an enter event was sent. The next scene is "AppClose"
		// when the pending scene is the current one, the pending name otherwise, and empty when
		// nothing is pending.
		if(hasTriggeredAnalyticsChatEnterEvent)
		{
			string nextScene = string.Empty;
			if(gtGameManager.instance != null && !string.IsNullOrEmpty(gtGameManager.instance.NextSceneName))
			{
				if(gtGameManager.instance.NextSceneName.Equals(Application.loadedLevelName, System.StringComparison.OrdinalIgnoreCase))
				{
					nextScene = "AppClose";
				}
				else
				{
					nextScene = gtGameManager.instance.NextSceneName;
				}
			}
			
			string roomName = Application.loadedLevelName;
			StarAnalyticsEvents.ChatRoomType chatType = enteredRoomFromQuickChat ? StarAnalyticsEvents.ChatRoomType.QuickChat : StarAnalyticsEvents.ChatRoomType.CribChat;
			// The reported duration is real time since the enter event. The emote counters are
			// reset after reporting.
			StarAnalyticsEvents.ExitChatEvent(roomName, chatType, nextScene, totalMessagesSentByMe, GetNumPlayersInChat(), Time.realtimeSinceStartup - realtimeChatEntered, chatEmotesUsed, emoteTracker);
			emoteTracker.Clear();
			chatEmotesUsed = 0;
		}

		// Set before clearing, so messages and member lists that arrive during teardown are
		// ignored.
		exitingChatRoom = true;

		ClearPlayers();
		
		if(hudManagerView != null)
		{
			hudManagerView.ShowChatAndObjectivesToggleButton(false);
		}


		// On destroy, leaving the scene for another crib room of the same chat keeps the
		// connection and marks the next wrapper to reuse it. Otherwise the room is left and the
		// chat state is reset.
		if(onDestroy)
		{
			if(!StarChatManager.Instance.IsLeavingSceneButNotLeavingChat())
			{
				// The remote host ID is cleared unless a remote crib visit transition is flagged.
				if(!TransitionSceneLoader.visitingRemoteCrib)
				{
					StarChatManager.Instance.RemoteCribChatHostID = null;
				}

				StarChatManager.Instance.LeaveChatRoom(true);
				StarChatManager.Instance.roomName = null;

				if(ScriptManager.Instance != null)
				{
					ScriptManager.Instance.InChat = false;
				}

				if(disableTravelPanelOnExit && hudManagerView != null)
				{
					hudManagerView.SetHudElementEnabledState(false, HudElements.Travel);
				}
			}
			else
			{
				// The next wrapper's StartChat reads this flag and takes the path that skips
				// rejoining.
				StarChatManager.Instance.IsEnteringNewCribRoomInSameChatRoom = true;
				
				if(IsVisitingRemotePlayerChatRoom())
				{
					TransitionSceneLoader.visitingRemoteCrib = true;
				}
			}
			
			if(hudManagerView != null)
			{
				hudManagerView.ShowChatMiniProfile(false);
			}

			// A crib lock set for the shop is undone here, so the crib does not stay locked after
			// this scene goes away.
			if(cribIsLockedForCribShop)
			{
				cribIsLockedForCribShop = false;
				StarPlayerInfo.Instance.UnlockCrib(StarChatManager.Instance.CurrentCribRoomID);
			}
		}
		else
		{
			// Exits that are not on destroy, such as kicks and the shop lock, leave the room but
			// do not touch the Travel panel or the crib lock.
			if(!TransitionSceneLoader.visitingRemoteCrib)
			{
				StarChatManager.Instance.RemoteCribChatHostID = null;
			}

			StarChatManager.Instance.LeaveChatRoom(true);
			StarChatManager.Instance.roomName = null;

			if(ScriptManager.Instance != null)
			{
				ScriptManager.Instance.InChat = false;
			}
		}
		
		if(hudManagerView != null)
		{

			hudManagerView.ShowTopHud(true, wasSalesVisible);
			hudManagerView.SwitchToChatPanel(false);
		
			if(onDestroy)
			{
				hudManagerView.ShowChatLogButton(false);
			}
		}

	}

	void OnDestroy()
	{
		ExitChatRoom(true);

		if(StarPlayerInfo.Instance != null)
		{
			StarPlayerInfo.Instance.OnNameChanged.RemoveListener(OnNameChanged);
		}

		if(miniGameUI != null)
		{
			Destroy(miniGameUI);
		}
	}
	
	// ------------------------------------------------------------------------------
	// ------------------------- Chat Wrapper ---------------------------------------
	// ------------------------------------------------------------------------------

	public Vector3 GetLocalPlayerPosition()
	{
		// Returns Vector3.zero until the local character has been found.
		if(localCharacter==null)
			return Vector3.zero;

		return localCharacter.NavAgentPosition;
	}

	public void ViewPlayerProfile(string zenmetorID)
	{
		if(string.IsNullOrEmpty(zenmetorID))
		{
			return;
		}

		if(starSocialUtil != null)
		{
			starSocialUtil.OpenBeatbook("profile", zenmetorID, true, null, false);
		}
	}


    public EChatType GetChatType()
    {
        return mChatType;
    }

	void HandleRemotePlayerLeftChat(RemotePlayer player)
	{
		StarChatManager.Instance.AddToChatLog(player.ZenmetorID, player.Name, "Left chat", true, false, player.Fame);
	}

	/// <summary>
	/// The local player's own ID counts as already spawned, so AddPlayers and SpawnRemotePlayers
	/// skip the local player's own entry in member lists.
	/// </summary>
	bool IsPlayerAlreadySpawned(string zenmetorID)
	{
		if(NetworkUserProxy.Instance.ZenmetorId == zenmetorID)
		{
			return true;
		}
		
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] == null)
			{
				continue;
			}
			
			if(remotePlayer[i].ZenmetorID == zenmetorID)
			{			
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Returns the first empty slot, or -1 with a debug warning when all maxRemoteChatters slots
	/// are filled.
	/// </summary>
	int GetNextAvailableRemotePlayerIndex()
	{
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] == null)
			{
				return i;
			}
		}
 
        StarChatManager.Instance.DebugAddToChatLog("WARNING!!! No available slots open to add another remote player");

		return -1;
	}
	
	/// <summary>
	/// Builds one remote avatar in slot who. Fame arrives in hundredths, so 2500 becomes 25.0.
	/// After the avatar and bubble are created and dressed, it asks that member for a start
	/// position, drops them from the pending list and adds them to the player list.
	/// </summary>
	void SpawnRemotePlayer(int who, string nickName, UserBaseInfo userBaseInfo, gtHashTable<StarPlayerInfo.Customization> customizations)
	{
		string zenmetorID = GetZenmetorIDFromNickName(nickName);
		string name = userBaseInfo.username;
		string dynamoText = string.Empty;
		float fame = (float)userBaseInfo.fame / 100f;

		// Skipped during the spawn pass that follows a same-chat crib move, when the member was
		// already in the room.
		if(!skipJoinedChatLogging)
		{
			StarChatManager.Instance.AddToChatLog(zenmetorID, name, "Joined chat" + dynamoText, true, false, fame);
		}
		StarChatManager.Instance.DebugAddToChatLog("Spawning Remote Player: " + name);

		if(Instance != null && Instance.IsShowingChatLog)
		{
			Instance.UpdateChatLogData();
		}

        if(remotePlayer[who] == null)
		{
			remotePlayer[who] = new RemotePlayer();
		}
		
		// Spawn_Player makes the character object, and RemotePlayer.Init keeps it hidden until a
		// start position arrives.
		remotePlayer[who].Init(spawnerObject.Spawn_Player(nickName, userBaseInfo.isBoy), Alloc_Bubble(false), name, zenmetorID, nickName, userBaseInfo.isBoy, fame);
		remotePlayer[who].UpdateClothing(customizations);

		// The reply is a START_POS addressed to this client, which ParseCommand turns into a warp
		// for the new avatar.
		SendRequestForStartPositions(zenmetorID);

		nickNamesForUnspawnedPlayersInChatRoom.Remove(nickName);

		StarChatManager.Instance.AddPlayerDataForPlayerList(zenmetorID, name, fame);
	}

	/// <summary>
	/// Applies the stored position for slot who. A member in another crib room of the same chat is
	/// hidden and not moved. The first position for a hidden avatar is treated as a warp, and while
	/// clothes are still loading the position is parked through SetStartPosition until
	/// UpdateClothing places it.
	/// </summary>
	void MoveRemotePlayer(int who, bool warp = false)
	{
		if(remotePlayer[who] == null)
		{
			return;
		}

		remotePlayer[who].CurrentCribRoomID = spawnedPlayerRoomID[who];
		if(remotePlayer[who].CurrentCribRoomID != StarChatManager.Instance.CurrentCribRoomID)
		{
			if(remotePlayer[who].IsShown)
			{
				remotePlayer[who].HandlePlayerInSameChatRoomButDifferentScene();
			}
			return;
		}

		if(!warp && !remotePlayer[who].IsShown)
		{
			warp = true;
		}
		
		if(warp && remotePlayer[who].waitingForClothes)
		{
			remotePlayer[who].SetStartPosition(spawnedPlayerPos[who]);
		}
		else
		{
			remotePlayer[who].waitingForStartPosition = false;
			remotePlayer[who].MoveToPoint(spawnedPlayerPos[who], warp);
		}
	}
	
	/// <summary>
	/// Wire format: command section, whisper section, optional name section, then '|' and the text.
	/// Example: a plain "hi" with no whisper target gives "[CMD,0][WHISPER,0]|hi", and whispering
	/// to nick Bo gives "[CMD,0][WHISPER,Bo]|hi".
	/// </summary>
	void SendChatMessage(string message, string commandString = commandEmpty)
	{
		string commands = commandString;
		if(playerToWhisperTo == null)
		{
			commands += "[WHISPER,0]";
		}
		else
		{
			commands += "[WHISPER," + playerToWhisperTo.NickName + "]";
			// The whisper target applies to this one message only.
			playerToWhisperTo = null;
		}
		
		if(nameChanged)
		{
			commands += "[" + nameChangeHeader + "," + StarPlayerInfo.Instance.m_CharacterFirstName + "]";
		}

		commands += "|" + message;
		StarChatManager.Instance.SendMessage(commands);
	}

    void ClearCribRoomsOccupiedList()
    {
        cribRoomsOccupied.Clear();

    }

    void AddOccupiedCribRoom(string sceneName)
    {
        if (cribRoomsOccupied.Contains(sceneName))
        {
            return;
        }

        cribRoomsOccupied.Add(sceneName);
    }

    public bool IsCribRoomOccupied(string sceneName)
    {
        return cribRoomsOccupied.Contains(sceneName);
    }

    /// <summary>
    /// Clears the occupied list and broadcasts a query. Each member answers with CURRENT_CRIB_ROOM
    /// addressed to this ID, and ParseCommand adds their scene names as the replies arrive.
    /// </summary>
    public void QueryCurrentCribRooms()
    {
        if (!StarChatManager.Instance.isConnectedToChatRoom)
            return;

        ClearCribRoomsOccupiedList();
        string commands = "[" + commandHeader + "," + commandQueryCurrentCribRooms + "]";
        SendChatMessage(string.Empty, commands);
    }

    /// <summary>
    /// The reply is broadcast like every other message; the requester's ID in the second field lets
    /// every other client ignore it.
    /// </summary>
    void SendCurrentCribRoomID(string requesterZenmetorID)
    {
        string commands = "[" + commandHeader + "," + commandCurCribRoom + "," + requesterZenmetorID + ","
            + Application.loadedLevelName
            + "]";
        SendChatMessage(string.Empty, commands);
    }
    
	/// <summary>
	/// An empty target asks everyone and a non-empty ID asks only that member. The trailing true or
	/// false reports whether chat games are on here, and a targeted receiver enables them when it
	/// reads true.
	/// </summary>
	void SendRequestForStartPositions(string specificPlayerToRequest = "")
	{
		string commands = "[" + commandHeader + "," + commandRequestStartPos + "," + specificPlayerToRequest + "," + (MiniGameManager.AreChatGamesEnabled() ? "true" : "false") + "]";
		SendChatMessage(string.Empty, commands);
	}
	
	/// <summary>
	/// Coordinates use the invariant culture, so they never contain decimal commas that would break
	/// ParseCommand's split on ','. The current crib room ID is appended as the last field.
	/// </summary>
	public void SendLocalMove(Vector3 moveto)
	{
		if(!StarChatManager.Instance.isConnectedToChatRoom)
			return;
		
		string commands = "[" + commandHeader + "," + commandMove + "," + moveto.x.ToString(CultureInfo.InvariantCulture) + "," + moveto.y.ToString(CultureInfo.InvariantCulture) + "," +  moveto.z.ToString(CultureInfo.InvariantCulture) + "," + StarChatManager.Instance.CurrentCribRoomID + "]";
		SendChatMessage(string.Empty, commands);
	}

	/// <summary>
	/// The last field names the client the position is for, and an empty value makes every receiver
	/// accept it. Example: position (1.5, 0, -2) in crib room 3 for ID X gives
	/// "[CMD,START_POS,1.5,0,-2,3,X]".
	/// </summary>
	public void SendLocalStartPos(Vector3 pos, string zenmetorIDPosIsFor = "")
	{
		string commands = "[" + commandHeader + "," + commandStartPos + "," + pos.x.ToString(CultureInfo.InvariantCulture) + "," + pos.y.ToString(CultureInfo.InvariantCulture) + "," + pos.z.ToString(CultureInfo.InvariantCulture) + "," + StarChatManager.Instance.CurrentCribRoomID + "," + zenmetorIDPosIsFor + "]";
		SendChatMessage(string.Empty, commands);
	}

	public void SendTestMessage()
	{
		string commands = "[" + commandHeader + "," + commandTest + "]";
		SendChatMessage(string.Empty, commands);
	}

	void SendNameChangeNotice()
	{
		string commands = "[" + commandHeader + "," + commandNameChanged + "," + StarPlayerInfo.Instance.m_CharacterFirstName + "]";
		SendChatMessage(string.Empty, commands);
	}

	/// <summary>
	/// Ignored while not connected. Once connected it sends the explicit notice, updates the local
	/// player list entry, and turns on the NAME section for all later messages.
	/// </summary>
	void OnNameChanged()
	{
		if(!StarChatManager.Instance.isConnectedToChatRoom)
		{
			return;
		}
		
		nameChanged = true;

		SendNameChangeNotice();
		StarChatManager.Instance.UpdatePlayerDataForPlayerList(NetworkUserProxy.Instance.ZenmetorId, StarPlayerInfo.Instance.m_CharacterFirstName);
	}

	/// <summary>
	/// The state text follows the command. Receivers rejoin its comma-separated fields and
	/// Base64-decode the result.
	/// </summary>
	public void SendMiniGameState(string miniGameState)
	{
		if(!StarChatManager.Instance.isConnectedToChatRoom)
			return;
		
		string commands = "[" + commandHeader + "," + commandSetMiniGameState + "," + miniGameState + "]";
		SendChatMessage(string.Empty, commands);
	}

	public void SendEnableMiniGames()
	{
		string commands = "[" + commandHeader + "," + commandEnableMiniGames + "]";
		SendChatMessage(string.Empty, commands);
	}

	IEnumerator DelayedSendLocalStartPos(Vector3 pos, float seconds = 1f)
	{
		yield return new WaitForSeconds(seconds);
		SendLocalStartPos(pos);
	}

	/// <summary>
	/// Waits 3 seconds before announcing; receivers then fetch this player's clothing again by ID.
	/// </summary>
	public void HandleLocalPlayerCustomizationsChanged()
	{
		StartCoroutine(DelaySendLocalColors(3f));
	}

	public void SendMessageToUpdateCustomizations()
	{
		string commands = "[" + commandHeader + "," + commandCustomizations + ",";
		commands += NetworkUserProxy.Instance.ZenmetorId;
		commands += "]";
		SendChatMessage(string.Empty, commands);
	}
    
    /// <summary>
    /// Registers the list with the mini-game, then selects members who are not spawned yet while a
    /// free slot exists. The slot check does not reserve slots, so every selected nick goes to
    /// SpawnRemotePlayers, which checks free slots again as it fills them.
    /// </summary>
    public void AddPlayers(List<PlayerInfo> players, bool fromRoomChangeNotification = false)
    {
		
		if(exitingChatRoom)
		{
			return;
		}
        if (players == null)
        {
            return;
        }

		AddPlayersToMiniGame(players);

        List<string> players_to_spawn = new List<string>();
        bool skippedPlayers = false;
        if (players != null)
        {
            foreach (PlayerInfo p in players)
            {
                if(IsPlayerAlreadySpawned(GetZenmetorIDFromNickName(p.nickName)))
                {
                    continue;
                }

                // When a room-change notification finds no free slot, this list is abandoned and
                // the full member list is fetched from Gluon instead.
                int who = GetNextAvailableRemotePlayerIndex();
                if (who == -1)
                {
					if(fromRoomChangeNotification)
					{
						StarChatManager.Instance.DebugAddToChatLog("Trying to add extra player. Will reconcile chat room players with gluon.");
						UpdateRemotePlayersList();
						return;
					}
					else
					{
						StarChatManager.Instance.DebugAddToChatLog("No more room in chat. " + p.nickName + " will not be shown");
					}
                    continue;
                }
                else
                {
                    players_to_spawn.Add(p.nickName);
                }
            }
        }

        if (players_to_spawn.Count > 0)
		{
            StarChatManager.Instance.DebugAddToChatLog("Ready to start trying to spawn in remote players: " + players_to_spawn.Count);
			StartCoroutine(SpawnRemotePlayers(players_to_spawn));
		}

		
	}

	/// <summary>
	/// Waits for any running base-info lookup to finish, starts one for the IDs and waits again. It
	/// then reports true only when every ID has cached info, logging each wait once.
	/// </summary>
	IEnumerator FindUserBaseInfo(List<string> zenmetorIDs, System.Action<bool> foundDataCallback, int callCount )
	{
		bool sentDebugText = false;
		while(StarFindUserBaseInfoProcess.InProgress)
		{
			if(!sentDebugText)
			{
				StarChatManager.Instance.DebugAddToChatLog("StarFindUserBaseInfoProcess.InProgress is true");
				sentDebugText = true;
			}
			yield return null;
		}

		sentDebugText = false;
		StarFindUserBaseInfoProcess.FindUserBaseInfo(zenmetorIDs);

		while(StarFindUserBaseInfoProcess.InProgress)
		{
			if(!sentDebugText)
			{
				StarChatManager.Instance.DebugAddToChatLog("StarFindUserBaseInfoProcess.InProgress is true again");
				sentDebugText = true;
			}
			yield return null;
		}

		StarChatManager.Instance.DebugAddToChatLog("StarFindUserBaseInfoProcess.InProgress is now false");

		UserBaseInfo userInfo = null;
		bool foundAllBaseInfo = true;
		foreach(string zenmetorID in zenmetorIDs)
		{
			userInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
			
			if(userInfo == null)
			{
				StarChatManager.Instance.DebugAddToChatLog("FindUserBaseInfo failed to get userBaseInfo for " + zenmetorID);
				foundAllBaseInfo = false;
				break;
			}
		}

		if(foundDataCallback != null)
		{
			foundDataCallback.Invoke(foundAllBaseInfo);
		}
		else
		{
			StarChatManager.Instance.DebugAddToChatLog("foundDataCallback was null!");
		}
	}
              
	/// <summary>
	/// Same wait, start, wait pattern for current clothing. It reports true only when every ID has
	/// clothing, and makes no call when the callback is null.
	/// </summary>
	IEnumerator FindUserClothing(List<string> zenmetorIDs, System.Action<bool> foundDataCallback, int callCount )
	{
		while(StarClothingFindCurrentProcess.InProgress)
		{
			yield return null;
		}
		
		StarClothingFindCurrentProcess.FindCurrentClothing(zenmetorIDs);

		while(StarClothingFindCurrentProcess.InProgress)
		{
			yield return null;
		}
		
		gtHashTable<StarPlayerInfo.Customization> customizations = null;
		bool foundAllClothing = true;
		foreach(string zenmetorID in zenmetorIDs)
		{
			customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(zenmetorID);
			
			if(customizations == null)
			{
				foundAllClothing = false;
				break;
			}
		}
		
		if(foundDataCallback != null)
		{
			foundDataCallback.Invoke(foundAllClothing);
		}
	}

    /// <summary>
    /// Three stages: collect IDs not spawned yet, fetch base info and then clothing with up to
    /// three attempts each, then spawn each nick into a free slot. The attempt results only change
    /// the logging; spawning reads the caches per member, so a member still missing data goes to
    /// the pending list for Update's retry.
    /// </summary>
    IEnumerator SpawnRemotePlayers(List<string> nickNames)
    {
		if(nickNames == null)
		{
			yield break;
		}

        bool spawnedAPlayer = false;
        List<string> zenmetorIDs = new List<string>();
        for (int i = 0; i < nickNames.Count; i++)
        {
            if (IsPlayerAlreadySpawned(GetZenmetorIDFromNickName(nickNames[i]))) {
                continue;
            }
            
            zenmetorIDs.Add(GetZenmetorIDFromNickName(nickNames[i]));
        }

        if(zenmetorIDs.Count == 0)
        {
            yield break;
        }

        StarChatManager.Instance.DebugAddToChatLog("Found " + zenmetorIDs.Count + " players to add");
        bool foundTheData = false;
        // callBack stores the latest attempt's result for the retry checks that follow.
        System.Action<bool> callBack = (bool x) => {
            foundTheData = x;
        };

        int callCount = 1;
		yield return StartCoroutine(FindUserBaseInfo(zenmetorIDs, callBack, callCount));
        StarChatManager.Instance.DebugAddToChatLog("Finished First FinUserBaseInfo call");
        if (!foundTheData)
        {
            callCount = 2;
            yield return StartCoroutine(FindUserBaseInfo(zenmetorIDs, callBack, callCount));
        }
        if (!foundTheData)
        {
            callCount = 3;
            yield return StartCoroutine(FindUserBaseInfo(zenmetorIDs, callBack, callCount));
        }

        if (!foundTheData) {
            StarChatManager.Instance.DebugAddToChatLog("Failed to find user base info for: " + zenmetorIDs);
        }
        else
        {
            StarChatManager.Instance.DebugAddToChatLog("Found user base info for player(s)");
        }

        foundTheData = false;
        callCount = 1;
		yield return StartCoroutine(FindUserClothing(zenmetorIDs, callBack, callCount));
        StarChatManager.Instance.DebugAddToChatLog("Finished First FindUserClothing call");
        if (!foundTheData)
        {
            callCount = 2;
            yield return StartCoroutine(FindUserClothing(zenmetorIDs, callBack, callCount));
        }
        if (!foundTheData)
        {
            callCount = 3;
            yield return StartCoroutine(FindUserClothing(zenmetorIDs, callBack, callCount));
        }
        if (!foundTheData)
        {
            StarChatManager.Instance.DebugAddToChatLog("Failed to find user clothing info for: " + zenmetorIDs);
        }
        else {
            StarChatManager.Instance.DebugAddToChatLog("Found clothing info for player(s)");
        }
		
		UserBaseInfo userBaseInfo = null;
		gtHashTable<StarPlayerInfo.Customization> customizations = null;

		// The free slot is looked up again on every pass, because SpawnRemotePlayer fills the slot
		// it is given.
		for(int i = 0; i < nickNames.Count; i++)
		{
			if(IsPlayerAlreadySpawned(GetZenmetorIDFromNickName(nickNames[i]))) {
                continue;
            }
            
			
			int index = GetNextAvailableRemotePlayerIndex();

			// Out of slots: if anyone was spawned, the local start position is announced and
			// listeners are told, then the pass stops. Nicks that were not reached are neither
			// spawned nor queued.
			if (index == -1)
			{
				if (spawnedAPlayer)
				{
					// this will cause the server to respond to me with a start pos message to me. So even if the first person isn't correctly spawned after the 10 second wait (this happens sometimes) i should have a character
					Vector3 startPos = localCharacter.NavAgentDestination;
					StartCoroutine(DelayedSendLocalStartPos(startPos, 1f));

					OnPlayerCountChange.Invoke();
				}

				yield break;
			}
			
			string zenmetorID = GetZenmetorIDFromNickName(nickNames[i]);

			// In one's own crib, blocked players, and everyone while cribs are locked for the
			// FTUE, are sent a force-leave instead of being spawned.
			if(IsChatRoomAdmin())
			{
				if(StarPlayerInfo.Instance.IsBlockedPlayerId(zenmetorID) || StarPlayerInfo.Instance.AreCibsLockedForFTUE())
				{
					AutoKickBlockedPlayer(nickNames[i]);
					continue;
				}	
			}

			userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID);
			customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(zenmetorID);
			
			if(userBaseInfo != null && customizations != null)
			{
                SpawnRemotePlayer(index, nickNames[i], userBaseInfo, customizations); 
				spawnedAPlayer = true;
			}
			else
			{
				if(userBaseInfo == null)
				{
					StarChatManager.Instance.DebugAddToChatLog("(" + nickNames.Count + ")SpawnRemotePlayers couldn't find base user info for: " + nickNames[i]);
				}
				if(customizations == null)
				{
					StarChatManager.Instance.DebugAddToChatLog("(" + nickNames.Count + ")SpawnRemotePlayers couldn't find clothing for: " + nickNames[i]);
				}

				if(!nickNamesForUnspawnedPlayersInChatRoom.Contains(nickNames[i]))
				{
					nickNamesForUnspawnedPlayersInChatRoom.Add(nickNames[i]);
				}
			}
		}
		
		// The retry countdown is set to 10 seconds again so Update tries the pending names later.
		if(nickNamesForUnspawnedPlayersInChatRoom.Count > 0)
		{
			attemptSpawnTimer = attempSpawnTimeDelay;
		}

		if(spawnedAPlayer)
		{
			// this will cause the server to respond to me with a start pos message. So even if the first person isn't correctly spawned after the 10 second wait (this happens sometimes) i should have a character
			Vector3 startPos = localCharacter.NavAgentDestination;
			StartCoroutine(DelayedSendLocalStartPos(startPos, 1f));
			
			OnPlayerCountChange.Invoke();
		}

		// The skip flag from a same-chat crib move lasts for a single spawn pass.
		skipJoinedChatLogging = false;
    }

	/// <summary>
	/// Handles members who leave. They are dropped from the mini-game and the pending list, "Left
	/// chat" is logged, and their slots are cleared, matching by nick name.
	/// </summary>
	public void RemovePlayers(List<PlayerInfo> players)
    {
		if(exitingChatRoom)
		{
			return;
		}
        if (players == null)
        {
            return;
        }

		RemovePlayersFromMiniGame(players);

        foreach (PlayerInfo p in players)
        {
            nickNamesForUnspawnedPlayersInChatRoom.Remove(p.nickName);
        }

        for (int i = 0; i < remotePlayer.Length; i++)
        {

            if (remotePlayer[i] == null)
            {
                continue;
            }

			bool shouldRemove = false;
            foreach (PlayerInfo pi in players)
            {

                if (pi.nickName == remotePlayer[i].NickName)
                {
					shouldRemove = true;
					break;
                }

			}
			
			if(shouldRemove)
			{
				HandleRemotePlayerLeftChat(remotePlayer[i]);
				remotePlayer[i].Clear();
				remotePlayer[i] = null;
			}
		}
		
		OnPlayerCountChange.Invoke();
    }

	public bool IsWaitingForGluonGetPlayersToRespond()
	{
		return waitingForGluonGetPlayersToRespond;
	}

	/// <summary>
	/// Asks Gluon for the room's members unless a request is already pending. The flag is cleared
	/// by the reply handler, so at most one member request runs at a time.
	/// </summary>
	public void UpdateRemotePlayersList()
	{
		if(waitingForGluonGetPlayersToRespond)
		{
			return;
		}

		Gluon.Instance.GetChatRoomMembers(StarChatManager.Instance.roomName, null, OnChatRoomMembersFound, attempSpawnTimeDelay);
		waitingForGluonGetPlayersToRespond = true;
	}

	/// <summary>
	/// Reconciles local state with Gluon by removing local members missing from the list and then
	/// adding the rest. Going over capacity is only logged here, whereas the join-time handler
	/// leaves the room.
	/// </summary>
	void OnChatRoomMembersFound(GetChatRoomMembersMessage msg)
	{
		waitingForGluonGetPlayersToRespond = false;

		if(msg == null || msg.response == null || msg.response.players == null)
		{
			return;
		}

		if(msg.response.players.Count > MaxPlayersInChatRoom())
		{
			string debugStr = "On Update remote players, Gluon has " + msg.response.players.Count + " players in chat room. Max is " + MaxPlayersInChatRoom();
			StarChatManager.Instance.DebugAddToChatLog(debugStr);
		}

		RemovePlayersNotInChatRoom(msg.response.players);
		AddPlayers(msg.response.players);
	}

	/// <summary>
	/// Two passes. Pending nick names missing from Gluon's list are collected first and then
	/// removed, since a list cannot be changed while it is being enumerated. Then every filled slot
	/// whose nick is absent is cleared, without a "Left chat" log.
	/// </summary>
	void RemovePlayersNotInChatRoom(List<PlayerInfo> players)
	{
		if(players == null)
		{
			return;
		}

		List<string> playerNamesToRemove = new List<string>();

		foreach(string player in nickNamesForUnspawnedPlayersInChatRoom)
		{
			bool shouldRemove = true;
			foreach(PlayerInfo pi in players)
			{
				if(player == pi.nickName)
				{
					shouldRemove = false;
					break;
				}
			}

			if(shouldRemove)
			{
				playerNamesToRemove.Add(player);
			}
		}

		foreach(string playerName in playerNamesToRemove)
		{
			nickNamesForUnspawnedPlayersInChatRoom.Remove(playerName);
		}

		for (int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] == null)
			{
				continue;
			}

			bool shouldRemove = true;
			foreach(PlayerInfo pi in players)
			{
				// The local player's entry can never match a remote slot, so it is skipped in the
				// comparison.
				if(StarChatManager.Instance.localPlayerName == pi.nickName)
				{
					continue;
				}

				if(remotePlayer[i].NickName == pi.nickName)
				{
					shouldRemove = false;
					break;
				}
			}

			if(shouldRemove)
			{
				remotePlayer[i].Clear();
				remotePlayer[i] = null;
			}
		}

		OnPlayerCountChange.Invoke();
	}

	void GetInitialPlayersInChatFromGluon()
	{
		if(waitingForGluonGetPlayersToRespond)
		{
			return;
		}

		Gluon.Instance.GetChatRoomMembers(StarChatManager.Instance.roomName, null, GetInitialPlayersInChatFromGluonReply, attempSpawnTimeDelay);
		waitingForGluonGetPlayersToRespond = true;
	}

	/// <summary>
	/// Join-time handler. Too many members makes this client leave, and a full visited crib without
	/// its owner sends the visitor back. Otherwise it reconciles, logs the local join, adds the
	/// members and sends the enter analytics.
	/// </summary>
	void GetInitialPlayersInChatFromGluonReply(GetChatRoomMembersMessage msg)
	{
		waitingForGluonGetPlayersToRespond = false;

		StarChatManager.Instance.DebugAddToChatLog("Entered GetInitialPlayersInChatFromGluonReply");

		if(msg == null || msg.response == null || msg.response.players == null)
		{
			return;
		}

		if(msg.response.players.Count > MaxPlayersInChatRoom())
		{
			string debugStr = "On Join, Gluon has " + msg.response.players.Count + " players in chat room. Max is " + MaxPlayersInChatRoom();
			debugStr = string.Empty;

			foreach(PlayerInfo player in msg.response.players)
			{
				debugStr += player.nickName;
			}

			StarChatManager.Instance.DebugAddToChatLog(debugStr);
			StarChatManager.Instance.LeaveChatRoom(true, true);
			return;
		}
        else if (msg.response.players.Count == MaxPlayersInChatRoom() && IsVisitingRemotePlayerChatRoom())
        {
            // The room is exactly full and the host is not among the members, so the visitor
            // cannot stay. Example: with capacity 10 and 10 members, none of whose IDs equals
            // RemoteCribChatHostID, the visitor is sent back with a dialog.
            bool foundCribOwner = false;
            foreach (PlayerInfo player in msg.response.players)
            {
                if (GetZenmetorIDFromNickName(player.nickName) == StarChatManager.Instance.RemoteCribChatHostID)
                {
                    foundCribOwner = true;
                    break;
                }
            }

            if (!foundCribOwner)
            {
				ForcedToExitRoom();

				gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog("Crib Is Full", "Fire codes do not permit more than the max allowed people in a crib room.");                
                return;
            }
        }

		RemovePlayersNotInChatRoom(msg.response.players);

		StarChatManager.Instance.DebugAddToChatLog("Just joined chat. Adding Players");

		string dynamoText = string.Empty;
		
		StarChatManager.Instance.AddToChatLog(NetworkUserProxy.Instance.ZenmetorId, StarGameManager.Instance.m_Player.m_CharacterFirstName, "Joined chat" + dynamoText, true, false, StarPlayerInfo.Instance.m_CurFame);

		AddPlayers(msg.response.players);

		// Quick-chat entries are tracked at once as QuickChat. Other rooms are tracked as CribChat
		// only once more than one member is present, so a solo stay produces no analytics.
		bool canTrackChat = enteredRoomFromQuickChat || !string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation());
		if(canTrackChat && !hasTriggeredAnalyticsChatEnterEvent)
		{
			hasTriggeredAnalyticsChatEnterEvent = true;
			totalMessagesSentByMe = 0;
			realtimeChatEntered = Time.realtimeSinceStartup;
			string roomName = Application.loadedLevelName;
			StarAnalyticsEvents.EnterChatEvent(roomName, StarAnalyticsEvents.ChatRoomType.QuickChat, GetZenmetorIDOfChatRoomHost(), msg.response.players.Count);
		}

		if(!hasSeenOtherPlayer && msg.response.players.Count > 1)
		{
			hasSeenOtherPlayer = true;
			if(!canTrackChat)
			{
				string roomName = Application.loadedLevelName;
				hasTriggeredAnalyticsChatEnterEvent = true;
				totalMessagesSentByMe = 0;
				realtimeChatEntered = Time.realtimeSinceStartup;
				StarAnalyticsEvents.EnterChatEvent(roomName, StarAnalyticsEvents.ChatRoomType.CribChat, GetZenmetorIDOfChatRoomHost(), msg.response.players.Count);
			}
		}
	}

	IEnumerator DelaySendLocalColors(float secondsDelay = 1f)
	{
		yield return new WaitForSeconds(secondsDelay);
		SendMessageToUpdateCustomizations();
	}
	
	/// <summary>
	/// waitingForGluonGetPlayersToRespond stops member queries from overlapping;
	/// skipJoinedChatLogging suppresses join messages for a single spawn pass.
	/// </summary>
	bool waitingForGluonGetPlayersToRespond = false;
	bool skipJoinedChatLogging = false;
	/// <summary>
	/// Shared between JoinChatRoom and OnGetJoinedRoomsResponse. The coroutine waits on the flag
	/// and then reads the room name the response found.
	/// </summary>
	bool waitingForRoomsJoinedResponse = false;
	string chatRoomNamePlayerIsAlreadyIn = null;

	/// <summary>
	/// Asks Gluon which rooms this user is already in and waits for the answer. It then resumes an
	/// existing membership or joins fresh through StarChatManager.
	/// </summary>
	public IEnumerator JoinChatRoom()
	{
		waitingForRoomsJoinedResponse = true;
		chatRoomNamePlayerIsAlreadyIn = null;
		Gluon.Instance.GetJoinedRooms(OnGetJoinedRoomsResponse, attempSpawnTimeDelay);
		while(waitingForRoomsJoinedResponse)
		{
			yield return null;
		}

		if(!string.IsNullOrEmpty(chatRoomNamePlayerIsAlreadyIn))
		{
			StarChatManager.Instance.HandleAlreadyInChatRoom(chatRoomNamePlayerIsAlreadyIn);
		}
		else
		{
			StarChatManager.Instance.DoJoinChatRoom();
		}
	}

	/// <summary>
	/// Keeps at most one joined room and leaves every other one. When already connected, the
	/// current chat room is kept first; otherwise public chat keeps the first room whose name
	/// contains the base name, and crib chat keeps a room with exactly the current name.
	/// </summary>
	void OnGetJoinedRoomsResponse(GetJoinedRoomsMessage getJoinedRoomsMessage)
	{
		// Cleared first, so the waiting coroutine resumes even when the response is null or
		// failed.
		waitingForRoomsJoinedResponse = false;
		if(getJoinedRoomsMessage == null)
		{
			return;
		}
		
		if(getJoinedRoomsMessage.succeeded)
		{
			if(getJoinedRoomsMessage.response == null)
			{
				return;
			}
			
			if(getJoinedRoomsMessage.response.rooms == null)
			{
				return;
			}
            
			if (StarChatManager.Instance.isConnectedToChatRoom && !string.IsNullOrEmpty(StarChatManager.Instance.GetChatRoomName()))
            {
                
                foreach (string roomName in getJoinedRoomsMessage.response.rooms)
                {
                    if (roomName == StarChatManager.Instance.GetChatRoomName())
                    {
                        chatRoomNamePlayerIsAlreadyIn = roomName;
                        break;
                    }
                }
            }

            foreach (string roomName in getJoinedRoomsMessage.response.rooms)
            {
                if(roomName == chatRoomNamePlayerIsAlreadyIn)
                {
                    continue;
                }
                else if (GetChatType() == EChatType.Public)
                {
                    // Example: with base name Lobby and joined rooms Lobby2 and Cafe, Lobby2 is
                    // kept and Cafe is left.
                    if (chatRoomNamePlayerIsAlreadyIn == null && roomName.Contains(GetBaseRoomName()))
                    {
                        chatRoomNamePlayerIsAlreadyIn = roomName;
                    }
                    else
                    {
                        Gluon.Instance.LeaveRoom(roomName, null, attempSpawnTimeDelay);
                    }
                }
                else
                {
                    if (chatRoomNamePlayerIsAlreadyIn == null && roomName == StarChatManager.Instance.GetChatRoomName())
                    {
                        chatRoomNamePlayerIsAlreadyIn = roomName;
                    }
                    else
                    {
                        Gluon.Instance.LeaveRoom(roomName, null, attempSpawnTimeDelay);
                    }
                }
			}
		}
		
		waitingForRoomsJoinedResponse = false;
	}

	/// <summary>
	/// Waits a single frame when a room name is still stored, then joins.
	/// </summary>
	public IEnumerator WaitForLeaveRoomResultBeforeJoiningChat()
	{
		if(!string.IsNullOrEmpty(StarChatManager.Instance.GetChatRoomName()))
		{
			yield return null;
		}
		
		StarChatManager.Instance.JoinChatRoom();
	}
  
	public void OnJoinedChatRoom()
	{
		GetInitialPlayersInChatFromGluon();
    }

	bool wasConnected;


	// Update is called once per frame
	void Update() 
	{
		// The retry countdown runs only while connected. When it reaches zero, one retry is
		// attempted, and the timer stays at or below zero until something sets it again.
		if(StarChatManager.Instance.isConnectedToChatRoom)
		{
			wasConnected = true;
			if(attemptSpawnTimer > 0)
			{
				attemptSpawnTimer -= Time.deltaTime;
				if(attemptSpawnTimer <= 0)
				{
					TryToSpawnUnspawnedRemotePlayers();
				}
			}
		}
		else
		{
			if(wasConnected)
			{
				wasConnected = false;
			}
		}
	}
	
	public string GetZenmetorIDByIndex(int index)
	{
		if(remotePlayer.Length == 0 || index >= remotePlayer.Length)
		{
			return null;
		}
		return remotePlayer[index].ZenmetorID;
	}


	/// <summary>
	/// A nick name may hold fields separated by ';', and the ID is the last one. Example:
	/// "Ann;abc123" gives "abc123", "abc123" without ';' is returned unchanged, and null or empty
	/// input comes back as it was.
	/// </summary>
	string GetZenmetorIDFromNickName(string nickname)
	{
		if(string.IsNullOrEmpty(nickname))
		{
			return nickname;
		}
		string[] playerInfo = nickname.Split(';');
		if(playerInfo.Length > 1)
			return playerInfo[playerInfo.Length - 1];

		return nickname;
	}

	
	/// <summary>
	/// The local ID returns the character's first name. An ID not found in any slot returns an
	/// empty string, not null.
	/// </summary>
	public string GetPlayerName(string zenmetorID)
	{
		if(zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
		{
			return StarPlayerInfo.Instance.m_CharacterFirstName;
		}

		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] != null && remotePlayer[i].ZenmetorID == zenmetorID)
			{
				return remotePlayer[i].Name;
			}
		}
		
		return string.Empty;
	}

	public void HandleWhisperPlayerSelectedFromList(string zenmetorID)
	{
		RemotePlayer rp = GetRemotePlayerFromZenmetorID(zenmetorID);
		
		if(rp == null)
		{
			return;
		}
		
		playerToWhisperTo = rp;        
	}


	/// <summary>
	/// A player who is no longer in a slot, matched by nick, is rejected and the target cleared. On
	/// success the chat keyboard opens and the mini profile closes.
	/// </summary>
	public void SetWhisperPlayer(RemotePlayer chatPlayer)
	{
		playerToWhisperTo = chatPlayer;
		if (playerToWhisperTo != null && GetRemotePlayer(playerToWhisperTo.NickName) == null)
		{
			playerToWhisperTo = null;
			return;
		}
	
		if(playerToWhisperTo != null)
		{
			if(hudManagerView != null)
			{
				hudManagerView.BringUpKeyboardForChat(true);
			}
			
			HideMiniProfile();
		}
	}
    
    public RemotePlayer GetWhisperToPlayer()
    {
        return playerToWhisperTo;
    }

    /// <summary>
    /// One row per filled slot, with the current whisper target flagged by reference comparison.
    /// </summary>
    public List<WhisperScrollItem.Data> GetWhisperPeopleData()
    {
        List<WhisperScrollItem.Data> whisperPlayers = new List<WhisperScrollItem.Data>();
        for (int i = 0; i < remotePlayer.Length; i++)
        {
            if (remotePlayer[i] == null)
            {
                continue;
            }
            whisperPlayers.Add(new WhisperScrollItem.Data(remotePlayer[i].Name, remotePlayer[i].NickName, remotePlayer[i].ZenmetorID, playerToWhisperTo == remotePlayer[i]));
        }

        return whisperPlayers;
    }

	
	
	
	/// <summary>
	/// Only stages the kick and raises the confirmation event. KickPlayer(true) sends the actual
	/// force-leave and closes the mini profile.
	/// </summary>
	public void ForceRemovePlayerFromChat(RemotePlayer chatPlayer)
	{
		if(chatPlayer == null)
		{
			return;
		}
		
		if (GetRemotePlayer(chatPlayer.NickName) == null)
		{
			return;
		}
		
		playerToKick = chatPlayer;

		string playerGenderText = "";
		string kickText = "Are you sure you want to kick " + chatPlayer.Name + playerGenderText + " from the party?";
		
		gtGameManager.instance.EventHandler.Raise(new gtEvent(pellaNo.EChat_Type.KickPlayer, kickText));
	}
	
	public void KickPlayer(bool kick)
	{
		if (kick) {
            if(playerToKick != null)
			    SendChatMessage(string.Empty, "[" + commandHeader + "," + commandForceLeaveChat + "," + playerToKick.NickName + "]");
			HideMiniProfile();
		}
		
		playerToKick = null;
	}

	public void AutoKickBlockedPlayer(string nickName)
	{
		if(string.IsNullOrEmpty(nickName))
		{
			return;
		}

		SendChatMessage(string.Empty, "[" + commandHeader + "," + commandForceLeaveChat + "," + nickName + "]");
	}

	/// <summary>
	/// Broadcasts a force-leave for each filled slot, then leaves. Receivers obey it only when it
	/// names them and comes from their room's host.
	/// </summary>
	public void KickAllAndEndChat()
	{
		for(int i = 0; i < maxRemoteChatters; i++)
		{
			if(remotePlayer[i] != null)
			{
				SendChatMessage(string.Empty, "[" + commandHeader + "," + commandForceLeaveChat + "," + remotePlayer[i].NickName + "]");
			}
		}
		
		ExitChatRoom();
	}
	
	public void SendEmoteMessage(string emoteAnimName)
	{
		if(string.IsNullOrEmpty(emoteAnimName))
		{
			return;
		}

		SendChatMessage(string.Empty, "[" + commandHeader + "," + commandDoEmote + "," + emoteAnimName + "]");
	}
	
	/// <summary>
	/// Works only for remote players present in a slot. When opened from the chat log, the log is
	/// toggled closed and the flag lets HideMiniProfile reopen it.
	/// </summary>
	public void ShowMiniProfile(string zenmetorID, bool fromChatLog = false)
	{
		if(string.IsNullOrEmpty(zenmetorID) || hudManagerView == null)
	    {
			return;
		} 

		if(fromChatLog && zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
		{
			return;
		}
		
		RemotePlayer rp = GetRemotePlayerFromZenmetorID(zenmetorID);
		if(rp == null)
		{
			return;
		}
		
		if(fromChatLog)
		{
			openedMiniProfileFromChatLog = true;
			if(hudManagerView != null)
			{
				hudManagerView.ToggleChatLog();
			}
		}
		
		hudManagerView.ShowChatMiniProfile(true);

		ChatPlayerMiniProfileController profileController = hudManagerView.GetChatMiniProfileController();
		if(profileController != null)
		{
			profileController.Init(rp);
		}
		
		return;
	}
	
	public void HideMiniProfile()
	{
		if(hudManagerView == null)
		{
			return;
		}

		if(openedMiniProfileFromChatLog)
		{
			openedMiniProfileFromChatLog = false;
			if(hudManagerView != null)
			{
				hudManagerView.ToggleChatLog();
			}
		}

		hudManagerView.ShowChatMiniProfile(false);

	}
	
	public void DisablePlayerMovement(bool b, BaseCharacterController.MovementDisableFlag flag)
	{
		if(playerCharacterController == null)
		{
			return;
		}

		if(b)
		{
			playerCharacterController.DisableMovement(flag);
		}
		else
		{
			playerCharacterController.EnableMovement(flag);
		}
	}
	
	public bool IsPlayerCharacterMovementDisabled()
	{
		return playerCharacterController != null ? playerCharacterController.IsMovementDisabled() : false;
	}

	/// <summary>
	/// Each bubble is a prefab instance placed under the bubbles parent, linked back to this
	/// wrapper and told whether it belongs to the local player.
	/// </summary>
	GameObject Alloc_Bubble(bool isLocalPlayer)
	{
		GameObject bubbleObject = Instantiate(chatBubblePrefab);
		if(chatBubblesParentObject != null)
		{
			bubbleObject.transform.SetParent(chatBubblesParentObject.transform);
		}

		ChatBubble bubble = bubbleObject.GetComponentInChildren<ChatBubble>();
		if(bubble != null)
		{
			bubble.myChatWrapper = this;
			bubble.isLocalPlayerChat = isLocalPlayer;
			bubble.SetBubbleParentObject(chatBubblesParentObject);
		}

		return bubbleObject;
	}

	/// <summary>
	/// Finds the sender's slot by nick, leaving who at -1 for an unknown sender, then splits the
	/// command on commas and dispatches on the first field. Move, emote, start position,
	/// customization, name change, word definition and vote need a known sender; room queries,
	/// start-position requests, kicks, enabling games and state updates do not.
	/// </summary>
	void ParseCommand(string command, string nickName)
	{
		int who = -1;
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] == null)
			{
				continue;
			}

			if(remotePlayer[i].NickName == nickName)
			{
				who = i;
				break;
			}
		}

		string[] c = command.Split(',');

		// MOVE,x,y,z,room: a missing room field means the receiver's current crib room. The avatar
		// walks rather than warps.
		if(c[0] == commandMove && who != -1)
		{
			spawnedPlayerPos[who].x = float.Parse(c[1], CultureInfo.InvariantCulture);
			spawnedPlayerPos[who].y = float.Parse(c[2], CultureInfo.InvariantCulture);
			spawnedPlayerPos[who].z = float.Parse(c[3], CultureInfo.InvariantCulture);
			if(c.Length > 4)
			{
				spawnedPlayerRoomID[who] = int.Parse(c[4]);
			}
			else
			{
				spawnedPlayerRoomID[who] = StarChatManager.Instance.CurrentCribRoomID;
			}
			MoveRemotePlayer(who, false);
		}
		else if(c[0] == commandDoEmote && who != -1)
		{
			remotePlayer[who].DoEmote(c[1]);
		}
		else if(c[0] == commandStartPos && who != -1)
		{
			// A START_POS addressed to another client is ignored, while an empty or missing target
			// is accepted. The avatar is then warped.
			string posIsForZenmetorID = null;
			if(c.Length > 5)
			{
				posIsForZenmetorID = c[5];
			}

			if(!string.IsNullOrEmpty(posIsForZenmetorID) && NetworkUserProxy.Instance.ZenmetorId != posIsForZenmetorID)
			{
				return;
			}

			spawnedPlayerPos[who].x = float.Parse(c[1], CultureInfo.InvariantCulture);
			spawnedPlayerPos[who].y = float.Parse(c[2], CultureInfo.InvariantCulture);
			spawnedPlayerPos[who].z = float.Parse(c[3], CultureInfo.InvariantCulture);
			if(c.Length > 4)
			{
				spawnedPlayerRoomID[who] = int.Parse(c[4]);
			}
			else
			{
				spawnedPlayerRoomID[who] = StarChatManager.Instance.CurrentCribRoomID;
			}
			MoveRemotePlayer(who, true);
		}
		else if(c[0] == commandRequestStartPos)
		{
			// A targeted request is answered only by the member it names, who also enables chat
			// games when the requester reported them on. An untargeted request is answered by
			// everyone, and the answer is this avatar's nav destination addressed to the
			// requester.
			if(c.Length > 1 && c[1].Length > 0)
			{
				if(NetworkUserProxy.Instance.ZenmetorId != c[1])
				{
					return;
				}

				if(c.Length > 2 && c[2].Length > 0 && c[2] == "true")
				{
					MiniGameManager.EnableChatGames();
				}
			}

			string requesterZenmetorID = GetZenmetorIDFromNickName(nickName);
			SendLocalStartPos(localCharacter.NavAgentDestination, requesterZenmetorID);
		}
		else if(c[0] == commandQueryCurrentCribRooms)
		{
			SendCurrentCribRoomID(GetZenmetorIDFromNickName(nickName));
		}
		else if(c[0] == commandCurCribRoom)
		{
			// CURRENT_CRIB_ROOM,requesterID,sceneName is recorded only on the requester's client
			// and only when both fields are filled.
			if(c.Length > 2)
			{
				if(c[2].Length == 0 || c[1].Length == 0 || c[1] != NetworkUserProxy.Instance.ZenmetorId)
				{
					return;
				}

				AddOccupiedCribRoom(c[2]);
			}
		}
		else if(c[0] == commandCustomizations && who != -1)
		{
			string customizationsZenmetorID = c[1];
			FindClothes(customizationsZenmetorID, who);
		}
		else if(c[0] == commandForceLeaveChat)
		{
			// Obeyed only when it names this client and comes from the room's host, so public
			// rooms, which have no host, ignore kicks.
			string hostZenmetorID = GetZenmetorIDOfChatRoomHost();
			if(StarChatManager.Instance.localPlayerName == c[1]
			   && !string.IsNullOrEmpty(hostZenmetorID)
			   && GetZenmetorIDFromNickName(nickName) == hostZenmetorID)
			{
				ForcedToExitRoom();
				gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog("Kicked from Chat", "The administrator has kicked you from their crib room");
			}
		}
		else if(c[0] == commandNameChanged && who != -1)
		{
			if(remotePlayer[who] != null && remotePlayer[who].Name != c[1])
			{
				remotePlayer[who].Name = c[1];
				StarChatManager.Instance.UpdatePlayerDataForPlayerList(remotePlayer[who].ZenmetorID, c[1]);
			}
		}
		else if(c[0] == commandEnableMiniGames)
		{
			if(!MiniGameManager.AreChatGamesEnabled())
			{
				MiniGameManager.EnableChatGames();
			}
		}
		else if(c[0] == commandSetMiniGameState)
		{
			if(miniGameManager == null || miniGameManager.IsServer())
			{
				return;
			}

			// Every field after the command is rejoined with commas and Base64-decoded for the
			// mini-game. Example: fields SET_MINIGAME_STATE, ab and cd give "ab,cd". A client
			// acting as the mini-game server ignores it.
			string miniGameState = null;
			for(int i = 1; i < c.Length; i++)
			{
				miniGameState += c[i];
				if(i < c.Length - 1)
				{
					miniGameState += ",";
				}
			}

			byte[] stateBytes = System.Convert.FromBase64String(miniGameState);
			miniGameManager.HandleStateUpdateFromServer(stateBytes);
		}
		else if(c[0] == commandSetWordDefinition && who != -1)
		{
			// Word definitions and votes flow the other way: only the mini-game server records
			// them, and the definition's commas are rejoined.
			if(miniGameManager == null || !miniGameManager.IsServer())
			{
				return;
			}

			miniGameManager.AddWordDefForPlayer(remotePlayer[who].ZenmetorID, string.Join(",", c, 1, c.Length - 1));
		}
		else if(c[0] == commandSetDefVote && who != -1)
		{
			if(miniGameManager == null || !miniGameManager.IsServer())
			{
				return;
			}

			miniGameManager.AddVoteForPlayer(c[1]);
		}
	}

	void CloseClothingShopIfOpen()
	{
		if(hudManagerView == null)
		{
			return;
		}

		ClothingShopController clothingShop = hudManagerView.gameObject.GetComponentInChildren<ClothingShopController>();
		if(clothingShop == null)
		{
			return;
		}

		if(!clothingShop.IsOpen)
		{
			return;
		}

		clothingShop.Cancel();
	}

	/// <summary>
	/// Any open clothing shop is cancelled first. Visitors close the chat log and load their
	/// previous location; everyone else stays in the scene and only leaves the room.
	/// </summary>
	public void ForcedToExitRoom()
	{
		CloseClothingShopIfOpen();

		if(IsVisitingRemotePlayerChatRoom())
		{
			if(chatLog != null && IsShowingChatLog && hudManagerView != null)
			{
				hudManagerView.ToggleChatLog();
			}

			LoadPreviousRoom();
		}
		else
		{
			ExitChatRoom();
		}
	}

	/// <summary>
	/// Exit location priority: the crib-visit location while visiting, then the quick-chat
	/// location, then any crib-visit location, and finally the last save. Each chosen location is
	/// cleared before loading so it is used once, and the last running script priority is restored.
	/// </summary>
	public void LoadPreviousRoom()
	{
		StarAnalyticsEvents.ReturnToStoryEvent();
		gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject = gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();

		if(IsVisitingRemotePlayerChatRoom() && !string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
		{
			if(ScriptManager.Instance != null)
			{
				ScriptManager.Instance.Priority = StarGameManager.Instance.GetLastRunningScriptPriority();
			}

			string exitLocation = StarGameManager.Instance.GetVisitCribChatExitLocation();
			StarGameManager.Instance.SetExitSceneForVisitCribChat(string.Empty);
			StarGameManager.Instance.LoadLastSaveLocation(exitLocation);
			return;
		}

		if(!string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()))
		{
			if(ScriptManager.Instance != null)
			{
				ScriptManager.Instance.Priority = StarGameManager.Instance.GetLastRunningScriptPriority();
			}

			string exitLocation = StarGameManager.Instance.GetQuickChatExitLocation();
			StarGameManager.Instance.SetExitSceneForQuickChat(string.Empty);
			StarGameManager.Instance.LoadLastSaveLocation(exitLocation);
			return;
		}

		if(!string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
		{
			if(ScriptManager.Instance != null)
			{
				ScriptManager.Instance.Priority = StarGameManager.Instance.GetLastRunningScriptPriority();
			}

			string exitLocation = StarGameManager.Instance.GetVisitCribChatExitLocation();
			StarGameManager.Instance.SetExitSceneForVisitCribChat(string.Empty);
			StarGameManager.Instance.LoadLastSaveLocation(exitLocation);
			return;
		}

		StarGameManager.Instance.LoadLastSaveLocation(null);
	}

	/// <summary>
	/// Refreshes clothing for one member after a CUSTOMIZATIONS notice, with up to three fetch
	/// attempts. The slot is checked again before dressing, since the member may have left in the
	/// meantime.
	/// </summary>
	IEnumerator UpdatingClothing(List<string> zenmetorIDs, int who)
	{
		if(zenmetorIDs == null || zenmetorIDs.Count == 0)
		{
			yield break;
		}

		bool foundTheData = false;
		System.Action<bool> callBack = (bool x) => {
			foundTheData = x;
		};

		int callCount = 1;
		yield return StartCoroutine(FindUserClothing(zenmetorIDs, callBack, callCount));
		if(!foundTheData)
		{
			callCount = 2;
			yield return StartCoroutine(FindUserClothing(zenmetorIDs, callBack, callCount));
		}
		if(!foundTheData)
		{
			callCount = 3;
			yield return StartCoroutine(FindUserClothing(zenmetorIDs, callBack, callCount));
		}
		if(!foundTheData)
		{
			StarChatManager.Instance.DebugAddToChatLog("Couldn't get updated clothing for gluid: " + zenmetorIDs[0]);
			yield break;
		}

		gtHashTable<StarPlayerInfo.Customization> customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(zenmetorIDs[0]);
		if(customizations != null && remotePlayer[who] != null)
		{
			remotePlayer[who].UpdateClothing(customizations);
		}
	}

	void FindClothes(string zenmetorID, int who)
	{
		List<string> zenmetorIDs = new List<string>();
		zenmetorIDs.Add(zenmetorID);
		StartCoroutine(UpdatingClothing(zenmetorIDs, who));
	}

	RemotePlayer GetRemotePlayer(string nickName)
	{
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] == null)
			{
				continue;
			}

			if(remotePlayer[i].NickName == nickName)
			{
				return remotePlayer[i];
			}
		}

		return null;
	}

	public RemotePlayer GetRemotePlayerFromZenmetorID(string zenmetorID)
	{
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] == null)
			{
				continue;
			}

			if(remotePlayer[i].ZenmetorID == zenmetorID)
			{
				return remotePlayer[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Reverse lookup from a bubble to its owner by reference.
	/// </summary>
	RemotePlayer GetRemotePlayer(ChatBubble chatBubble)
	{
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] == null)
			{
				continue;
			}

			if(remotePlayer[i].IsMyChatBubble(chatBubble))
			{
				return remotePlayer[i];
			}
		}

		return null;
	}

	/// <summary>
	/// Counts an emote for analytics only when it actually played, someone else is present and a
	/// key is given. Example: using the same key twice gives emoteTracker[key] = 2 and
	/// chatEmotesUsed = 2.
	/// </summary>
	public void RequestEmoteToPlay(string animName, string emoteAnalyticsKey = null)
	{
		if(DoEmote(animName) && GetNumPlayersInChat() > 1 && !string.IsNullOrEmpty(emoteAnalyticsKey))
		{
			if(emoteTracker.ContainsKey(emoteAnalyticsKey))
			{
				emoteTracker[emoteAnalyticsKey]++;
			}
			else
			{
				emoteTracker.Add(emoteAnalyticsKey, 1);
			}

			chatEmotesUsed++;
		}
	}

	/// <summary>
	/// Broadcasts first, then plays locally. An animation that the local spine lacks is neither
	/// sent nor counted.
	/// </summary>
	bool DoEmote(string animName)
	{
		if(localCharacter == null)
		{
			return false;
		}

		StarSpineComponent starSpine = localCharacter.gameObject.GetComponent<StarSpineComponent>();
		if(starSpine == null)
		{
			return false;
		}

		if(starSpine.HasAnimation(animName))
		{
			SendEmoteMessage(animName);
			StartCoroutine(DelayPlayEmote(animName));
			return true;
		}

		return false;
	}

	/// <summary>
	/// A moving character is stopped and given 0.15 seconds before the animation starts.
	/// </summary>
	IEnumerator DelayPlayEmote(string animName)
	{
		if(localCharacter.IsMoving)
		{
			localCharacter.StopMoving();
			yield return new WaitForSeconds(0.15f);
		}

		StarSpineComponent starSpine = localCharacter.gameObject.GetComponent<StarSpineComponent>();
		starSpine.PlayAnimation(animName, false, 0);
	}

	/// <summary>
	/// Parses the format built by SendChatMessage. Everything after the first '|' is the text, with
	/// later '|' characters restored. The header is split on ']', the CMD and WHISPER prefixes are
	/// cut off by length, and a command starting with '0' is a chat line while anything else goes
	/// to ParseCommand.
	/// </summary>
	public void GotMessageFromRemotePlayer(ReceiveRoomMessageNotification msg)
	{
		if(exitingChatRoom)
		{
			return;
		}

		string message = string.Empty;
		// Example: "[CMD,0][WHISPER,0]|a|b" gives the text "a|b", the command "0" and the whisper
		// target "0".
		string[] messageParts = msg.message.Split('|');
		string headerText = messageParts[0];
		for(int i = 1; i < messageParts.Length; i++)
		{
			message += messageParts[i];
			if(i != messageParts.Length - 1)
			{
				message += "|";
			}
		}

		string[] headers = headerText.Split(']');
		string command = headers[0].Substring(("[" + commandHeader + ",").Length);
		string whisperTarget = headers[1].Substring(("[" + whisperHeader + ",").Length);

		// A NAME section arrives as the third header and renames the sender before the message is
		// handled.
		if(headers.Length > 2 && headers[2].Contains(nameChangeHeader))
		{
			string newName = headers[2].Substring(("[" + nameChangeHeader + ",").Length);
			RemotePlayer namedPlayer = GetRemotePlayer(msg.fromPlayerInfo.nickName);
			if(namedPlayer != null && namedPlayer.Name != newName)
			{
				namedPlayer.Name = newName;
				StarChatManager.Instance.UpdatePlayerDataForPlayerList(namedPlayer.ZenmetorID, newName);
			}
		}

		if(command[0] == '0')
		{
			RemotePlayer sender = GetRemotePlayer(msg.fromPlayerInfo.nickName);
			if(sender == null)
			{
				return;
			}

			bool isWhisper = false;
			// Targets longer than one character are whispers, shown only when aimed at this player
			// and then marked as a whisper; the single-character "0" means everyone.
			if(whisperTarget.Length > 1)
			{
				if(whisperTarget != StarChatManager.Instance.localPlayerName)
				{
					return;
				}

				isWhisper = true;
			}

			// Senders that StarChatManager says not to show are dropped. Shown text plays a sound
			// and passes through the optional filter.
			if(StarChatManager.Instance.ShouldShowChatForPlayer(sender.ZenmetorID))
			{
				StarSFXManager.TriggerSFX(sfxTriggerEvent.OnChatReceived);
				message = GetFilteredMessage(message);
				sender.SetChatText(message, isWhisper);
			}
		}
		else
		{
			ParseCommand(command, msg.fromPlayerInfo.nickName);
		}
	}

	/// <summary>
	/// For each listed word, it first looks for the word between whitespace and trailing
	/// whitespace, "!?" or ".", keeping those characters. When nothing matches, it falls back to
	/// any word that starts with it. Every match is replaced throughout the result with as many
	/// stars as the listed word has letters. Example: for "bad", "so badly done" has no spaced
	/// match, and the fallback turns "badly" into "***".
	/// </summary>
	public string ReplaceBadWords(string data, string[] badWords)
	{
		Regex regex;
		string result = data;
		foreach(string badWord in badWords)
		{
			string word = Regex.Escape(badWord);
			regex = new Regex("(?<Pre>\\s+)(?<Word>" + word + ")(?<Post>\\s+|\\!\\?|\\.)", RegexOptions.IgnoreCase);
			MatchCollection matches = regex.Matches(data);
			if(matches == null || matches.Count == 0)
			{
				regex = new Regex("\\b" + word + "\\w*\\b", RegexOptions.IgnoreCase);
				matches = regex.Matches(data);
			}

			foreach(Match match in matches)
			{
				string pre = match.Groups["Pre"].Value;
				string post = match.Groups["Post"].Value;
				string replacement = pre + new string('*', badWord.Length) + post;
				result = result.Replace(match.Value, replacement);
			}
		}

		return result;
	}

	/// <summary>
	/// Text is sent unfiltered. This filter applies to what this client displays, both incoming
	/// lines and its own echo, when the player's setting is on.
	/// </summary>
	string GetFilteredMessage(string originalMessage)
	{
		if(!StarPlayerInfo.Instance.m_filterChat)
		{
			return originalMessage;
		}

		return ReplaceBadWords(originalMessage, StarPlayerInfo.Instance.blackListData.blackList.ToArray());
	}
	
	/// <summary>
	/// One remote member's avatar, bubble and identity. The avatar stays hidden until it has both
	/// clothes and a start position: whichever arrives last places it, and DelayShow reveals it one
	/// second after the first warp.
	/// </summary>
	public class RemotePlayer
	{	
		GameObject character;
		StarCharacterMover mover;
		StarSpineComponent starSpine;
		Renderer dropShadowRenderer;
		
		ChatBubble chatBubble;
		
		/// <summary>
		/// Readiness flags. SetCharacter sets both waiting flags to true, while UpdateClothing and
		/// SetStartPosition clear them; hasWarped makes later warps walk instead of teleport while
		/// the avatar is shown.
		/// </summary>
		public bool waitingForClothes = false;
		public bool waitingForStartPosition = false;
		public bool hasWarped = false;
		
		string nickName = null;
		string name;
		string zenmetorID;
		Vector3 startPos;
		bool delayingBeforeShow;
		bool isBoy;
		float fame;

		/// <summary>
		/// Crib room the member is in, -1 until MoveRemotePlayer copies it from their messages.
		/// ShowCharacter hides the avatar when it differs from this client's room.
		/// </summary>
		int currentCribRoomID = -1;

		/// <summary>
		/// Setting the name also relabels the bubble.
		/// </summary>
		public string Name
		{
			get { return name; }
			set
			{
				name = value;
				
				if(chatBubble != null)
				{
					chatBubble.SetPlayerName(value);
				}
			}
		}

		public string NickName
		{
			get { return nickName;}
		}

		public string ZenmetorID
		{
			get { return zenmetorID; }
		}

		public bool IsShown {get; private set;}
		
		public int CurrentCribRoomID
		{
			get { return currentCribRoomID; }
			set { currentCribRoomID = value; }
		}

		public bool IsBoy
		{
			get { return isBoy; }
		}

		public float Fame
		{
			get { return fame; }
		}

		public gtHashTable<StarPlayerInfo.Customization> GetCustomizations()
		{
			if(starSpine!=null)
				return starSpine.GetCurrentCustomizations();

			return null;
		}

		public Vector3 GetPosition()
		{
			if(mover == null)
				return Vector3.zero;
			return mover.NavAgentPosition;
		}
		
		/// <summary>
		/// A null character is ignored, leaving the slot without an avatar. The atlas path is set
		/// to name plus ID on the spine and on the spine of its first child.
		/// </summary>
		public void Init(GameObject character, GameObject chatBubbleObject, string playerName, string zenmetorID, string nickName, bool isBoy = false, float fame = 0)
		{
			if(character == null)
				return;

			SetCharacter(character);
			
			if(starSpine != null)
			{
				starSpine.atlasPath = playerName + zenmetorID;
				
				starSpine.gameObject.transform.GetChild(0).GetComponent<StarSpineComponent>().atlasPath = playerName + zenmetorID;
			}
			
			// The avatar starts hidden; MoveToPoint or DelayShow shows it later.
			ShowCharacter(false);
			name = playerName;
			this.zenmetorID = zenmetorID;
			this.nickName = nickName;
			this.isBoy = isBoy;
			this.fame = fame;

			chatBubble = chatBubbleObject.GetComponentInChildren<ChatBubble>();
			if(chatBubble != null)
			{
				if(!chatBubble.IsSpawned() && mover!=null)
				{
					chatBubble.Init(mover, this);
				}
				chatBubble.SetPlayerName(playerName);
			}
		}

		/// <summary>
		/// Showing is refused while remote characters are hidden globally, and becomes hiding when
		/// the member is in another crib room. Once a character exists, a request to hide is always
		/// carried out.
		/// </summary>
		public void ShowCharacter(bool show)
		{
			if(character == null)
			{
				return;
			}
			else if(show && !ChatWrapper.Instance.IsShowingRemoteCharacters())
			{
				return;
			}

			if(CurrentCribRoomID != StarChatManager.Instance.CurrentCribRoomID)
			{
				show = false;
			}

			IsShown = show;

			if(dropShadowRenderer != null)
			{
				dropShadowRenderer.enabled = show;
			}
			
			if(starSpine != null)
			{
				if(show)
				{
					GameObject proxyObj = Utilities.FindGameObjectInAll(character, "NavProxy");
					if(proxyObj!=null)
					{
						
						CharacterGridCollider charGridCol = proxyObj.GetComponent<CharacterGridCollider>();
						if(charGridCol!=null)
							charGridCol.TryTriggerEnter();
					}
					
					starSpine.ShowCharacter();
				}
				else
				{
					starSpine.HideCharacter();
				}
			}
		}
		
		/// <summary>
		/// Passing null resets the slot to its empty state, including the nick name and bubble
		/// reference. A real object is switched to chat control, and its mover, spine and drop
		/// shadow are cached.
		/// </summary>
		public void SetCharacter(GameObject gob)
		{
			character = gob;
			if(gob == null)
			{
				mover = null;
				starSpine = null;
				waitingForClothes = true;
				waitingForStartPosition = true;
				hasWarped = false;
				nickName = null;
				chatBubble = null;
				return;
			}
			
			// Tell AI controller not to use navigation target. Our start position message from other clients will be the controller
 			character.GetComponentInChildren<SimpleAiCharacterController>().mIsChatControl=true;
			
			// Tells the CharacterMovementAnimationsController that this is a chat character so it will only play walking/idling animations
			CharacterMovementAnimationsController cmac = character.GetComponentInChildren<CharacterMovementAnimationsController>();
			if(cmac != null)
			{
				cmac.isChatCharacter = true;
			}
			
			mover = character.GetComponentInChildren<StarCharacterMover>();
			starSpine = character.GetComponentInChildren<StarSpineComponent>();
			
			// Get Drop Shadows
			Transform dropShadowNode = character.transform.FindChild("CharacterDropShadow");
			if (dropShadowNode != null)
			{
				GameObject dropShadowGob = dropShadowNode.gameObject;
				dropShadowRenderer = dropShadowGob.GetComponentInChildren<Renderer>();
			}

			waitingForClothes = true;
			waitingForStartPosition = true;
		}

		/// <summary>
		/// Stores the position while clothes are pending, otherwise warps there at once.
		/// </summary>
		public void SetStartPosition(Vector3 startPos)
		{
			waitingForStartPosition = false;
			if(waitingForClothes)
			{
				this.startPos = startPos;
			}
			else
			{
				MoveToPoint(startPos, true);
			}
		}
		
		/// <summary>
		/// Dresses the spine and its first child. If this is the first outfit and a start position
		/// has already arrived, the stored position is applied now; in both cases clothes are no
		/// longer awaited.
		/// </summary>
		public void UpdateClothing(gtHashTable<StarPlayerInfo.Customization> customizations)
		{
			if(customizations == null || starSpine == null)
			{
				if(customizations == null)
				{
					StarChatManager.Instance.DebugAddToChatLog("Found null customizations for " + Name);
				}
				else if(starSpine == null)
				{
					StarChatManager.Instance.DebugAddToChatLog("Found null starSpine for " + Name);
				}
				return;
			}

			starSpine.UpdateCustomizations(customizations, true, true);
            starSpine.gameObject.transform.GetChild(0).GetComponent<StarSpineComponent>().UpdateCustomizations(customizations, true, true);

			if(waitingForClothes && !waitingForStartPosition)
			{
				MoveToPoint(startPos, true);
			}
			
			waitingForClothes = false;
		}

		/// <summary>
		/// The bubble shows the text only while the avatar is visible, but the chat log always
		/// receives the line.
		/// </summary>
		public void SetChatText(string chatText, bool isWhisper = false)
		{
			if(IsShown && chatBubble != null)
			{
				chatBubble.SetText(chatText, isWhisper);
			}
			
			StarChatManager.Instance.AddToChatLog(zenmetorID, name, chatText, false, isWhisper, Fame);
			if(ChatWrapper.Instance != null && ChatWrapper.Instance.IsShowingChatLog)
			{
				ChatWrapper.Instance.UpdateChatLogData();
			}
		}

		public StarCharacterMover Mover 
		{
			get
			{
				return mover;
			}
		}
		
		/// <summary>
		/// A warp teleports only on the first warp or while the avatar is hidden, then shows the
		/// avatar after a one-second delay. Other warps and plain moves show the avatar if needed
		/// and make it walk.
		/// </summary>
		public void MoveToPoint(Vector3 pos, bool warp=false)
		{
			if(mover == null)
			{
				return;
			}

			bool wasNotPreviouslyShown = false;
			if(warp && !IsShown)
			{
				wasNotPreviouslyShown = true; //only set the first time, so all other warps will work correctly.
			}

			if(warp)
			{
				if(!hasWarped || wasNotPreviouslyShown)
				{
					mover.PlaceCharacter(pos, true);
					
					if(ChatWrapper.Instance!=null && !delayingBeforeShow)
					{
						ChatWrapper.Instance.StartCoroutine(DelayShow());
					}
					hasWarped = true;
					return;
				}
			}

			if(!IsShown)
			{
				ShowCharacter(true);
			}
			mover.SetupMove(pos);
		}

        public bool IsMyChatBubble(ChatBubble bubble)
        {
            return chatBubble == bubble;
        }
		
		IEnumerator DelayShow()
		{
			delayingBeforeShow = true;
			yield return new WaitForSeconds(1f);
			ShowCharacter(true);
			delayingBeforeShow = false;
		}
		
		/// <summary>
		/// Removes the player-list data even when no avatar exists. The avatar and bubble are
		/// destroyed, and the fields are reset through SetCharacter(null).
		/// </summary>
		public void Clear()
		{
			StarChatManager.Instance.RemovePlayerDataForPlayerList(zenmetorID);
			if(character != null)
			{
				MonoBehaviour.DestroyImmediate(character);
				if(chatBubble != null)
				{
					MonoBehaviour.Destroy(chatBubble.gameObject);
				}
				
				SetCharacter(null);
			}
		}

		/// <summary>
		/// The coroutine runs on the wrapper singleton, because RemotePlayer is not a MonoBehaviour
		/// and cannot start coroutines itself.
		/// </summary>
		public void DoEmote(string animName)
		{
			if(starSpine == null)
			{
				return;
			}
			
			if(starSpine.HasAnimation(animName))
			{
				ChatWrapper.Instance.StartCoroutine(DelayPlayEmote(animName));
			}
		}

		IEnumerator DelayPlayEmote(string animName)
		{
			if(mover.IsMoving)
			{
				mover.StopMoving();
				yield return new WaitForSeconds(0.15f);
			}
			
			starSpine.PlayAnimation(animName, false, 0);
		}
		
		public void HandlePlayerInSameChatRoomButDifferentScene()
		{
			ShowCharacter(false);
		}
    }
	
	/// <summary>
	/// Sends first, with any whisper target in the header, then shows the filtered text in the
	/// local bubble and the log. A message counts toward analytics only when someone else is
	/// present.
	/// </summary>
	public void HandleChatInput(string message)
    {
		if(GetNumPlayersInChat() > 1)
		{
			totalMessagesSentByMe ++;
		}
		SendChatMessage(message);

		if(localPlayerChatBubbleObject == null)
		{
			localPlayerChatBubbleObject = Alloc_Bubble(true);
			if(localPlayerChatBubbleObject != null)
			{
				localPlayerChatBubble = localPlayerChatBubbleObject.GetComponentInChildren<ChatBubble>();
				if(!localPlayerChatBubble.IsSpawned())
				{
					localPlayerChatBubble.Init(localCharacter);
				}
			}
		}

		// Any message containing "bubblelog" turns on extra logging for the local bubble.
		bool isLogChat = message.Contains("bubblelog");
		
		if(localPlayerChatBubble != null)
		{
			if(isLogChat)
			{
				localPlayerChatBubble.EnableExtraLogging(true);
			}
			
			if(playerToWhisperTo != null && GetRemotePlayer(playerToWhisperTo.NickName) == null)
			{
				playerToWhisperTo = null;
				return;
			}
			
			message = GetFilteredMessage(message);
			StarSFXManager.TriggerSFX(sfxTriggerEvent.OnChatSent);
			localPlayerChatBubble.SetText(message, playerToWhisperTo == null ? false : true);
			StarChatManager.Instance.AddToChatLog(NetworkUserProxy.Instance.ZenmetorId, StarPlayerInfo.Instance.m_CharacterFirstName, message, false, playerToWhisperTo == null ? false : true, StarPlayerInfo.Instance.m_CurFame);

			if(chatLog != null && IsShowingChatLog)
			{
				UpdateChatLogData();
			}
		}
    }
	
	public void SelectChatInputField()
	{
		if(hudManagerView != null)
		{
			hudManagerView.SetInputFieldActive();
		}
	}
	
	
	/// <summary>
	/// Refreshes the log when it opens and blocks movement with the ChatLog flag while it is open.
	/// It does nothing before the local character is known.
	/// </summary>
	public void ShowChatLog(bool b)
	{
		if(localCharacter==null)
		{
			return;
		}
		
		if(chatLog != null && b)
		{
			UpdateChatLogData();
		}
		
		IsShowingChatLog = b;
		if(IsShowingChatLog)
		{
			PlayerCharacterController pcc = localCharacter.gameObject.GetComponent<PlayerCharacterController>();
			if(pcc!=null)
			{
				pcc.DisableMovement(BaseCharacterController.MovementDisableFlag.ChatLog);
			}
		}
		else
		{
			PlayerCharacterController pcc = localCharacter.gameObject.GetComponent<PlayerCharacterController>();
			if(pcc!=null)
			{
				pcc.EnableMovement(BaseCharacterController.MovementDisableFlag.ChatLog);
			}
		}
	}

    /// <summary>
    /// Keeps the reader's scroll place when new entries arrive. It counts entries from the start of
    /// the new data up to the first one the list already shows, and shifts the current top position
    /// by that count. If the local player's own entry comes first, it snaps to entry 0 instead.
    /// Example: with the top at 2.5 and 3 new entries ahead of the first known one, it snaps to
    /// 5.5; at 0.25 or below the position is left as SetData puts it.
    /// </summary>
    public void UpdateChatLogData()
    {
        if(chatLog != null)
        {
            ChatLogScrollItem.Data[] curData = StarChatManager.Instance.GetChatLogData();

			int dataIndex = 0;
			bool foundLocalPlayer = false;
			foreach(ChatLogScrollItem.Data individualChatItem in curData)
			{
				if(individualChatItem.zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
				{
					foundLocalPlayer = true;
					break;
				}
				
				int curIndex = chatLog.GetDataIndex(individualChatItem);
				if(curIndex > -1)
				{
					break;
				}
				
				++dataIndex;
			}
			
			float positionFloat = chatLog.CalculateCurrentCellEntryPositionAtTopScrollList();
			chatLog.SetData(curData, !IsShowingChatLog);
			
			if(positionFloat > 0.25f && !foundLocalPlayer)
			{
				chatLog.SnapToEntry(positionFloat + dataIndex);
			}
			
			if(foundLocalPlayer)
			{
				chatLog.SnapToEntry(0);
			}
		}
	}
	
	/// <summary>
	/// Only resuming is forwarded to StarChatManager.
	/// </summary>
	public void OnApplicationPause(bool isPaused)
	{
        if (!isPaused)
        {
            StarChatManager.Instance.HandleApplicationUnPause();
        }
	}
    
	/// <summary>
	/// Leaves the room as on destroy, then disconnects and calls Think once.
	/// </summary>
	public void OnApplicationQuit()
	{
		ExitChatRoom(true);
		zenmetor.Gluon.Gluon.Instance.Disconnect();
		zenmetor.Gluon.Gluon.Instance.Think();
	}

	public void DoDelayLogin()
	{
		StartCoroutine(DelayLogin());
	}

	/// <summary>
	/// Waits until StarChatManager reports the room name cleared, then tries the logon again.
	/// </summary>
	IEnumerator DelayLogin()
	{
		while(!StarChatManager.Instance.clearRoomName)
		{
			yield return null;
		}
		
		StarChatManager.Instance.TryGluonLogon();
	}

	public bool IsShowingRemoteCharacters()
	{
		return isShowingRemoteCharacters;
	}

	/// <summary>
	/// Global switch applied to every filled slot. While it is off, ShowCharacter(true) is refused,
	/// and that includes later delayed reveals.
	/// </summary>
	public void ShowRemoteCharacters(bool show)
	{
		isShowingRemoteCharacters = show;
		for(int i = 0; i < remotePlayer.Length; i++)
		{
			if(remotePlayer[i] != null)
			{
				remotePlayer[i].ShowCharacter(isShowingRemoteCharacters);
			}
		}
	} 


	public void UpdateChatPlayersList()
	{
		if(chatPlayersList != null)
		{	
			chatPlayersList.SetData(StarChatManager.Instance.GetChatPlayerData(), true);
		}
	}

    public void HandleCribUnlocked()
    {
        AttemptToStartChat();
    }

    /////MiniGames

    public void InitMiniGameUI(MiniGameManager.MiniGameID gameID)
    {
        // Only the WordDef game has a UI. Its prefab is made the last child of the HUD, which
        // draws it above its siblings, and its scale is reset to one.
        bool makeMiniUI = false;
        switch (gameID)
        {
            case MiniGameManager.MiniGameID.WordDef:
                if (hudManagerView.wordDefMiniGameUIPrefab != null)
                {
                    miniGameUI = GameObject.Instantiate(hudManagerView.wordDefMiniGameUIPrefab);
                    makeMiniUI = true;
                }
                break;
        }

        if (makeMiniUI)
        {
            miniGameUI.transform.SetParent(hudManagerView.gameObject.transform);
            miniGameUI.transform.SetAsLastSibling();
            miniGameUI.transform.localScale = Vector3.one;
        }

        if (miniGameManager != null && miniGameUI != null)
        {
            miniGameManager.SetMiniGameUIObject(miniGameUI);
        }
    }

    /// <summary>
    /// Registers the IDs in reverse list order, including the local player when listed; a missing
    /// manager is only logged.
    /// </summary>
    void AddPlayersToMiniGame(List<PlayerInfo> players)
    {
        if (players == null)
        {
            return;
        }

        StarChatManager.Instance.DebugAddToChatLog("Adding players to mini game");
        for (int i = players.Count - 1; i > -1; i--)
        {
            if (miniGameManager != null)
            {
                miniGameManager.AddPlayer(GetZenmetorIDFromNickName(players[i].nickName));
            }
            else
            {
                StarChatManager.Instance.DebugAddToChatLog("miniGameManager is null!");
            }
        }
    }

    void RemovePlayersFromMiniGame(List<zenmetor.Gluon.PlayerInfo> players)
    {
        if (players == null)
        {
            return;
        }

        for (int i = 0; i < players.Count; i++)
        {
            miniGameManager.RemovePlayer(GetZenmetorIDFromNickName(players[i].nickName));
        }
    }

    /// <summary>
    /// A separate member query that feeds only the mini-game and leaves the pending-request flag
    /// untouched.
    /// </summary>
    public void UpdateMiniGamePlayersList()
    {
        Gluon.Instance.GetChatRoomMembers(StarChatManager.Instance.roomName, null, OnGetChatMembersForGames, attempSpawnTimeDelay);
    }

    void OnGetChatMembersForGames(GetChatRoomMembersMessage msg)
    {
        AddPlayersToMiniGame(msg.response.players);
    }

    /// <summary>
    /// Sent to the whole room, but only the client acting as the mini-game server records it.
    /// </summary>
    public void SendMiniGameWordDef(string wordDefinition)
    {
        if (!StarChatManager.Instance.isConnectedToChatRoom)
            return;

        string commands = "[" + commandHeader + "," + commandSetWordDefinition + "," + wordDefinition + "]";
        SendChatMessage(string.Empty, commands);
    }

    public void SendMiniGameDefVote(string zenmetorIDToVoteFor)
    {
        if (!StarChatManager.Instance.isConnectedToChatRoom)
            return;

        string commands = "[" + commandHeader + "," + commandSetDefVote + "," + zenmetorIDToVoteFor + "]";
        SendChatMessage(string.Empty, commands);
    }
}
