// Stands in for the core of the Gluon client SDK (class Gluon), a sign-in and real-time chat client
// that is not rebuilt here. It talks to ChatService, the chat service in this process: nothing leaves
// the machine and nothing connects to the addresses in Config.cs. LogInToGluon signs the game's own
// player in under its login id; the room calls (join, managed join, leave, say, members, joined rooms)
// are answered from what the service keeps. Answers and the service's pushes (room messages, room
// changes) are delivered from Think(), as the SDK's were.
using System;
using System.Collections.Generic;

namespace zenmetor.Gluon
{
	public abstract class Gluon
	{
		public delegate void OnLoginDelegate(bool success);
		public delegate void OnLogMessageDelegate(string messageText, LogLevel logLevel, int systemId);
		public delegate void OnDisconnectedDelegate(DisconnectReason reason, string description);
		public delegate void OnChangeNickNameDelegate(bool success, List<string> suggestedNames);

		private static readonly GluonFactory factory = new DefaultGluonFactory();

		public static Gluon Instance
		{
			get
			{
				return factory.Gluon;
			}
		}

		public PlayerInfo playerInfo = new PlayerInfo();
		public string loginId;
		public string zenmetorId;
		public string session;
		public string gameId;
		public string store;
		public PlatformType platform = PlatformType.UNKNOWN;
		public LoginType loginType = LoginType.NONE;
		public string lastLoginType = string.Empty;
		/// <summary>
		/// Starts at NO_ERROR (not the enum's zero value), so the flows can tell that nothing failed yet.
		/// </summary>
		public ErrorType loginError = ErrorType.NO_ERROR;
		public string loginErrorDescription = string.Empty;
		public string facebookId;
		public string facebookName;
		public string gameCenterId;
		public string emailAddress;
		public FacebookWrapper facebookWrapper;

		/// <summary>
		/// Keeps the game's settings and its log delegate. onDisconnected and onConnected are never
		/// called: the service is in this process, so the connection is never lost. The last two
		/// options are ignored.
		/// </summary>
		public void InitGluon(string gameId, FacebookWrapper facebookWrapper, OnLogMessageDelegate onLogMessage, OnDisconnectedDelegate onDisconnected, Action<bool> onConnected, string edgeDistributorUri, string store, bool secure, bool debug)
		{
			this.gameId = gameId;
			this.facebookWrapper = facebookWrapper;
			this.store = store;
			GluonClient.Instance.onLogMessage = onLogMessage;
			GluonClient.Instance.LogMessage("[Gluon] Initialized on the chat service in this process.", LogLevel.LOG_LEVEL_INFO);
		}

		private bool signedIn;
		private readonly List<Action<object>> roomMessageCallbacks = new List<Action<object>>();
		private readonly List<Action<RoomChangeNotification>> roomChangeCallbacks = new List<Action<RoomChangeNotification>>();

		/// <summary>
		/// Signs the player in under loginId: ALREADY_LOGGED_IN when it is signed in under that id (no
		/// callback), else LOGIN_IN_PROGRESS and onLogin at the next Think (false, with loginError,
		/// for an empty id).
		/// </summary>
		public LoginState LogInToGluon(string loginId, OnLoginDelegate onLogin)
		{
			if (signedIn && !string.IsNullOrEmpty(loginId) && loginId == playerInfo.playerId)
			{
				return LoginState.ALREADY_LOGGED_IN;
			}
			GluonClient.Instance.Post(delegate
			{
				bool success = !string.IsNullOrEmpty(loginId);
				if (success)
				{
					if (signedIn && playerInfo.playerId != loginId)
					{
						ChatService.Instance.SignOut(playerInfo.playerId);
					}
					playerInfo = ChatService.Instance.SignIn(loginId, this);
					this.loginId = loginId;
					signedIn = true;
					loginError = ErrorType.NO_ERROR;
					loginErrorDescription = string.Empty;
				}
				else
				{
					loginError = ErrorType.INVALID_PLAYERID;
					loginErrorDescription = "No login id to sign in with.";
				}
				if (onLogin != null)
				{
					onLogin(success);
				}
			});
			return LoginState.LOGIN_IN_PROGRESS;
		}

		/// <summary>
		/// Renames the signed in player; fails when not signed in or the new name is empty.
		/// </summary>
		public void ChangeNickName(string currentNickName, string newNickName, OnChangeNickNameDelegate onChanged, float timeout)
		{
			bool success = signedIn && !string.IsNullOrEmpty(newNickName);
			if (success)
			{
				ChatService.Instance.SetNickName(playerInfo.playerId, newNickName);
				playerInfo.nickName = newNickName;
			}
			GluonClient.Instance.Post(delegate
			{
				if (onChanged != null)
				{
					onChanged(success, new List<string>());
				}
			});
		}

		public void AddReceiveRoomMessageCallback(Action<object> onReceiveRoomMessage)
		{
			roomMessageCallbacks.Add(onReceiveRoomMessage);
		}

		public void AddRoomChangeCallback(Action<RoomChangeNotification> onRoomChange)
		{
			roomChangeCallbacks.Add(onRoomChange);
		}

		/// <summary>
		/// A push from the service, handed to the callbacks at the next Think.
		/// </summary>
		internal void Deliver(ReceiveRoomMessageNotification notification)
		{
			GluonClient.Instance.Post(delegate
			{
				foreach (Action<object> callback in roomMessageCallbacks.ToArray())
				{
					callback(notification);
				}
			});
		}

		internal void Deliver(RoomChangeNotification notification)
		{
			GluonClient.Instance.Post(delegate
			{
				foreach (Action<RoomChangeNotification> callback in roomChangeCallbacks.ToArray())
				{
					callback(notification);
				}
			});
		}

		/// <summary>
		/// The answer of a room call: failed NOT_LOGGED_IN when not signed in, failed with the
		/// service's error, or made by fill.
		/// </summary>
		private void AnswerRoomCall<T>(Action<T> callback, T message, Func<ErrorType> call, Action fill = null) where T : GluonMessage
		{
			ErrorType error = signedIn ? call() : ErrorType.NOT_LOGGED_IN;
			if (error == ErrorType.NOT_LOGGED_IN)
			{
				GluonClient.NotLoggedIn(message);
			}
			else if (error != ErrorType.NO_ERROR)
			{
				message.Fail(error, error.ToString());
			}
			else if (fill != null)
			{
				fill();
			}
			GluonClient.Instance.Answer(callback, message);
		}

		public void JoinRoom(string roomName, Action<JoinRoomMessage> callback)
		{
			JoinRoomMessage message = new JoinRoomMessage();
			AnswerRoomCall(callback, message, () => ChatService.Instance.Join(roomName, playerInfo.playerId), () => message.response.roomName = roomName);
		}

		/// <summary>
		/// Joins the service's room of that base name that has a place.
		/// </summary>
		public void JoinManagedRoom(string playerId, string baseRoomName, Action<JoinManagedRoomMessage> callback)
		{
			JoinManagedRoomMessage message = new JoinManagedRoomMessage();
			string roomName = ChatService.Instance.ManagedRoomName(baseRoomName, playerInfo.playerId);
			AnswerRoomCall(callback, message, () => ChatService.Instance.Join(roomName, playerInfo.playerId), () => message.response.roomName = roomName);
		}

		public void LeaveRoom(string roomName, Action<LeaveRoomMessage> callback, float timeout)
		{
			AnswerRoomCall(callback, new LeaveRoomMessage(), () => ChatService.Instance.Leave(roomName, playerInfo.playerId));
		}

		public void SendRoomMessage(string roomName, string message, Action<SendRoomMessageMessage> callback, float timeout)
		{
			AnswerRoomCall(callback, new SendRoomMessageMessage(), () => ChatService.Instance.Say(roomName, playerInfo.playerId, message));
		}

		/// <summary>
		/// The room's members, newest first (empty for a room nobody is in); a failed answer carries
		/// no member list (players is null).
		/// </summary>
		public void GetChatRoomMembers(string roomName, string filter, Action<GetChatRoomMembersMessage> callback, float timeout)
		{
			GetChatRoomMembersMessage message = new GetChatRoomMembersMessage();
			AnswerRoomCall(callback, message, () => ErrorType.NO_ERROR, () => message.response.players = ChatService.Instance.Members(roomName ?? string.Empty));
		}

		public void GetJoinedRooms(Action<GetJoinedRoomsMessage> callback, float timeout)
		{
			GetJoinedRoomsMessage message = new GetJoinedRoomsMessage();
			AnswerRoomCall(callback, message, () => ErrorType.NO_ERROR, () => message.response.rooms = ChatService.Instance.JoinedRooms(playerInfo.playerId));
		}

		/// <summary>
		/// Signs out: the player leaves its rooms.
		/// </summary>
		public void Disconnect()
		{
			if (signedIn)
			{
				ChatService.Instance.SignOut(playerInfo.playerId);
				signedIn = false;
			}
		}

		/// <summary>
		/// Delivers the answers of the calls made before this Think.
		/// </summary>
		public void Think()
		{
			GluonClient.Instance.Think();
		}
	}
}
