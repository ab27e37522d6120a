/*
 * Keeps private-message conversations in memory, one per remote player. It saves them, along with
 * a queue of outgoing messages, through a protobuf save block registered under a key. The
 * in-memory dictionary and the save data hold the same per-player history objects, so messages
 * added to one are seen by the other. Saved histories are grouped by owner account, and reading or
 * adding touches only the logged-in owner's group. Update sends the head of the outgoing queue
 * when no send is in progress, and that message stays queued until RemoveMessageToSend drops it.
 */
using AppProtos;
using pellaNo.Objects;
using System;
using System.Collections.Generic;
using System.Linq;


public class StarPrivateMessagingHistory : gtSingleton<StarPrivateMessagingHistory>
{
	public class MessageToSendInfo
	{
		public string toZenmetorID;
		public string message;
		public long dateCreated;

		public MessageToSendInfo(string toZenmetorID, string message, long dateCreated)
		{
			this.toZenmetorID = toZenmetorID;
			this.message = message;
			this.dateCreated = dateCreated;
		}
	}

	public class PrivateMessagingSaveData : StarSaveManager.ProtoSave
	{
		public PlayerSave.PrivateMessageHistoryFull saveData = new PlayerSave.PrivateMessageHistoryFull();
        public void AddPlayerHistory(string zenmetorID, PlayerSave.PrivateMessagePlayerHistory playerHistory)
        {
			bool ownerExists = false;
			// Adds only under the currently logged-in owner; the zenmetorID argument is not used.
			foreach(var hist in saveData.fullPrivateMessagingHistory)
			{
				if(hist.ownerZenmetorID == NetworkUserProxy.Instance.ZenmetorId)
				{
					ownerExists = true;
					// Contains compares references unless the type defines its own equality, so
					// adding the same history object twice is skipped. When it is already present
					// the loop goes on to later groups.
					if(!hist.privateMessagingHistory.Contains(playerHistory))
					{
						hist.privateMessagingHistory.Add(playerHistory);
						break;
					}
				}
			}
			
			// The first message for an owner with no saved group creates one, keyed by whoever is
			// logged in at that moment.
			if(!ownerExists)
			{
				var newOwner = new PlayerSave.PrivateMessageHistory();
				newOwner.ownerZenmetorID = NetworkUserProxy.Instance.ZenmetorId;
				newOwner.privateMessagingHistory.Add(playerHistory);
				saveData.fullPrivateMessagingHistory.Add(newOwner);					
			}
        }
		public PlayerSave.PrivateMessageHistory GetHistoryForOwner(string zenmetorID = null)
		{
			// A null or empty ID means the logged-in account. The method returns null when that
			// owner has no group.
			if(string.IsNullOrEmpty(zenmetorID))
	        	zenmetorID = NetworkUserProxy.Instance.ZenmetorId;
			
			foreach(var hist in saveData.fullPrivateMessagingHistory)
			{
				if(hist.ownerZenmetorID == zenmetorID)
				{
					return hist;
				}
			}
			
			return null;
		}
		public void ClearSaveData(string zenmetorID)
		{
			if(string.IsNullOrEmpty(zenmetorID))
				return;
			
			
			// Searches the logged-in owner's group, not one named by the argument, which here is
			// the remote player. Removal stops at the first match so the list is never changed
			// while it is still being enumerated.
			PlayerSave.PrivateMessageHistory currentHistory = GetHistoryForOwner();
			
			if(currentHistory == null)
				return;

			foreach(PlayerSave.PrivateMessagePlayerHistory history in currentHistory.privateMessagingHistory)
			{
				if(history.zenmetorID == zenmetorID)
				{
					currentHistory.privateMessagingHistory.Remove(history);
					break;
				}
			}
		}

		public override void Save(ref System.IO.MemoryStream m)
		{
			//Save unsent messages
			saveData.unsentMessages.Clear();
			foreach(MessageToSendInfo info in gtSingleton<StarPrivateMessagingHistory>.Instance.GetUnSentMessages())
			{
				PlayerSave.UnSentPrivateMessage message = new PlayerSave.UnSentPrivateMessage();
				message.zenmetorIDToSendTo = info.toZenmetorID;
				message.message = info.message;
				message.timeStamp = info.dateCreated;
				saveData.unsentMessages.Add(message);
			}

			//Save message history
			StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);

			base.Save(ref m);
		}

		public override void Load(System.IO.MemoryStream m)
		{
			// The order matters: in-memory state is cleared, then the block is deserialised, then
			// the queue and dictionary are rebuilt from the singleton's save data.
			gtSingleton<StarPrivateMessagingHistory>.Instance.ClearHistory();
			gtSingleton<StarPrivateMessagingHistory>.Instance.ClearMessagesToSend();
			saveData = (PlayerSave.PrivateMessageHistoryFull)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.PrivateMessageHistoryFull));

			gtSingleton<StarPrivateMessagingHistory>.Instance.FillMessagesToSend();
			gtSingleton<StarPrivateMessagingHistory>.Instance.FillHistory();
		}
	}

	private PrivateMessagingSaveData saveData = null;
	private bool initialized;

	private Dictionary<string, PlayerSave.PrivateMessagePlayerHistory> history = new Dictionary<string, PlayerSave.PrivateMessagePlayerHistory>();
	private List<MessageToSendInfo> messagesToSend = new List<MessageToSendInfo>();

	public Dictionary<string, PlayerSave.PrivateMessagePlayerHistory> GetHistory()
	{
		return history;
	}

	private PlayerSave.PrivateMessagePlayerHistory GetHistoryWithPlayer(string zenmetorID)
	{
		if (string.IsNullOrEmpty(zenmetorID) || !history.ContainsKey(zenmetorID))
		{
			return null;
		}

		return history[zenmetorID];
	}

	public int GetNumMessagesInHistory(string zenmetorID)
	{
		if (!history.ContainsKey(zenmetorID))
		{
			return 0;
		}

		return history[zenmetorID].privateMessages.Count;
	}

	public void Initialize()
	{
		//Register in PlayerSave Proto 
		if (StarProtoBufSerialization.Exists())
		{
			saveData = new PrivateMessagingSaveData();
			// A new save block is created and registered on every call, ahead of the initialized
			// check. The flag only records that a call has happened.
			StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("MHSD", "MESSAGING_HISTORY_DATA", saveData);
		}

		if (initialized)
			return;

		initialized = true;
	}
	
	public PlayerSave.PrivateMessage AddMessageToHistory(string remoteID, string message, DateTime timeStamp, bool fromRemotePlayer = false, bool markAsUnread = true)
    {
		PlayerSave.PrivateMessage privateMessage = new PlayerSave.PrivateMessage();
		privateMessage.message = message;
		// The timestamp is stored as the DateTime's default string form, which IsDuplicateMessage
		// rebuilds in the same way for comparison.
		privateMessage.timeStamp = timeStamp.ToString();
		privateMessage.fromRemotePlayer = fromRemotePlayer;
		
		//If the player we are adding a message to doesn't have a history, add them.
		if (!history.ContainsKey(remoteID))
		{
			history.Add(remoteID, new PlayerSave.PrivateMessagePlayerHistory());
		}

		history[remoteID].zenmetorID = remoteID;
		// Only incoming messages raise the unread count, and only when markAsUnread is left true.
		if (fromRemotePlayer && markAsUnread)
		{
			history[remoteID].numUnreadMessages++;
		}
		
		history[remoteID].privateMessages.Add(privateMessage);
        
		// Hands the same history object to the save block, so later changes to it are saved too.
		// Repeated calls for one player are skipped by the Contains check.
		saveData.AddPlayerHistory(remoteID, history[remoteID]);
        
		return privateMessage;
	}
	
	public int GetNumUnreadMessages(string zenmetorID)
	{
		if (!history.ContainsKey(zenmetorID))
		{
			return 0;
		}

		return history[zenmetorID].numUnreadMessages;
	}
	
	public void ClearUnreadMessages(string zenmetorID)
	{
		if (!history.ContainsKey(zenmetorID))
		{
			return;
		}
		
		history[zenmetorID].numUnreadMessages = 0;
	}
	
	public void ClearMessages(string zenmetorID = null)
	{
		if (string.IsNullOrEmpty(zenmetorID))
		{
			ClearHistory();
			// A null or empty ID clears the dictionary and every owner's saved groups, not just
			// the logged-in owner's.
			saveData.saveData.fullPrivateMessagingHistory.Clear();
		}
		else
		{
			ClearMessagingHistoryForPlayer(zenmetorID);
		}
	}

	public void ClearMessagingHistoryForPlayer(string zenmetorID)
	{
		if (string.IsNullOrEmpty(zenmetorID))
			return;
		
		if (history.ContainsKey(zenmetorID))
		{
			history.Remove(zenmetorID);
			// Saved data is cleared only when the player is present in the in-memory dictionary.
			saveData.ClearSaveData(zenmetorID);
		}
	}

	public int TotalUnreadMessages()
	{
		int totalUnread = 0;
		foreach (PlayerSave.PrivateMessagePlayerHistory playerHistory in history.Values)
		{
			totalUnread += playerHistory.numUnreadMessages;
		}
		return totalUnread;
	}

	public void ClearHistory()
	{
		history.Clear();
	}

	public void FillHistory()
	{
		if (saveData == null)
			return;
		var historyForOwner = saveData.GetHistoryForOwner();
		if (historyForOwner != null)
		{
			foreach(var msgHistory in historyForOwner.privateMessagingHistory)
			{
				if(!history.ContainsKey(msgHistory.zenmetorID))
				{
					history.Add(msgHistory.zenmetorID, msgHistory);
				}
				else
				{
					history[msgHistory.zenmetorID] = msgHistory;
				}
			}
		}
	}

	public bool IsDuplicateMessage(NotificationUserPrivateMsg msg)
	{
		if (msg == null)
			return false;

		PlayerSave.PrivateMessagePlayerHistory historyWithPlayer = GetHistoryWithPlayer(msg.senderId);

		if (historyWithPlayer == null)
			return false;
		
		string msgTimeStamp = null;
		
		// The first parameter is parsed as milliseconds after gtHelpers.epoch (1000 gives epoch
		// plus one second) and turned into the stored string form. Int64.Parse throws on
		// non-numeric text. A message counts as a duplicate only when both its timestamp and its
		// text match an earlier message from that sender.
		if (msg.parameters.Count > 0)
		{
			Int64 epochMilliSec = Int64.Parse(msg.parameters[0]);
			DateTime epochTimeStamp = gtHelpers.epoch.AddMilliseconds(epochMilliSec);
			msgTimeStamp = epochTimeStamp.ToString();
		}
		
		return historyWithPlayer.privateMessages.Any(x => x.timeStamp == msgTimeStamp && x.message == msg.message);
	}
	
	public void ClearMessagesToSend()
	{
		messagesToSend.Clear();
	}
	
	public void FillMessagesToSend()
	{
		foreach(PlayerSave.UnSentPrivateMessage unsentMessage in this.saveData.saveData.unsentMessages)
		{
			MessageToSendInfo messageSaved = new MessageToSendInfo(unsentMessage.zenmetorIDToSendTo, unsentMessage.message, unsentMessage.timeStamp);
			messagesToSend.Add(messageSaved);
		}
	}
	
	public List<MessageToSendInfo> GetUnSentMessages()
	{
		return messagesToSend;
	}
	
	public void AddMessageToSend(string toZenmetorID, string message)
	{
		messagesToSend.Add(new MessageToSendInfo(toZenmetorID, message, gtHelpers.GetCurrentTimeMilliSeconds()));
	}
	
	public void RemoveMessageToSend()
	{
		if (messagesToSend.Count < 1)
		{
			return;
		}
		// Drops the oldest entry, the one Update sends. An empty queue is left alone.
		messagesToSend.RemoveAt(0);
	}
	
	public override void Update()
	{
		// Only one send is in flight at a time. Nothing happens while a send is in progress or the
		// queue is empty, and the head is passed on without being removed.
		if (StarNoticeProcess.PrivateMessageSendInProgress ||
			messagesToSend.Count < 1)
		{
			return;
		}

		// A chat ban discards the whole queue and shows a dialog with the client login ID instead
		// of sending.
		if(StarGameManager.Instance.chatBan)
		{
			messagesToSend.Clear();
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Unable to send message..\n Please contact support for more information \n User ID: " + NetworkUserProxy.Instance.ClientLoginId, "Okay");
			return;
		}
		StarNoticeProcess.NotificationSendPrivateMessage(messagesToSend[0]);
	}
}
