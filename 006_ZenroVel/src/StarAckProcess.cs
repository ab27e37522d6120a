/*
 * Sends acknowledge or reject notices for inbox messages to the server and, once the server
 * confirms, drops those messages from the local inbox. Both senders build one AckEntry, attach the
 * shared success and failure handlers, and run the request as a coroutine on the game manager. A
 * failure shows a dialog, and its Okay button clears InProgress.
 */
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarAckProcess
{
	public static bool InProgress = false;

	public static void RejectMessage(string messageID, AppProtos.AckEntry.NotificationType notificationType)
	{
		AckEntry ackEntry = new AckEntry();
		// Only the reject path sets the ack type; AckMessage leaves it at the entry's default
		// value.
		ackEntry.ack = AckEntry.AckType.REJECT;
		ackEntry.notificationId = messageID;
		ackEntry.type = notificationType;
		RestAck restAck = new RestAck(ackEntry,
		                              new RestAck.Success(SuccessAck),
		                              new RestAck.Failure(FailureAck));

		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restAck));
	}

	public static void AckMessage(string messageID, AppProtos.AckEntry.NotificationType notificationType)
	{
		AckEntry ackEntry = new AckEntry();
		ackEntry.notificationId = messageID;
		ackEntry.type = notificationType;
		RestAck restAck = new RestAck(ackEntry,
		                              new RestAck.Success(SuccessAck),
		                              new RestAck.Failure(FailureAck));

		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restAck));
	}

	public static void SuccessAck(RestAck restAck)
	{
		InProgress = false;
		// Each entry in the sent payload removes every inbox message whose msgID equals its
		// notificationId, so duplicate messages are removed as well.
		foreach(AckEntry ackEntry in restAck.PayloadSent.ackEntries)
		{
			NetworkManager.Instance.userInfo.userInbox.RemoveAll(x=>x.msgID == ackEntry.notificationId);
		}
	}

	public static void FailureAck(AppProtos.Error error)
	{
		string errMessage = string.Empty;
		if(error != null)
		{
			errMessage = error.message.ToString();
		}

		if(StarDialogManager.Instance != null)
		{
			StarDialogManager.Instance.SetupDialog(string.Empty,"Ack Fail \n" + errMessage,"Okay", DialogOkay);
		}
	}

	static void DialogOkay(object empty)
	{
		InProgress = false;
		StarDialogManager.Instance.Hide();
	}
}
