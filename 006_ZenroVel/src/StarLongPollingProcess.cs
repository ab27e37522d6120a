/*
 * Keeps at most one long-poll request in flight and turns its replies into private message history
 * and acknowledgements. Success and failure both clear InProgress and ask the game manager to poll
 * again. On success, that request carries acks for every private message just received, including
 * the ones that were filtered out. The initial-call flag set by SetIsInitialLongPollingCall is
 * sent with the next request only.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AppProtos;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

using ProtoBuf;

public class StarLongPollingProcess {
	#region PUBLIC_MEMBER_VARIABLES
	public static bool InProgress = false;
	#endregion PUBLIC_MEMBER_VARIABLES

	#region PRIVATE_MEMBER_VARIABLES
	/// <summary>
	/// Reset right after a request starts, so only one request carries it as true.
	/// </summary>
	static bool isInitialLongPollingCall;
	#endregion PRIVATE_MEMBER_VARIABLES

	#region PUBLIC_FUNCTIONS
	public static void SetIsInitialLongPollingCall()
	{
		isInitialLongPollingCall = true;
	}

	public static void LongPolling(List<AckEntry> messageAcks)
	{
		// With no payload security, no request is made and InProgress stays as it was.
		if (NetworkManager.Instance.GetPayloadSecurity() == null)
		{
			return;
		}
		
		//Avoid the need for a new timer
		if (InProgress)
		{
			return;
		}

		InProgress = true;
		RestLongPolling newRestLongPolling = new RestLongPolling(SuccessLongPolling,
		                                                         FailureLongPolling, isInitialLongPollingCall, messageAcks);

		//This call are set quite small
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.LongPollRestCall(newRestLongPolling));

		isInitialLongPollingCall = false;
	}
	
	public static void SuccessLongPolling(RestLongPolling restLongPolling)
	{
		InProgress = false;

		// Stays null when the reply has no private messages, so the next poll is sent with no
		// acks.
		List<AckEntry> acks = null;
		if (restLongPolling.PayloadReply.notificationUserPrivateMsgs.Count > 0)
		{
			acks = new List<AckEntry>();
			List<NotificationUserPrivateMsg> acceptedMessages = new List<NotificationUserPrivateMsg>();
			foreach (NotificationUserPrivateMsg msg in restLongPolling.PayloadReply.notificationUserPrivateMsgs)
			{
				// Messages from blocked senders and duplicates are dropped from display but are
				// still acked below, so they are not sent again.
				if (!StarPlayerInfo.Instance.IsBlockedPlayerId(msg.senderId)
				    && !gtSingleton<StarPrivateMessagingHistory>.Instance.IsDuplicateMessage(msg))
				{
					acceptedMessages.Add(msg);
				}
				AckEntry entry = new AckEntry();
				entry.notificationId = msg.id;
				entry.type = AckEntry.NotificationType.PRIVATE_MESSAGE;
				acks.Add(entry);
			}

			// Sorted by creation time, oldest first, so history receives messages in order.
			var sortedPMList = acceptedMessages.OrderBy(o => o.dateCreated).ToList();
			
			foreach (NotificationUserPrivateMsg msg in sortedPMList)
			{
				if (gtSingleton<StarPrivateMessagingHistory>.Exists())
				{
					long dateCreated = msg.dateCreated;
					// When a first parameter is present, it is parsed as milliseconds since
					// gtHelpers.epoch and replaces dateCreated. For example, "1000" gives epoch
					// plus one second.
					if (msg.parameters.Count > 0)
					{
						dateCreated =  Int64.Parse(msg.parameters[0]);
					}
					DateTime msgTimestamp = gtHelpers.epoch.AddMilliseconds(dateCreated);
					gtSingleton<StarPrivateMessagingHistory>.Instance.AddMessageToHistory(msg.senderId, msg.message, msgTimestamp, true, true);
				}
			}
			// The event carries the accepted messages in the order they arrived, not the sorted
			// list.
			gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.HandlePrivateMessages, acceptedMessages));
		}
		StarGameManager.Instance.ForceLongPollingCall(acks);
	}
	
	public static void FailureLongPolling(Error error)
	{
		InProgress = false;
		
		// The error is not inspected; polling simply resumes with no acks.
		StarGameManager.Instance.ForceLongPollingCall();
	}
	#endregion PUBLIC_FUNCTIONS

	#region EVENT_HANDLERS
	#endregion EVENT_HANDLERS

	#region PRIVATE_FUNCTIONS
	#endregion PRIVATE_FUNCTIONS

}
