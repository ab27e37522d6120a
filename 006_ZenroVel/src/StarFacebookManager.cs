/*
 * Drives Facebook sign-in. It builds the Facebook wrapper with a response callback. After login it
 * asks the server which game account is tied to the Facebook user ID, then which character that
 * account holds, and offers dialogs to load that profile or link Facebook to the current account.
 * The static inLoginFlow flag is set when a login starts and cleared on the cancel, failure and
 * final-choice paths. Choosing to log out from a signed-in state wipes the stored IDs and restarts
 * the game with a wiped save.
 */
using UnityEngine;
using pellaNo.Objects;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using AppProtos;
using pellaNo.Social;
using pellaNo.Manager;

public class StarFacebookManager : MonoBehaviour
{
	//this boolean indicates if the login process is happening right now.
	public static bool inLoginFlow = false;
	
	private gtFacebook fb;
	public bool ChangeUser;

	public gtFacebook facebook{ get {return fb;}}
	private void Start()
	{
		if ( fb == null )
		{
			// The static flag outlives scene loads, so it is cleared before the first wrapper is
			// created and initialised.
			StarFacebookManager.inLoginFlow = false;
			fb = new gtFacebook(fbResponseCb);	
			fb.Init();
		}
	}
	
	private void Update()
	{

	}

	private void OnApplicationQuit()
    {
        //If we are logged in to fb, but our telrotec account is not a connect fb account
        //The user is a guest with a fb connection which should not be the case
        //So log out of fb. 
        if (FB.IsLoggedIn && string.IsNullOrEmpty(NetworkUserProxy.Instance.FacebookLoginId))
        {
            fb.Logout();
        }
	}

	public void LoginToFB()
	{		
		if ( fb != null )
		{			
			StarFacebookManager.inLoginFlow = true;
			// If the SDK already has a session, the user is asked whether to log out and start a
			// new save. The back key is wired to act like No Thanks.
			if ( FB.IsLoggedIn )
			{
				if ( StarDialogManager.Exists() )
				{
					BackKeyManager.Instance.EditDialogCallBack(()=>{
						this.OnNoThanksClicked(null);
					});
					StarDialogManager.Instance.SetupDialogDoubleButton( string.Empty, "You're already logged in to Facebook. Would you like to log out and create a new save?", "Log Out", "No Thanks", OnLogoutClicked, OnNoThanksClicked );
				}
			}
			else
			{
				// Shows a progress dialog, then starts the SDK login; the outcome arrives through
				// fbResponseCb.
				StarDialogManager.Instance.SetupDialog( string.Empty, "Logging into Facebook", "Okay" );		
				fb.Login();
			}
		}
	}

	private void OnNoThanksClicked( object data )
	{
		if( StarDialogManager.Exists() )
		{
			StarDialogManager.Instance.Hide();
		}
		
		StarFacebookManager.inLoginFlow = false;
	}

	private void OnLogoutClicked( object data )
	{
		StarFacebookManager.inLoginFlow = false;
		if( StarDialogManager.Exists() )
		{
			StarDialogManager.Instance.Hide();
		}
		// Clears the stored Facebook, client and game-account IDs, requests a save wipe and resets
		// the stored sync sequence to 0 before restarting the game.
		fb.Logout();
		NetworkUserProxy.Instance.FacebookLoginId = string.Empty;
		NetworkUserProxy.Instance.FacebookToken = string.Empty;
		NetworkUserProxy.Instance.ClientLoginId = string.Empty;
		NetworkUserProxy.Instance.PayloadSecurity.userId = string.Empty;
		NetworkUserProxy.Instance.PayloadSecurity.zenmetorId = string.Empty;
        NetworkUserProxy.Instance.ZenmetorId = string.Empty;

        gtGameManager.wipeSave = true;
        PlayerPrefs.SetString("syncSeq","0");
        StarGameManager.Instance.Restart();
	}

	public void fbResponseCb(gtFacebook.EFBResponseType type, gtFacebook.SFacebookUser user, string error, FBResult result)
	{
		// LoginComplete and LoginSuccess take the same path. Each sends a one-item list holding
		// the current Facebook user ID, typed as a Facebook ID, to the ID lookup, which replies
		// through SuccessFindFacebookZenmetorID or FailureFindID. Cancel and failure end the flow
		// with a message.
		switch ( type )
		{
		case gtFacebook.EFBResponseType.LoginCancel:
			StarFacebookManager.inLoginFlow = false;
			StarDialogManager.Instance.SetupDialog( string.Empty, "Logging into Facebook cancelled", "Okay" );				
			break;
		case gtFacebook.EFBResponseType.LoginComplete:
			StarDialogManager.Instance.SetupDialog( string.Empty, "Loading Facebook information", "Okay" );		
			List<SocialId> socialIds = new List<SocialId>();
			SocialId id = new SocialId();
			id.id = FB.UserId;
			id.type = SocialId.SocialIdTypeEnum.FACEBOOK_ID;
			socialIds.Add(id);
			StarFindIDProcess.FindFacebookFriendsZenmetorIDs(socialIds, new RestFindID.Success(SuccessFindFacebookZenmetorID), new RestFindID.Failure(FailureFindID));
			break;
		case gtFacebook.EFBResponseType.LoginFailure:
			StarFacebookManager.inLoginFlow = false;
			StarDialogManager.Instance.SetupDialog( string.Empty, "Logging into Facebook failed", "Okay" );		
			break;
		case gtFacebook.EFBResponseType.LoginSuccess:
			StarDialogManager.Instance.SetupDialog( string.Empty, "Loading Facebook information", "Okay" );		
			List<SocialId> socialIds2 = new List<SocialId>();
			SocialId id2 = new SocialId();
			id2.id = FB.UserId;
			id2.type = SocialId.SocialIdTypeEnum.FACEBOOK_ID;
			socialIds2.Add(id2);
			StarFindIDProcess.FindFacebookFriendsZenmetorIDs(socialIds2, new RestFindID.Success(SuccessFindFacebookZenmetorID), new RestFindID.Failure(FailureFindID));
			break;
		}
	}

	private static void SuccessFindFacebookZenmetorID(RestFindID restFindID)
	{
		// An account counts as linked only if the reply has at least one entry and the first
		// entry's social ID matches the current Facebook user. Otherwise the user is offered to
		// connect Facebook to the current account, with the back key acting as Cancel.
		if ( restFindID.PayloadReply.socialIdZenmetorIds.Count > 0 && restFindID.PayloadReply.socialIdZenmetorIds[0].socialId.id == FB.UserId )
		{
			StarFindUserBaseInfoProcess.FindUserBaseInfo(new List<string>(){restFindID.PayloadReply.socialIdZenmetorIds[0].zenmetorId}, new RestFindUserBaseInfo.Success(SuccessFindUserInfo), new RestFindUserBaseInfo.Failure(FailureFindUserInfo));		
		}
		else
		{			
			BackKeyManager.Instance.EditDialogCallBack(()=>{
				StarFacebookManager.CancelFacebookLogin(null);
			});
			StarDialogManager.Instance.SetupDialogDoubleButton( string.Empty, "Would you like to connect your Facebook profile?", "Yes", "Cancel", StarFacebookManager.AddFacebookProfile, StarFacebookManager.CancelFacebookLogin );
		}	
	}

	public static void FailureFindID( Error error )
	{
		StarFacebookManager.inLoginFlow = false;
		StarDialogManager.Instance.SetupDialog( string.Empty, "Failed to find social ID Information. Unable to login to Facebook.", "Okay" );
		FB.Logout();
	}

	public static void SuccessFindUserInfo( RestFindUserBaseInfo restFindUserBaseInfo )
	{
		if ( restFindUserBaseInfo.PayloadReply.userBaseInfos.Count > 0 )
		{
			// Colons in the name become spaces. An empty name, or one containing the placeholder
			// token, falls back to a gendered label. The found account's ID is passed as dialog
			// data and to the back-key handler.
			string username = restFindUserBaseInfo.PayloadReply.userBaseInfos[0].username.Replace(":", " ");
			if(string.IsNullOrEmpty(username) ||username.Contains("PLAYER_NAME"))
                username = restFindUserBaseInfo.PayloadReply.userBaseInfos[0].isBoy ? "Male character" : "Female character";
			BackKeyManager.Instance.EditDialogCallBack(()=>{
				StarFacebookManager.CancelFacebookLogin(restFindUserBaseInfo.PayloadReply.userBaseInfos[0].zenmetorId);
			});
			StarDialogManager.Instance.SetupDialogDoubleButton( string.Empty, string.Format("We found a Character \"{0}\" linked to your Facebook account. Would you like to load your profile and continue?", username), "Okay", "Cancel", StarFacebookManager.LoadFacebookProfile, StarFacebookManager.CancelFacebookLogin, restFindUserBaseInfo.PayloadReply.userBaseInfos[0].zenmetorId);		
		}
		else
		{
			StarFacebookManager.inLoginFlow = false;
			StarDialogManager.Instance.SetupDialog( string.Empty, "Failed to find user Information. Unable to login to Facebook.", "Okay" );
			FB.Logout();
		}
	}

	public static void FailureFindUserInfo( Error error )
	{
		StarFacebookManager.inLoginFlow = false;
		StarDialogManager.Instance.SetupDialog( string.Empty, "Failed to find user Information. Unable to login to Facebook.", "Okay" );
		FB.Logout();
	}

	public static void CancelFacebookLogin( object empty )
	{
		StarFacebookManager.inLoginFlow = false;
		FB.Logout();
		StarDialogManager.Instance.Hide();
	}

	/// <summary>
	/// The argument is cast with as, so a non-string value reaches Merge as null. The SDK user ID
	/// and token are stored on the network user before the found account is merged with the current
	/// one.
	/// </summary>
	public static void LoadFacebookProfile( object zenmetorId )
	{
		StarFacebookManager.inLoginFlow = false;
		string sZenmetorId = zenmetorId as string;			
		NetworkUserProxy.Instance.FacebookLoginId = FB.UserId;
		NetworkUserProxy.Instance.FacebookToken = FB.AccessToken;
		StarAnalyticsEvents.FacebookLoginSuccessEvent();
		StarMergeProcess.Merge(sZenmetorId, NetworkUserProxy.Instance.ZenmetorId, true);
	}

	/// <summary>
	/// Used when no linked account was found: the Facebook user ID and token are attached to the
	/// current network user, and then the login process runs again.
	/// </summary>
	public static void AddFacebookProfile( object empty )
	{
		StarFacebookManager.inLoginFlow = false;
		NetworkUserProxy.Instance.FacebookLoginId = FB.UserId;
		NetworkUserProxy.Instance.FacebookToken = FB.AccessToken;
		StarDialogManager.Instance.Hide();
		StarLoginProcess.LogIn(null);
	}  
}
