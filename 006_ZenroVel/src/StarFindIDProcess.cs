/*
 * Maps Facebook social ids to the app's user ids through a REST lookup and caches the result.
 * FindFacebookFriendsZenmetorIDs marks the process InProgress and starts the request. The default
 * success handler rebuilds the FriendSocialIDs map and refreshes facebookFriendZenmetorIDs. It
 * then asks the clothing and base-info processes about those friends plus the local friend list.
 * GetZenmetorID reads the map and returns an empty string until a lookup has succeeded, and also
 * for an unknown id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppProtos;
using UnityEngine;

using pellaNo.Objects;

public class StarFindIDProcess
{
    /// <summary>
    /// Rewritten with the looked-up ids each time the default success handler runs.
    /// </summary>
    public static List<string> facebookFriendZenmetorIDs = new List<string>();
    public enum Status
    {
        Idle,
        InProgress,
        Done
    }
    public static Status ProcessStatus = Status.Idle;
    
	/// <summary>
	/// Null until the first default success handler runs; keyed by social id.
	/// </summary>
	public static Dictionary<string, SocialIdZenmetorId> FriendSocialIDs { get; private set; }

	public static string GetZenmetorID(string facebookID)
	{
        if (FriendSocialIDs == null)
		    return string.Empty;

		SocialIdZenmetorId result;
		if (FriendSocialIDs.TryGetValue(facebookID, out result))
		{
			return result.zenmetorId;
		}

		return string.Empty;
	}

    
	public static void FindFacebookFriendsZenmetorIDs(List<AppProtos.SocialId> facebookSocialIds, RestFindID.Success findUserInfo = null, RestFindID.Failure failedFindUserInfo = null)
	{
		ProcessStatus = Status.InProgress;

		// Caller-supplied callbacks replace the defaults. In that case the map is not filled here,
		// and ProcessStatus stays InProgress unless the caller changes it.
		RestFindID restFindID = new RestFindID(
			facebookSocialIds,
            (findUserInfo == null)? new RestFindID.Success(SuccessFindFacebookFriendZenmetorID) : findUserInfo,
            (failedFindUserInfo ==null) ? new RestFindID.Failure(FailureFindID) : failedFindUserInfo);
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindID));
	}
	
	private static void SuccessFindFacebookFriendZenmetorID(RestFindID restFindID)
	{
		ProcessStatus = Status.Done;
		
		// A fresh map replaces the old one, so ids absent from this reply are dropped; a repeated
		// social id keeps the last entry.
		FriendSocialIDs = new Dictionary<string, SocialIdZenmetorId>();
		foreach (AppProtos.SocialIdZenmetorId socialIdZenmetorId in restFindID.PayloadReply.socialIdZenmetorIds)
		{
			FriendSocialIDs[socialIdZenmetorId.socialId.id] = socialIdZenmetorId;
		}
		
		// And update the list find current clothing can pull from
		facebookFriendZenmetorIDs = FriendSocialIDs.Values.Select(x => x.zenmetorId).ToList();
		
		// Do a current clothing process here for the base friends
		var friendZenmetorIDs = FriendSocialIDs.Values.Select(x => x.zenmetorId).ToList();
		
		// Ids shared between Facebook friends and local friends are not removed before the two
		// follow-up requests.
		var combinedZenmetorIDs = new List<string>();
		combinedZenmetorIDs.AddRange(friendZenmetorIDs);
		combinedZenmetorIDs.AddRange(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
		StarClothingFindCurrentProcess.FindCurrentClothing(combinedZenmetorIDs);
		
		// Grab base info to show "player delta"
		StarFindUserBaseInfoProcess.FindUserBaseInfo(combinedZenmetorIDs);
	}
    
    static public void FailureFindID(Error error)
    {
        string errorString = string.Empty;

        if (error != null)
        {
            errorString = error.message.ToString();
        }

        if (gtStaticComponent<StarDialogManager>.Instance != null)
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Find ID Fail \n" + errorString, "Okay", DialogOkay, null, null, -1, -1);
    }

    private static void DialogOkay(System.Object empty)
	{
		// Failure ends as Done, not Idle, once the dialog is dismissed, so Done alone does not
		// mean the map was filled.
		ProcessStatus = Status.Done;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
