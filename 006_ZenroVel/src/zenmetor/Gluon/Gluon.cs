// Stands in for the core of the Gluon client SDK (class Gluon), a sign-in and real-time chat service
// that is not rebuilt here. Nothing leaves the machine and nothing connects: the player is never
// signed in, a login answers that it failed, and every room call answers that it failed, with no
// members and no rooms. The answers are delivered from Think(), as the SDK's were.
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
		/// called: no connection is ever made. The last two options are ignored.
		/// </summary>
		public void InitGluon(string gameId, FacebookWrapper facebookWrapper, OnLogMessageDelegate onLogMessage, OnDisconnectedDelegate onDisconnected, Action<bool> onConnected, string edgeDistributorUri, string store, bool secure, bool debug)
		{
			this.gameId = gameId;
			this.facebookWrapper = facebookWrapper;
			this.store = store;
			GluonClient.Instance.onLogMessage = onLogMessage;
			GluonClient.Instance.LogMessage("[Gluon] Initialized; there is no chat service here, so no connection is made.", LogLevel.LOG_LEVEL_INFO);
		}

		/// <summary>
		/// Never signed in: answers LOGIN_IN_PROGRESS, then, at the next Think, records the error and
		/// calls onLogin with false.
		/// </summary>
		public LoginState LogInToGluon(string loginId, OnLoginDelegate onLogin)
		{
			GluonClient.Instance.Post(delegate
			{
				loginError = ErrorType.NOT_CONNECTED;
				loginErrorDescription = GluonClient.NoService;
				if (onLogin != null)
				{
					onLogin(false);
				}
			});
			return LoginState.LOGIN_IN_PROGRESS;
		}

		public void ChangeNickName(string currentNickName, string newNickName, OnChangeNickNameDelegate onChanged, float timeout)
		{
			GluonClient.Instance.Post(delegate
			{
				if (onChanged != null)
				{
					onChanged(false, new List<string>());
				}
			});
		}

		public void AddReceiveRoomMessageCallback(Action<object> onReceiveRoomMessage)
		{
			// No room is ever joined, so no room message arrives.
		}

		public void AddRoomChangeCallback(Action<RoomChangeNotification> onRoomChange)
		{
			// No room is ever joined, so no room changes.
		}

		public void JoinRoom(string roomName, Action<JoinRoomMessage> callback)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotLoggedIn(new JoinRoomMessage()));
		}

		public void JoinManagedRoom(string playerId, string baseRoomName, Action<JoinManagedRoomMessage> callback)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotLoggedIn(new JoinManagedRoomMessage()));
		}

		public void LeaveRoom(string roomName, Action<LeaveRoomMessage> callback, float timeout)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotLoggedIn(new LeaveRoomMessage()));
		}

		public void SendRoomMessage(string roomName, string message, Action<SendRoomMessageMessage> callback, float timeout)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotLoggedIn(new SendRoomMessageMessage()));
		}

		/// <summary>
		/// A failed answer carries no member list (players is null).
		/// </summary>
		public void GetChatRoomMembers(string roomName, string filter, Action<GetChatRoomMembersMessage> callback, float timeout)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotLoggedIn(new GetChatRoomMembersMessage()));
		}

		public void GetJoinedRooms(Action<GetJoinedRoomsMessage> callback, float timeout)
		{
			GluonClient.Instance.Answer(callback, GluonClient.NotLoggedIn(new GetJoinedRoomsMessage()));
		}

		public void Disconnect()
		{
			// Nothing is connected.
		}

		/// <summary>
		/// Delivers the answers of the calls made before this Think.
		/// </summary>
		public void Think()
		{
			GluonClient.Instance.Think();
		}
	}

	/// <summary>
	/// The sign-in platforms, stored by name (lower-cased) in the login prefs.
	/// </summary>
	public enum Platform
	{
		FACEBOOK
	}
}
