/*
 * Runs one chat session on the Gluon service through a lazily created singleton: InitGluon
 * registers the log, disconnect, room-message and room-change callbacks, TryGluonLogon logs in,
 * and OnLoginDelegate may rename the player (finishing in OnChangedNickName) before joining
 * through the attached ChatWrapper. DoJoinChatRoom picks a managed room for public chat or an
 * explicit room otherwise, and the join callbacks record roomName and isConnectedToChatRoom. Room
 * events are passed on to the wrapper only while logged in, connected and in the current room. The
 * manager also keeps a capped newest-first chat log, a player list sorted by handle and a mute
 * set. Update pumps Gluon.Think, so something outside this class has to call it for Gluon to make
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using zenmetor.Gluon;

public class StarChatManager
{
    /// <summary>
    /// Passed to Gluon's InitGluon as the game identifier.
    /// </summary>
    private readonly string gameId = "YOUR_GAME_ID";
    /// <summary>
    /// Timeout in seconds for nickname changes and message sends.
    /// </summary>
    private readonly float timeoutInSeconds = 5.0f;
    /// <summary>
    /// Public so it can be set before InitGluon passes it on as the server endpoint.
    /// </summary>
    public string elbUrl = "http://chat.lb.prod.example:8015/edgeServer";
	
	/// <summary>
	/// Set true only by a successful OnLoginDelegate, and cleared by disconnects, StartGluonLogin
	/// and failed logins; room events and retries check it.
	/// </summary>
	public bool isLoginSuccess;
	/// <summary>
	/// Taken from the join response or HandleAlreadyInChatRoom, and used as the send target and by
	/// GetChatRoomName; OnLeaveRoom nulls it unless clearRoomName was false.
	/// </summary>
	public string roomName;

    private bool initializedGluon = false;
    public Text loginStatusText = null;
    
    private string localPlayerId = string.Empty;
    public string localPlayerName = string.Empty;

    /// <summary>
    /// Newest entry first, held at no more than kMaxChatLogSize entries by AddToChatLog.
    /// </summary>
    private LinkedList<ChatLogScrollItem.Data> chatLogData = new LinkedList<ChatLogScrollItem.Data>();
    private List<ChatPlayerScrollItem.Data> chatPlayerData = new List<ChatPlayerScrollItem.Data>();
    private HashSet<string> muteList = new HashSet<string>();
    private static readonly int kMaxChatLogSize = 50;

    public ChatWrapper myChatWrapper = null;

    public bool isConnectedToChatRoom = false;
    public bool justUsedQuickChatToEnterChatRoom = false;
    public bool justEnteredOwnRoomFromCribVisit = false;
    
    public string RemoteCribChatHostID { get; set; }
    public bool IsEnteringNewCribRoomInSameChatRoom { get; set; }
    /// <summary>
    /// -1 means no crib room is pending; IsLeavingSceneButNotLeavingChat treats any other value as
    /// staying in chat.
    /// </summary>
    private int newCribRoomID = -1;
    public int CurrentCribRoomID { get; set; }
    public int NewCribRoomID { get { return newCribRoomID; } set { newCribRoomID = value; } }

    /// <summary>
    /// One-shot: OnLeaveRoom sets it back to true after each successful leave, so a false value
    /// keeps roomName for the next leave only.
    /// </summary>
    public bool clearRoomName = true;

    /// <summary>
    /// Read by OnLoginDelegate and OnChangedNickName to skip the room join, and reset by them after
    /// each login attempt finishes.
    /// </summary>
    private bool loginWithoutJoiningChatRoom = false;

    private static StarChatManager _instance = null;
    /// <summary>
    /// Builds the manager on first access; after Clear, the next access builds a fresh one with
    /// default state.
    /// </summary>
    public static StarChatManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StarChatManager();
            }

            return _instance;
        }
    }

    public static bool Exists() 
    { 
        return _instance != null;
    }
	
	/// <summary>
	/// Leaves with (true, false, false): clears the log, players and mutes, does not rejoin, and
	/// sends the leave request only if connected.
	/// </summary>
	public static void Clear()
    {
        if (_instance != null)
        {
            _instance.LeaveChatRoom(true, false, false);
        }
		
		_instance = null;
	}

    /// <summary>
    /// For example, "crib" and "77" give "crib_77"; SortAndUpdateChatPlayersList finds the host by
    /// looking for the id inside roomName.
    /// </summary>
    public string GetCribChatRoomName(string privateCribRoomName, string zenmetorID)
    {
        return privateCribRoomName + "_" + zenmetorID;
    }

    public string GetPublicChatRoomName(string baseName)
    {
        return baseName;
    }

    void DebugShowErrorAlert(string msg)
    {
    }
	
	/// <summary>
	/// Initializes Gluon once, then logs in only if not already logged in. The flag makes the login
	/// callbacks skip the room join, and a failed login here is not retried.
	/// </summary>
	public void LoginToGluonWithoutJoiningChat()
    {
        if (!initializedGluon)
        {
            InitGluon();
        }

        if (!isLoginSuccess)
        {
            loginWithoutJoiningChatRoom = true;
            TryGluonLogon();
        }
    }
    
    public bool IsGluonInitialized()
    {
        return initializedGluon;
    }

    public void InitGluon()
    {
        // Registers log and disconnect handlers; the endpoint comes from the singleton's elbUrl.
        Gluon.Instance.InitGluon(gameId, null, MyOnLogMessageDelegate, MyOnDisconnectedDelegateWithDescription, null, Instance.elbUrl, "APP_STORE", false, false);
        Gluon.Instance.AddReceiveRoomMessageCallback(Instance.OnReceiveRoomMessageNotification);
        Gluon.Instance.AddRoomChangeCallback(OnRoomChangeNotification);
        
        initializedGluon = true;
    }

    /// <summary>
    /// Clears the login flag and starts a new logon at once; isConnectedToChatRoom is left as it
    /// was.
    /// </summary>
    public void MyOnDisconnectedDelegateWithDescription(DisconnectReason reason, string description)
    {
        DebugAddToChatLog("Disconnected from Gluon!");
        isLoginSuccess = false;
        TryGluonLogon();
    }

    /// <summary>
    /// Only error-level log lines are forwarded.
    /// </summary>
    public void MyOnLogMessageDelegate(string messageText, LogLevel logLevel, int systemId)
    {
        if (logLevel == LogLevel.LOG_LEVEL_ERROR)
        {
            DebugAddToChatLog("MyOnLogMessageDelegate called: " + messageText + " loglevel = " + logLevel.ToString());
        }
    }

    // rooms are dynamically created and the player automatically joins by calling join room on behalf of the player
    // Other players get notified by the OnRoomChange notification
    public void OnRoomChangeNotification(RoomChangeNotification notification)
    {
        if (notification == null || notification.players == null)
            return;

        // Drops events unless logged in, connected, for the room we are in, and with a wrapper to
        // receive them.
        if (!isLoginSuccess || !isConnectedToChatRoom || notification.roomName != roomName || myChatWrapper == null)
        {
            return;
        }

        if (notification.eventName == "JOIN_ROOM")
        {
            // Don't show our own player join
            if (notification.players.Count == 1 && notification.players[0].nickName.Contains(NetworkUserProxy.Instance.ZenmetorId))
            {
                return;
            }

            // Notify list of newly joined players
            foreach (var player in notification.players)
            {
                DebugAddToChatLog("Player " + player.nickName + " is trying to join chat");
            }

            // Only logs the overlap; the players are still added below.
            if (myChatWrapper.IsWaitingForGluonGetPlayersToRespond())
            {
                DebugAddToChatLog("StarChatManager.OnRoomChangeNotification: player(s) joining while getting chat room players from gluon");
            }

            myChatWrapper.AddPlayers(notification.players, true);
        }
        else if (notification.eventName == "LEAVE_ROOM")
        {
            foreach (var player in notification.players)
            {
                DebugAddToChatLog("Player " + player.nickName + " is ready to leave chat");
            }

            if (myChatWrapper.IsWaitingForGluonGetPlayersToRespond())
            {
                DebugAddToChatLog("StarChatManager.OnRoomChangeNotification: player(s) leaving while getting chat room players from gluon");
            }

            myChatWrapper.RemovePlayers(notification.players);
        }
    }
    
    /// <summary>
    /// Resets the login flag and status text before logging in again.
    /// </summary>
    public void StartGluonLogin()
    {
        Safe.SetText(loginStatusText, "Start login");
        isLoginSuccess = false;
        TryGluonLogon();
    }
    
    /* gluon functions */
    public void TryGluonLogon()
    {
        localPlayerId = NetworkUserProxy.Instance.ClientLoginId;
        // For example, first name "Rook" and id "77" give "Rook;77"; OnLoginDelegate renames to
        // this if Gluon's nickname differs.
        localPlayerName = StarGameManager.Instance.m_Player.m_CharacterFirstName + ";" + NetworkUserProxy.Instance.ZenmetorId; // this is stored in player name so we can show on chat list
        LoginState state = Gluon.Instance.LogInToGluon(localPlayerId, new Gluon.OnLoginDelegate(Instance.OnLoginDelegate));
        // On ALREADY_LOGGED_IN the success path runs directly instead of waiting for a callback.
        if (state == LoginState.ALREADY_LOGGED_IN)
        {
            OnLoginDelegate(true);
        }
    }

    /// <summary>
    /// Reuses the localPlayerId from the last successful login. If Gluon is already logged in it
    /// goes straight to the join and skips the nickname check; otherwise OnLoginDelegate handles
    /// the result.
    /// </summary>
    public void HandleApplicationUnPause()
    {
        LoginState state = Gluon.Instance.LogInToGluon(localPlayerId, new Gluon.OnLoginDelegate(Instance.OnLoginDelegate));
        if (state == LoginState.ALREADY_LOGGED_IN)
        {
            LoginToChatRoom();
        }
    }

    private void LoginToChatRoom()
    {
        JoinChatRoom();
    }

    private bool tryJoinRoomOnLeaveSuccess;
    /// <summary>
    /// The leave request goes out only when connected or forced, but the local log, players and
    /// mutes are cleared at once either way, before the leave result is known.
    /// </summary>
    public void LeaveChatRoom(bool clearChatLog = true, bool rejoinAfterLeave = false, bool force = false)
    {
        if (isConnectedToChatRoom || force == true)
        {
            // Read by OnLoginDelegate's counterpart OnLeaveRoom; it is overwritten only when a
            // request is actually sent.
            tryJoinRoomOnLeaveSuccess = rejoinAfterLeave;
            // Gives the leave request a 20-second timeout.
            Gluon.Instance.LeaveRoom(GetChatRoomName(), OnLeaveRoom, 20f);
        }
        if (clearChatLog)
        {
            ClearChatLog();
            ClearPlayerData();
            muteList.Clear();
        }
    }

    private void OnLoginDelegate(bool success)
    {
        if (success == true)
        {
            if (loginStatusText != null)
			{
				loginStatusText.text = "Logged in";
			}

            localPlayerId = Gluon.Instance.playerInfo.playerId; // always set the playerId to the main LoginId that gluon connected with, client code might send a mix of gluon and client loginId as localPlayerId and that causes AlreadyLoggedIn errors

            isLoginSuccess = true;
            // On a nickname mismatch the join is deferred to OnChangedNickName. Returning here
            // keeps loginWithoutJoiningChatRoom set so that callback can read it.
            if (Gluon.Instance.playerInfo.nickName != localPlayerName)
            {
                if (loginStatusText != null)
				{
					loginStatusText.text = "Logged in changin nick ";
				}

                Gluon.Instance.ChangeNickName(Gluon.Instance.playerInfo.nickName, localPlayerName, Instance.OnChangedNickName, timeoutInSeconds);
                
                return;
            }

            if (!loginWithoutJoiningChatRoom)
            {
                LoginToChatRoom();
            }
            // Reset so the next login joins normally.
            loginWithoutJoiningChatRoom = false;
        }
        else
        {
            DebugAddToChatLog("OnLoginDelegate: login failed. Error info: " + Gluon.Instance.loginError + ": " + Gluon.Instance.loginErrorDescription);
            if (loginStatusText != null)
            {
                loginStatusText.text = Gluon.Instance.loginError.ToString() + ": " + Gluon.Instance.loginErrorDescription;
            }

            isLoginSuccess = false;

            // A login-only request stops after one failure; any other login retries at once by
            // calling TryGluonLogon again.
            if (loginWithoutJoiningChatRoom)
            {
                loginWithoutJoiningChatRoom = false;
                return;
            }

            TryGluonLogon();
        }
    }

    // callback from gluon
    private void OnChangedNickName(bool success, List<string> suggestedNames)
    {
        if (!success)
        {
            if (loginStatusText != null)
            {
                loginStatusText.text = "Cant change nickname!!";
            }
            DebugShowErrorAlert("Gluon: set nick name falied: " + Gluon.Instance.playerInfo.nickName);
        }
        else
        {
            if (loginStatusText != null)
            {
                loginStatusText.text = "nic changed to!!" + Gluon.Instance.playerInfo.nickName;
            }
            localPlayerName = Gluon.Instance.playerInfo.nickName;
        }

        if (!loginWithoutJoiningChatRoom)
        {
            LoginToChatRoom();
        }
        loginWithoutJoiningChatRoom = false;
    }

    private void OnReceiveRoomMessageNotification(object message)
    {
        // The cast throws InvalidCastException if Gluon passes any other type.
        ReceiveRoomMessageNotification mssg = (ReceiveRoomMessageNotification)message;

        // don't display own message
        if (mssg.fromPlayerInfo.playerId != localPlayerId && myChatWrapper != null)
        {
            myChatWrapper.GotMessageFromRemotePlayer(mssg);
        }
    }
    
    /// <summary>
    /// A managed (public) join. On failure it calls JoinGlobalRoom again for as long as the login
    /// flag holds.
    /// </summary>
    private void OnJoinManagedRoom(JoinManagedRoomMessage joinManagedRoomMessage)
    {
        JoinManagedRoomResponse response = joinManagedRoomMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (loginStatusText != null)
            {
                loginStatusText.text = "Joined Public room " + response.roomName;
            }
			
			// The room name comes from the response, not from the base name that was requested.
			roomName = response.roomName;
            isConnectedToChatRoom = true;

            if (myChatWrapper != null)
            {
                myChatWrapper.OnJoinedChatRoom();
            }
        }
        else
        {
            isConnectedToChatRoom = false;
            DebugAddToChatLog("OnJoinManagedRoom: " + StarGameManager.Instance.m_Player.m_CharacterFirstName + " failed to join chat Room");

            if (isLoginSuccess)
            {
                JoinGlobalRoom();
            }
        }
    }

    /// <summary>
    /// An explicit (private) join. When visiting another player's room, a failure shows a dialog;
    /// otherwise it rejoins through the wrapper while logged in.
    /// </summary>
    private void OnJoinRoom(JoinRoomMessage joinManagedRoomMessage)
    {
        JoinRoomResponse response = joinManagedRoomMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            if (loginStatusText != null)
            {
                loginStatusText.text = "Joined Party room " + response.roomName;
            }

            roomName = response.roomName;
            isConnectedToChatRoom = true;

            if (myChatWrapper != null)
            {
                myChatWrapper.OnJoinedChatRoom();
            }
        }
        else
        {
            isConnectedToChatRoom = false;
            DebugAddToChatLog("OnJoinRoom: " + StarGameManager.Instance.m_Player.m_CharacterFirstName + " failed to join chat Room");

            if (ChatWrapper.Instance != null && ChatWrapper.Instance.IsVisitingRemotePlayerChatRoom())
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog("Chat Room", "Couldn't join the chat room. The chat room may be full, or you might not be connected to the internet.", "Okay", OkayButtonClicked, null, null, -1, -1);
            }
            else if (isLoginSuccess)
            {
                JoinChatRoom();
            }
        }
    }

    /// <summary>
    /// The dialog data argument is ignored; the wrapper is told to leave the room.
    /// </summary>
    private void OkayButtonClicked(object data)
    {
        if (ChatWrapper.Instance != null)
        {
            ChatWrapper.Instance.ForcedToExitRoom();
        }
    }

    /// <summary>
    /// The join runs as a coroutine on the wrapper, so without a wrapper nothing happens.
    /// </summary>
    public void JoinChatRoom()
    {
        if (myChatWrapper == null)
        {
            return;
        }

        myChatWrapper.StartCoroutine(myChatWrapper.JoinChatRoom());
    }

    /// <summary>
    /// Marks the manager as connected without sending any join request, then refreshes the
    /// wrapper's remote player list.
    /// </summary>
    public void HandleAlreadyInChatRoom(string chatRoomName)
    {
        roomName = chatRoomName;
        isConnectedToChatRoom = true;
        
        if (myChatWrapper != null)
        {
            myChatWrapper.UpdateRemotePlayersList();
        }

    }

    /// <summary>
    /// Needs a non-null myChatWrapper. Clearing the connected flag first makes room events be
    /// dropped until a join callback succeeds.
    /// </summary>
    public void DoJoinChatRoom()
    {
        isConnectedToChatRoom = false;
        if (myChatWrapper.GetChatType() == EChatType.Public)
        {
            JoinGlobalRoom();
        }
        else
        {
            JoinPrivateRoom();
        }
    }

    private void JoinGlobalRoom()
    {           
        if (myChatWrapper != null)
        {
            // join master board to start (explicit joins are not allowed to public rooms, can cause crashes with gluon in their join room)
            Gluon.Instance.JoinManagedRoom(localPlayerId, myChatWrapper.GetBaseRoomName(), Instance.OnJoinManagedRoom);
        }
    }

    /// <summary>
    /// GetChatRoomName returns roomName in every branch, so roomName must already hold the private
    /// room's name.
    /// </summary>
    public void JoinPrivateRoom()
    {
        Gluon.Instance.JoinRoom(GetChatRoomName(), Instance.OnJoinRoom);
    }

    private void OnLeaveRoom(LeaveRoomMessage leaveRoomMessage)
    {
        LeaveRoomResponse response = leaveRoomMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
            // Nothing changes locally until the server confirms the leave.
            isConnectedToChatRoom = false;
            if (clearRoomName == true)
                roomName = null;
            
            clearRoomName = true;

            // Set by LeaveChatRoom's rejoinAfterLeave, and consumed once here.
            if (tryJoinRoomOnLeaveSuccess == true)
            {
                JoinChatRoom();
                tryJoinRoomOnLeaveSuccess = false;
            }
        }
        else
        {
            // On failure the connected flag, roomName and rejoin flag stay as they were.
            string chatString = "Gluon: Leave room failed: " + response.errorType;
            DebugShowErrorAlert(chatString);
        }
    }

    /// <summary>
    /// Nothing in this class calls Update; its owner drives Gluon.Think through it.
    /// </summary>
    public void Update()
    {
        // call stuff at app frame rate instead of time for now to avoid unpredictable freezing of message request not sent
        Gluon.Instance.Think();
    }

    private void OnSendMessage(SendRoomMessageMessage sendRoomMessageMessage)
    {
        SendRoomMessageResponse response = sendRoomMessageMessage.response;
        if (response.status == ResponseStatus.SUCCESS)
        {
        }
        else if (response.errorType == ErrorType.NOT_LOGGED_IN)
        {
            DebugAddToChatLog("OnSendMessage: ErrorType.NOT_LOGGED_IN");
            // If Gluon still counts us as logged in, TryGluonLogon gets ALREADY_LOGGED_IN and
            // rejoins through OnLoginDelegate.
            TryGluonLogon();
        }
        else if (response.errorType == ErrorType.PLAYER_MUTED)
        {
            DebugAddToChatLog("OnSendMessage: ErrorType.PLAYER_MUTED");
            Safe.SetText(loginStatusText, "Error: Player muted");
        }
        else if (response.errorType == ErrorType.PLAYER_NOT_JOINED_ROOM)
        {
            DebugAddToChatLog("OnSendMessage: ErrorType.PLAYER_NOT_JOINED_ROOM");
            Safe.SetText(loginStatusText, "Error: Not joined room");

            // rejoin room so we are allowed to send messages again
            if (isLoginSuccess)
            {
                // Through TryGluonLogon, the success path runs LoginToChatRoom and joins again,
                // unless a login-only request is pending.
                TryGluonLogon();
            }
        }
        else
        {
            DebugAddToChatLog("ERROR: OnSendMessage: " + response.errorType.ToString());
        }
    }

    public void SendMessage(string message)
    {
        // Only the empty string is skipped; a null message still goes on.
        if (message == string.Empty)
        {
            return;
        }

        // create the message
        string msg = message;

        // A chat-banned player gets a dialog showing their login id, and nothing is sent.
        if (StarGameManager.Instance.chatBan)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, 
                                          "We were unable to send your message..\n Please contact support for more information \n User ID: " + NetworkUserProxy.Instance.ClientLoginId, 
                                          "Okay", null, null);
            return;
        }

        // put in the room to deliver to
        Gluon.Instance.SendRoomMessage(roomName, msg, OnSendMessage, timeoutInSeconds);
    }

    /// <summary>
    /// Every branch returns roomName; the chat type only chooses which helper returns it.
    /// </summary>
    public string GetChatRoomName()
    {
        if (myChatWrapper == null)
        {
            return roomName;
        }

        if (myChatWrapper.GetChatType() == EChatType.Public)
        {
            return GetGlobalChatGroupName();
        }

        return GetPrivateChatGroupName();
    }

    private string GetGlobalChatGroupName()
    {
        return roomName;
    }

    private string GetPrivateChatGroupName()
    {
        return roomName;
    }

    /// <summary>
    /// Appends without checking for duplicates, then sorts again and refreshes the wrapper.
    /// </summary>
    public void AddPlayerDataForPlayerList(string zenmetorID, string name, float fame)
    {
        ChatPlayerScrollItem.Data data = new ChatPlayerScrollItem.Data(zenmetorID, name, fame);
        chatPlayerData.Add(data);

        SortAndUpdateChatPlayersList();
    }

    private void SortAndUpdateChatPlayersList()
    {
        // With zero or one entry no sort is done, but the wrapper is still refreshed.
        if (chatPlayerData.Count > 1)
        {
            // Orders by chatHandle with the default culture-sensitive string.Compare; a null
            // handle sorts first.
            chatPlayerData.Sort(CompareChatPlayerScrollItemData);
            
            // When visiting crib, set remote crib player at top of player list
            // When on own crib, set local player at top of player list
            if (myChatWrapper != null
                && (myChatWrapper.IsChatRoomAdmin() || myChatWrapper.IsVisitingRemotePlayerChatRoom()))
            {
                foreach (ChatPlayerScrollItem.Data item in chatPlayerData)
                {
                    // Needs a non-null roomName. The first sorted entry whose id appears inside
                    // roomName moves to the top; for example, room "crib_77" lifts id "77".
                    if (roomName.Contains(item.zenmetorID))
                    {
                        // The break leaves the loop before the enumerator sees the changed list.
                        chatPlayerData.Remove(item);
                        chatPlayerData.Insert(0, item);
                        break;
                    }
                }
            }
        }
        
        if (myChatWrapper != null)
        {
            myChatWrapper.UpdateChatPlayersList();
        }
    }

    /// <summary>
    /// Changes only the first entry with that id whose handle differs, then sorts again because the
    /// order depends on the handle.
    /// </summary>
    public void UpdatePlayerDataForPlayerList(string zenmetorID, string name)
    {
        foreach (ChatPlayerScrollItem.Data data in chatPlayerData)
        {
            if (data.zenmetorID == zenmetorID && data.chatHandle != name)
            {
                data.chatHandle = name;

                SortAndUpdateChatPlayersList();
                break;
            }
        }
    }
    
    /// <summary>
    /// The generic constraint lets this bind as a Comparison of ChatPlayerScrollItem.Data for
    /// List.Sort.
    /// </summary>
    private static int CompareChatPlayerScrollItemData<T>(T a, T b) where T : ChatPlayerScrollItem.Data
    {
        return string.Compare(a.chatHandle, b.chatHandle);
    }

    /// <summary>
    /// Removes the first match only; removing keeps the sort order, so only a refresh follows.
    /// </summary>
    public void RemovePlayerDataForPlayerList(string zenmetorID)
    {
        foreach (ChatPlayerScrollItem.Data data in chatPlayerData)
        {
            if (data.zenmetorID == zenmetorID)
            {
                chatPlayerData.Remove(data);

                if (myChatWrapper != null)
                {
                    myChatWrapper.UpdateChatPlayersList();
                }
                break;
            }
        }
    }

    public ChatPlayerScrollItem.Data[] GetChatPlayerData()
    {
        return chatPlayerData.ToArray();
    }

    public void ClearPlayerData()
    {
        chatPlayerData.Clear();
    }

    public void DebugAddToChatLog(string debugText)
    {
    }

    /// <summary>
    /// When the log holds 50 entries, the oldest (last) one is dropped before the new one goes to
    /// the front, so the count never goes above kMaxChatLogSize.
    /// </summary>
    public void AddToChatLog(string zenmetorID, string name, string chatText, bool isStatus, bool isWhisper, float fame, bool isDebug = false)
    {
        ChatLogScrollItem.Data data = new ChatLogScrollItem.Data(zenmetorID, name, chatText, isStatus, isWhisper, fame, isDebug);

        if (chatLogData.Count == kMaxChatLogSize)
        {
            chatLogData.RemoveLast();
        }

        chatLogData.AddFirst(data);
    }

    public void ClearChatLog()
    {
        chatLogData.Clear();
    }

    /// <summary>
    /// Returns a snapshot array, newest first; later changes to the log do not touch it.
    /// </summary>
    public ChatLogScrollItem.Data[] GetChatLogData()
    {
        ChatLogScrollItem.Data[] chatLog = new ChatLogScrollItem.Data[chatLogData.Count];
        chatLogData.CopyTo(chatLog, 0);

        return chatLog;
    }

    /// <summary>
    /// Muting an id twice leaves the set unchanged, but the analytics event fires again with the
    /// same count.
    /// </summary>
    public void MutePlayer(string zenmetorID, bool mute)
    {
        if (mute)
        {
            muteList.Add(zenmetorID);
            StarAnalyticsEvents.PlayerMutedEvent(zenmetorID, muteList.Count);
        }
        else
        {
            muteList.Remove(zenmetorID);
        }
    }

    public bool IsMuted(string zenmetorID)
    {
        return muteList.Contains(zenmetorID);
    }

    public int MuteListCount()
    {
        if (muteList == null)
        {
            return 0;
        }

        return muteList.Count;
    }

    /// <summary>
    /// Chat is hidden if the player is muted here or blocked in the player info.
    /// </summary>
    public bool ShouldShowChatForPlayer(string zenmetorID)
    {
        if (IsMuted(zenmetorID) || StarPlayerInfo.Instance.IsBlockedPlayerId(zenmetorID))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True when the next scene differs from the current one and its name contains the public or
    /// crib room name (for example, next scene "Lobby_2" with public room "Lobby"), or when a crib
    /// room id is pending.
    /// </summary>
    public bool IsLeavingSceneButNotLeavingChat()
    {
        if (myChatWrapper != null && string.IsNullOrEmpty(TransitionSceneLoader.GetSceneToLoad()) == false && TransitionSceneLoader.GetSceneToLoad() != Application.loadedLevelName)
        {
            if ((string.IsNullOrEmpty(myChatWrapper.publicChatRoomName) == false && TransitionSceneLoader.GetSceneToLoad().Contains(myChatWrapper.publicChatRoomName)) 
                || (string.IsNullOrEmpty(myChatWrapper.privateCribRoomName) == false && TransitionSceneLoader.GetSceneToLoad().Contains(myChatWrapper.privateCribRoomName)))
            {
                return true;
            }
        }

        if (NewCribRoomID != -1)
        {
            return true;
        }

        return false;
    }
}
