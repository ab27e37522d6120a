/*
 * Fills a fixed set of score rows with each player's name and score for the final results screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class WordDefFinalResultsUIManager : MonoBehaviour 
{
	public List<GameObject> finalScoreObjects = new List<GameObject>();	

	//--------------------------
	public void Init( PlayerSave.BaseMiniGameState baseGameState )
	//--------------------------
	{
		// With no state or no rows, nothing changes, not even hiding rows.
		if( ( baseGameState == null ) || ( finalScoreObjects.Count == 0 ) )
		{
			return;
		}

		for( int i = 0; i < finalScoreObjects.Count; i++ )
		{
			// Every row is hidden first so that rows left from an earlier, larger game do not stay
			// visible.
			Safe.SetActive( finalScoreObjects[ i ], false );
		}

		// The row index advances only for players with an ID, so blank entries leave no gap.
		// Players beyond the row count are not shown.
		int playerObjectIndex = 0;
		for( int i = 0; i < baseGameState.players.Count; i++ )
		{
			if( !string.IsNullOrEmpty( baseGameState.players[ i ].zenmetorID ) && ( playerObjectIndex < finalScoreObjects.Count ) )
			{
				Transform playerGOTransform = finalScoreObjects[ playerObjectIndex ].transform.Find( "PlayerName" );
				if( playerGOTransform != null )
				{
					UnityEngine.UI.Text text = playerGOTransform.gameObject.GetComponent<UnityEngine.UI.Text>();
					Safe.SetText( text, ChatWrapper.Instance.GetPlayerName( baseGameState.players[ i ].zenmetorID ) );
					// A row becomes visible only if it has a PlayerName child; the Score text is
					// set whenever a Score child exists.
					Safe.SetActive( finalScoreObjects[ playerObjectIndex ], true );
				}
				playerGOTransform = finalScoreObjects[ playerObjectIndex ].transform.Find( "Score" );
				if( playerGOTransform != null )
				{
					UnityEngine.UI.Text text = playerGOTransform.gameObject.GetComponent<UnityEngine.UI.Text>();
					Safe.SetText( text, baseGameState.players[ i ].score.ToString() );				
				}
				playerObjectIndex++;
			}
		}
	}
}
