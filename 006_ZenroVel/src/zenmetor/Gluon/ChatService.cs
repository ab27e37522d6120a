// Stands in for the Gluon real-time chat service that the SDK core (Gluon) talks to: a service in this
// process, nothing leaves the machine and the addresses in Config.cs are never contacted. It keeps the
// players signed in (the game's own player, through Gluon, and the members a test adds), the rooms with
// their members, and delivers what is said in a room to every member: to the game's
// player through its client's queue (answered at Gluon.Think, as the SDK pushed them), to a test's
// member into the list that Received reads. A managed room is the first of "<base>_1", "<base>_2", ...
// that has a place; a room holds RoomCapacity members.
using System;
using System.Collections.Generic;

namespace zenmetor.Gluon
{
	public class ChatService
	{
		private static readonly ChatService instance = new ChatService();

		public static ChatService Instance
		{
			get
			{
				return instance;
			}
		}

		public int RoomCapacity = 10;

		private class Member
		{
			public PlayerInfo info;
			public bool muted;
			public Gluon client;
			public List<ReceiveRoomMessageNotification> received = new List<ReceiveRoomMessageNotification>();
		}

		// Signed in players by playerId; their nicknames stay after they sign out.
		private readonly Dictionary<string, Member> players = new Dictionary<string, Member>();
		private readonly Dictionary<string, List<Member>> rooms = new Dictionary<string, List<Member>>();

		/// <summary>
		/// Signs a player in (made on first use, with its playerId as nickname); client is the Gluon
		/// that gets its notifications, or null for a test's member.
		/// </summary>
		internal PlayerInfo SignIn(string playerId, Gluon client)
		{
			Member member = Find(playerId);
			if (member == null)
			{
				member = new Member();
				member.info = new PlayerInfo { playerId = playerId, nickName = playerId };
				players[playerId] = member;
			}
			member.client = client;
			return Copy(member.info);
		}

		internal void SignOut(string playerId)
		{
			foreach (string room in JoinedRooms(playerId))
			{
				Leave(room, playerId);
			}
		}

		internal void SetNickName(string playerId, string nickName)
		{
			Find(playerId).info.nickName = nickName;
		}

		/// <summary>
		/// Adds a test's member: signed in (under this nickname) and joined to the room.
		/// </summary>
		public void AddMember(string roomName, string playerId, string nickName)
		{
			SignIn(playerId, null);
			SetNickName(playerId, nickName);
			Join(roomName, playerId);
		}

		/// <summary>
		/// Mutes or unmutes a player: a muted player's lines are refused (PLAYER_MUTED).
		/// </summary>
		public void Mute(string playerId, bool muted)
		{
			Find(playerId).muted = muted;
		}

		/// <summary>
		/// The lines a test's member has received, oldest first.
		/// </summary>
		public List<ReceiveRoomMessageNotification> Received(string playerId)
		{
			return Find(playerId).received;
		}

		/// <summary>
		/// The room's members, newest first (the game walks the list from its end to meet the
		/// room's first member first).
		/// </summary>
		public List<PlayerInfo> Members(string roomName)
		{
			List<PlayerInfo> list = new List<PlayerInfo>();
			List<Member> members;
			if (rooms.TryGetValue(roomName, out members))
			{
				for (int i = members.Count - 1; i >= 0; i--)
				{
					list.Add(Copy(members[i].info));
				}
			}
			return list;
		}

		public List<string> JoinedRooms(string playerId)
		{
			List<string> joined = new List<string>();
			foreach (KeyValuePair<string, List<Member>> room in rooms)
			{
				if (room.Value.Exists(m => m.info.playerId == playerId))
				{
					joined.Add(room.Key);
				}
			}
			return joined;
		}

		/// <summary>
		/// Signs everyone out and drops every room.
		/// </summary>
		public void Reset()
		{
			players.Clear();
			rooms.Clear();
		}

		internal string ManagedRoomName(string baseRoomName, string playerId)
		{
			for (int i = 1; ; i++)
			{
				string name = baseRoomName + "_" + i;
				List<Member> members;
				if (!rooms.TryGetValue(name, out members) || members.Count < RoomCapacity || members.Exists(m => m.info.playerId == playerId))
				{
					return name;
				}
			}
		}

		/// <summary>
		/// Joins the room (made on first join) and tells every member, the joiner too (JOIN_ROOM).
		/// Answers USER_COUNT_EXCEEDED when it is full, INVALID_REQUEST_PARAMETERS for no room name,
		/// NO_ERROR when joined or already in it.
		/// </summary>
		internal ErrorType Join(string roomName, string playerId)
		{
			Member member = Find(playerId);
			List<Member> members;
			if (roomName == null)
			{
				return ErrorType.INVALID_REQUEST_PARAMETERS;
			}
			if (!rooms.TryGetValue(roomName, out members))
			{
				members = new List<Member>();
				rooms[roomName] = members;
			}
			if (members.Contains(member))
			{
				return ErrorType.NO_ERROR;
			}
			if (members.Count >= RoomCapacity)
			{
				return ErrorType.USER_COUNT_EXCEEDED;
			}
			members.Add(member);
			Notify(roomName, "JOIN_ROOM", member);
			return ErrorType.NO_ERROR;
		}

		/// <summary>
		/// Leaves the room and tells the members left (LEAVE_ROOM); an empty room is dropped.
		/// </summary>
		public ErrorType Leave(string roomName, string playerId)
		{
			List<Member> members;
			Member member = Find(playerId);
			if (roomName == null || !rooms.TryGetValue(roomName, out members) || !members.Remove(member))
			{
				return ErrorType.PLAYER_NOT_JOINED_ROOM;
			}
			if (members.Count == 0)
			{
				rooms.Remove(roomName);
			}
			else
			{
				Notify(roomName, "LEAVE_ROOM", member);
			}
			return ErrorType.NO_ERROR;
		}

		/// <summary>
		/// Says a line in the room: every member receives it, the sender too.
		/// </summary>
		public ErrorType Say(string roomName, string playerId, string message)
		{
			List<Member> members;
			Member sender = Find(playerId);
			if (sender == null)
			{
				return ErrorType.NOT_LOGGED_IN;
			}
			if (roomName == null || !rooms.TryGetValue(roomName, out members) || !members.Contains(sender))
			{
				return ErrorType.PLAYER_NOT_JOINED_ROOM;
			}
			if (sender.muted)
			{
				return ErrorType.PLAYER_MUTED;
			}
			foreach (Member member in members.ToArray())
			{
				ReceiveRoomMessageNotification notification = new ReceiveRoomMessageNotification();
				notification.fromPlayerInfo = Copy(sender.info);
				notification.message = message;
				if (member.client != null)
				{
					member.client.Deliver(notification);
				}
				else
				{
					member.received.Add(notification);
				}
			}
			return ErrorType.NO_ERROR;
		}

		private void Notify(string roomName, string eventName, Member who)
		{
			foreach (Member member in rooms[roomName].ToArray())
			{
				if (member.client != null)
				{
					RoomChangeNotification notification = new RoomChangeNotification();
					notification.roomName = roomName;
					notification.eventName = eventName;
					notification.players = new List<PlayerInfo> { Copy(who.info) };
					member.client.Deliver(notification);
				}
			}
		}

		private Member Find(string playerId)
		{
			Member member;
			if (playerId != null && players.TryGetValue(playerId, out member))
			{
				return member;
			}
			return null;
		}

		private static PlayerInfo Copy(PlayerInfo info)
		{
			return new PlayerInfo { playerId = info.playerId, nickName = info.nickName };
		}
	}
}
