/*
 * Adds server acknowledgement to inbox messages that come from the web service. An acknowledgement
 * builds an AckEntry from the message ID and notification type and runs the REST call as a
 * coroutine on the game manager, with AckSuccess and AckFailure as callbacks that subclasses
 * override. Button text, fallback titles and icons use localization tags and asset names derived
 * from the notification type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using AppProtos;

public class WebInboxMessage : InboxMessage
{
	public AckEntry.NotificationType  msgType;

	public WebInboxMessage( AckEntry.NotificationType p_msgType, string messageID, string messageBodyLocTag, List<string> messageBodyParams, string titleLocTag, long dateCreated ) 
		: base( messageID, messageBodyLocTag, messageBodyParams, titleLocTag, dateCreated ) 
	{
		this.msgType = p_msgType;
	}

	public override void AckMessage( AckEntry.AckType ackType, Action ackResponseSuccessCallback ) 
	{
		// The base handling runs before the request is sent.
		base.AckMessage(ackType, ackResponseSuccessCallback);

		AckEntry entry = new AckEntry();
		entry.ack = ackType;
		entry.notificationId = msgID;
		entry.type = msgType;

		RestAck postAck = new RestAck( entry, AckSuccess, AckFailure );
		StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall( postAck ) );
	}

	public override string LocalizedButtonText(int index)
	{
		// For example, index 1 reads the tag made of the type name followed by "_button_1".
		string fullLocTag = msgType.ToString() + "_button_" + index.ToString();
		return pellaNo.gtVariableTable.GetStringWithFailedLoc(fullLocTag);
	}

	public override string LocalizedTitle
	{
		get
		{
			string title = base.LocalizedTitle;
			// An empty base title falls back to the type's "_header" string.
			if ( String.IsNullOrEmpty( title ) ) 
			{
				title = pellaNo.gtVariableTable.GetStringWithFailedLoc(msgType.ToString() + "_header");
			}
			return title;
		}
	}

	public override void InstantiateIcon(Action<GameObject> callback)
	{
		string assetName = msgType.ToString();
		StarGameManager.Instance.StartCoroutine( InstantiateIcon(assetName, callback ) );
	}

}
