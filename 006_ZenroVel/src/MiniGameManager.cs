/*
 * Runs a networked word-definition party game over the chat connection. The first player added to
 * an empty list becomes the server (serverID) if that player is the local user. Only the server
 * changes phase, through SetNewState, and it sends the whole PlayerSave.WordDefMiniGameState to
 * the other peers. Each other peer replaces its copy in HandleStateUpdateFromServer and runs
 * HandleStateChange to drive its own UI. Every peer counts down curTimer in UpdateServer, but only
 * the server acts on expiry, moving through definitions, votes and the round result, then after
 * the last word to the final scores and back to None.
 */
using UnityEngine;
using System.Text;

public class MiniGameManager : MonoBehaviour
{
	// NOTE: adding a new enum here will require that you 
	// add a case to InitMiniGameUI for it in Chatwrapper.InitMiniGameUI.
	public enum MiniGameID
	{
		None = 0,
		WordDef	= 1,
	}

	/// <summary>
	/// Each phase is stored in BaseMiniGameState.state as the member's name (ToString) and read
	/// back with Enum.Parse, so renaming a member changes the string that peers exchange.
	/// </summary>
	public enum WordDefMiniGameState
	{
		None = 0,

		WaitingForPlayers,			// actually no longer used
		WaitingForDefinitions,
		WaitingForPlayerVote,
		ShowingChoiceResult,
		ShowingFinalResult
	}

	/// <summary>
	/// Keys for the game-wide event handler: UserData carries the typed definition for
	/// SetWordDefinition and the chosen player's ID for VoteForPlayer.
	/// </summary>
	public enum WordDefEvent
	{
		SetWordDefinition,
		VoteForPlayer,		
	}

	private const float waitingForPlayersTime 		= 30f;	// Actually no longer used
	/// <summary>
	/// Phase lengths in seconds. HandleStateChange copies the one for the entered phase into
	/// curTimer, and UpdateServer lowers it by Time.deltaTime each frame.
	/// </summary>
	private const float waitingForDefinitionsTime 	= 30f;
	private const float waitingForVotesTime 		= 30f;
	private const float showingChoiceResultTime 	= 20f;
	private const float showingFinalResultTime		= 20f;
	/// <summary>
	/// This is the length of the ShowingFinalResult phase, after which the server clears scores and
	/// returns to None.
	/// </summary>
	private const float betweenNewGamesTime 		= 30f;

	/// <summary>
	/// True from the moment the local user becomes server until the lobby countdown in UpdateServer
	/// runs out. While it is true, AddPlayer holds back state broadcasts.
	/// </summary>
	private bool waitingForPlayers = false;
	private bool isInMiniGame = false;

	/// <summary>
	/// Shared by the lobby countdown and the phase countdowns; zero means no countdown is running.
	/// </summary>
	private float curTimer = 0f;
	/// <summary>
	/// Last seen value of the static flag, which lets Update notice when the flag was turned on
	/// elsewhere.
	/// </summary>
	private bool wereChatGamesEnabled = false;
	private ChatWrapper chatWrapper;

	private GameObject miniGameUIObject;
	private PlayerSave.WordDefMiniGameState miniGameState = new PlayerSave.WordDefMiniGameState();		// class object to serialize and send to clients
	private WordDefMiniGameUIManager wordDefMiniGameUIManager;
   

	/// <summary>
	/// Static, so every MiniGameManager instance sees the same value.
	/// </summary>
	public static bool areChatGamesEnabled = false;
	public static bool AreChatGamesEnabled()
	{
		return areChatGamesEnabled;
	}

	public static void EnableChatGames()
	{
		areChatGamesEnabled = true;
	}
	
	//--------------------------	
	public void Init( ChatWrapper chatWrapper )
	//--------------------------	
	{
		wereChatGamesEnabled = areChatGamesEnabled;
		this.chatWrapper = chatWrapper;
	}

	//--------------------------	
	public void SetMiniGameUIObject( GameObject uiObject )
	//--------------------------	
	{
		this.miniGameUIObject = uiObject;
	}
	
	//--------------------------	
	public void AddPlayer( string zenmetorID, int score = 0 )
	//--------------------------	
	{
		if( !areChatGamesEnabled )
		{
			return;
		}

		if( string.IsNullOrEmpty( zenmetorID ) || ( GetBaseState() == null ) )
		{
			return;
		}

		// Adding a player twice is ignored, so repeated join notices do not create duplicate
		// entries.
		if( IsPlayerInGame( zenmetorID ) )
		{
			return;
		}

		PlayerSave.MiniGamePlayerInfo newPlayer = new PlayerSave.MiniGamePlayerInfo();
		newPlayer.zenmetorID = zenmetorID;
		newPlayer.score = score;
		GetBaseState().players.Add( newPlayer );

		// The first player, when it is the local user, becomes the server and opens the lobby. A
		// second player then meets GetNumPlayersToStartGame, and UpdateServer starts its 10 second
		// countdown.
		if( ( GetBaseState().players.Count == 1 ) && ( zenmetorID == NetworkUserProxy.Instance.ZenmetorId ) )
		{
			GetBaseState().serverID = zenmetorID;
			waitingForPlayers = true;			
			PickAGame();
		}

		// Players joining after the lobby are sent the full state at once; during the lobby
		// nothing is broadcast.
		if( !waitingForPlayers && IsServer() )
		{
			SendWordDefGameState();
		}
	}

	//--------------------------	
	private bool IsPlayerInGame( string zenmetorID )
	//--------------------------	
	{
		for( int i = 0; i < GetBaseState().players.Count; i++ )
		{
			if( GetBaseState().players[i].zenmetorID == zenmetorID )
			{
				return true;
			}
		}

		return false;
	}

	//--------------------------
	public void RemovePlayer( string zenmetorID )
	//--------------------------
	{
		if( !areChatGamesEnabled )
		{
			return;
		}

		if( ( GetBaseState() == null ) || ( GetBaseState().players.Count == 0 ) )
		{
			return;
		}

		// The server is taken to be players[0]. Removing it drops index 0 and promotes the next
		// entry (or null if none remain), so IsServer becomes true on a different peer.
		if( GetServerID() == zenmetorID )
		{
			if( GetBaseState().players.Count > 0 )
			{
				GetBaseState().players.RemoveAt( 0 );
				GetBaseState().serverID = ( GetBaseState().players.Count > 0 ) ? GetBaseState().players[ 0 ].zenmetorID : null;
				isInMiniGame = true;
				
				if (waitingForPlayers)
				{
					PickAGame();
				}
			}
		}
		else
		{
			// Other players are removed by ID; an unknown ID leaves the list unchanged.
			for( int i = 0; i < GetBaseState().players.Count; i++ )
			{
				if( GetBaseState().players[i].zenmetorID == zenmetorID )
				{
					GetBaseState().players.RemoveAt( i );
					break;
				}
			}			
		}
		
		if (IsServer() && IsInMiniGame())
		{
			SendWordDefGameState();
		}
	}

	//--------------------------
	public PlayerSave.BaseMiniGameState GetBaseState()
	//--------------------------
	{
		// Creates the base state on first use, so callers can add to its players list without a
		// null check.
		if( miniGameState.baseMiniGameState == null )
		{
			miniGameState.baseMiniGameState = new PlayerSave.BaseMiniGameState();
		}

		return miniGameState.baseMiniGameState;

	}

	//--------------------------
	public string GetServerID()
	//--------------------------
	{
		return GetBaseState().serverID;
	}

	//--------------------------
	public bool IsServer()
	//--------------------------
	{
		return GetServerID() == NetworkUserProxy.Instance.ZenmetorId;
	}

	//--------------------------
	public bool IsInMiniGame()
	//--------------------------	
	{
		return isInMiniGame;
	}

	//--------------------------
	void Update()
	//--------------------------
	{
		// If someone enabled chat games remotely, need to do a couple of things.
		if (!wereChatGamesEnabled && AreChatGamesEnabled())
		{
			// Set first so this block runs once per enable rather than every frame.
			wereChatGamesEnabled = true;
			AddPlayersToChatOnGamesEnabled();
			chatWrapper.SendEnableMiniGames(); // tell everyone else on the chat wrapper - they should enable mini games too
		}

			// Runs on every peer each frame, server or not.
			UpdateServer();	
	}

	//--------------------------
	void AddPlayersToChatOnGamesEnabled()
	//--------------------------
	{
		if( chatWrapper == null )
		{
			return;
		}

		chatWrapper.UpdateMiniGamePlayersList();
	}

	//--------------------------
	public void UpdateServer()
	//--------------------------
	{
		if( IsServer() && waitingForPlayers )
		{
			// Lobby countdown. With at least two players, the first frame sets a 10 second timer,
			// later frames count it down, and expiry ends the wait and starts the game. Dropping
			// below two players resets the timer to zero, so the full 10 seconds start again.
			if( HaveEnoughPlayers() )
			{
				if( curTimer == 0f )
				{
					curTimer = 10f;
				}
				else if( curTimer > 0f )
				{
					curTimer -= Time.deltaTime;
					if( curTimer <= 0f )
					{
						waitingForPlayers = false;
						curTimer = 0f;
						HandleHaveEnoughPlayersToStartGame();
					}
				}
			}
			else
			{
				curTimer = 0f;
			}
		}
		else
		{
			// Phase countdown on any peer. On expiry HandleTimerComplete hides the current UI
			// everywhere, and only the server moves to the next phase.
			if( curTimer > 0f )
			{
				curTimer -= Time.deltaTime;
				if( curTimer <= 0f )
				{
					curTimer = 0f;
					HandleTimerComplete();
				}
			}
		}
	}

	//--------------------------
	bool HaveEnoughPlayers()
	//--------------------------
	{
		if( GetBaseState() == null )
		{
			return false;
		}

		return GetBaseState().players.Count >= GetNumPlayersToStartGame();
	}

	//--------------------------
	private int GetNumPlayersToStartGame()
	//--------------------------
	{
		return 2;
	}

	//--------------------------
	void HandleHaveEnoughPlayersToStartGame()
	//--------------------------
	{
		StartGame();
	}

	//--------------------------
	void StartGame()
	//--------------------------
	{	
		// Now tell all of the other clients that the game is starting.
		isInMiniGame = true;
		// The state is built and the local UI updated before the first broadcast, so clients
		// receive a state already in WaitingForDefinitions.
		InitWordDefGameState();
		SendWordDefGameState();
	}

	//--------------------------	
	void SendGameState( object protoBufState )
	//--------------------------
	{
		if( chatWrapper == null )
		{
			return;
		}

		byte[] stateBytes = StarProtoBufSerialization.ProtobufToBytes( protoBufState );
		// The protobuf bytes go out as Base64 text; ChatWrapper turns that text back into the same
		// bytes for HandleStateUpdateFromServer.
		string stateString = System.Convert.ToBase64String( stateBytes );
		chatWrapper.SendMiniGameState( stateString );
	}

	//--------------------------
	private bool IsNewState( string state )	
	//--------------------------
	{
		return state != GetBaseState().state;
	}

	//--------------------------
	void PickAGame()
	//--------------------------
	{
		
	}

	//--------------------------
	public void HandleStateUpdateFromServer( byte[] bytes )
	//--------------------------
	{
		// Server has already handled the update - no need to do it again.
		if (IsServer())
		{
			return;
		}
		// Keeps the previous phase name so that, once the new copy arrives, a phase change can be
		// told apart from a mid-phase update such as another player's definition.
		string oldState = null;
		if( ( miniGameState != null ) && ( miniGameState.baseMiniGameState != null ) )
		{
			oldState = miniGameState.baseMiniGameState.state;
		}

		// The whole local state is replaced by the server's copy: words, definitions, votes and
		// scores.
		miniGameState = StarProtoBufSerialization.BytesToProtobuf<PlayerSave.WordDefMiniGameState>( bytes );
	
		if( oldState != miniGameState.baseMiniGameState.state )
		{
			HandleStateChange();
		}
		else
		{
			UpdateCurrentState();
		}
	}

	//--------------------------
	void InitWordDefGameState()
	//--------------------------
	{
		GetBaseState().state = MiniGameManager.WordDefMiniGameState.WaitingForDefinitions.ToString();
		// gameWords and gameWordDefinitions are parallel lists read with the same curWordIndex, so
		// entries must be added to both in step.
		miniGameState.curWordIndex = 0;
		
		// Here is a hard-wired test of words and definitions
		miniGameState.gameWords.Add( "abomasum" );
		miniGameState.gameWordDefinitions.Add( "The fourth stomach of a ruminant, such as a cow or sheep." );
		miniGameState.gameWords.Add( "lablab" );
		miniGameState.gameWordDefinitions.Add( "A tropical Asian plant of the pea family." );
		miniGameState.gameWords.Add( "petcock" );
		miniGameState.gameWordDefinitions.Add( "A small valve in a steam engine or boiler, used for drainage or for reducing pressure." );
		miniGameState.gameWords.Add( "tellurian" );
		miniGameState.gameWordDefinitions.Add( "Of or inhabiting the earth, or an inhabitant of the earth." );
		miniGameState.gameWords.Add( "zoolatry" );
		miniGameState.gameWordDefinitions.Add( "The worship of animals." );

		// Per-player entries start empty and are created as definitions and votes come in.
		miniGameState.wordDefPlayersInfo.Clear();

		HandleStateChange();
	}

	//--------------------------
	void SendWordDefGameState()
	//--------------------------
	{
		SendGameState( miniGameState );
	}


	//--------------------------
	public WordDefMiniGameState GetCurGameState()
	//--------------------------
	{
		return (WordDefMiniGameState)System.Enum.Parse( typeof( WordDefMiniGameState ), GetBaseState().state );
	}

	//--------------------------
	void HandleStateChange()
	//--------------------------
	{
		// Unity's object bool test, which is also false when chatWrapper has been destroyed.
		if( !chatWrapper )
		{
			return;
		}

		switch( GetCurGameState() )
		{
			case WordDefMiniGameState.None:
			{
				if( wordDefMiniGameUIManager != null )
				{
					wordDefMiniGameUIManager.ShowFinalResults( false );
				}
			}
			break;

			case WordDefMiniGameState.WaitingForDefinitions:
			{
				// Finds the UI manager on first use: first under miniGameUIObject, then, if that
				// fails, by asking chatWrapper to build the WordDef UI and searching again.
				if( wordDefMiniGameUIManager == null )
				{
					if( miniGameUIObject != null )
					{
						wordDefMiniGameUIManager = miniGameUIObject.GetComponentInChildren<WordDefMiniGameUIManager>();
					}
					if( ( miniGameUIObject == null ) || ( wordDefMiniGameUIManager == null ) )
					{
						chatWrapper.InitMiniGameUI( MiniGameID.WordDef );
						if( miniGameUIObject != null )
						{
							wordDefMiniGameUIManager = miniGameUIObject.GetComponentInChildren<WordDefMiniGameUIManager>();
						}
					}
                    
				}
				if( wordDefMiniGameUIManager != null )
				{
					wordDefMiniGameUIManager.ShowResultsUI( false );
					wordDefMiniGameUIManager.SetWordToDefine( miniGameState.gameWords[ miniGameState.curWordIndex ] );
					wordDefMiniGameUIManager.ShowWordEntryUI( true );
				}
				// The callback is added when the phase begins and removed when the player submits
				// or voting starts, so each round takes at most one definition from the local
				// player.
				pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback( WordDefEvent.SetWordDefinition, SetLocalWordDefinition );
				curTimer = waitingForDefinitionsTime;
			}
			break;

			// This and the later cases call wordDefMiniGameUIManager without a null check, so they
			// rely on WaitingForDefinitions having found it earlier.
			case WordDefMiniGameState.WaitingForPlayerVote:
			{
				pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks( WordDefEvent.SetWordDefinition, SetLocalWordDefinition );
				wordDefMiniGameUIManager.ShowWordEntryUI( false );
				// Shown before it is filled: the vote panel finds each slot's button only while active.
				wordDefMiniGameUIManager.ShowWordVoteUI( true );
				wordDefMiniGameUIManager.InitWordVoteUI( miniGameState.gameWords[ miniGameState.curWordIndex ], miniGameState.wordDefPlayersInfo );
				pellaNo.Manager.gtGameManager.instance.EventHandler.AddCallback( WordDefEvent.VoteForPlayer, AddLocalVoteForPlayer );
				curTimer = waitingForVotesTime;
			}
			break;

			case WordDefMiniGameState.ShowingChoiceResult:
			{
				pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks( WordDefEvent.VoteForPlayer, AddLocalVoteForPlayer );
				wordDefMiniGameUIManager.ShowWordVoteUI( false );
				wordDefMiniGameUIManager.InitWordVoteResultsUI( miniGameState.gameWords[ miniGameState.curWordIndex ], 
																miniGameState.gameWordDefinitions[ miniGameState.curWordIndex ],
																miniGameState.wordDefPlayersInfo );
				wordDefMiniGameUIManager.ShowResultsUI( true );
				curTimer = showingChoiceResultTime;
			}
			break;

			case WordDefMiniGameState.ShowingFinalResult:
			{
				wordDefMiniGameUIManager.ShowResultsUI( false );
				wordDefMiniGameUIManager.InitFinalResultsUI( miniGameState.baseMiniGameState );
				wordDefMiniGameUIManager.ShowFinalResults( true );
				curTimer = betweenNewGamesTime;
			}
			break;

		} // switch( GetCurGameState() )
	}

	//--------------------------
	void UpdateCurrentState()
	//--------------------------
	{
		if( !chatWrapper )
		{
			return;
		}
	}	

	//--------------------------
	void AddWordDefPlayerInfoIfNeeded( string zenmetorID )
	//--------------------------
	{
		// Ensures exactly one entry per ID, so the loops that follow always find a slot to update.
		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			if( miniGameState.wordDefPlayersInfo[ i ].zenmetorID == zenmetorID )
			{
				return;
			}
		}
		PlayerSave.WordDefPlayerInfo playerInfo = new PlayerSave.WordDefPlayerInfo();
		playerInfo.zenmetorID = zenmetorID;
		miniGameState.wordDefPlayersInfo.Add( playerInfo );
	}

	//--------------------------
	void SetLocalWordDefinition( pellaNo.gtEvent pEvent )
	//--------------------------
	{
		if( chatWrapper == null )
		{
			return;
		}

		// UserData must be a string, or the cast throws InvalidCastException.
		string wordDef = (string)( pEvent.UserData );

		AddWordDefForPlayer( NetworkUserProxy.Instance.ZenmetorId, wordDef );

		// The server records its own definition directly; a client also sends it so the server's
		// AddWordDefForPlayer counts it.
		if (!IsServer())
		{
			chatWrapper.SendMiniGameWordDef( wordDef );
		}

		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks( WordDefEvent.SetWordDefinition, SetLocalWordDefinition );

		wordDefMiniGameUIManager.ShowWordEntryUI( false ); 	            
	}

	//--------------------------
	public void AddWordDefForPlayer( string zenmetorID, string wordDef )
	//--------------------------	
	{
		// Used for the local definition and for ones sent by other peers; a second call for the
		// same player overwrites the earlier text.
		AddWordDefPlayerInfoIfNeeded( zenmetorID );

		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			if( miniGameState.wordDefPlayersInfo[ i ].zenmetorID == zenmetorID )
			{
				miniGameState.wordDefPlayersInfo[ i ].wordDef = wordDef;
				break;
			}
		}
		// The server moves to voting as soon as every listed player has a non-empty definition.
		// Otherwise it rebroadcasts so clients see the partial progress.
		if (IsServer() && IsInMiniGame())
		{
			if (HaveDefintionsForAllPlayers())
			{
				SetNewState(WordDefMiniGameState.WaitingForPlayerVote);
			}
			else
			{
				SendWordDefGameState();
			}		
		}
	}

	//--------------------------
	bool HaveDefinitionFromPlayer( string zenmetorID )
	//--------------------------
	{
		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			if( miniGameState.wordDefPlayersInfo[ i ].zenmetorID == zenmetorID )
			{
				// A null or empty definition counts as not yet given.
				return !string.IsNullOrEmpty( miniGameState.wordDefPlayersInfo[ i ].wordDef );
			}
		}
		return false;
	}

	//--------------------------
	bool HaveDefintionsForAllPlayers()
	//--------------------------
	{
		// Checks the base player list, not wordDefPlayersInfo; with no players it returns true.
		for( int i = 0; i < miniGameState.baseMiniGameState.players.Count; i++ )
		{
			if( !HaveDefinitionFromPlayer( miniGameState.baseMiniGameState.players[ i ].zenmetorID ) )
			{
				return false;
			}
		}

		return true;
	}

	//--------------------------
	public void AddLocalVoteForPlayer( pellaNo.gtEvent pEvent )
	//--------------------------
	{
		if( chatWrapper == null )
		{
			return;
		}

		string playerZenmetorID = (string)( pEvent.UserData );
		AddVoteForPlayer( playerZenmetorID );
		if (!IsServer())
		{
			chatWrapper.SendMiniGameDefVote( playerZenmetorID );
		}
		pellaNo.Manager.gtGameManager.instance.EventHandler.RemoveCallbacks( WordDefEvent.VoteForPlayer, AddLocalVoteForPlayer );
		wordDefMiniGameUIManager.ShowWordVoteUI( false );
	}

	//--------------------------
	public void AddVoteForPlayer( string zenmetorID )
	//--------------------------	
	{
		// The chosen player gets an entry even if they gave no definition, so the vote is still
		// counted.
		AddWordDefPlayerInfoIfNeeded( zenmetorID );
		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			if( miniGameState.wordDefPlayersInfo[ i ].zenmetorID == zenmetorID )
			{
				miniGameState.wordDefPlayersInfo[ i ].voteCount++;
				break;
			}
		}
		if (IsServer() && IsInMiniGame())
		{
			if (HaveAllTheVotes())
			{
				SetNewState(WordDefMiniGameState.ShowingChoiceResult);
			}
			else
			{
				SendWordDefGameState();
			}		
		}
	}

	//--------------------------
	bool HaveAllTheVotes()
	//--------------------------
	{
		// The round ends when total votes reach the number of entries in wordDefPlayersInfo.
		// Example: three entries with 2, 1 and 0 votes total 3, which gives true.
		int totalVotes = 0;

		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			totalVotes += miniGameState.wordDefPlayersInfo[ i ].voteCount;
		}

		return totalVotes >= miniGameState.wordDefPlayersInfo.Count;
	}

	//--------------------------
	void ClearPlayerInfoForNextRound()
	//--------------------------
	{
		// Entries are kept and only their per-round values are cleared, so the next round reuses
		// the same slots.
		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			miniGameState.wordDefPlayersInfo[ i ].voteCount = 0;
			miniGameState.wordDefPlayersInfo[ i ].wordDef = null;
		}
	}

	//--------------------------
	void ClearScores()
	//--------------------------
	{
		for( int i = 0; i < miniGameState.baseMiniGameState.players.Count; i++ )
		{
			miniGameState.baseMiniGameState.players[i].score = 0;
		}
	}

	//--------------------------
	void AwardPointsToPlayers()
	//--------------------------
	{
		// Finds the highest vote count and how many entries share it; 10 points are split with
		// integer division. Votes 3, 3, 1 give mostVotes 3, numWinners 2 and 5 points each, while
		// a three-way tie gives 3 each. If nobody voted, every entry ties at zero and each gets 10
		// divided by the entry count.
		int mostVotes = 0;
		int numWinners = 0;
		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			if( miniGameState.wordDefPlayersInfo[ i ].voteCount > mostVotes )
			{
				mostVotes = miniGameState.wordDefPlayersInfo[ i ].voteCount;
				numWinners = 1;
			}
			else if( miniGameState.wordDefPlayersInfo[ i ].voteCount == mostVotes )
			{
				numWinners++;
			}
		}

		// Reached only when wordDefPlayersInfo is empty.
		if( numWinners == 0 )
		{
			return;
		}

		int pointsPerWinner = 10 / numWinners;

		for( int i = 0; i < miniGameState.wordDefPlayersInfo.Count; i++ )
		{
			if( miniGameState.wordDefPlayersInfo[ i ].voteCount == mostVotes )
			{
				AddPoints( miniGameState.wordDefPlayersInfo[ i ].zenmetorID, pointsPerWinner );
			}
		}

	}

	//--------------------------
	void AddPoints( string zenmetorID, int points )
	//--------------------------
	{
		// Points for an ID not in the base player list are dropped.
		for( int i = 0; i < miniGameState.baseMiniGameState.players.Count; i++ )
		{
			if( miniGameState.baseMiniGameState.players[ i ].zenmetorID == zenmetorID )
			{
				miniGameState.baseMiniGameState.players[ i ].score += points;
				return;
			}
		}
	}

	//--------------------------
	void SetNewState( WordDefMiniGameState newState )
	//--------------------------		 
	{
		if( !IsServer() )
		{
			return;
		}

		// The timer is reset before HandleStateChange, so phases that set no timer, such as None,
		// leave the countdown stopped. HandleStateChange sets the new phase's timer locally, and
		// the broadcast then lets clients start their own.
		curTimer = 0;
		GetBaseState().state = newState.ToString();
		
		HandleStateChange();
		SendWordDefGameState();
	}

	//--------------------------
	void HandleTimerComplete()
	//--------------------------
	{
		switch( GetCurGameState() )
		{
			case WordDefMiniGameState.WaitingForDefinitions:
			{
				// At expiry every peer hides its panel; only the server changes the state.
				wordDefMiniGameUIManager.ShowWordEntryUI( false );
				if( IsServer() )
				{
					SetNewState( WordDefMiniGameState.WaitingForPlayerVote );
				}
			}
			break;

			case WordDefMiniGameState.WaitingForPlayerVote:
			{
				wordDefMiniGameUIManager.ShowWordVoteUI( false );
				if( IsServer() )
				{
					SetNewState( WordDefMiniGameState.ShowingChoiceResult );
				}
			}
			break;

			case WordDefMiniGameState.ShowingChoiceResult:
			{
				wordDefMiniGameUIManager.ShowResultsUI( false );
				if( IsServer() )
				{
					// Points are awarded before ClearPlayerInfoForNextRound wipes the votes, and
					// the index is advanced before checking for another word. With five words,
					// going from index 4 to 5 reaches the count and leads to the final result.
					AwardPointsToPlayers();
					miniGameState.curWordIndex++;
					ClearPlayerInfoForNextRound();

					if( miniGameState.curWordIndex < miniGameState.gameWords.Count )
					{
						SetNewState( WordDefMiniGameState.WaitingForDefinitions );
					}
					else
					{
						SetNewState( WordDefMiniGameState.ShowingFinalResult );
					}
				}
			}
			break;

			case WordDefMiniGameState.ShowingFinalResult:
			{
				if( IsServer() )
				{
					// Scores are zeroed before the None state is broadcast, so clients receive the
					// cleared scores.
					ClearScores();
					SetNewState( WordDefMiniGameState.None );
				}
			}
			break;

		} // switch( GetCurGameState() )

	} // void HandleTimerComplete()

}
