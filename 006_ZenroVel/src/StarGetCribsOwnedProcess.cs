/*
 * Fetches the list of crib ids a player owns and caches a copy per zenmetor id. FindUserCribsOwned
 * starts the request, the success handler stores the reply under the id that was sent, and
 * GetUserCribsOwned reads that cache.
 */
using System.Collections.Generic;
using AppProtos;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;

public class StarGetCribsOwnedProcess
{
	public static bool InProgress = false;
	
	static Dictionary<string, List<int>> userCribsOwnedDictionary = new Dictionary<string, List<int>>();
	public static List<int> GetUserCribsOwned(string zenmetorID)
	{
		List<int> userCribsOwned = new List<int>();
		// TryGetValue overwrites the new list, so an uncached id returns null rather than an empty
		// list.
		if(userCribsOwnedDictionary.TryGetValue(zenmetorID, out userCribsOwned)) {
			return userCribsOwned;
		}
		
		return null;
	}
	
	public static void FindUserCribsOwned(string zenmetorId)
	{
		InProgress = true;
		RestGetCribOwnedList restGetCribOwnedList = new RestGetCribOwnedList(zenmetorId,
		                                                                     new RestGetCribOwnedList.Success(SuccessGetUserCribsOwned),
		                                                                     new RestGetCribOwnedList.Failure(FailureGetUserCribsOwned));
		
	    StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restGetCribOwnedList));
	}
	
	public static void SuccessGetUserCribsOwned(RestGetCribOwnedList restGetCribOwnedList)
	{
		InProgress = false;
		// The cache is written only when the reply, the sent id and the crib list are all present.
		// Otherwise any earlier entry stays.
		if(restGetCribOwnedList != null && restGetCribOwnedList.PayloadSent != null && restGetCribOwnedList.PayloadReply != null 
			&& !string.IsNullOrEmpty(restGetCribOwnedList.PayloadSent.zenmetorId) && restGetCribOwnedList.PayloadReply.cribId != null) 
		{
			userCribsOwnedDictionary[restGetCribOwnedList.PayloadSent.zenmetorId] = new List<int> (restGetCribOwnedList.PayloadReply.cribId);
		}	
	}
	
	public static void FailureGetUserCribsOwned(AppProtos.Error error)
	{
		string errMessage = string.Empty;
		if(error != null)
		{
			errMessage = error.message.ToString();
		}
		InProgress = false;
	}
}
