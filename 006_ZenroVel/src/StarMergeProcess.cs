/*
 * Merges two user accounts on the server and restarts the app with the merged login. On success it
 * applies the new payload security and login reply, fades out, then wipes the saved game manager
 * state and restarts. On failure a dialog appears, and its Okay button continues the load
 * sequence.
 */
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using AppProtos;
using UnityEngine;
using Facebook;

public class StarMergeProcess
{
	public static bool clearAlbumData;
	public static bool InProgress = false;
	
	public static void Merge(string User1, string User2, bool SelectedUser1)
	{
		// Album thumbnails are deleted at restart only when the second user was chosen.
		clearAlbumData = !SelectedUser1;
		InProgress = true;
		
		RestMerge restMerge = new RestMerge(User1, User2,
		                                    SelectedUser1,
		                                    new RestMerge.Success(SuccessMerge),
		                                    new RestMerge.Failure(FailureMerge));
		
	    StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restMerge));
	}
	
	public static void SuccessMerge(RestMerge restMerge)
	{
		InProgress = false;
		NetworkUserProxy.Instance.AssignPayloadSecurity(restMerge.PayloadReply.payloadSecurity);
		NetworkUserProxy.Instance.ProcessLoginRespone(restMerge.PayloadReply.user);
		
		gtGameManager.instance.FadeOutWithCallback(RestartApp, null);
	}
	
	public static void FailureMerge(AppProtos.Error error)
	{
		string errMessage = string.Empty;
		if(error != null)
		{
			errMessage = error.message.ToString();
		}
		
		// InProgress stays true until Okay is pressed in this dialog.
		StarDialogManager.Instance.SetupDialog("","Merge Fail \n" + errMessage,"Okay", DialogOkay);
	}
	
	static void DialogOkay(object empty)
	{
		InProgress = false;
		
		StarProjectLoadScene.NextLoadStage();
		
		StarDialogManager.Instance.Hide();
	}
	
	public static void RestartApp(gtEvent evnt)
	{
		if(clearAlbumData)
		{
			StarAlbumRenderer.DeleteAllAlbumThumbnails();
		}
		StarGameManager.Instance.WipeGameManagerSave();
		gtGameManager.instance.Restart();
	}
}
