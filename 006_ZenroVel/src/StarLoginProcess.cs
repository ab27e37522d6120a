using System;
using System.IO;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Objects;
using pellaNo.Manager;
using AppProtos;

/// <summary>
/// Static login flow. InProgress is set on LogIn and cleared on success or on a retry.
/// </summary>
public class StarLoginProcess {
	
	#region PUBLIC_MEMBER_VARIABLES
	public static bool InProgress = false;
	public static Action<bool, string> resultCallBack;
	#endregion PUBLIC_MEMBER_VARIABLES

	#region PUBLIC_FUNCTIONS
	
	public static void LogIn(Action<bool, string> callback = null)
	{ 
		resultCallBack = callback;

		InProgress = true;

		NetworkUserProxy proxy = NetworkUserProxy.Instance;
		// When a backed-up login id exists and differs from the proxy's, the mismatch is logged
		// and the backup replaces the proxy id before the request is built.
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString("loginid_backup", string.Empty)) &&
		    proxy.ClientLoginId != PlayerPrefs.GetString("loginid_backup", string.Empty))
		{
			Debug.LogException(new Exception("Missing Login for user:(" + proxy.ZenmetorId + ") client id missing (" +
			                                 PlayerPrefs.GetString("loginid_backup", string.Empty) + ")"));

			proxy.ClientLoginId = PlayerPrefs.GetString("loginid_backup", string.Empty);
		}

		ZenmetorCrittercism.BeginTransaction("login_process");
		RestLogin newRestLogin = new RestLogin(proxy.ClientLoginId, proxy.ThirdPartyKey, SuccessLogin, FailureLogin);

		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(newRestLogin));
	}
	#endregion PUBLIC_FUNCTIONS

	#region PRIVATE_FUNCTIONS
	/// <summary>
	/// InProgress is cleared before the merge and ban branches, so those branches also leave it
	/// false.
	/// </summary>
	static void SuccessLogin(RestLogin restLogin)
	{
		ZenmetorCrittercism.EndTransaction("login_process");

		// from this point forward, we have connected, no need to ack it
		InProgress = false;

		NetworkUserProxy.Instance.AssignPayloadSecurity(restLogin.PayloadReply.payloadSecurity);
		NetworkManager.Instance.userInfo.ClearInbox();

		//First logins and those that merge causes push token changes on server-side
		//Double Error State. No merge options or corruption (yep really rare, client not-sending data)
		if (restLogin.PayloadReply.error != null &&
		    restLogin.PayloadReply.error.message == Error.ErrorMessage.FIRST_DEVICE_UNSYNCED)
		{
			//Need to catch initial login on game startup due to login:0
			//coming from validation check on prior login set.
			if (Application.loadedLevelName != "loadscene" ||
			    NetworkUserProxy.Instance.ZenmetorId == string.Empty)
			{
				// The merge path returns without calling resultCallBack, so the caller's callback
				// stays pending.
				PlayerPrefs.SetInt("firstStartDeviceMerge", 1);
				
				MergeLogin(restLogin);
				return;
			}
		}

		//we reset the date if the user is created
		PlayerPrefs.SetInt("userCreated", (int) (restLogin.PayloadReply.users[0].dateCreated/1000));

		//Set username/id for crittercism - should be the primary key (zenmetorId)
		ZenmetorCrittercism.SetUsername(restLogin.PayloadReply.users[0].zenmetorId);

		//Now that we have a user we can assign the users:
		//Settings Data, clientVersion, Moderation state
		NetworkUserProxy.Instance.ProcessLoginRespone(restLogin.PayloadReply.users[0]);
		
		// banned is a bit field read one flag per bit. For example, banned = 6 (2|4) sets only
		// albumBan and chatBan. Bits above 512 are not read.
		StarGameManager.Instance.permanentBan = ((restLogin.PayloadReply.users[0].banned & 1) != 0);
		StarGameManager.Instance.albumBan =		((restLogin.PayloadReply.users[0].banned & 2) != 0);
		StarGameManager.Instance.chatBan =		((restLogin.PayloadReply.users[0].banned & 4) != 0);
		StarGameManager.Instance.friendBan =	((restLogin.PayloadReply.users[0].banned & 8) != 0);
		StarGameManager.Instance.partyBan =		((restLogin.PayloadReply.users[0].banned & 16) != 0);
		StarGameManager.Instance.giftBan =		((restLogin.PayloadReply.users[0].banned & 32) != 0);
		StarGameManager.Instance.guildBan =		((restLogin.PayloadReply.users[0].banned & 64) != 0);
		StarGameManager.Instance.feedBan =		((restLogin.PayloadReply.users[0].banned & 128) != 0);
		StarGameManager.Instance.leaderboardBan = ((restLogin.PayloadReply.users[0].banned & 256) != 0);
		StarGameManager.Instance.rapBan =		((restLogin.PayloadReply.users[0].banned & 512) != 0);

		//Ban user
		if (StarGameManager.Instance.permanentBan)
		{
			// With a permanent ban, the result callback is never fired. Retry runs LogIn again
			// with no callback.
			gtStaticComponent<StarDialogManager>.Instance.
				SetupDialog(string.Empty,
				            "You have been banned..\n Please contact support for more information \n User ID: " +
				            NetworkUserProxy.Instance.ClientLoginId,
				                                      "Retry", DialogOkayRestart, null);
			return;
		}

		if (resultCallBack != null)
		{
			resultCallBack(true, "Succeeded");
			resultCallBack = null;
		}
	}
	
	/// <summary>
	/// The message is the error enum name plus any error text. The dialog's Retry restarts login.
	/// </summary>
	static void FailureLogin(Error error, string errorText)
	{
		ZenmetorCrittercism.FailTransaction("login_process");

		string message = string.Empty;
		if (error != null)
		{
			message = error.message.ToString();
		}

		if (errorText != null)
		{
			message += errorText;
		}

		if (resultCallBack != null)
		{
			resultCallBack(false, "Failed login to server");
			resultCallBack = null;
		}
		
		gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, message + "\n\nERROR: Failed Login", "Retry", DialogOkayRestart, null);
	}
	
	/// <summary>
	/// LogIn is called with no callback, because the previous caller's callback was already fired
	/// with a failure.
	/// </summary>
	static void DialogOkayRestart(object empty)
	{
		InProgress = false;
		NetworkUserProxy proxy = NetworkUserProxy.Instance;
		
		gtStaticComponent<StarDialogManager>.Instance.Hide();

		LogIn();
	}
	static void DialogOkay(object empty)
	{
		InProgress = false;
		StarProjectLoadScene.NextLoadStage(null);

		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}

	/// <summary>
	/// The loadscene and fallback branches read users[0] and users[1], so the reply must hold two
	/// users. The character_creation branch reads neither.
	/// </summary>
	static void MergeLogin(RestLogin restLogin)
	{
		// There are two accounts. We clear out the id of one account and ack the
		//     account with the login id.
		// We present a dialog asking the user if they want to keep the device login
		//     or the backup since we detected a mismatch.
		
		if (Application.loadedLevelName.Contains("character_creation"))
		{
			gtStaticComponent<StarDialogManager>.Instance.
				SetupDialog("Account Found",
				            " Previous save found! Now restoring your progress.",
				            "Okay", DialogUser2, restLogin.PayloadReply);
		}
		else if (Application.loadedLevelName.Contains("loadscene"))
		{
			//User have initial device account AND 
			//This path occurs when the device has assigned an account originally AND 
			//the user has made a follow-on account on a like platform.

			DateTime firstDate = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[0].dateLastUpdated);
			DateTime lastDate = firstDate.ToLocalTime();
			DateTime secondDate = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[1].dateLastUpdated);
			DateTime lastDate2 = secondDate.ToLocalTime();

			string msgToShow = "We found a previous save on your device!\n";
			// Colons in usernames are shown as spaces.
			msgToShow += "Name - " + restLogin.PayloadReply.users[1].username.Replace(":", " ") + "\n";
			msgToShow += "Last Played - " + lastDate2.ToString();
			gtStaticComponent<StarDialogManager>.Instance.
				SetupDialogDoubleButton("Previous save found",
				                        msgToShow,
				                        "New Game",
				                        "Old Save",
				                        DialogUser1, DialogUser2, restLogin.PayloadReply);
		}
		else
		{
			//Case 3: This path occurs when device has an original save(from nothing to device)
			//AND the user previously created a facebook account.

			//Path to show stats on current save vs. previous save
			PlayerPrefs.SetString("facebook_temp", NetworkUserProxy.Instance.FacebookLoginId);
			// The Facebook id is stashed and cleared here, and DialogUser1 restores it. In the
			// other branches, DialogUser1 restores whatever "facebook_temp" last held, or empty.
			NetworkUserProxy.Instance.FacebookLoginId = string.Empty;

			DateTime firstDate = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[0].dateLastUpdated);
			DateTime lastDate = firstDate.ToLocalTime();
			DateTime secondDate = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[1].dateLastUpdated);
			DateTime lastDate2 = secondDate.ToLocalTime();

			// fame is divided by 100 before GetNumFans. For example, fame 250 gives 2.5.
			string msgToShow = "Current Save - Name " + restLogin.PayloadReply.users[0].username.Replace(":", " ") + ", " +
				StarUtilities.GetNumFans(restLogin.PayloadReply.users[0].fame/100.0f).ToString() +
				"fans\n";
			msgToShow += "Last Played - " + lastDate.ToString() + "\n\n";

			msgToShow += "Old Save - Name " + restLogin.PayloadReply.users[1].username.Replace(":", " ") + ", " +
				StarUtilities.GetNumFans(restLogin.PayloadReply.users[1].fame/100.0f).ToString() +
					"fans\n";
			msgToShow += "Last Played - " + lastDate2.ToString();
			gtStaticComponent<StarDialogManager>.Instance.
				SetupDialogDoubleButton("Multiple accounts found",
				                        msgToShow,
				                        "Current Save",
				                        "Old Save",
				                        DialogUser1, DialogUser2, restLogin.PayloadReply);
		}
	}
	/// <summary>
	/// Passes the same two ids in the same order as DialogUser2. Only the last argument differs
	/// (true here, false there).
	/// </summary>
	static void DialogUser1(object p_LoginResponse)
	{
		NetworkUserProxy.Instance.FacebookLoginId = PlayerPrefs.GetString("facebook_temp");
		LoginResponse response = (LoginResponse)p_LoginResponse;
		StarMergeProcess.Merge(response.users[0].zenmetorId, response.users[1].zenmetorId, true);
		
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
	
	static void DialogUser2(object p_LoginResponse)
	{
		LoginResponse response = (LoginResponse)p_LoginResponse;
		StarMergeProcess.Merge(response.users[0].zenmetorId, response.users[1].zenmetorId, false);
		
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}

	#endregion PRIVATE_FUNCTIONS
	
}
