/*
 * Turns saved bracket-change data into an inbox message. The change value picks the title and body
 * localization tags, and the body's placeholders are filled with the song name, final rank and new
 * bracket name. When the server confirms the acknowledgement, the saved data is marked
 * acknowledged and a save is requested before the base handling runs.
 */
using System;
using UnityEngine;
using pellaNo;

using AppProtos;

public class ClientMsgChangeBracket : ClientSideInboxMessage
{
	SongFinishedBracketChangeMessageSaveData messageSaveData;

	public ClientMsgChangeBracket( SongFinishedBracketChangeMessageSaveData message ) : base( 
			"change_bracket", 
			"change_bracketMSGID: " + message.AlbumID + message.DateCreated, 
			"inbox_body_bracket_change_na", 
			"inbox_title_bracket_change_na",
			message.DateCreated )
	{
		messageSaveData = message;
		// These tags replace the "_na" fallback tags passed to the base constructor, so each
		// change value needs its own body, title and button strings.
		messageBodyLocTag = "inbox_body_bracket_change_" + message.BracketChange.ToString( );
		titleLocTag = "inbox_title_bracket_change_" + message.BracketChange.ToString( );
	}

	override public string LocalizedButtonText(int index)
	{
		return gtVariableTable.GetStringWithFailedLoc( "inbox_bracket_change_button_" + messageSaveData.BracketChange.ToString( ) );
	}

	override public string LocalizedBody	
	{
		get {
			string body = base.LocalizedBody;
			
			StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.FindSongByAlbumID( messageSaveData.AlbumID );
			if ( song == null ) 
			{
				// If the album no longer maps to a song, a visible marker is appended instead of
				// filling placeholders.
				return body + "_songInfo_null";
			}
			
			const int bracketIndexDisplayCorrectionFactor = 1;
			// The bracket weight is shifted down by one to get the leaderboard record key and
			// clamped at zero: weight 3 reads key 2, and weights 0 and 1 both read key 0.
			int lowerBracketIndex = Mathf.Max( messageSaveData.NewBracketWeight - bracketIndexDisplayCorrectionFactor, 0 );
			LeaderboardDataSchema newBracketSchema = gtVariableTable.ListManager.GetRecord<LeaderboardDataSchema>( "leaderboard", "key", lowerBracketIndex.ToString( ) );
			
			body = body.Replace( "%single_song_title%", song.SongName );
			body = body.Replace( "%final_rank%", messageSaveData.FinalBracketRank.ToString( ) );
			body = body.Replace( "%new_bracket_name%", newBracketSchema.LocalizedName );
	
			return body;
		}
	}

	override protected void AckSuccess( RestAck restAck ) 
	{
		// The flag is set before DemandSave so the requested save includes it.
		messageSaveData.Acknowledged = true;
		StarGameManager.Instance.DemandSave( false );
		base.AckSuccess( restAck );
	}
}
