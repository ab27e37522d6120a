/*
 * Turns saved vote data into an inbox message that reports new votes, total votes and the sales
 * earned from votes. The sales for this message are the change in the server's running total since
 * the previous vote message for the player. When the server confirms the acknowledgement, the
 * saved data is marked acknowledged and a save is requested.
 */
using System;
using UnityEngine;
using pellaNo;

using AppProtos;

public class ClientMsgVotesReceived : ClientSideInboxMessage
{
	SongVoteReceivedMessageSaveData messageSaveData;

	public ClientMsgVotesReceived( SongVoteReceivedMessageSaveData message ) : base(
			"votes_received", 
			"votes_receivedMSGID: " + message.AlbumID + message.DateCreated, 
			"inbox_body_votes_received", 
			"inbox_title_votes_received",
			message.DateCreated )
	{
		// For an expired song, the body tag switches to a finalized variant, with a separate
		// string when the song ended with no votes at all.
		if ( message.SongExpired ) 
		{
			if ( message.CurrentVotes > 0 ) 
			{
				messageBodyLocTag = "inbox_body_votes_received_songFinalized";
			}
			else
			{
				messageBodyLocTag = "inbox_body_votes_received_songFinalized_zero_votes";
			}
		}

		messageSaveData = message;
	}

	override public string LocalizedButtonText(int index)
	{
		return gtVariableTable.GetStringWithFailedLoc( "votes_recieved_button" );
	}

	override public string LocalizedBody	
	{
		get {
			string body = base.LocalizedBody;

			string songName = StarGameManager.Instance.m_Player.FindAlbumName( messageSaveData.AlbumID );

			body = body.Replace( "%single_song_title%", songName );
			body = body.Replace( "%num_new_votes%", messageSaveData.NewVotesSinceLastMessage.ToString( ) );
			// Shows only the sales gained since the previous message, while the next placeholder
			// shows the running total.
			body = body.Replace( "%song_sales_from_votes%", CalculateNewSalesFromVotes( ).ToString( ) );
			body = body.Replace( "%total_song_sales_from_votes%", messageSaveData.CurrentServerSalesFromVotes.ToString( ) );
			body = body.Replace( "%total_num_votes%", messageSaveData.CurrentVotes.ToString( ) );

			return body;
		}
	}

	override protected void AckSuccess( RestAck restAck ) 
	{
		messageSaveData.Acknowledged = true;
		StarGameManager.Instance.DemandSave( false );
		base.AckSuccess( restAck );
	}

	/// <summary>
	/// Subtracts the previous message's server total from this one's: a total of 500 against a
	/// previous 320 gives 180. With no previous message the whole total counts as new. It returns
	/// -1 when there is no save data.
	/// </summary>
	long CalculateNewSalesFromVotes( ) 
	{
		if ( messageSaveData == null ) 
		{
			return -1;
		}

		long previousServerSalesFromVotes = 0;
		SongVoteReceivedMessageSaveData previousMessage = StarGameManager.Instance.m_Player.PreviousVoteReceivedMessage( messageSaveData );
		if ( previousMessage != null ) 
		{
			previousServerSalesFromVotes = previousMessage.CurrentServerSalesFromVotes;
		}

		return messageSaveData.CurrentServerSalesFromVotes - previousServerSalesFromVotes;
	}
}
