/*
 * Fetches one user's full profile and caches it by user id until ClearUserProfiles empties the
 * cache. FindUser sets InProgress and starts the request. Success stores the returned user under
 * its own id and clears InProgress. Failure shows a dialog and clears InProgress only when the
 * player presses its button.
 */
using System;
using System.Collections.Generic;
using AppProtos;
using UnityEngine;

using pellaNo.Objects;

public class StarFindUserProcess
{
	/*
	 *******************************
	 *
	 * WARNING:
	 *
	 * THIS GOES AND BRINGS IN EVERYTHING FOR THE GIVEN USER TO BUILD THE PROFILE PAGE, VERY HEAVY WEIGHT METHOD DO NOT SPAM THIS FUNCTION
	 *
	 *******************************
	 */

    public static bool InProgress = false;
    
    static Dictionary<string, User> userProfileDictionary = new Dictionary<string, User>();
    
    public static User GetUser(string zenmetorID)
    {
        // TryGetValue overwrites this new User and sets it to null on a miss, so unknown ids
        // return null; a null id throws.
        User user = new User();
        if (userProfileDictionary.TryGetValue(zenmetorID, out user))
        {
            return user;
        }
        return null;
    }
    
	public static void FindUser(string zenmetorID)
    {
        InProgress = true;
        
		RestFindUser restReportRequest = new RestFindUser(zenmetorID, SuccessFindUserInfo, FailureFindUserInfo);
        
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restReportRequest));
	}
    
    public static void SuccessFindUserInfo(RestFindUser restFindUser)
    {
        InProgress = false;

		if (restFindUser.PayloadReply.user != null)
		{
			// Cached under the id in the reply rather than the id that was requested; a reply
			// without a user leaves the cache unchanged.
			userProfileDictionary[restFindUser.PayloadReply.user.zenmetorId] = restFindUser.PayloadReply.user;
		}
    }
	
	public static void ClearUserProfiles()
	{
		userProfileDictionary.Clear();
	}
    
    public static void FailureFindUserInfo(Error error)
    {
        string errorString = string.Empty;
        
        if (error != null)
        {
            errorString = error.message.ToString();
        }
        
        if (gtStaticComponent<StarDialogManager>.Instance != null)
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Find User Base Info Fail \n" + errorString, "Okay", DialogOkay, null, null, -1, -1);
    }
    
    private static void DialogOkay(System.Object empty)
	{
		InProgress = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
    
}
