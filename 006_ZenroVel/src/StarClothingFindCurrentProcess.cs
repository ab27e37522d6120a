/*
 * Fetches player clothing from the server and caches it by zenmetor id in two separate caches.
 * FindCurrentClothing replaces the whole ZenmetorIdClothings list with the server reply, and
 * HaveClothes and GetClothesFromZenmetorID read that list, decoding the stored bytes on each call.
 * FindAllClothing fills one dictionary entry per requested id, and HaveAllClothes and
 * GetAllClothesFromZenmetorID read that entry. Requests run as coroutines on the game manager, so
 * results appear only after the reply arrives.
 */
using System;
using System.IO;
using System.Collections.Generic;

using ProtoBuf;

using AppProtos;
using PlayerSave;

using pellaNo;
using pellaNo.Manager;
using pellaNo.Collections;

using UnityEngine;


public class StarClothingFindCurrentProcess
{
	public static bool InProgress = false;
	/// <summary>
	/// Each successful FindCurrentClothing replaces this list rather than merging into it, so ids
	/// from an earlier reply are lost.
	/// </summary>
	static List<ZenmetorIdClothing> ZenmetorIdClothings = new List<ZenmetorIdClothing>();
	         
	/// <summary>
	/// Per-id table of clothing lists keyed by hashed slot name. An id is absent while its request
	/// is pending, after a failure, and after a reply with no clothing list.
	/// </summary>
	static Dictionary<string, gtHashTable<List<StarPlayerInfo.Customization>>> ZenmetorIdALLClothings = new Dictionary<string, gtHashTable<List<StarPlayerInfo.Customization>>>();
	public static bool HaveClothes(string zenmetorId)
	{
		if(string.IsNullOrEmpty(zenmetorId))
		{
			return false;
		}
		
		if(ZenmetorIdClothings == null || ZenmetorIdClothings.Count <= 0)
		{
			return false;
		}

		// True for any matching entry, even one whose clothing bytes are null, although
		// GetClothesFromZenmetorID skips such an entry.
		return (ZenmetorIdClothings.Find(c => c.zenmetorId == zenmetorId) == null) ? false : true;
	}
	
	public static bool HaveAllClothes(string zenmetorId)
	{
		if(string.IsNullOrEmpty(zenmetorId))
		{
			return false;
		}
		
		if(ZenmetorIdALLClothings == null)
		{
			return false;
		}

		return ZenmetorIdALLClothings.ContainsKey(zenmetorId);
	}
	
	public static gtHashTable<StarPlayerInfo.Customization> GetClothesFromFacebookID(string facebookID)
	{
		// If the id lookup gives null or empty, GetClothesFromZenmetorID returns null.
		string zenmetorID = StarFindIDProcess.GetZenmetorID(facebookID);
		return GetClothesFromZenmetorID(zenmetorID);
	}
	
	public static gtHashTable<StarPlayerInfo.Customization> GetClothesFromZenmetorID(string zenmetorID)
	{
		if(string.IsNullOrEmpty(zenmetorID))
		{
			return null;
		}
		
		if(ZenmetorIdClothings == null || ZenmetorIdClothings.Count <= 0)
		{
			return null;
		}
		
		// Only the first entry with this id and non-null bytes is used. Each call decodes a new
		// table from those bytes, so callers can change the result without altering the cached
		// list.
		foreach(ZenmetorIdClothing clothing in ZenmetorIdClothings)
		{
			if(clothing.zenmetorId == zenmetorID && clothing.currentClothing != null)
			{
				Stream stream = new MemoryStream(clothing.currentClothing);
				
				PlayerCurrentClothing currentClothing = new PlayerCurrentClothing();
				currentClothing = (PlayerCurrentClothing)StarProtoBufSerialization.PlayerSerializer.Deserialize(stream, currentClothing, typeof(PlayerCurrentClothing));
				
				
				gtHashTable<StarPlayerInfo.Customization> clothes = new gtHashTable<StarPlayerInfo.Customization>();
				foreach(IntCustomizationPair pair in currentClothing.playerCustomizations)
				{
					clothes.Add(pair.key, new StarPlayerInfo.Customization(pair.value));
				}
				return clothes;
			}
		}
		
		return null;
	}
	
	public static gtHashTable<List<StarPlayerInfo.Customization>> GetAllClothesFromZenmetorID(string zenmetorId)
	{
		gtHashTable<List<StarPlayerInfo.Customization>> allClothes = null;
		// zenmetorId must not be null, because the dictionary's TryGetValue throws on a null key.
		// A missing id yields null.
		ZenmetorIdALLClothings.TryGetValue(zenmetorId, out allClothes);
		return allClothes;
	}
	
	public static void FindCurrentClothing(List<string> zenmetorIDs, System.Action<RestFindCurrentClothing> successCB = null, System.Action<Error> errorCB = null)
	{
		InProgress = true;
		RestFindCurrentClothing restFindCurrentClothing = new RestFindCurrentClothing(zenmetorIDs,
		                                                                              results => {
			                                                                              SuccessFindCurrentClothing(results);
			                                                                              if(successCB != null)
			                                                                              {
				                                                                              successCB(results);
			                                                                              }
		                                                                              }, 
		                                                                              error => {
			                                                                              FailureFindCurrentClothing(error);
			                                                                              if(errorCB != null)
													                                      {
													                                          errorCB(error);
													                                      }
		                                                                              });
		
	    StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindCurrentClothing));
	}
	
	public static void SuccessFindCurrentClothing(RestFindCurrentClothing restFindID)
	{
		InProgress = false;
		ZenmetorIdClothings = restFindID.PayloadReply.zenmetorIdClothings;
	}
	
	public static void FailureFindCurrentClothing(Error error)
	{
		string errMessage = string.Empty;
		if(error != null)
		{
			errMessage = error.message.ToString();
		}
		
		InProgress = false;
	}
	
	public static void FindAllClothing(String zenmetorId, Action<gtHashTable<List<StarPlayerInfo.Customization>>> onSuccessCB, Action onFailCB)
	{	
		if(string.IsNullOrEmpty(zenmetorId))
		{
			if(onFailCB != null)
			{
				onFailCB();
			}
			return;
		}
		// Removing the old entry first means HaveAllClothes reports false until this request
		// succeeds.
		ZenmetorIdALLClothings.Remove(zenmetorId);

		FindClothingInfoRequest cltRequest = new FindClothingInfoRequest();
		cltRequest.zenmetorIds.Add(zenmetorId);
		
		// The reply handler takes one of three paths: it reports a failure, it reports null
		// without caching for an empty reply, or it decodes the reply into the cache.
		GenericRestCall<FindClothingInfoRequest, FindClothingInfoResponse> restFindClth = new GenericRestCall<FindClothingInfoRequest, FindClothingInfoResponse>(cltRequest, "/api/findcltinfo", (response, success, error) =>
		{
			// On this failure path onFailCB is called and nothing is cached.
			if (!success || response == null || (error != null && error.message != Error.ErrorMessage.NONE))
			{
				String strError = "Unknown Error 1";
				
				if (!success && error != null)
				{
					strError = error.message.ToString();
				}
				
				if(onFailCB != null)
				{
					onFailCB();
				}
			}
			else if (response.zenmetorIdClothings == null)
			{
				// A reply without a clothing list reports null to the caller and leaves the id
				// uncached.
				if(onSuccessCB != null)
				{
					onSuccessCB(null);
				}
			}
			else
			{
				// All entries in the reply go into this one table, which is cached under the
				// requested id.
				gtHashTable<List<StarPlayerInfo.Customization>> allClothes = new gtHashTable<List<StarPlayerInfo.Customization>>();
				foreach(ZenmetorIdClothing zenmetorIdClothingData in response.zenmetorIdClothings)
				{
					PlayerClothingData playerClothingData = new PlayerClothingData();
					
					byte[] bytesSaveData = zenmetorIdClothingData.currentClothing;
					
					
					// Each entry's bytes hold a SaveGroup. Only sections whose typeId equals the
					// hash of "PCID" carry clothing, and each such section is deserialized into
					// the same PlayerClothingData.
					SaveGroup saveGroup = (SaveGroup)StarProtoBufSerialization.LoadDataArray(ref bytesSaveData, typeof(SaveGroup));
						
					for (int i = 0; i < saveGroup.sections.Count; i++)
					{
						if (saveGroup.sections[i].typeId == gtHelpers.Hash("PCID"))
						{
							MemoryStream stream = new MemoryStream(saveGroup.sections[i].componentData);
							StarProtoBufSerialization.PlayerSerializer.Deserialize(stream, playerClothingData, typeof(PlayerClothingData));
						}
					}	

					foreach(IntCustomizationPair pair in playerClothingData.playerCustomizations)
					{
						//only save customization inside response and not from the entire list
						List<StarPlayerInfo.Customization> cusList = new List<StarPlayerInfo.Customization>();
						StarPlayerInfo.Customization cus = new StarPlayerInfo.Customization(pair.value);
						cusList.Add (cus);
						// Each slot holds a one-item list. If two pairs share a slot name, for
						// example two hats, the later pair overwrites the earlier one under the
						// same hashed key.
						if(cusList.Count > 0)
							allClothes[gtHelpers.Hash(cusList[0].slotName)] = cusList;
					}
				}
				
				ZenmetorIdALLClothings[zenmetorId] = allClothes;
				
				if(onSuccessCB != null)
				{
					onSuccessCB(allClothes);
				}
			}
		});
		
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restFindClth));
	}
}
