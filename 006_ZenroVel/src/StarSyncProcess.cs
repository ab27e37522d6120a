/*
 * Sends a sync request carrying a dirty indicator and passes the reply's messages to the user
 * info. Only one sync runs at a time, and none starts before payload security exists. A failure
 * resets the stored sync sequence, records a failed transaction, and offers a Retry dialog that
 * fades out into a soft restart.
 */
using System;
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarSyncProcess
{
	public static bool InProgress = false;
	public static void Sync(int dirtyIndicator)
	{
		PayloadSecurity payloadData = NetworkManager.Instance.GetPayloadSecurity();
		
		if (payloadData == null)
		{
			return;
		}

		//don't sync if a request is already in progress
		if(InProgress)
		{
			return;
		}

		InProgress = true; 
		RestSync restSync = new RestSync(dirtyIndicator,
		                                 new RestSync.Success(SuccessSync),
		                                 new RestSync.Failure(FailureSync));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restSync));
	}
	
	public static void SuccessSync(RestSync restSync)
	{
		InProgress = false;
		NetworkManager.Instance.userInfo.RecieveMsgs(restSync.PayloadReply);
	}
	
	public static void FailureSync(AppProtos.Error error, string errorTxt)
	{
		InProgress = false;

		string errMessage = string.Empty;
		if(error != null)
		{
			errMessage = error.message.ToString();
		}
		if(errorTxt != null)
		{
			errMessage += errorTxt;
		}
		
		// syncSeq is reset to "0" on every failure, even when a dialog is already open and no new
		// dialog is shown.
		PlayerPrefs.SetString("syncSeq", "0");
		ZenmetorCrittercism.FailTransaction("sync_process");
		
		if(StarDialogManager.Instance != null && !StarDialogManager.Instance.isDialogOpened())
		{
			gtGameManager.instance.EventHandler.RaiseEvent(EDialogPopups.LostConnection);
			StarDialogManager.Instance.SetupDialog("Connection Lost", "Connection lost.", "Retry", DialogOkay);
		}
	}
	
	static void DialogOkay(object empty)
	{
		try
		{
			StarGameManager.Instance.FadeOutWithCallback(SoftRestartApp, null);
		}
		catch
		{
			throw new Exception();
		}
		
		// The dialog is hidden only after the fade has started with the restart callback.
		StarDialogManager.Instance.Hide();
	}
	
	static void SoftRestartApp(gtEvent evnt)
	{
		StarGameManager.Instance.SoftRestart(null);
	}
}
