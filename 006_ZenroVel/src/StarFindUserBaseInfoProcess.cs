/*
 * Loads base info for a batch of user ids and keeps it in a static cache keyed by id.
 * FindUserBaseInfo sets InProgress and starts the REST call. Unless the caller passes its own
 * callbacks, the success handler fills the cache, and both handlers clear InProgress.
 * GetUserBaseInfo returns null for an empty id or one not yet fetched.
 */
using System;
using System.Collections.Generic;
using AppProtos;
using UnityEngine;

using pellaNo.Objects;

public class StarFindUserBaseInfoProcess
{
	public static bool InProgress = false;
	static Dictionary<string, UserBaseInfo> userBaseInfoDictionary =  new Dictionary<string, UserBaseInfo>();
	
	public static UserBaseInfo GetUserBaseInfo(string zenmetorID)
	{
        if (string.IsNullOrEmpty(zenmetorID))
            return null;

        if (userBaseInfoDictionary == null)
		    return null;

		UserBaseInfo result;
		if (userBaseInfoDictionary.TryGetValue(zenmetorID, out result))
		{
			return result;
		}

		return null;
	}
	
	static public void FindUserBaseInfo(List<string> zenmetorIds, RestFindUserBaseInfo.Success findUserInfo = null, RestFindUserBaseInfo.Failure failedFindUserInfo = null)
	{         
		InProgress = true;
		
		RestFindUserBaseInfo restReportRequest = new RestFindUserBaseInfo(
            zenmetorIds,
            (findUserInfo != null)? findUserInfo: new RestFindUserBaseInfo.Success(SuccessFindUserInfo),
            (failedFindUserInfo != null) ? failedFindUserInfo : new RestFindUserBaseInfo.Failure(FailureFindUserInfo)
			);
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restReportRequest));
	}
	
	static public void SuccessFindUserInfo(RestFindUserBaseInfo restFindUserBaseInfo)
	{
		InProgress = false;
		
		string result = "SuccessFindUserInfo: ";
		
		foreach (UserBaseInfo foundUserInfo in restFindUserBaseInfo.PayloadReply.userBaseInfos)
		{
			// Colons in usernames become spaces before caching, e.g. a:b is stored as a b. An
			// entry with an id already in the cache overwrites the earlier one.
			foundUserInfo.username = foundUserInfo.username.Replace(":", " ");
			userBaseInfoDictionary[foundUserInfo.zenmetorId] = foundUserInfo;
			result += foundUserInfo.zenmetorId + ": *" + foundUserInfo.username + "*, ";
		}
		
	}
	
	static public void FailureFindUserInfo(Error error)
	{
		string errorString = string.Empty;
		
		if (error != null)
		{
			errorString = error.message.ToString();
		}
		
		InProgress = false;
	}
	
	private static void DialogOkay(System.Object empty)
	{
		InProgress = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
