/*
 * Runs a one-time client upgrade during loading and then advances the load stage. Upgrade030 runs
 * when the stored game version is "0.3", "0.3.0" or empty and the app version is "0.4.0", or when
 * a resetInProgress value of 1 exists. That coroutine blocks loading and saves everything. It
 * waits for sync and shows a notice, then rebuilds currency from past purchase receipts. Next it
 * adds gifts and syncs, resets the story, and finally unblocks loading and soft restarts. Each
 * wait checks a static InProgress flag or the dialog state once per frame.
 */
using UnityEngine;
using AppProtos;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using SimpleJSON;
using System;
using System.Text;

using pellaNo.Collections;

public class TelrotecClientUpgrades : MonoBehaviour {

	#region PUBLIC_MEMBER_VARIABLES

	#endregion PUBLIC_MEMBER_VARIABLES


	#region PRIVATE_MEMBER_VARIABLES
	/// <summary>
	/// Placed between the validator base URL and the game ID when the receipt URL is built.
	/// </summary>
	static readonly string alliap_path = "/gvs/v2/receipt/";
	#endregion PRIVATE_MEMBER_VARIABLES

	public static IEnumerator clientUpgrade()
	{
		// This value counts only when the variable exists, which the condition below also checks.
		int isResetInProgress = gtVariableTable.GetValue("resetInProgress");
		
		if (((NetworkManager.Instance.userInfo.m_User.gameVersion == "0.3" || 
		     NetworkManager.Instance.userInfo.m_User.gameVersion == "0.3.0" ||
		     NetworkManager.Instance.userInfo.m_User.gameVersion == string.Empty)
		     && gtApplication.GetAppVersion() == "0.4.0") || 
		   (gtVariableTable.ValueExists("resetInProgress") && isResetInProgress == 1)) 
		{
			//We also sync becasue story version may be higher for which 
			//we won't be able to perform Upgrade30
			yield return StarGameManager.Instance.StartCoroutine(Upgrade030());
		}
		
		yield return null;
		StarProjectLoadScene.NextLoadStage(null);
		
		yield break;
	}

	static IEnumerator Upgrade030()
	{
		// Set before any work, so an upgrade that is interrupted meets clientUpgrade's
		// resetInProgress check and runs again on the next launch.
		gtVariableTable.SetValue("resetInProgress",1);
		
		//This stops the load Process to be completed
		StarProjectLoadScene.Instance.blockLoadProcess = true;

		string msg = "Major updates and additions to the game require all players to be reset." +
					" We have returned all purchased items and given you a gift to give you a head start on" +
					" all the new fun.\n Thanks!";

		if (gtVariableTable.ListManager.ListExists(gtHelpers.Hash("upgrade_list:text")))
		{
			// When the list exists, its first item replaces the default notice text.
			msg = gtVariableTable.ListManager.GetItemAtIndex("upgrade_list:text", 0);
		}

		//save everything so its preserved in case the app gets killed during reset
		int bitFlag = 0;
		
		// otherwise we will have nothing to sync if the app gets dies during upgrade
		StarProtoBufSerialization.Instance.SaveAll(true);

		// Waits for the sync started by the save, if any, before showing the notice.
		while (StarSyncProcess.InProgress)
		{
			yield return null;
		}

		gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog("Attention",
		                                                              msg, null);

		//Locked while player presses okay
		while(gtStaticComponent<StarDialogManager>.Instance.isOpened)
		{
			yield return null;
		}

		// GetAllPastIaps replaces both currency totals, so the gifts below are added on top of
		// them. For example, 50 hard currency from receipts plus a gift of 10 gives 60. If that
		// fetch fails, the totals are left unchanged.
		yield return StarGameManager.Instance.StartCoroutine(GetAllPastIaps());

		int hcgift;
		// A gift is applied only when its list exists and the first item parses as an integer;
		// otherwise it is skipped.
		if (gtVariableTable.ListManager.ListExists(gtHelpers.Hash("upgrade_list:hc_gift"))
		    && int.TryParse(gtVariableTable.ListManager.GetItemAtIndex("upgrade_list:hc_gift", 0),
		                    out hcgift))
		{
			NetworkManager.Instance.userInfo.m_User.hardCurrency += hcgift;
		}
		
		int scgift;
		if (gtVariableTable.ListManager.ListExists(gtHelpers.Hash("upgrade_list:sc_gift"))
		    && int.TryParse(gtVariableTable.ListManager.GetItemAtIndex("upgrade_list:sc_gift", 0),
		                    out scgift))
		{
			NetworkManager.Instance.userInfo.m_User.softCurrency += scgift;
		}

		// Gives 24, which asks the sync to send both currency and consumables.
		bitFlag = 0;
		bitFlag |= 16;	//Currency
		bitFlag |= 8;	//Consumeables

		StarSyncProcess.Sync(bitFlag);

		while (StarSyncProcess.InProgress)
		{
			yield return null;
		}

		bitFlag = 0;
		bitFlag |= 128; //Story
		
		// Asks for a reset of the story (flag 128) and waits for it to finish before unblocking
		// the load.
		StarResetUserProcess.ResetUser(null, bitFlag);

		while (StarResetUserProcess.InProgress)
		{
			yield return null;
		}

		//Allow Load Process to be Completed
		StarProjectLoadScene.Instance.blockLoadProcess = false;
		StarGameManager.Instance.SoftRestart();
		
		yield break;
	}

	/// <summary>
	/// The nonce is the hash of the given id as a string, sent with a JSON content type.
	/// </summary>
	private static Dictionary<string, string> createReciptHeader(string id) 
	{
		return new Dictionary<string, string> { { "nonce", gtHelpers.Hash(id).ToString() }, 
			{ "CONTENT-TYPE", "application/json"} };
	}

	static IEnumerator GetAllPastIaps()
	{
		List<string> purchasedIDs = new List<string>();
		
		StringBuilder urlBuilder = new StringBuilder();
		// Builds the URL from base URL, receipt path, game ID, "/user/" and the user's zenmetorId.
		urlBuilder.Append(StarIAPValidator.baseURL)
			.Append(alliap_path)
				.Append(StarIAPValidator.gameID)
					.Append("/user/")
						.Append(NetworkManager.Instance.userInfo.m_User.zenmetorId);
		
		WWW request = new WWW(urlBuilder.ToString(), null, 
		                      createReciptHeader(NetworkUserProxy.Instance.ClientLoginId));
				
		yield return request;
		
		// On a request error, the player is told and the coroutine ends after the dialog closes,
		// leaving currency as it was.
		if (!string.IsNullOrEmpty(request.error))
		{
			//Show Error and Return
			gtStaticComponent<StarDialogManager>.Instance.
				SetupOkayDialog("Attention", " Failed to return purchases please contact support",
			                                                              null);
			
			//Locked while player presses okay
			while(gtStaticComponent<StarDialogManager>.Instance.isOpened)
			{
				yield return null;
			}
			
			yield break;
		}
		
		// Get Object
		JSONNode rec = SimpleJSON.JSON.Parse(request.text);
		JSONClass responseClass = rec.AsObject;

		// Walk Array of receipts
		foreach (JSONNode assetData in responseClass["iapReceipts"].AsArray)
		{
			// Every receipt's productId is kept, so a product bought twice is counted twice below.
			string purchasedIap = assetData["productId"].Value; 
			purchasedIDs.Add(purchasedIap);
		}

		int hc = 0;
		int sc = 0;

		foreach (string purchase in purchasedIDs)
		{
			// Receipts for products not in clientProducts add nothing. For example, two "prem"
			// receipts worth 100 each and one "cash" receipt worth 500 give hc 200 and sc 500.
			if (StarIAPValidator.Instance.clientProducts.ContainsKey(purchase))
			{
				if (StarIAPValidator.Instance.clientProducts[purchase].reward.costName == "prem")
				{
					hc +=StarIAPValidator.Instance.clientProducts[purchase].reward.costValue;
				}
				else if (StarIAPValidator.Instance.clientProducts[purchase].reward.costName == "cash")
				{
					sc +=StarIAPValidator.Instance.clientProducts[purchase].reward.costValue;
				}
			}
		}
		// These are set, not added, so a user with no receipts ends with zero of both.
		NetworkManager.Instance.userInfo.m_User.hardCurrency = hc;
		NetworkManager.Instance.userInfo.m_User.softCurrency = sc;
		yield break;
	}

}
