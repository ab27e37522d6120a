/*
 * Web inbox message for a friend invite. Its tags, buttons and behaviour depend on where the
 * invite came from.
 */
using System;
using UnityEngine;

public class WebMsgFriendInvite : WebInboxMessage
{
	public WebMsgFriendInvite( AppProtos.SourceType sourceType, string messageID, string friendZenmetorID, string friendUserName, long dateCreated ) 
		: base( AppProtos.AckEntry.NotificationType.INVITE, messageID, "inbox_body_user_friend_invite_" + sourceType.ToString( ), null, "inbox_title_user_friend_invite_" + sourceType.ToString( ), dateCreated )
	{
		SourceType = sourceType;
		FriendZenmetorID = friendZenmetorID;
		FriendUserName = friendUserName;
	}

	override protected void AckSuccess( RestAck restAck ) 
	{
		// The decision is read from the first entry of the payload that was sent.
		AppProtos.AckEntry.AckType ackType = restAck.PayloadSent.ackEntries[0].ack;

		if ( ackType == AppProtos.AckEntry.AckType.ACCEPT )
		{
			// Only invites from GAMECENTERID add the friend locally, send a follow-up invite under
			// GLUID and log an accept event. An accept from any other source goes straight to the
			// base handling.
			if ( SourceType == AppProtos.SourceType.GAMECENTERID )
			{
				StarPlayerInfo.Instance.AddLocalFriendPlayerId( FriendZenmetorID );

				StarNoticeProcess.NotificationFriendInvite( FriendZenmetorID, 
				            AppProtos.SourceType.GLUID,
				            null,
				            null,
				            false );	
				
				StarAnalyticsEvents.FriendAcceptEvent( FriendZenmetorID );
			}
		}
		else
		{
			// Any acknowledgement that is not ACCEPT counts as a decline.
			StarAnalyticsEvents.FriendDeclineEvent( FriendZenmetorID );
		}

		base.AckSuccess( restAck );
	}
	
	public AppProtos.SourceType SourceType { private set; get; }
	public string FriendZenmetorID { private set; get; }
	public string FriendUserName { private set; get; }

	public override string LocalizedButtonText(int index)
	{
		// Adds the source type to the button tag, so each source has its own button strings.
		string fullLocTag = msgType.ToString() + "_button_" + SourceType.ToString( ) + "_" + index.ToString();
		return pellaNo.gtVariableTable.GetStringWithFailedLoc(fullLocTag);
	}

	public override string LocalizedBody
	{
		get {
			string body = base.LocalizedBody;
			
			if (!String.IsNullOrEmpty(body)) {
				body = body.Replace( "%friend_user_name%", FriendUserName );
			}

			return body;
		}
	}

	public override bool MoreInfoAvailable( )
	{
		return true;
	}
}
