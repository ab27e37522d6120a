/*
 * Sends the init REST request and handles its reply through static state. Init stores the optional
 * callback, sets InProgress and starts the call on the game manager's coroutine runner.
 * SuccessInit and FailureInit each report to the callback once and clear it. Success stores the
 * game data and app URLs and the server time, and advances the load when the load scene is at
 * stage 5. Failure shows either a dialog whose OK quits the game, or a retry dialog.
 */
using System;

using UnityEngine;

using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

using AppProtos;

public class StarInitProcess {

	#region PUBLIC_MEMBER_VARIABLES
	public static bool InProgress = false;
	public static DateTime lastReturnedTime = DateTime.Now;
	/// <summary>
	/// Only one callback is held; calling Init again before a reply arrives replaces it.
	/// </summary>
	public static Action<bool, string> resultCallBack;
	#endregion PUBLIC_MEMBER_VARIABLES

	public static void Init(Action<bool, string> callback = null)
	{
		resultCallBack = callback;

		InProgress = true;
		RestInit newRestInit = new RestInit(SuccessInit, FailureInit);

		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(newRestInit));
	}

	static void SuccessInit(RestInit restInit)
	{
		if (resultCallBack != null)
		{
			resultCallBack(true, "Succeed");
			resultCallBack = null;
		}
		NetworkManager.Instance.gameDataUrl = restInit.PayloadReply.gamedataURL;
		// Updated only on success; failures leave the previous time.
		lastReturnedTime = DateTime.Now;
		StarGameManager.Instance.appUrl = restInit.PayloadReply.appURL;


		//We should not allow any laggy timer to be set incase of a game spawn bug.
		if ((DateTime.Now.Subtract(restInit.sentTime)).Seconds < 45)
		{
			gtHelpers.SetServerTime(restInit.PayloadReply.serverTime);
		}
		
		// Other scenes and other load stages do not advance the load.
		if (Application.loadedLevelName == "loadscene" && 
		    StarProjectLoadScene.m_CurrentLoadingStage == 5)
		{
			StarProjectLoadScene.NextLoadStage(null);
		}
		
		InProgress = false;
	}

	static void FailureInit(Error error, string errorTxt)
	{
		InProgress = false;

		// Builds the error text from the error's message followed by errorTxt. For example, a null
		// error with errorTxt "timeout" gives "timeout". The callback gets fixed text instead, and
		// this text is shown only in debug builds.
		string message = string.Empty;
		if (error != null)
		{
			message = error.message.ToString();
		}

		if (errorTxt != null)
		{
			message += errorTxt;
		}

		if (resultCallBack != null)
		{
			resultCallBack(false, "Failed to connect to server");
			resultCallBack = null;
		}

		//This block the user permanently if the checksum doesn't exists
		if (error != null && error.message == Error.ErrorMessage.MISSING_OR_OLD_CLIENT)
		{
			// A missing or old client gets a dialog whose OK quits the game through
			// DialogChecksumOkay, with no retry.
			gtStaticComponent<StarDialogManager>.Instance.
				SetupDialog(string.Empty,
				            "You have a corrupted version of this game. Please uninstall it and install the latest version from the Google Play Store!",
				            "OK", DialogChecksumOkay, null);
		}
		else if (gtStaticComponent<StarDialogManager>.Instance != null &&
             	 !gtStaticComponent<StarDialogManager>.Instance.isDialogOpened())
		{
			// Reached only when a dialog manager exists and no dialog is open, so repeated
			// failures do not stack retry dialogs.
			gtGameManager.instance.EventHandler.RaiseEvent(EDialogPopups.LostConnection);
			string devMsg = string.Empty;

			if (Debug.isDebugBuild)
			{
				devMsg = message;
			}
			
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty,
			                                                          "Failed to reach the server for Init \n" + devMsg,
			                                                          "Retry", DialogOkay, null);
		}
	}

	static void DialogChecksumOkay(object empty)
	{
		if (StarGameManager.Instance != null)
		{
			StarGameManager.Instance.StartCoroutine(BackKeyManager.Instance.CoQuit());
		}
	}
	
	static void DialogOkay(object empty)
	{
		// Outside the load scene, Retry fades out and then soft restarts the app. Inside the load
		// scene, it runs Init again with no callback. The dialog is hidden in both cases.
		if (!Application.loadedLevelName.Equals("loadscene"))
		{
			try
			{
				StarGameManager.Instance.FadeOutWithCallback(SoftRestartApp, null);
			}
			catch
			{
				throw(new Exception());
			}
		}
		else
		{
			Init();
		}

		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
	
	//Indirection of calling to soft restart game manager
	static void SoftRestartApp(gtEvent evnt)
	{
		StarGameManager.Instance.SoftRestart();
	}
}
