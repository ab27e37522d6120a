/*
 * Runs the game-wide manager singleton. It starts up services when the app launches and loads,
 * ticks the task, chat, quest and messaging systems each frame, and schedules saves and server
 * re-initialisation on timers. Location history (last and previous location, chat exit rooms,
 * project ID) lives in a nested protobuf-backed save record. Scene-change hooks write that record,
 * and LoadLastSaveLocation and LoadPreviousLocation read it to choose the next scene. A scene
 * transition ends only after the location object reports loaded and every counted load object has
 * been removed, while pause, resume and quit handlers flush saves, analytics and notifications.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.Social;
using pellaNo.GameSystems;
using Zenmetor.Plugins;
using Zenmetor.Plugins.AMiscUtils.Json;

public class StarGameManager : gtGameManager
{
	/// <summary>
	/// Casts the base class's shared instance, so a null base instance gives null and an instance
	/// of another manager type throws InvalidCastException.
	/// </summary>
	public static StarGameManager Instance {
		get {return (StarGameManager)instance;}
	}

	public StarPlayerInfo m_Player;
	public int m_storeCharacterIndex = -1;

    public enum EStoreType
    {
        Player,
        NPC,
        Friend,
        CharacterCustomization,
        CharacterEditor
    }

    /// <summary>
    /// openStore resets this to Player just before entering the store scene.
    /// </summary>
    public EStoreType m_storeType = EStoreType.Player;

	public int m_GameChar_Seed = 0;
    public string appUrl = string.Empty;
	/// <summary>
	/// Armed flag. OnUpdate starts one long-polling call when it is true and then clears it, and
	/// ForceLongPollingCall sets it again. Starting as true makes the first eligible frame poll.
	/// </summary>
	public bool doLongPolling = true;

	//Account ID flags
	public bool permanentBan = false;
	public bool albumBan = false;
	public bool chatBan = false;
	public bool friendBan = false;
	public bool partyBan = false;
	public bool giftBan = false;
	public bool guildBan = false;
	public bool feedBan = false;
	public bool leaderboardBan = false;
    public bool rapBan = false;

	//Quest tracking data
	public int lastTimeViewedAlbumFeed = 0;

	[HideInInspector]
	public string persistentDataPath;
	/// <summary>
	/// Created in OnFirstTimeStartup with an IV filled with bytes 0 through 7 and a 16-byte key
	/// filled with bytes 0 through 15. It stays null if that startup returns early outside play
	/// mode.
	/// </summary>
	public System.Security.Cryptography.TripleDESCryptoServiceProvider tdes;
	public int iapStoreContext;

	/// <summary>
	/// Number of objects the incoming scene is still loading. PreSceneChange zeroes it, and
	/// RemoveLoadObject ends the transition once it reaches zero or below after the location has
	/// loaded.
	/// </summary>
	private int loadingObjects;
	/// <summary>
	/// Set by LocationObjectLoaded and cleared by PreSceneChange. Deep-link handling in OnUpdate
	/// waits until it is true.
	/// </summary>
	private bool LocationLoaded;
	/// <summary>
	/// Created and registered with the serializer during first load, and left null if no serializer
	/// exists. Accessors such as SetLastLocation expect it to be set, so call them only after first
	/// load.
	/// </summary>
	private SSaveData m_saveData;
	
	/// <summary>
	/// Seconds between automatic saves in OnUpdate. First load may replace it from the
	/// designer_variables:save_time list.
	/// </summary>
	public int saveTimer = 30;

	/// <summary>
	/// Fixed room that OnFadeInComplete stores as the last location while story mode has not
	/// started and game_mode is above zero.
	/// </summary>
	public string DefaultExitLocationFromChatOrRapsFromHub()
	{
		return "NYC_Studio_Room01";
	}
	
	/// <summary>
	/// Cache behind activeAlbumCover. ClearActiveAlbumCoverTexture nulls it so the next read goes
	/// back to disk.
	/// </summary>
	Texture2D activeCoverArt;
	public void ClearActiveAlbumCoverTexture()
	{
		activeCoverArt = null;
	}
	
	public Texture2D activeAlbumCover
	{
		get
		{
			if (activeCoverArt != null)
				return activeCoverArt;
			
			// On a cache miss, loads activeAlbumCover.png from persistentDataPath. LoadImage
			// replaces the 256x256 placeholder contents with the decoded image at its own size.
			if ( File.Exists(Instance.persistentDataPath + "/activeAlbumCover.png") )
			{
				Texture2D activeAlbumCoverTexture;
				activeAlbumCoverTexture = new Texture2D(256,256,TextureFormat.RGB24,false);
				activeAlbumCoverTexture.LoadImage( File.ReadAllBytes(Instance.persistentDataPath + "/activeAlbumCover.png") );
				activeAlbumCoverTexture.name = "activeAlbumCover_texture2d";
				// Assigning through the setter stores the texture in the cache, so the getter call
				// on the next line returns it at once and later reads skip the file.
				activeAlbumCover = activeAlbumCoverTexture;
				return activeAlbumCover;
			}			
			// Null when nothing is cached and no file exists.
			return null;
		}
		
		set
		{
			activeCoverArt = value;
		}
	}
	
	/// <summary>
	/// Clears the stored locations and resets the project ID to 0 in both the save record and
	/// ProjectManager, and each setter marks the record for saving. The syncSeq PlayerPrefs key is
	/// also reset, but only when save data exists, so nothing happens before first load.
	/// </summary>
	public void WipeGameManagerSave()
	{
        if(m_saveData != null)
        {
		    m_saveData.lastLocation = null;
            m_saveData.quickChatExitLocation = null;
            m_saveData.visitCribChatExitLocation = null;
		    m_saveData.lastProjectID = 0;
		    ProjectManager.Instance.SetNextProjectID(m_saveData.lastProjectID);
		    m_saveData.previousLocation = null;

            PlayerPrefs.SetString("syncSeq", "0");
        }
    }

	void OnApplicationQuit()
	{
        // Quitting before the serializer exists skips clearing doobers and all saving.
        if (StarProtoBufSerialization.Instance == null)
        {
            return;
        }

        DooberParticleManager.ClearAllDoobers();

		PlayerPrefs.Save();
		// PlayerPrefs are saved in every case, but the full SaveAll(true) runs only after the
		// manager has finished loading.
		if (!isGameManagerLoading)
		{
			StarProtoBufSerialization.Instance.SaveAll(true);		
		}
	}

	public void SetupMessageTesting()
	{
	}
	
	private void UpdateMessageTesting()
	{
	}

    /// <summary>
    /// Runs once at launch. It registers quest events, sets the cache limit and the data path, and
    /// then, only in play mode, runs base startup and builds the TripleDES provider.
    /// </summary>
    protected override void OnFirstTimeStartup()
    {
		StarQuestEvents.RegisterQuestEvents();
		
		// 400 * 1024 * 1024 = 419,430,400 bytes of disk allowed for Unity's cache.
		int spaceForData = 400 * 1024 * 1024;
		Caching.maximumAvailableDiskSpace = spaceForData;

	    persistentDataPath = Application.persistentDataPath;
		// The second assignment replaces Application.persistentDataPath with the external files
		// path, which activeAlbumCover reads from.
		persistentDataPath = AJavaTools.GameInfo.GetExternalFilesPath();
		//We dont want to start the game up during unit testing
		if (!Application.isPlaying)
		{
			// Returning here also leaves tdes unset.
			return;
		}
        base.OnFirstTimeStartup();

		tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

		// TripleDES works on 8-byte blocks, so the IV is 8 bytes, and a 16-byte key is the two-key
		// form the provider accepts.
		byte[] iv = new byte[8];
		byte[] key = new byte[16];
		for (int i = 0; i < 8; i++)
		{
			iv[i] = (byte)i;
		}
		for (int i = 0; i < 16; i++)
		{
			key[i] = (byte)i;
		}
		tdes.Key = key;
		tdes.IV = iv;
    }

    /// <summary>
    /// Synchronous load path that runs every first-load step in a single frame, then refreshes
    /// plugin info. OnLoadTimeStartupCo is the version spread over frames.
    /// </summary>
    protected override void OnLoadTimeStartup()
    {
		OnFirstLoad();
		
		APluginManager.UpdatePluginsInfo();
    }

	/// <summary>
	/// Waits for the whole first-load coroutine to finish before refreshing plugin info, which
	/// keeps the same order as OnLoadTimeStartup.
	/// </summary>
	public IEnumerator OnLoadTimeStartupCo()
    {
		yield return StartCoroutine(OnFirstLoadCO());
		APluginManager.UpdatePluginsInfo();
    }

	/// <summary>
	/// Performs the same setup as OnFirstLoad, split into twelve steps; each step adds 1 to the
	/// load-screen percentage and yields one frame so the load scene can redraw. The order differs
	/// slightly: IAP is initialised here before the UI singletons, but after SFX in OnFirstLoad.
	/// </summary>
	public IEnumerator OnFirstLoadCO()
    {
		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;

        // Player setup runs before the redress check near the end, which reads player state.
        m_Player.Setup();

		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;

		if (gtTaskManager.Exists())
		{
			// Prepares the task manager for the current scene, then starts the quest task category
			// with bounds 0 and int.MaxValue.
			gtTaskManager.Instance.OnPreSceneChange(Application.loadedLevelName);
			gtTaskManager.Instance.StartCategory(TaskTypes.Quest, gtHelpers.Hash("quest_task"), 0, int.MaxValue);
		}

		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;
		
		ProjectManager manager = GetGtComponent<ProjectManager>();
		manager.ProjectSaveInit();

		// Create builds the singleton, and the Exists check guards Initialize in case none was
		// produced.
		gtSingleton<QuestDataManager>.Create();
		if ( QuestDataManager.Exists() )
		{
			QuestDataManager.Instance.Initialize();
		}

		StarEvergreenManager evergreenManager = GetComponent<StarEvergreenManager>();
		if (evergreenManager != null)
		{
			evergreenManager.Initialize();
		}

		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;

		StarIAPValidator iap_validator = GetComponent<StarIAPValidator>();
		if (iap_validator != null)
		{
			iap_validator.InitIAP();
		}
		
		gtSingleton<QuestUIManager>.Create();
		QuestUIManager.Instance.Initialize();
		gtSingleton<StarChatUIManager>.Create();

		gtSingleton<StarPrivateMessagingHistory>.Create();
		StarPrivateMessagingHistory.Instance.Initialize();

		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;

		//Need the save data manager to initialize before any other object uses it
        if (StarProtoBufSerialization.Exists())
        {
        	m_saveData = new SSaveData();
			// Registration both attaches the record to the serializer and fills it from stored
			// data. Without a serializer, m_saveData stays null.
			StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("GMSD", "GAME_MANAGER_DATA", m_saveData);
		}

		// populates the contacts list, as OnFirstLoad does
		StarContactManager contactsManager = GetComponent<StarContactManager>();
		if (contactsManager != null)
		{
			contactsManager.PopulateContactsList();
		}

		gtGameScenes.SetupScenesInBuild();

		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;
        
		StarMusicManager musicMan = GetComponent<StarMusicManager>();
		if (musicMan != null)
		{
			musicMan.Init();
			// The mute is applied after Init, on the already initialised music manager.
			if (disableAudio)
			{
				musicMan.muted = true;
			}
		}
		
		if( ProceduralsManager.Instance != null ){ ProceduralsManager.Instance.OnFirstLoad(); }
		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;
        if( TelrotecQuestManager.Exists() )
        {
            TelrotecQuestManager.Instance.RestoreQuests();
        }
		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;
        if(ScriptManager.Instance)
        {
            ScriptManager.Instance.OnFirstLoad();
        }
		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;

		if( ScriptManager.Instance != null ){ ScriptManager.Instance.OnGameLoad(); }
		StarSFXManager sfxMan = GetComponent<StarSFXManager>();
        if(sfxMan != null)
        {
            sfxMan.Setup();
        }

		StarVideoAds videoAdWrapper = GetComponent<StarVideoAds>();
		if( videoAdWrapper != null )
		{
			videoAdWrapper.Init();
		}

		HelpShiftHandler hsHandler = gameObject.GetComponent<HelpShiftHandler>();
		if(hsHandler != null)
		{
			hsHandler.Init();
		}

		
		StarInterstitialAds interAdHandler = gameObject.GetComponent<StarInterstitialAds>();
		if(interAdHandler != null)
		{
			interAdHandler.Init();
		}

		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;
		SDKSettings sdkInfo = SDKSettings.Instance;
		
		StarFTUEGuide ftueGuide = GetComponent<StarFTUEGuide>();
		if(ftueGuide != null)
		{
			ftueGuide.Init();
		}
		
        // Redressing also moves lastLocation to the home location, which relies on m_saveData
        // having been created in an earlier step.
        if ( m_Player.ShouldRedress()) 
        {
            m_Player.RedressPlayer();
			m_saveData.lastLocation = m_Player.m_HomeLocation;
        }

		if (StarAnalytics.exists())
		{
			StarAnalyticsEvents.AppStartEvent();
			StarAnalyticsEvents.SessionStartEvent();
			StarAnalyticsEvents.GamePlayerInfoEvent();
		}


		// Marks the next long-poll request as the initial one; resuming from pause does the same.
		StarLongPollingProcess.SetIsInitialLongPollingCall();
		
		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;
		gtVariableTable.SetString("gluid",NetworkUserProxy.Instance.ZenmetorId);
		// Builds the version string from the app and bundle versions. For example, app version 1.2
		// and bundle version 7 give "V1.2 A7P".
		gtVariableTable.SetString("version_info", "V" + gtApplication.GetAppVersion() + " A" + StarAssetBundleManager.Instance.GetAssetBundleVersion() + "P");
		
		//Keeping track of local friends
		if (gtGameManager.wipeSaveKeepLocalFriends != null)
		{
			// Friend IDs kept across a save wipe are appended once, and the list is then cleared
			// so a later load does not add them again.
			if (gtGameManager.wipeSaveKeepLocalFriends.Count > 0)
			{
				StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs.AddRange (gtGameManager.wipeSaveKeepLocalFriends);
				gtGameManager.wipeSaveKeepLocalFriends.Clear();
			}
		}

		if (gtVariableTable.ListManager.ListExists(gtHelpers.Hash("designer_variables:save_time")))
		{
			// A failed parse also sets saveTimer to 0, so it falls back to 30 below. For example,
			// "45" gives 45 and "abc" gives 30.
			int.TryParse(gtVariableTable.ListManager.GetItemAtIndex("designer_variables:save_time",0), out saveTimer);
			// Defaults to 30 seconds if no time set or time set is 0
			if (saveTimer == 0)
			{
				saveTimer = 30;
			}
		}

		StarProjectLoadScene.IncLoadPercent(1);
		yield return null;
        // Adds the deep-link controller only when it is missing, so repeated loads do not stack
        // components.
        if(gameObject.GetComponent<StarDeepLinkController>() == null )
        {
            gameObject.AddComponent<StarDeepLinkController>();
        }
	}

	/// <summary>
	/// Runs the same setup as OnFirstLoadCO in one frame, with no load-percent updates and no
	/// yields.
	/// </summary>
	public void OnFirstLoad()
    {
        m_Player.Setup();

        if (gtTaskManager.Exists())
        {
            gtTaskManager.Instance.OnPreSceneChange(Application.loadedLevelName);
            gtTaskManager.Instance.StartCategory(TaskTypes.Quest, gtHelpers.Hash("quest_task"), 0, int.MaxValue);
        }

		gtSingleton<QuestDataManager>.Create();
		if (QuestDataManager.Exists() )
		{
			QuestDataManager.Instance.Initialize();
		}

		StarEvergreenManager evergreenManager = GetComponent<StarEvergreenManager>();
		if (evergreenManager != null)
		{
			evergreenManager.Initialize();
		}
		
		gtSingleton<QuestUIManager>.Create();
		QuestUIManager.Instance.Initialize();
		gtSingleton<StarChatUIManager>.Create();

		gtSingleton<StarPrivateMessagingHistory>.Create();
		StarPrivateMessagingHistory.Instance.Initialize();
        if (StarProtoBufSerialization.Exists())
        {
			m_saveData = new SSaveData();
            StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("GMSD", "GAME_MANAGER_DATA", m_saveData);
		}
		
		// popuates Contacts list
		StarContactManager contactsManager = GetComponent<StarContactManager>();
		if (contactsManager != null)
		{
			contactsManager.PopulateContactsList();
		}
		
		gtGameScenes.SetupScenesInBuild();
		
		StarMusicManager musicMan = GetComponent<StarMusicManager>();
		if (musicMan != null)
		{
			musicMan.Init();
            if (disableAudio)
            {
                musicMan.muted = true;
            }
		}
		
		if(ProceduralsManager.Instance != null)
		{
			ProceduralsManager.Instance.OnFirstLoad();
		}
        if(TelrotecQuestManager.Exists())
        {
            TelrotecQuestManager.Instance.RestoreQuests();
        }

        if(ScriptManager.Instance)
        {
            ScriptManager.Instance.OnFirstLoad();
        }
        if(ScriptManager.Instance != null)
        {
            ScriptManager.Instance.OnGameLoad();
        }
		StarSFXManager sfxMan = GetComponent<StarSFXManager>();
        if(sfxMan != null)
        {
            sfxMan.Setup();
        }
        
		// moved initialization of IAP here because if we want buy things outside store, we need it
        StarIAPValidator iap_validator = GetComponent<StarIAPValidator>();
        if (iap_validator != null)
        {
            iap_validator.InitIAP();
        }

		StarVideoAds videoAdWrapper = GetComponent<StarVideoAds>();
		if(videoAdWrapper != null)
		{
			videoAdWrapper.Init();
		}

		HelpShiftHandler hsHandler = gameObject.GetComponent<HelpShiftHandler>();
		if(hsHandler != null)
		{
			hsHandler.Init();
		}

		StarInterstitialAds interAdHandler = gameObject.GetComponent<StarInterstitialAds>();
		if(interAdHandler != null)
		{
			interAdHandler.Init();
		}

		SDKSettings sdkInfo = SDKSettings.Instance;
		StarFTUEGuide ftueGuide = GetComponent<StarFTUEGuide>();
		if(ftueGuide != null)
		{
			ftueGuide.Init();
		}
		
		// the player won't redress when on loadscene, so we have to check here
		if (m_Player.ShouldRedress())
		{
			m_Player.RedressPlayer ();
			m_saveData.lastLocation = m_Player.m_HomeLocation;
		}
        
		if (StarAnalytics.exists())
		{
			StarAnalyticsEvents.AppStartEvent();
			StarAnalyticsEvents.SessionStartEvent();
			StarAnalyticsEvents.GamePlayerInfoEvent();
		}
		
		StarLongPollingProcess.SetIsInitialLongPollingCall();
		gtVariableTable.SetString("gluid",NetworkUserProxy.Instance.ZenmetorId);
		gtVariableTable.SetString("version_info", "V" + gtApplication.GetAppVersion() + " A" + StarAssetBundleManager.Instance.GetAssetBundleVersion() + "P");
		//Keeping track of local friends
		if (wipeSaveKeepLocalFriends != null)
		{
			if (wipeSaveKeepLocalFriends.Count > 0)
			{
				StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs.AddRange (wipeSaveKeepLocalFriends);
				wipeSaveKeepLocalFriends.Clear();
			}
		}
		if (gtVariableTable.ListManager.ListExists(gtHelpers.Hash("designer_variables:save_time")))
		{
			int.TryParse(gtVariableTable.ListManager.GetItemAtIndex("designer_variables:save_time",0), out saveTimer);
			// Defaults to 30 seconds if no time set or time set is 0
			if (saveTimer == 0)
			{
				saveTimer = 30;
			}
		}

        if(gameObject.GetComponent<StarDeepLinkController>() == null )
        {
            gameObject.AddComponent<StarDeepLinkController>();
        }
	}

    protected override void OnStart()
    {
        base.OnStart();
    }

	/// <summary>
	/// Per-frame tick from the base manager. It handles deep links, tasks, game time, periodic
	/// server re-initialisation and chat. Only when not loading and a serializer exists does it go
	/// on to the save timer, long polling, messaging, quest timers and dress time.
	/// </summary>
	protected override void OnUpdate( bool isLoading)
	{
		base.OnUpdate(isLoading);
		OnUpdateDeepLink( isLoading );

		if ((!isLoading) && gtTaskManager.Instance)
		{
			gtTaskManager.Instance.Update();
		}

		if (StarPlayerInfo.Instance != null)
		{
			if (StarPlayerInfo.Instance.PlayerCreated())
			{
				// Game time accumulates only after a player has been created.
				StarPlayerInfo.Instance.m_GameTime += Time.deltaTime;	
			}
		}

		//If more than 45 minutes passed since initialisation last returned, reconnect us
		bool reconnecting = false;
		if (!IsLoading && !disableNetwork)
		{
			// After 45 minutes without a returned init, time is paused, a reconnecting dialog is
			// shown and init restarts. The reconnecting flag then skips the 15-minute check in the
			// same frame.
			if( (DateTime.Now - StarInitProcess.lastReturnedTime).TotalMinutes > 45 && !IsLoading && !StarInitProcess.InProgress )
			{
				gtHelpers.PauseTime();
				StarDialogManager.Instance.SetupOkayDialog(string.Empty, "Reconnecting to game",null);
				StarInitProcess.Init(null);
				reconnecting = true;
			}
		}
		if(!reconnecting && !disableNetwork)
        {
		    //Check that every 15 minutes we return again from initialisation to check for weekly challenges
		    if( (DateTime.Now - StarInitProcess.lastReturnedTime).TotalMinutes > 15 && !IsLoading && !StarInitProcess.InProgress )
		    {
			    // Unlike the 45-minute path, this re-init shows no dialog and does not pause time.
			    StarInitProcess.Init();
		    }
        }
        // Also restarts init whenever time is still paused and no init is running. This happens,
        // for example, after the app has been paused, since OnApplicationPause pauses time.
        if( !IsLoading && !disableNetwork && !StarInitProcess.InProgress && gtHelpers.isTimePaused() )
        {
            StarInitProcess.Init();
        }

		if( StarChatManager.Instance.IsGluonInitialized() )
		{
        	StarChatManager.Instance.Update();
		}
		
		//Save information updating
		if(StarProtoBufSerialization.Instance == null || isLoading)
			return;

		// Example with saveTimer 30: a demand while the counter is at 5 jumps it to 29. The
		// counter then grows by deltaTime and a save starts once its integer part exceeds 30,
		// about two seconds later. The jump applies only while the counter is below 29, so a
		// repeated demand never pushes a save further away.
		if (demandSave && secondsSinceLastSave < saveTimer - 1)
		{
			// save soon
			secondsSinceLastSave = saveTimer - 1;
		}
		else if( (int)secondsSinceLastSave > saveTimer )
		{
			//Check if we are syncing. if not then do the save
			if (!StarSyncProcess.InProgress)
			{
				// A timed save resets the counter and clears demandSave. While a sync is running
				// the counter does not grow, so the save is retried every frame until the sync
				// ends.
				StartCoroutine(SaveGame(true));            
				secondsSinceLastSave = 0f;
				demandSave = false;
			}
		}
		else
		{
			secondsSinceLastSave += Time.deltaTime;
		}
		// Long polling starts once per arming, never while loading or with networking disabled,
		// and the stored acks go with the call.
		if (!isGameManagerLoading && doLongPolling && !gtGameManager.instance.disableNetwork)
		{
			doLongPolling = false;
			StarLongPollingProcess.LongPolling (privateMessageAcks);
		}
		if (StarPrivateMessagingHistory.Instance != null)
		{
			StarPrivateMessagingHistory.Instance.Update ();
		}
		if (QuestDataManager.Exists())
		{
			QuestDataManager.Instance.CheckTimeGoals();
			QuestDataManager.Instance.CheckQuestExpiries();
		}
		if (StarPlayerInfo.Instance != null)
		{
			if( StarPlayerInfo.Instance.PlayerCreated() )
			{
				m_Player.m_LastDressed = gtHelpers.GetCurrentTimeDateTime();
			}
		}
		// A demand raised later in this same update is cleared here. Demands raised between
		// updates reach the check at the top of the save block, and an early return while loading
		// leaves the flag set.
		demandSave = false;
	}

    /// <summary>
    /// Handles a pending deep link only after the first LoadLastSaveLocation, outside the load
    /// scene and once the current location has loaded.
    /// </summary>
    void OnUpdateDeepLink( bool isLoading)
    {
        if (isLoading || !DidFirstLoadLastSaveLocation || Application.loadedLevelName == "loadscene" || !LocationLoaded)
        {
            return;
        }

        if (StarDeepLinkController.appWasOpenedFromDeepLink)
        {
            StarDeepLinkController.HandleDeepLink();
            return;
        }
    }

	/// <summary>
	/// Acks sent with the next long-polling call; null when ForceLongPollingCall receives none.
	/// </summary>
	private List<AppProtos.AckEntry> privateMessageAcks;
	public void ForceLongPollingCall(List<AppProtos.AckEntry> messageAcks = null)
	{
		doLongPolling = true;
		privateMessageAcks = messageAcks;
	}

	/// <summary>
	/// WebSave true only flags a save for the OnUpdate timer, which then saves with web saving on.
	/// WebSave false starts an immediate local save coroutine. Both paths go through SaveGame.
	/// </summary>
	public void DemandSave( bool WebSave = false )
	{
        if (WebSave)
        {
            demandSave = true;
        }
        else
        {
            StartCoroutine(SaveGame(WebSave));
        }
	}

	float secondsSinceLastSave = 0f;
	bool demandSave = false;
	
	/// <summary>
	/// Logs a missing player ID but still saves. It waits until the end of the current frame before
	/// SaveAll runs.
	/// </summary>
	IEnumerator SaveGame( bool WebSave = false )
	{
		// Gluid check
		if (string.IsNullOrEmpty(NetworkUserProxy.Instance.ZenmetorId))
		{
			Debug.LogException(new Exception("Missing ZenmetorID while saving"));
		}

		yield return new WaitForEndOfFrame();

		StarProtoBufSerialization.Instance.SaveAll(WebSave);
	}
	
	/// <summary>
	/// Restarts always return to the load scene. The chat UI singleton is destroyed only when
	/// destroyObject is true.
	/// </summary>
	protected override string OnRestart( bool destroyObject )
	{
		if (destroyObject)
		{
			gtSingleton<StarChatUIManager>.Destroy();
		}
		return "loadscene";
	}

    /// <summary>
    /// Callback for the user reset. It runs the base wipe with keepLocalFriends false whatever
    /// succeeded and resultText say, then leaves a breadcrumb.
    /// </summary>
    private void FinishWipeSave( bool succeeded, string resultText )
    {
        base.WipeSave(false);
        ZenmetorCrittercism.LeaveBreadcrumb("Wipe Save");
    }

    /// <summary>
    /// Clears the current location and NPC saves and raises the wipe event before asking the reset
    /// process to reset the user. The base wipe happens later, in FinishWipeSave.
    /// </summary>
    public override void WipeSave(bool keepLocalFriends)
    {        
        gtGameManager.currentLocation = null;
        
        gtGameManager.Instance.GetComponent<StarNPCManager>().WipeSaves();
        

        EventHandler.Raise(new pellaNo.gtEvent(EWipeSave.WipeSave, null));
        StarAnalyticsEvents.GameRestartedEvent();
        StarResetUserProcess.ResetUser(FinishWipeSave);
    }

    /// <summary>
    /// callBackData is ignored, so this is a plain Restart usable as a callback.
    /// </summary>
    public void SoftRestart(object callBackData = null)
    {
		Restart();
    }	
	
	
	/// <summary>
	/// Before leaving a scene, this saves immediately, resets load tracking for the next
	/// transition, raises the pre-change event, then records history. previousScene takes every
	/// real scene, but previousLocation skips special scenes. For example, leaving the store for a
	/// room leaves previousLocation as the room before the store, while previousScene becomes
	/// store.
	/// </summary>
	protected override void PreSceneChange( string sceneName )
	{
		Instance.DemandSave ();
		base.PreSceneChange( sceneName );
		LocationLoaded = false;
		loadingObjects = 0;

        EventHandler.Raise(new pellaNo.gtEvent(ESceneTransition_Type.PreSceneChange, sceneName));

		// With no current location, both history fields are emptied.
		if (gtGameManager.currentLocation == null)
		{
			Instance.m_saveData.previousLocation = string.Empty;
            Instance.m_saveData.previousScene = string.Empty;
			return;
		}

		// Transitions into or out of the load scene leave history unchanged.
		if(gtGameManager.currentLocation.SceneName == "loadscene" || sceneName == "loadscene")
		{
			return;
		}

		if (!IsSpecialScene(gtGameManager.currentLocation.SceneName))
		{
			Instance.m_saveData.previousLocation = gtGameManager.currentLocation.SceneName;
		}

        Instance.m_saveData.previousScene = gtGameManager.currentLocation.SceneName;


		
	}

	protected override void PostSceneChange( string sceneName )
	{
		base.PostSceneChange( sceneName );		
    }
	
	/// <summary>
	/// After fade-in, records where a later load should return. That is the fixed studio room while
	/// game_mode is above zero and story mode has not started; otherwise it is the current scene,
	/// unless that is the load scene. Chat rooms that may only exit to the previous room skip this
	/// step.
	/// </summary>
	protected override void OnFadeInComplete(gtEvent evnt)
	{
		base.OnFadeInComplete (evnt);
		EventHandler.RaiseEvent(ESceneTransition_Type.FadeInComplete);

		if (ChatWrapper.Instance != null && ChatWrapper.Instance.ShouldOnlyExitRoomToPreviousRoom())
		{
			return;
		}
		
		if (Instance.m_saveData != null && !StarPlayerInfo.Instance.HasStartedStoryMode() && gtVariableTable.GetValue(gtHelpers.Hash("game_mode")) > 0)
		{
			Instance.m_saveData.lastLocation = DefaultExitLocationFromChatOrRapsFromHub();
			Instance.m_saveData.lastProjectID = ProjectManager.Instance.GetNextProjectID();
		}
		else if (gtGameManager.currentLocation != null && Instance.m_saveData != null && gtGameManager.currentLocation.SceneName != "loadscene")
		{
			Instance.m_saveData.lastLocation = gtGameManager.currentLocation.SceneName;
			Instance.m_saveData.lastProjectID = ProjectManager.Instance.GetNextProjectID();
		}
	}

	public bool HasTransitionSceneToLoad()
	{
		return !string.IsNullOrEmpty(targetSceneToLoad);
	}

	/// <summary>
	/// False with no transition object or during a fade-out; otherwise it mirrors whether the
	/// transition image is showing.
	/// </summary>
	public bool IsTransitionActive()
	{
		if( transitionObject == null || transitionType == TransitionType.FadeOut)
			return false;
		return transitionObject.ImageActive;
	}
	
	/// <summary>
	/// Counts an object the incoming scene must finish before the transition ends. The call is
	/// ignored with no transition object or during a fade-out.
	/// </summary>
	public void AddLoadObject( string debugInfo = null )
	{
		if( transitionObject == null || transitionType == TransitionType.FadeOut)
			return;
		loadingObjects ++;
		if (!string.IsNullOrEmpty(debugInfo))
		{
			string s = "Added Load Object: " + loadingObjects + "  (" + debugInfo + ")";
			Debug.Log(s);
		}
	}
	
	public void RemoveLoadObject( string debugInfo = null )
	{
		if( transitionObject == null || transitionType == TransitionType.FadeOut)
			return;
		loadingObjects --;
		if (!string.IsNullOrEmpty(debugInfo))
		{
			string s = "Removing Load Object: " + loadingObjects + "  (" + debugInfo + ")";
			Debug.Log(s);
		}
		// Whichever comes second, the last removal or LocationObjectLoaded, ends the transition.
		// With two objects added the count goes 2, 1, 0, and the transition ends at 0 if the
		// location has loaded and no error dialog is up.
		if (LocationLoaded && loadingObjects <= 0 && !transitionObject.IsErrorDialogUp())
		{
			EndSceneTransition();
		}
	}
	
	// tells us that the level object is loaded and we can start animating
	public void LocationObjectLoaded()
	{
		if( transitionObject == null || transitionType == TransitionType.FadeOut)
			return;
		LocationLoaded = true;

		// We demand a save after the location has loaded to save us to the database
		if (Application.loadedLevelName != "loadscene")
		{
			DemandSave(false);
		}

		// When no load objects were added, the count is already 0, so the location load alone ends
		// the transition.
		if (LocationLoaded && loadingObjects <= 0 && !transitionObject.IsErrorDialogUp() )
		{
			EndSceneTransition();
		}
	}
	
	public void SetTipText( string[] tipArray)
	{
		if( transitionObject == null || transitionType == TransitionType.FadeOut)
			return;
		transitionObject.tipArray = tipArray;
	}
	
	/// <summary>
	/// Special scenes are menus and overlays that PreSceneChange does not store as
	/// previousLocation. Only iap_store is compared ignoring case; every other name must match
	/// exactly.
	/// </summary>
	public bool IsSpecialScene(string sceneName)
	{
		if( sceneName == "store" ||
			sceneName == "options_menu" ||
			string.Compare(sceneName, "iap_store", true) == 0 ||
			sceneName == "album_feed" ||
			sceneName == "album_maker" ||
			sceneName == "loadlevel" ||
			sceneName == "leaderboard" ||
			sceneName == "RealRaps")
			return true;
		else
			return false;
	}

	/// <summary>
	/// Set by the first LoadLastSaveLocation call that gets past the loading check. Deep-link
	/// handling waits for it.
	/// </summary>
	public bool DidFirstLoadLastSaveLocation{ get; private set;}

	//Called after the game manager is done loading and we want to go to the last save location
	public override bool LoadLastSaveLocation(string forcedLastScene = null)
	{
        TransitionSceneLoader.ClearSceneToLoad();
		
		string lastScene = m_saveData.lastLocation;
		if (!string.IsNullOrEmpty(forcedLastScene))
		{
			// A non-empty forcedLastScene overrides the saved location.
			lastScene = forcedLastScene;
      }
		
		// Returns false while loading, before any state changes.
		if( IsLoading )
			return false;
		
		DidFirstLoadLastSaveLocation = true;
		// No saved scene goes to the default scene with project ID 0. A previous location of
		// store, nextmorningtrasition or iap_store (in any case) goes home with project ID 0.
		if (m_saveData == null || string.IsNullOrEmpty( lastScene ))
		{
			m_saveData.lastProjectID = 0;
			ProjectManager.Instance.SetNextProjectID(m_saveData.lastProjectID);
			StartSceneTransition( defaultSceneName );
		}
		else if( m_saveData.previousLocation == "store"
		         || m_saveData.previousLocation == "nextmorningtrasition"
		         || string.Compare (m_saveData.previousLocation, "iap_store", true) == 0)
		{
			m_saveData.lastProjectID = 0;
			ProjectManager.Instance.SetNextProjectID(m_saveData.lastProjectID);
			StartSceneTransition( StarPlayerInfo.Instance.m_HomeLocation ) ;
		}
		else if( IsSpecialScene( lastScene ) )
		{
			// A special last scene is not returned to directly. The scene before it is loaded
			// instead, and lastProjectID is left unchanged and not pushed to ProjectManager.
			StartSceneTransition( m_saveData.previousLocation ) ;
		}
		else
		{
			ProjectManager.Instance.SetNextProjectID(m_saveData.lastProjectID);
			// Cannot use ChangeScene instead of StartScene otherwise graphs connections of quests containing the game manager events won't work.
			StartSceneTransition (lastScene);
		}
		
		return true;
    }
	
	//Go to the new location, requires target location to be set
	public override bool LoadPreviousLocation()
	{
		// Returns false while loading or when no previous location is recorded.
		if( IsLoading || m_saveData == null || string.IsNullOrEmpty( m_saveData.previousLocation ) )
			return false;		
        // If previous and last are the same place, going back would not move the player. In that
        // case the project ID resets to 0 and the home location is used and also stored as
        // previousLocation.
        if (m_saveData.previousLocation == m_saveData.lastLocation)
        {
			m_saveData.lastProjectID = 0;
			ProjectManager.Instance.SetNextProjectID(m_saveData.lastProjectID);
			m_saveData.previousLocation = StarPlayerInfo.Instance.m_HomeLocation;
        }
		StartSceneTransition( m_saveData.previousLocation );
		
		return true;
	}

	public string GetPreviousLocation()
	{
		return m_saveData.previousLocation;
	}

  public string GetPreviousScene()
  {
    return m_saveData.previousScene;
  }

  public void DEBUG_SetPreviousScene(string scene)
  {
    m_saveData.previousScene = scene;
  }

	/// <summary>
	/// Falls back to defaultSceneName when there is no record or no stored location.
	/// </summary>
	public string GetLastLocation()
	{
		if (m_saveData == null || string.IsNullOrEmpty (m_saveData.lastLocation))
		{
			return defaultSceneName;
		}
		
		return m_saveData.lastLocation;
	}

	public void GoToHomeLocation()
	{
		StartSceneTransition(m_Player.m_HomeLocation);
	}

	public void SetLastLocation( string lastLocation )
	{		
		m_saveData.lastLocation = lastLocation;
        m_saveData.markForSave = true;
	}

    public void SetExitSceneForQuickChat( string exitLocation )
    {
        m_saveData.quickChatExitLocation = exitLocation;
        m_saveData.markForSave = true;
    }
    public string GetQuickChatExitLocation()
    {
        return m_saveData.quickChatExitLocation;
    }

    public void SetRunningScriptPriority( int priority )
    {
        m_saveData.lastRunningScriptPriority = priority;
        m_saveData.markForSave = true;
    }

    public int GetLastRunningScriptPriority()
    {
        return m_saveData.lastRunningScriptPriority;
    }

    public void SetExitSceneForVisitCribChat( string exitLocation )
    {
        m_saveData.visitCribChatExitLocation = exitLocation;
        m_saveData.markForSave = true;
    }
    public string GetVisitCribChatExitLocation()
    {
        return m_saveData.visitCribChatExitLocation;
    }
	public void SetPreviousLocation( string previousLocation )
	{
		m_saveData.previousLocation = previousLocation;
		m_saveData.markForSave = true;
	}
    private void OnSave(gtEvent pEvent)
    {
        gtTimer.AddDelay(5000, gtHelpers.Hash("save_timer"), this, OnSave, null, 5000, false);
    }

    /// <summary>
    /// True only when logged in to Facebook and no login flow is running.
    /// </summary>
    public bool FacebookSignIn()
    {
        if (!FB.IsLoggedIn || StarFacebookManager.inLoginFlow)
        {
            return false;
        }

        return true;
    }

    public void FetchFacebookFriends(gtFacebook.FriendResponse callback)
    {
        ASocialManager.Instance.GetFriendsWithApp(callback);
    }

    void FacebookResponse(gtFacebook.EFBResponseType type, gtFacebook.SFacebookUser user, string error, FBResult result)
    {
    }

    public void AddFacebookResponseCallback(gtFacebook.FacebookResponse fbResponse)
    {
    }

    public override void HandledGameEvent(string eventName, List<object> eventParams)
    {
        QuestEventData fea = new QuestEventData();
        fea.eventType = eventName;
        // Cast<string> throws InvalidCastException if any parameter is a non-string object; null
        // entries pass through.
        List<string> strparams = eventParams.Cast<string>().ToList();  // simply converts the objects to strings
        fea.eventParams = strparams;
        StarQuestEventHandler.QuestEvent(fea);
    }

    /// <summary>
    /// Shows the error on the transition screen when a transition is active and has no error dialog
    /// yet. It also shows it through the dialog manager when no dialog is open, so both can appear
    /// at once.
    /// </summary>
    public void SetupDialogError(string title, string main, string btnText, StarDialogManager.ButtonClicked btnCallback, object btnCallbackData = null, string sfxKey = null)
    {
        if (IsTransitionActive() && !transitionObject.IsErrorDialogUp() )
        {
            transitionObject.ShowErrorDialog(title, main, btnText, btnCallback, btnCallbackData);
        }

        // Check if we are already up
        if (StarDialogManager.Instance != null && !StarDialogManager.Instance.isOpened)
        {
            StarDialogManager.Instance.SetupDialog(title, main, btnText, btnCallback, btnCallbackData, sfxKey);
        }
    }

    /// <summary>
    /// Two-button variant that uses only the dialog manager and does nothing if a dialog is already
    /// open.
    /// </summary>
    public void SetupDialogError(string title, string main, string btnText1, string btnText2, StarDialogManager.ButtonClicked btnCallback1, StarDialogManager.ButtonClicked btnCallback2, object btnCallbackData = null, string sfxKey = null)
    {
        // Check if we are already up
        if (StarDialogManager.Instance != null && !StarDialogManager.Instance.isOpened)
        {
            StarDialogManager.Instance.SetupDialogDoubleButton(title, main, btnText1, btnText2, btnCallback1, btnCallback2, btnCallbackData, sfxKey);
        }
    }

	// Method used to forcefully restart the app and reload local data
	public void SaveRestart()
	{
        DooberParticleManager.ClearAllDoobers();
		PlayerPrefs.Save();
		// Unlike the quit and pause paths, this save runs even while the manager is loading.
		StarProtoBufSerialization.Instance.SaveAll(true);
		Restart();
	}
    
	/// <summary>
	/// Pausing pauses time, grants pending rewards, saves when player data exists and loading is
	/// done, closes the analytics session and rebuilds local notifications. Resuming reopens the
	/// session, refreshes chat, clears notifications and marks the next long poll as initial. Base
	/// handling runs last in both cases.
	/// </summary>
	public void OnApplicationPause(bool isPaused)
	{
        if (isPaused)
        {
			gtHelpers.PauseTime();
			if (gtRewardManager.Instance != null)
			{
				gtRewardManager.Instance.TriggerAllRewards();
			}

            DooberParticleManager.ClearAllDoobers();
            if( StarProtoBufSerialization.Instance != null && StarPlayerInfo.Instance.m_PlayerDataExists && !isGameManagerLoading )
            {
                StarProtoBufSerialization.Instance.SaveAll(true);
            }

			if (StarAnalytics.exists() && StarPlayerInfo.Instance.m_PlayerDataExists)
			{
			    StarAnalyticsEvents.SessionStopEvent();
				StarAnalyticsEvents.GamePlayerInfoEvent();
			}

			StarNotificationManager notificationMan = GetComponent<StarNotificationManager>();
			if (notificationMan != null && StarPlayerInfo.Instance.m_PlayerDataExists)
			{
				// Removing first means each pause schedules a fresh set of notifications instead
				// of adding to the old ones.
				notificationMan.RemoveAllNotifications();
                notificationMan.AddFullEnergyNotification();
                notificationMan.AddInactiveNotification();
				if (gtVariableTable.GetValue("testNote") == 1)
				{
					notificationMan.Test30Notification();
				}
				if (QuestDataManager.Exists() )
				{
					QuestDataManager.Instance.AddEvergreenNotification();
				}
				notificationMan.AddProjectTrendingDoneNotification();

				if(TelrotecProjectManager.Exists())
				{
					TelrotecProjectManager.Instance.AddPushNotifications();
				}

                if (StarNotificationManager.DebugTestPushNotification)
                {
                    notificationMan.TestPushNotification();
                }
			}
        }
        else if (!isPaused)
		{
			if (StarAnalytics.exists() && StarPlayerInfo.Instance.m_PlayerDataExists)
			{
				 StarAnalyticsEvents.SessionStartEvent();
			}

            if (StarChatUIManager.Instance != null)
            {
                StarChatUIManager.Instance.RefreshChatWindows();
            }

          	StarNotificationManager notificationMan = GetComponent<StarNotificationManager>();          
            if (notificationMan != null)
            {
                // A clicked push is checked before the notifications are removed.
                notificationMan.CheckPushClicked();
                notificationMan.RemoveAllNotifications();
            }
			StarLongPollingProcess.SetIsInitialLongPollingCall();
			
			APluginManager.OnResume();
        }

        base.OnApplicationPause(isPaused);
	}

	void onGWalletBalanceChanged()
	{
		// Balance changes are forwarded to the IAP manager except while in the load scene.
		if (!Application.loadedLevelName.Equals("loadscene"))
		{
			AIAPManager.Instance.onGWalletBalanceChanged();
		}
	}

	public string ChecksumValue{ get; set;}
	/// <summary>
	/// Parses an integrity JSON result: element 1 of md5.APK becomes ChecksumValue and element 1 of
	/// md5.OBB is appended after a pipe, so "a1" and "b2" give "a1|b2". An empty APK value leaves
	/// ChecksumValue as it was. The OBB part is appended only when ChecksumValue is non-empty.
	/// </summary>
	void OnIntegrityChecked(string value)
	{
		JsonResult jsonResult = AJson.ParseString(value);
		
		string apkChecksum = jsonResult["md5"]["APK"][1].AsString();
		string obbChecksum = jsonResult["md5"]["OBB"][1].AsString();
		
		if (!string.IsNullOrEmpty(apkChecksum))
		{
			ChecksumValue = apkChecksum;
		}
		
		if (!string.IsNullOrEmpty(ChecksumValue) && !string.IsNullOrEmpty(obbChecksum))
		{
			ChecksumValue += "|" + obbChecksum;
		}
	}

	void ExitGame(string info)
	{
        // int.Parse throws on a non-numeric string. Only -1 exits the game; other numbers are
        // ignored.
        int exitInfo = int.Parse(info);
        if(exitInfo == -1)
        {
			BackKeyManager.Instance.ExitGame(null);
        }
    }
	
	void ShareCustomAction(string info)
	{
		StarSocialShareImage.OnShare(info);
	}

	/// <summary>
	/// Quest handlers read the scene name from eventParams[0]. The WO variants set hide_project to
	/// 1 first, and the reload variants reuse the loaded scene name and accept null data.
	/// </summary>
	public static void loadScene(QuestEventData eventData)
	{
		StartSceneTransition(eventData.eventParams[0]);
	}

	public static void sceneWOproject(QuestEventData eventData)
	{
		gtVariableTable.SetValue("hide_project", 1);
		StartSceneTransition(eventData.eventParams[0]);
	}

	public static void reloadScene(QuestEventData eventData = null)
	{
		StartSceneTransition(Application.loadedLevelName);
	}

	public static void reloadSceneWOProject(QuestEventData eventData = null)
	{
		gtVariableTable.SetValue("hide_project", 1);
		StartSceneTransition(Application.loadedLevelName);
	}

	public static void refreshEntrances(QuestEventData eventData = null)
	{
		NavigationButton.RefreshAllNavButtons();
	}

	public static void openStore(QuestEventData eventData)
	{
		// Resets the store type to Player before entering the store scene.
		Instance.m_storeType = EStoreType.Player;
		StartSceneTransition("store");
	}

    /// <summary>
    /// Save record for location history. Each property reads and writes the wrapped protobuf
    /// message, and every setter sets markForSave even when the value is unchanged.
    /// </summary>
    private class SSaveData : StarSaveManager.ProtoSave
    {
        public PlayerSave.GameManagerSave saveData = new PlayerSave.GameManagerSave();

        #region properties
        public string lastLocation
        {
            get
            {
                return saveData.lastLocation;
            }
            set
            {
                markForSave = true;
                saveData.lastLocation = value;
            }
        }
		
		public int lastProjectID
		{
			get
			{
				return saveData.lastProjectID;
			}
			set
			{
				markForSave = true;
				saveData.lastProjectID = value;
			}
		}

		

        public string previousLocation
        {
            get
            {
                return saveData.previousLocation;
            }
            set
            {
                markForSave = true;
                saveData.previousLocation = value;
            }
		}

        public string previousScene
        {
            get
            {
                return saveData.previousScene;
            }
            set
            {
                markForSave = true;
                saveData.previousScene = value;
            }
        }

        public string quickChatExitLocation
        {
            get
            {
                return saveData.quickChatExitLocation;
            }
            set
            {
                markForSave = true;
                saveData.quickChatExitLocation = value;
            }
        }

        public int lastRunningScriptPriority
        {
            get
            {
                return saveData.lastRunningScriptPriority;
            }
            set
            {
                markForSave = true;
                saveData.lastRunningScriptPriority = value;
            }
        }

        public string visitCribChatExitLocation
        {
            get
            {
                return saveData.visitCribChatExitLocation;
            }
            set
            {
                markForSave = true;
                saveData.visitCribChatExitLocation = value;
            }
        }

        #endregion

        //=======================================================================
        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <param name='m'>
        /// memorystream used to save the data
        /// </param>
		public override void Save(ref MemoryStream m)
		{
			// Writes this message to the stream first, then calls base.Save on the same stream.
			StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
			base.Save(ref m);
		}

        //=======================================================================
        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name='m'>
        /// Memory Stream to load from
        /// </param>
		public override void Load(MemoryStream m)
		{
			// The current message is passed in, and the field takes whatever the deserializer
			// returns. Loading does not set markForSave.
			saveData = (PlayerSave.GameManagerSave)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, saveData, typeof(PlayerSave.GameManagerSave));
		}
    }
}
