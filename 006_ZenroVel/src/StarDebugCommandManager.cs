/*
 * Registers developer console commands with gtDebugConsole and implements the handlers they call.
 * Each handler takes an int and the typed arguments as strings, and returns the text the console
 * shows. Most handlers either check their arguments and return an error string, or pass the parsed
 * values to a shared game object: StarGameManager, StarPlayerInfo, StarLogger, the event, project
 * and quest managers, PlayerPrefs or gtVariableTable. Init must run before any command exists. A
 * few keywords are bound to static methods on other classes instead of handlers here. The class
 * keeps no fields, so every effect lands in those shared objects or in saved preferences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarDebugCommandManager
{
	/// <summary>
	/// Binds each keyword to its handler. Keywords are passed exactly as written, so "LoadScene" is
	/// registered with capitals unlike the rest; whether the console ignores case is up to
	/// gtDebugConsole.
	/// </summary>
	public void Init()
	{
		pellaNo.gtDebug.gtDebugConsole.AddCommand("reloadscene", "Reloads a scene.", ReloadScene);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("sendmessage", "Send a message to the server.", SendServerMessage);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("toggleatlas", "toggle atlas", ToggleAtlas);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("LoadScene", "Load Scene", LoadScene);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("getvar", "show var", GetVar);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setvar", "set var", SetVar);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("getstring", "show string", GetString);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("givereward", "give reward", GiveRewards);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("givefans", "give fame", GiveFame);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("givelevel", "give level", GiveLevel);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("mute", "toggle music (for now, until options menu is available)", MuteMusic);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("failtime", "immediately fails evergreen date or hangout", FailTimedEvergreenQuest);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("togglehud", "turns HUD on/off", ToggleHud);
	    pellaNo.gtDebug.gtDebugConsole.AddCommand("givefakeinboxmessages", "Gives fake inbox messages", GiveFakeInboxMessages);

		pellaNo.gtDebug.gtDebugConsole.AddCommand("setname", "sets your player name", SetPlayerName);

		// SYSTEM TIME
		pellaNo.gtDebug.gtDebugConsole.AddCommand("useservertime", "use server clock", UseServerTime);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("uselocaltime", "use local clock", UseLocalTime);
        pellaNo.gtDebug.gtDebugConsole.AddCommand("fakeinternettime", "set a fake server time, in unix seconds gmt time", FakeInternetTime);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setmaxprojecttime", "sets the max time for all projects. Use this to test project timeouts", SetMaxProjectTimer);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setmaxobjectivetime", "sets the max time for all quest objectives. Use this to test objective timeouts", SetMaxObjectiveTimer);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setmaxtrendingtime", "sets the max trending time for all projects. Use this to test trending timeouts", SetMaxTrendingTimer);

		pellaNo.gtDebug.gtDebugConsole.AddCommand("fdebug", "Temporary debug for certain things", OnFDebug);

		// These three bindings point at static methods of RateMeController and ProceduralsManager.
		// Those methods must keep the same (int, string[]) -> string shape as the handlers in this
		// class.
		pellaNo.gtDebug.gtDebugConsole.AddCommand("doratemeshorttimes", "Enables rate me popups, and does short timing", RateMeController.DoDebugShortTimes);

		pellaNo.gtDebug.gtDebugConsole.AddCommand("startnonpromo", "Force start a specific Non-Promo Procedural Quest", ProceduralsManager.ForceNonPromo);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("clearnonpromos", "Clear the Non-Promo Procedural queue", ProceduralsManager.ClearNonPromoQueue);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("listnonpromos", "Clear the Non-Promo Procedural queue", ProceduralsManager.ListNonPromoQueue);

		// AB Test
		pellaNo.gtDebug.gtDebugConsole.AddCommand("getab", "list current ab tests", ListAb);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setab", "set ab test group override percent", SetAb);

        // Weekend Event
        pellaNo.gtDebug.gtDebugConsole.AddCommand("onetimesale", "Run the specified offer", OneTimeSale);
        pellaNo.gtDebug.gtDebugConsole.AddCommand("weekendevent", "Run the last event in events.csv, starts in one minute, runs for one hour (optional param: supply the actual event to run)", RunTestEvent);
        pellaNo.gtDebug.gtDebugConsole.AddCommand("weekendevent_halvetime", "Halve the remaining time to the end of the event", WeekendEvent_HalveTime);
        pellaNo.gtDebug.gtDebugConsole.AddCommand("weekendevent_givepoints", "Have the bar fill up 'one point'", WeekendEvent_FillBar);
        pellaNo.gtDebug.gtDebugConsole.AddCommand("weekendevent_removepoints", "Have the bar fill down 'one point'", WeekendEvent_ReduceBar);

        // Telrotec's Picks Popup
        pellaNo.gtDebug.gtDebugConsole.AddCommand("clearnpsave", "Clear the nickis picks popup save info, so the popup will happen..", ClearNickisPicksPopupSaveData);

        // Mini Games
        pellaNo.gtDebug.gtDebugConsole.AddCommand("enablechatgames", "Turns on chat games", EnableChatGames);

        // Gifts
        pellaNo.gtDebug.gtDebugConsole.AddCommand("moregifts", "Allow this client to send more gifts", AllowSendMoreGifts);

		// Sales
		pellaNo.gtDebug.gtDebugConsole.AddCommand("set_client_project_sales", "Set the Current Client Side Project Sales", SetClientProjectSales);

		// Deep Link / Cover Feed
		pellaNo.gtDebug.gtDebugConsole.AddCommand("coverfeeddeeplink", "OpenDeepLinkIntoCover...", CoverFeedDeepLink);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("coverfeeddeeplinktest", "OpenDeepLinkIntoCover...", CoverFeedDeepLink_temp);

		// Feed
		pellaNo.gtDebug.gtDebugConsole.AddCommand("getalbumfeed", "prints out album feed info", GetAlbumFeed);

		// Upload
		pellaNo.gtDebug.gtDebugConsole.AddCommand("publishraps", "uploads a real rap beat a number of times specified by first parameter. If no count provided, defaults to 3", TestPublishRealRaps);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setdata", "set asset bundle data for example \"setdata bf\" sets client to data b final ", SetAssetBundle);	

		// IOS routing
		pellaNo.gtDebug.gtDebugConsole.AddCommand("forcespeaker", "[iOS only] forces audio to play through the speaker", ForceAudioToSpeaker);

		//Logging commands
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setlogenable", "turn logging on (1) or off (0)", SetLogEnable);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setnslogenable", "route to nslog instead of ingame log", SetNSLogEnable);

		pellaNo.gtDebug.gtDebugConsole.AddCommand("setloglevel", "set the minimum level logged 0 = logs, 2=exceptions", SetLogLevel);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setlogtags", "Prepend tags to logs of the type", SetLogTags);
		pellaNo.gtDebug.gtDebugConsole.AddCommand("setlogtype", "enable/disable logger debug groups i.e. \"setlogtype starspine 1\" enables all starspine logs", SetLogType);

		// Mystery box preview
		pellaNo.gtDebug.gtDebugConsole.AddCommand("mboxpreview", "provide param 1 as mystery box name. loads box and rolls a random choice", MysteryBoxPreview);
	}

	/// <summary>
	/// Needs exactly one argument, the box name. Zero or two or more arguments all produce the same
	/// error before any lookup happens.
	/// </summary>
	private string MysteryBoxPreview(int commandName, string[] args)
	{
		if (args == null || args.Length != 1)
		{
			return "error: first argument must be the name of the mystery box you wish to preview";
		}

		MysteryBoxContents data = MysteryBoxController.GetMysteryBoxData(args[0]);
		if (data == null)
		{
			return "error: no mystery box data found for box name: " + args[0];
		}

		// open MysteryBoxPreview
		GameObject preview = GameObject.Find("Hud Canvas/MysteryBoxPreview");
		if (preview != null)
		{
			MysteryBoxPreviewUI testScript = preview.GetComponent<MysteryBoxPreviewUI>();
			if (testScript == null)
			{
				return "error: MysteryBoxPreview object doesn't have a MysteryBoxPreviewUI attached!";
			}

			testScript.SetupWindow(data);
		}
		else
		{
			return "error: can't find HudCanvas/MysteryBoxPreview object";
		}

		return "success! opening mystery box preview UI";
	}

	private string SetLogEnable(int commandName, string[] args)
	{
		if (args == null || args.Length < 1)
		{
			return "Please pass enable status";
		}

		int enabled = 0;

		// int.TryParse already writes 0 on failure, so bad input such as "setlogenable on" ends
		// with enabled = 0 and DisableAllLogs(true) turns logging off.
		if (!int.TryParse(args[0], out enabled))
		{
			enabled = 0;
		}

		StarLogger.DisableAllLogs(enabled == 0);
		return "set Logs status to " + enabled.ToString();
	}

	private string SetNSLogEnable(int commandName, string[] args)
	{
		if (args == null || args.Length < 1)
		{
			return "Please pass enable status";
		}

		int enabled = 0;

		if (!int.TryParse(args[0], out enabled))
		{
			enabled = 0;
		}

		// Only the exact value 1 turns NSLog routing on; "2", "0" or unparsable text all pass
		// false.
		StarLogger.SetNSLogStatus(enabled == 1);
		return "set ns log status to " + enabled.ToString();
	}

	private string SetLogLevel(int commandName, string[] args)
	{
		if (args == null || args.Length < 1)
		{
			return "Please pass enable status";
		}

		int level = 0;

		if (!int.TryParse(args[0], out level))
		{
			level = 0;
		}

		// The parsed number is cast straight to StarLogType with no range check, so any integer
		// reaches SetMinLogLevel; unparsable input becomes level 0.
		StarLogger.SetMinLogLevel((StarLogType)level);
		return "set min log to " + level.ToString();
	}

	private string SetLogTags(int commandName, string[] args)
	{
		if (args == null || args.Length < 1)
		{
			return "Please pass enable status";
		}

		int enabled = 0;

		if (!int.TryParse(args[0], out enabled))
		{
			enabled = 0;
		}

		StarLogger.SetPrependDebugTagStatus(enabled == 1);
		return "set log tag status to " + enabled.ToString();
	}

	/// <summary>
	/// The first argument is the group name and the second is the flag, so both are required. For
	/// example "setlogtype ui 0" disables group "ui"; any flag other than 1, including unparsable
	/// text, also disables it.
	/// </summary>
	private string SetLogType(int commandName, string[] args)
	{
		if (args == null || args.Length < 2)
		{
			return "Please pass enable status";
		}

		int enabled = 0;

		if (!int.TryParse(args[1], out enabled))
		{
			enabled = 0;
		}

		if (enabled == 1)
		{
			StarLogger.EnableGroupLogs(args[0]);
		}
		else
		{
			StarLogger.DisableGroupLogs(args[0]);
		}

		return "set log type " + args[0] + " status to " + enabled.ToString() ;
	}

	// actual use would be "setdata bf"
	private string SetAssetBundle(int commandName,string[] args)
	{
		if (args == null || args.Length < 1)
		{
			return "Please pass override bundle";
		}

		// The preference is written before SoftRestart runs, so the override is already saved when
		// the restart starts.
		PlayerPrefs.SetString("assetBundle", args[0]);
		StarGameManager.Instance.SoftRestart(null);

		return "set AssetBundle";
	}

	private string ForceAudioToSpeaker(int commandName,string[] args)
	{
		iPhoneSpeaker.ForceToSpeaker();
		return "audio forced to speaker";
	}

	private string TestPublishRealRaps(int commandName,string[] args)
	{
		// The default of 3 only applies when no argument is given. A non-numeric argument makes
		// TryParse write 0, so "publishraps abc" uploads nothing.
		int count = 3;

		if (args != null && args.Length > 0)
		{
			int.TryParse(args[0],out count);
		}

		Sprite thumbnail  = Resources.Load<Sprite>("Images/TestThumbnails/e1") ;
		// This class is not a MonoBehaviour, so the coroutine runs on StarGameManager's instance
		// and stops if that object is destroyed.
		StarGameManager.Instance.StartCoroutine(TestUploadRealRap(thumbnail,count));
		return "Uploading GreenDragon track " + count.ToString() + " times...";
	}


	/// <summary>
	/// Waits for the WAV load to finish, then uploads count times under the names testUpload0,
	/// testUpload1 and so on. After each call it yields every frame until
	/// StarUploadRealRapProcess.InProgress clears, so uploads run one after another and never
	/// overlap.
	/// </summary>
	public IEnumerator TestUploadRealRap(Sprite thumbnail,int count)
	{
		WWW loadWAV = new WWW("file://" + Application.dataPath + "/Resources/" + "Audio/RealRapTracks/MUS_RR_APuff_GreenDragon_87bpm_Main.wav");
		yield return loadWAV;

		for(int i=0; i<count;i++)
		{
			StarUploadRealRapProcess.UploadRealRap("testUpload"+i.ToString(),loadWAV,thumbnail,"MUS_RR_APuff_GreenDragon_87bpm_Main",89);
			while(StarUploadRealRapProcess.InProgress) yield return 0;
		}
	}

	private string ListAb(int commandName,string[] args)
	{
		StarGameDataDownload.PrintTestGroups();
		return string.Empty;
	}

	/// <summary>
	/// "-1" removes the ABGROUP key entirely, and any other integer is stored unchecked, so 150 is
	/// saved as 150. Non-numeric input returns the failure text and leaves the preferences
	/// untouched.
	/// </summary>
	private string SetAb(int commandName,string[] args)
	{
		if (args == null || args.Length < 1)
		{
			return "Please pass override percent";
		}

		int percent = 0;
		if (int.TryParse(args[0], out percent))
		{
			if (percent == -1)
			{
				PlayerPrefs.DeleteKey("ABGROUP");
			}
			else
			{
				PlayerPrefs.SetInt("ABGROUP", percent);
			}
		}
		else
		{
			return "SetAb failed!  Passed bad abGroup percent";
		}

		return "SetAb";
	}

	private string CoverFeedDeepLink_temp(int commandName, string[] args)
	{
		// Passes a fixed album ID through the normal handler; the 0 command value is ignored
		// there.
		return CoverFeedDeepLink (0, new string[]{"JR9D4WXV:580a897646e0fb00014fc4da"});
	}

	private string CoverFeedDeepLink(int commandName,string[] args)
	{
        // Exactly one argument is accepted, so an album ID containing a space, which the console
        // splits into two arguments, is rejected.
        if (args == null || args.Length != 1)
		{
			return "CoverFeedDeepLink failed!  Please pass albumID";
		}

		string albumID = args [0];

        StarDeepLinkController.DoDebugFeed(albumID);

		return "Opening Cover Feed for AlbumID:" + albumID ;
	}

	private string SetClientProjectSales(int commandName,string[] args)
	{
		// The song check runs before the argument check. With no active song, the reply asks for a
		// song even when the count is also missing.
		StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.GetCurrentSong();
		if (song == null)
		{
			return "SetClientProjectSales failed!  First create an active song!";
		}
		if (args == null || args.Length < 1) 
		{
			return "SetClientProjectSales failed!  Please specify sales count.  Ex: 'set_client_project_sales 821'";
		}

		int clientProjectSalesCount = 0;
		// For example "set_client_project_sales 821" forces 821 sales on the current song and
		// echoes its title and AlbumID.
		if (int.TryParse(args[0], out clientProjectSalesCount)) 
		{
			song.ForceClientSideProjectSales(clientProjectSalesCount);
			return string.Format(
				"SetClientProjectSales success!  SongName: {0}, AlbumID: {1} now set to have {2} client-side-promo-project sales!",
				song.Rap.title,
				song.AlbumID,
				clientProjectSalesCount);
		}
		else
		{
			return "SetClientProjectSales failed!  Passed invalid sales count: " + args[0];
		}
	}
	
	private string GetAlbumFeed(int commandName,string[] args)
	{
		// Reads the album messages already held in NetworkManager's user info; no request is made
		// here.
		if (NetworkManager.Instance.userInfo.albumMsgs.Count == 0)
		{
			return "NO ALBUM FEEDS!";
		}

		string debugFeed = "Album Feeds: \n";
		int albumFeedMessageCount = 0;
		// Numbering starts at 1, so each line reads like "#1 <albumID> from <senderID> via
		// <deliveryType>".
		foreach(AlbumFeedMsg feedMessage in NetworkManager.Instance.userInfo.albumMsgs)
		{
			albumFeedMessageCount += 1;
			debugFeed += string.Format("#{0} {1} from {2} via {3}",
				albumFeedMessageCount,
				feedMessage.albumID,
				feedMessage.senderID,
				feedMessage.deliveryType.ToString());

			debugFeed += '\n';
		}
		return debugFeed;
	}

	private string ToggleHud(int commandName,string[] args)
	{
		// Assumes an active object named SceneHudCanvas with a Canvas component. Only the Canvas
		// is toggled, so the object and its scripts stay active while hidden.
		GameObject hud = GameObject.Find("SceneHudCanvas");
		Canvas canvas = hud.GetComponent<Canvas>();
		canvas.enabled = !canvas.enabled;

		if (canvas.enabled)
		{
			return "HUD enabled";
		}

		return "HUD disabled";
	}

	private string FailTimedEvergreenQuest(int commandName,string[] args)
	{
		// The evergreen manager is looked up as a component on the same object as StarGameManager.
		StarEvergreenManager evergreenManager = StarGameManager.Instance.GetComponent<StarEvergreenManager>();
		if (evergreenManager != null)
		{
			evergreenManager.debugSetFailTimeToNow();
			return "failing evgn quest";
		}

		return "couldn't find evergreen manager";
	}

	private string FillContacts(int commandName,string[] args)
	{
		// No null check here, so StarContactManager must sit on the StarGameManager object.
		StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
		contactManager.debug_FillContactsList();
		return "contacts list full!";
	}

	private string MuteMusic(int commandName,string[] args)
	{
		// The reply reports the state after the toggle.
		StarMusicManager musicManager = StarGameManager.Instance.gameObject.GetComponent<StarMusicManager>();
		if (musicManager == null)
		{
			return "couldn't find musicManager component on GameManager object";
		}
		musicManager.muted = !musicManager.muted;
		return musicManager.muted ? "muted" : "unmuted";
	}

	private string GetTweet(int commandName,string[] args)
	{
		StarHudTweeter.Instance.DebugGetLatestTweet();
		return "got latest tweet";
	}

	private string GiveConsumables(int commandName,string[] args)
	{
		// Grants one of each of the four consumable types.
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Date, 1);
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Hangout, 1);
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Professional, 1);
		StarPlayerInfo.Instance.GiveConsumable(StarConsumableManager.ConsumableType.Promotional, 1);

		return "Consumables added!";
	}

	private string ClearConsumables(int commandName,string[] args)
	{
		// Calls UseConsumable once for each of the four types; how many are removed per call is
		// decided by UseConsumable.
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Date);
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Hangout);
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Professional);
		StarPlayerInfo.Instance.UseConsumable(StarConsumableManager.ConsumableType.Promotional);
		return "Consumables added!";
	}

	private string EnableRedress(int commandName, string[] args)
	{
		if (StarPlayerInfo.Instance != null)
		{
			// Raises the player to level 5 only when below it; higher levels are left alone.
			if (StarPlayerInfo.Instance.m_CurLevel < 5)
			{
				StarPlayerInfo.Instance.LevelUp(5);
			}

			// Sets the last dressed time to midnight of the previous local day, since
			// DateTime.Today has no time part.
			StarPlayerInfo.Instance.m_LastDressed = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0));

			return "redress enabled";
		}

		return "Uh oh, no playerinfo instance";
	}

	private string StartQuest(int commandName, string[] args)
	{
		// All arguments are joined with single spaces, so a quest name with spaces can be typed
		// unquoted. For example "First Gig" typed as two words is hashed as "First Gig".
		if (args.Length == 0)
			return "Not enough args.";
		
		string name = args[0];
		
		for (int x = 1; x < args.Length; ++x)
		{
			name += " " + args[x];
		}
		
		// When QuestDataManager does not exist nothing starts, but the same success text is still
		// returned.
		if (QuestDataManager.Exists())
			QuestDataManager.Instance.StartQuest(gtHelpers.Hash(name));
		
		return "Started quest " + name;
	}

	/// <summary>
	/// Arguments are quest, goal, optional song and optional amount. The names are hashed with
	/// gtHelpers.Hash, and missing optional values stay 0.
	/// </summary>
	private string CompleteGoal(int commandName, string[] args)
	{
		if (args.Length < 2)
			return "Not enough args.";
		
		int questID = gtHelpers.Hash(args[0]);
		int goalID = gtHelpers.Hash(args[1]);
		int songID = 0;
		if (args.Length > 2)
			songID = gtHelpers.Hash(args[2]);
		int amount = 0;
		// Convert.ToInt32 throws FormatException on non-numeric text, so the amount must be a
		// plain integer.
		if (args.Length > 3)
			amount = Convert.ToInt32(args[3]);

		if (QuestDataManager.Exists())
			QuestDataManager.Instance.GoalProgressCheck(questID, goalID, songID, amount);

		return "Attempted goal progress.";
	}

	private string CollectQuest(int commandName, string[] args)
	{
		if (args.Length == 0)
			return "Not enough args.";
		
		string name = args[0];
		
		for (int x = 1; x < args.Length; ++x)
		{
			name += " " + args[x];
		}
		
		if (QuestDataManager.Exists())
			QuestDataManager.Instance.CollectQuest(gtHelpers.Hash(name));
		
		return "Attempted collecting a quest.";
	}

	private string ReloadScene(int commandName,string[] args)
	{
		// Replays the currently loaded level through gtGameManager's transition rather than a
		// direct load.
		gtGameManager.StartSceneTransition (Application.loadedLevelName);
		return "reloaded Scene";
	}
	
	private string ReloadSceneWoProject(int commandName, string[] args)
	{
		// The flag is set before the transition starts, so it is already in gtVariableTable when
		// the reloaded scene reads it.
		gtVariableTable.SetValue("hide_project", 1);
		
		gtGameManager.StartSceneTransition(Application.loadedLevelName);
		
		return "reloaded Scene";
	}

	private string ToggleAtlas(int commandName,string[] args)
	{
		return "Toggle Atlas";
	}

	private string LoadScene(int commandName,string[] args)
	{
		// Expects the scene name as the first argument; with no arguments, args[0] throws.
		gtGameManager.StartSceneTransition (args [0]);
		return "load scene";
	}

	private string GetVar(int commandName,string[] args)
	{
		// Looks the variable up by its name string and prints the integer stored for it.
		int val = gtVariableTable.GetValue(args[0]);
		return "var "+ args[0] + ": " + val.ToString();
	}

	private string GetString(int commandName,string[] args)
	{
		string val = gtVariableTable.GetString(args[0]);
		return "String "+ args[0] + ": " + val;
	}

	private string GiveRewards(int commandName,string[] args)
	{
		// args[0] is the reward name and args[1] the count, parsed with int.Parse. The reward
		// spawns at the SceneCamera position, and the Vector2 cast drops its z value.
		gtRewardManager.Instance.GenerateReward( (Vector2) GameObject.Find("SceneCamera").transform.position,args[0],int.Parse(args[1]),-1);
		return "Give reward "+args[0];
	}

	private string GiveFame(int commandName,string[] args)
	{
		// float.Parse uses the current culture, so the decimal separator follows the device
		// locale.
		StarPlayerInfo.Instance.AddFame(float.Parse(args[0]));
		return "Give fame "+args[0];
	}

    private string GiveFakeInboxMessages(int commandName,string[] args)
    {
        // The value is parsed straight into the static UserWebInfo.DebugFakeInboxMessages. On
        // failure TryParse still writes 0 into that field before the error is returned.
        if (!int.TryParse(args[0], out UserWebInfo.DebugFakeInboxMessages))
        {
            return "Give fake inbox failed!  Ex: givefakeinboxmessages 5";
        }

        return "Give fake inbox " + args[0];
    }

	/// <summary>
	/// The last name is optional. With only "Alex", avatar_name becomes "Alex " with a trailing
	/// space and the last name is empty.
	/// </summary>
	private string SetPlayerName(int commandName,string[] args)
	{
		string firstName = args[0];
		string lastName = string.Empty;
		if (args.Length > 1) {
			lastName = args [1];
		}

		gtVariableTable.SetString (gtHelpers.Hash ("avatar_first_name"), firstName);
		gtVariableTable.SetString (gtHelpers.Hash ("avatar_last_name"), lastName);
		gtVariableTable.SetString (gtHelpers.Hash ("avatar_name"), firstName + " " + lastName);
		// The changed_name flag is set along with the three name strings, and StarPlayerInfo
		// receives the same first and last name.
		gtVariableTable.SetValue (gtHelpers.Hash ("changed_name"), 1);
		StarPlayerInfo.Instance.SetName (firstName, lastName);
		return "New name is: " + firstName + " " + lastName;
	}

	private string GiveLevel(int commandName,string[] args)
	{
		// The argument is relative to the current level: at level 7, "givelevel 3" calls
		// LevelUp(10). Negative numbers are passed through as typed.
		StarPlayerInfo.Instance.LevelUp(StarPlayerInfo.Instance.m_CurLevel + int.Parse(args[0]));
		return "Give level "+args[0];
	}

	private string SetVar(int commandName,string[] args)
	{
		// Needs the variable name and an integer value; int.Parse throws on anything else.
		gtVariableTable.SetValue(args[0], int.Parse(args[1]));
		return "var "+ args[0] + ": " + args[1];
	}

	private string AddCash(int commandName,string[] args)
	{
		// Adds cash by spending a negative cost, so "500" calls SpendCost with -500 on the hashed
		// "cash" key.
		StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("cash"),-int.Parse(args[0]),null);
		return "Cash Added!";
	}

	private string AddSong(int commandName,string[] args)
	{
		StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("cash"),-int.Parse(args[0]),null);
		return "Cash Added!";
	}

	private string SendServerMessage(int commandName,string[] args)
	{
		if (args.Length < 1)
		{
			return "SendServerMessage failed. Must pass one argument: 'friend' or 'gift'";
		}

		// The first argument picks the notice type and the second is passed as the target. The
		// gift branch always sends the literal gift ID "Gift ID".
		if (args[0] == "friend")
		{
			StarNoticeProcess.NotificationFriendInvite(args[1], SourceType.FACEBOOK, null, null, false);
		}
		else if (args[0] == "gift")
		{
			StarNoticeProcess.NotificationGiveGift(args[1], "Gift ID");
		}
		else
		{
			return "SendServerMessage failed. Options: 'friend' or 'gift'";
		}

		// On success the console gets an empty reply; only errors produce text.
		return string.Empty;
	}

	private string CheckMsg(int commandName,string[] args)
	{
		return string.Empty;
	}

	private string UseServerTime(int commandName, string[] args)
	{
		// Both time commands store a single int under "serverTime": 1 selects the server clock and
		// 0 the local clock.
		if (!PlayerPrefs.HasKey("serverTime"))
		{
			PlayerPrefs.SetInt("serverTime", 1);
		}

		PlayerPrefs.SetInt("serverTime", 1);
		return "using server time";
	}

	private string UseLocalTime(int commandName, string[] args)
	{
		if (!PlayerPrefs.HasKey("serverTime"))
		{
			PlayerPrefs.SetInt("serverTime", 0);
		}

		PlayerPrefs.SetInt("serverTime", 0);
		return "using Local time";
	}

    private string FakeInternetTime(int commandName, string[] args)
    {
        long newUnixTime;
        if (args == null || args.Length == 0 || !long.TryParse(args[0], out newUnixTime))
        {
            return "Error: Need to supply Unix gmt time in seconds";
        }

        // Converts seconds to milliseconds. For example 1,500,000,000 s becomes 1,500,000,000,000
        // ms, which needs long because it exceeds the int range.
        long utcMSecs = newUnixTime * 1000;

        gtHelpers.SetServerTime(utcMSecs);
        // The reply reads the time back through gtHelpers, so it shows the value now in effect
        // rather than the raw input.
        return "Server utc time now faked as: " + gtHelpers.GetCurrentTimeDateTime();
    }

	private string SetMaxProjectTimer(int commandName, string[] args)
	{
		// 120 is used only when no argument is given. Unparsable or negative text such as "-5"
		// fails uint parsing and sets the limit to 0. The same rules apply to the trending and
		// objective timers below.
		uint newTime = 120;

		if (args.Length > 0)
		{
			uint.TryParse(args[0], out newTime);
		}

		TelrotecProjectManager.Instance.DEBUGMaxProjectTime = newTime;

		return "Project max timer set to: " + newTime;
	}

	private string SetMaxTrendingTimer(int commandName, string[] args)
	{
		uint newTime = 120;

		if (args.Length > 0)
		{
			uint.TryParse(args[0], out newTime);
		}

		TelrotecProjectManager.Instance.DEBUGMaxTrendingTime = newTime;

		return "Trending max timer set to: " + newTime;
	}

	private string SetMaxObjectiveTimer(int commandName, string[] args)
	{
		uint newTime = 120;

		if (args.Length > 0)
		{
			uint.TryParse(args[0], out newTime);
		}

		TelrotecQuestManager.Instance.DEBUGMaxObjectiveTime = newTime;

		return "Objective max timer set to: " + newTime;
	}

    private string OneTimeSale(int commandName, string[] args)
    {
        // By default, we obviously want to debug the most recent one.
        string specificOfferName = (args != null && args.Length > 0) ? args[0] : null;
        // A null name hands the choice of offer to TelrotecOneTimeSaleManager.
        return TelrotecOneTimeSaleManager.OneTimeSaleDebug(specificOfferName);
    }

    private string RunTestEvent(int commandName, string[] args)
    {
        // By default, we obviously want to debug the most recent one.
        string specificEventName = null;
        // An empty first argument counts as no argument, so null is passed and the manager picks
        // the event.
        if (args != null && args.Length >= 1 && !String.IsNullOrEmpty(args[0]))
        {
            specificEventName = args[0];
        }

        return TelrotecEventManager.Instance.DebugResetEvent(specificEventName);
    }

    private string WeekendEvent_HalveTime(int commandName, string[] args)
    {
        TelrotecEventManager.Instance.DebugHalveRemainingTime();

        return "Remaining time halved..";
    }

    private string WeekendEvent_FillBar(int commandName, string[] args)
    {
        // Defaults to 1 point with no argument; an unparsable argument becomes 0, so nothing is
        // added.
        int amount = 1;
        if (args != null && args.Length > 0)
            int.TryParse(args[0], out amount);
        TelrotecEventManager.Instance.DebugAddEventPoints(amount);

        return (amount + " point added on..");
    }

    private string WeekendEvent_ReduceBar(int commandName, string[] args)
    {
        int amount = 1;
        if (args != null && args.Length > 0)
            int.TryParse(args[0], out amount);
        // Removal reuses the add call with the amount negated, so "weekendevent_removepoints 3"
        // calls DebugAddEventPoints(-3).
        TelrotecEventManager.Instance.DebugAddEventPoints(-amount);

        return (amount + " point taken off..");
    }

    private string ClearNickisPicksPopupSaveData(int commandName, string[] args)
    {
        if (!StarPlayerInfo.Exists)
        {
            return "No StarPlayerInfo object!";
        }

        // Resets the popup save fields to DateTime.MinValue and week -1, clearing the stored time
        // and week so the popup appears again.
        StarPlayerInfo.Instance.m_nickisPicks_lastQueryForPicksTime = DateTime.MinValue;
        StarPlayerInfo.Instance.m_nickisPicks_lastWeekViewed = -1;

        return "Nickis picks popup save data cleared..";
    }

    private string EnableChatGames(int commandName, string[] args)
    {
        MiniGameManager.EnableChatGames();

        return "Chat games enabled";
    }

    private string AllowSendMoreGifts(int commandName, string[] args)
    {
        // Guarded by StarPlayerInfo.Exists so the command fails with a message instead of touching
        // a missing instance.
        if (!StarPlayerInfo.Exists)
        {
            return "No StarPlayerInfo object!";
        }

        StarPlayerInfo.Instance.ResetNumGiftsWeCanSend();

        return "Can now send more gifts..";
    }

    private string OnFDebug(int commandName,string[] args)
    {
        if (args != null && args.Length >= 1)
        {
            // The switch is case-sensitive, so "WeekendEvent" falls through to the usage text.
            // Each known type flips a static flag on fdebug and reports its new value.
            switch (args[0])
            {
                case "weekendevent":
                    fdebug.weekendEvents = !fdebug.weekendEvents;
                    return "weekendEvent now: " + fdebug.weekendEvents;
                case "onetimesale":
                    fdebug.oneTimeSales = !fdebug.oneTimeSales;
                    return "oneTimeSale now: " + fdebug.oneTimeSales;
                case "guild":
                    fdebug.guilds = !fdebug.guilds;
                    return "guild now: " + fdebug.guilds;
            }
        }
        return "No arg supplied, or debug type doesn't exist.  Types:\nweekendevent\nonetimesale\nguild\n";
    }
}
