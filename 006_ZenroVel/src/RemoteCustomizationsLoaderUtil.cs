/*
 * Fetches one player's current clothing customizations and hands them, with an optional avatar
 * transform, to a callback. LoadCustomizations starts a coroutine that triggers the shared
 * clothing lookup, waits while that lookup is in progress and then polls for the result.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using pellaNo.Collections;
using pellaNo;
using UnityEngine.UI;

public class RemoteCustomizationsLoaderUtil : MonoBehaviour
{

	public RemoteCustomizationsLoaderUtil()
	{
	}

	public void LoadCustomizations(string zenmetorID, System.Action<gtHashTable<StarPlayerInfo.Customization>, Transform> onLoadedCallback, Transform avatarTransform = null)
	{
		// An empty or null id returns at once, and the callback is never invoked.
		if(string.IsNullOrEmpty(zenmetorID) )
		{
			return;
		}

		StartCoroutine(FindCustomizations(zenmetorID, onLoadedCallback, avatarTransform) );
	}

	IEnumerator FindCustomizations(string zenmetorID, System.Action<gtHashTable<StarPlayerInfo.Customization>, Transform> onLoadedCallback, Transform avatarTransform = null)
	{
        StarClothingFindCurrentProcess.FindCurrentClothing(new List<string>() { zenmetorID }, null, null);
		
        while(StarClothingFindCurrentProcess.InProgress)
		{
			yield return new WaitForSeconds(0.25f);
		}

		int count = 0;
		gtHashTable<StarPlayerInfo.Customization> customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(zenmetorID);
		// Polls up to nine more times, 0.25 s apart, for about 2.25 s in total; if the result is
		// still null, the callback receives null.
		while(customizations == null)
		{
			++count;

			if(count == 10)
			{
				break;
			}

			customizations = StarClothingFindCurrentProcess.GetClothesFromZenmetorID(zenmetorID);

			yield return new WaitForSeconds(0.25f);
		}
	
		//Finally do the callback so that they can deal
		//with the data
		if(onLoadedCallback != null)
		{
			onLoadedCallback(customizations, avatarTransform);
		}
	}
}
