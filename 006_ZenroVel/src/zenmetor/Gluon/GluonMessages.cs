// Stands in for the Gluon client SDK's request/answer message classes (a sign-in and chat service
// not rebuilt here). A message holds what was asked (request) and the answer (response); sign-in
// answers always fail (GluonInternal), room answers come from the chat service (Gluon, ChatService).
using System.Collections.Generic;

namespace zenmetor.Gluon
{
	public class GluonResponse
	{
		/// <summary>
		/// ResponseStatus's zero value is SUCCESS, so a failed answer sets FAILURE itself (Fail).
		/// </summary>
		public ResponseStatus status;
		public ErrorType errorType = ErrorType.NO_ERROR;
		public string description;
	}

	public abstract class GluonMessage
	{
		protected abstract GluonResponse Answer { get; }

		public bool succeeded
		{
			get
			{
				return Answer.status == ResponseStatus.SUCCESS;
			}
		}

		internal void Fail(ErrorType errorType, string description)
		{
			Answer.status = ResponseStatus.FAILURE;
			Answer.errorType = errorType;
			Answer.description = description;
		}
	}

	public class GluonMessage<TResponse> : GluonMessage where TResponse : GluonResponse, new()
	{
		public TResponse response = new TResponse();

		protected override GluonResponse Answer
		{
			get
			{
				return response;
			}
		}
	}

	#region Sign-in messages

	public class LoginResponse : GluonResponse
	{
		public string zenmetorId;
		public string loginId;
		public string session;
		public PlayerInfo playerInfo;
	}

	public class EmailPlayerRequest
	{
		public string email;
	}

	public class GameCenterPlayerRequest
	{
		public string gameCenterId;
	}

	public class AuthenticateEmailPlayerMessage : GluonMessage<LoginResponse>
	{
		public EmailPlayerRequest request = new EmailPlayerRequest();
	}

	public class RegisterEmailPlayerMessage : GluonMessage<LoginResponse>
	{
		public EmailPlayerRequest request = new EmailPlayerRequest();
	}

	public class AssociateEmailToAdditionalPlayerMessage : GluonMessage<LoginResponse>
	{
		public EmailPlayerRequest request = new EmailPlayerRequest();
	}

	public class AuthenticateFacebookPlayerMessage : GluonMessage<LoginResponse>
	{
	}

	public class RegisterFacebookPlayerMessage : GluonMessage<LoginResponse>
	{
	}

	public class AssociateFacebookToAdditionalPlayerMessage : GluonMessage<LoginResponse>
	{
	}

	public class AuthenticateGameCenterPlayerMessage : GluonMessage<LoginResponse>
	{
		public GameCenterPlayerRequest request = new GameCenterPlayerRequest();
	}

	public class RegisterGameCenterPlayerMessage : GluonMessage<LoginResponse>
	{
		public GameCenterPlayerRequest request = new GameCenterPlayerRequest();
	}

	public class AssociateGameCenterToAdditionalPlayerMessage : GluonMessage<LoginResponse>
	{
		public GameCenterPlayerRequest request = new GameCenterPlayerRequest();
	}

	#endregion

	#region Chat room messages

	public class JoinRoomResponse : GluonResponse
	{
		public string roomName;
	}

	public class JoinManagedRoomResponse : GluonResponse
	{
		public string roomName;
	}

	public class LeaveRoomResponse : GluonResponse
	{
	}

	public class SendRoomMessageResponse : GluonResponse
	{
	}

	public class GetChatRoomMembersResponse : GluonResponse
	{
		public List<PlayerInfo> players;
	}

	public class GetJoinedRoomsResponse : GluonResponse
	{
		public List<string> rooms;
	}

	public class JoinRoomMessage : GluonMessage<JoinRoomResponse>
	{
	}

	public class JoinManagedRoomMessage : GluonMessage<JoinManagedRoomResponse>
	{
	}

	public class LeaveRoomMessage : GluonMessage<LeaveRoomResponse>
	{
	}

	public class SendRoomMessageMessage : GluonMessage<SendRoomMessageResponse>
	{
	}

	public class GetChatRoomMembersMessage : GluonMessage<GetChatRoomMembersResponse>
	{
	}

	public class GetJoinedRoomsMessage : GluonMessage<GetJoinedRoomsResponse>
	{
	}

	/// <summary>
	/// Pushed by the service when players join or leave a room (eventName "JOIN_ROOM" or "LEAVE_ROOM").
	/// </summary>
	public class RoomChangeNotification
	{
		public string roomName;
		public string eventName;
		public List<PlayerInfo> players;
	}

	/// <summary>
	/// Pushed by the service when a player says something in a joined room.
	/// </summary>
	public class ReceiveRoomMessageNotification
	{
		public PlayerInfo fromPlayerInfo;
		public string message;
	}

	#endregion
}
