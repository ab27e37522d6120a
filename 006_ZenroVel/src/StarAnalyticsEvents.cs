using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using pellaNo.Collections;

public class StarAnalyticsEvents {

	private static readonly string navType = "NAV";	
	private static readonly string rapType = "RAPS";
	private static string lbTabName = string.Empty;

	public static KeyValuePair<string, object> Param(string key, object obj)
	{
		return new KeyValuePair<string, object>(key, obj);
	}
	
	public static KeyValuePair<string, string> KParam(string key, string val)
	{
		return new KeyValuePair<string, string>(key, val);
	}


	static void AddABGroup(ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("test_group", StarGameDataDownload.TestGroupNames());
		dataIn.Add("test_name", StarGameDataDownload.TestCasesNames());
	}

	static void AddMIDGroup(string misName, ref Dictionary<string, string> dataIn)
	{
		if(!dataIn.ContainsKey("mid"))
			dataIn.Add("mid", misName);
	}

	static void AddCharmGroup(string charmFile, int choiceIndex, int charmed, int charmCost, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("charm_file", charmFile);
		dataIn.Add("choice_index", choiceIndex.ToString());
		dataIn.Add("charmed", charmed.ToString());
		dataIn.Add("charm_cost", charmCost.ToString());
	}

	static void AddEcoGroup(string sourceType, string source, string item, string itemCat, string cur, int amt, string dest, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("source_type", sourceType);
		dataIn.Add("source", source);
		dataIn.Add("item", item);
		dataIn.Add("item_category", itemCat);
		dataIn.Add("cur", cur);
		dataIn.Add("amt", amt.ToString());
		dataIn.Add("dest", dest);
	}

	static void AddIAPGroup(string iapOrigin, string failCode, string iapPack, string iapType, string iapClickthru, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("iap_origin", iapOrigin);
		dataIn.Add("fail_code", failCode);
		if(!string.IsNullOrEmpty(iapPack))
		{
			int charLoc = iapPack.LastIndexOf('.');
			if(charLoc >= 0)
			{
				dataIn.Add("iap_pack", iapPack.Substring(charLoc));		
			}
			else
			{
#if UNITY_EDITOR
				Debug.LogWarning("AddIAPGroup: IAP pack format for analytics invalid.");
#endif
			}
		}
		dataIn.Add("iap_type", iapType);
		dataIn.Add("iap_clickthru", iapClickthru);
	}

	static void AddRapActionedGroup(bool FromFriend, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("locality", FromFriend? "friend" : "rebroadcast");
	}

	static void AddRapEndedGroup(long votes, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("votes", votes.ToString());
	}

	static void AddMixtapeDataGroup(string mode, string theme, int timesCharLimitReached, bool usedRandomLyrics, bool usedRandomSongName, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("mixtape_mode", mode);
		dataIn.Add("mixtape_lyric", usedRandomLyrics? "random" : "custom");
		dataIn.Add("mixtape_theme", theme);
		dataIn.Add("mixtape_title", usedRandomSongName? "random" : "custom");
		dataIn.Add("mixtape_free_textlimit", timesCharLimitReached.ToString());
	}

	static void AddPlayerStateGroup(string eventType, ref Dictionary<string, string> dataIn, string promoID = "")
	{
		if(!StarPlayerInfo.Instance.m_PlayerDataExists)
			return;

		if(string.IsNullOrEmpty(eventType))
			eventType = "EMPTY";

		dataIn.Add("hm", StarPlayerInfo.Instance.m_TimesMonetized.ToString());
		dataIn.Add("totrev", StarPlayerInfo.Instance.m_TotalRevenue.ToString() );
		dataIn.Add("hc", StarPlayerInfo.Instance.m_Prem.ToString());
		dataIn.Add("sc", StarPlayerInfo.Instance.m_Cash.ToString());
		dataIn.Add("tc", StarPlayerInfo.Instance.m_ThirdCurrency.ToString());
		dataIn.Add("ener", StarPlayerInfo.Instance.m_CurEnergy.ToString());
		dataIn.Add("exp", StarPlayerInfo.Instance.m_CurXP.ToString());
		dataIn.Add("fame", StarPlayerInfo.Instance.m_CurFame.ToString());
		dataIn.Add("style", StarPlayerInfo.Instance.m_CurStyle.ToString());
		dataIn.Add("gender", StarPlayerInfo.Instance.m_isBoy? "m" : "f");
		dataIn.Add("lvl", StarPlayerInfo.Instance.m_CurLevel.ToString());
		dataIn.Add("proj_num", StarPlayerInfo.Instance.m_ProjectsComplete.ToString());
		dataIn.Add("mt", eventType.ToUpper());
		dataIn.Add("tier", Mathf.CeilToInt((float)StarPlayerInfo.Instance.m_ProjectsComplete/25.0f).ToString());
		dataIn.Add("tig", StarPlayerInfo.Instance.m_GameTime.ToString());
		dataIn.Add("gf", NetworkManager.Instance.userInfo.m_User.friends.Count.ToString() );
		dataIn.Add("fbf", NetworkManager.Instance.userInfo.m_User.friends.Count.ToString() );
		dataIn.Add("plyrid", NetworkManager.Instance.userInfo.m_User.zenmetorId );
		dataIn.Add("ab_group", StarGameDataDownload.TestGroupNames());
		dataIn.Add("promoid", promoID);
		dataIn.Add("songs", StarPlayerInfo.Instance.GetSongCount().ToString());
		dataIn.Add("total_blocked", StarPlayerInfo.Instance.BlockedPlayers.Count.ToString());
		dataIn.Add("total_muted", StarChatManager.Instance.MuteListCount().ToString());
		dataIn.Add("current_mode", GetModeString(pellaNo.gtVariableTable.GetValue("currentmode")));
		dataIn.Add("first_mode", GetModeString(pellaNo.gtVariableTable.GetValue("game_mode")));
		dataIn.Add("second_mode", GetModeString(pellaNo.gtVariableTable.GetValue("second_mode")));
		dataIn.Add("third_mode", GetModeString(pellaNo.gtVariableTable.GetValue("third_mode")));
		dataIn.Add("room_number", pellaNo.gtVariableTable.GetValue("chat_room_number").ToString());
		dataIn.Add("rap_recorded", pellaNo.gtVariableTable.GetValue("rapsRecorded").ToString());
		dataIn.Add("rap_shared", pellaNo.gtVariableTable.GetValue("rapsShared").ToString());
		dataIn.Add("rap_published", pellaNo.gtVariableTable.GetValue("rapsPublished").ToString());
		dataIn.Add("is_subscriber", pellaNo.gtVariableTable.GetValue("is_subscriber").ToString());
		dataIn.Add("session_count", pellaNo.gtVariableTable.GetValue("SessionStart").ToString());

		if(pellaNo.gtVariableTable.StringExists("mid"))
			AddMIDGroup(pellaNo.gtVariableTable.GetString("mid"), ref dataIn);
	}

	static void setEnteredMode(int modeNumber)
	{
		if(pellaNo.gtVariableTable.GetValue("game_mode") == modeNumber ||
		   pellaNo.gtVariableTable.GetValue("second_mode") == modeNumber ||
		   pellaNo.gtVariableTable.GetValue("third_mode") == modeNumber)
			return;

		if(pellaNo.gtVariableTable.GetValue("game_mode") == 0)
		{
			pellaNo.gtVariableTable.SetValue("game_mode", modeNumber); 	
		}
		else if(pellaNo.gtVariableTable.GetValue("second_mode") == 0)
		{
			pellaNo.gtVariableTable.SetValue("second_mode", modeNumber);
		}
		else if(pellaNo.gtVariableTable.GetValue("third_mode") == 0)
		{
			pellaNo.gtVariableTable.SetValue("third_mode", modeNumber);
		}
	}

	static string GetModeString(int mode)
	{
		switch(mode)
		{
			case 1:
				return "CHAT";
			case 2:
				return "STORY";
			case 3:
				return "RAPS";
			default:
				return "NONE";
		}
	}

	static void AddProgressionInfoGroup(string QuestId, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("qid", QuestId);
	}

	static void AddProjectInfoGroup(int stars, bool hasStyleBonus, int npcCount, string guestInfo, int npcCashBonusPct, int npcSalesBonusPct, string consUsed, int energyUsed, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("stars", stars.ToString());
		dataIn.Add("bonus", hasStyleBonus? "bonus_earned" : "no_style_bonus");
		dataIn.Add("npc_count", npcCount.ToString());
		dataIn.Add("npcs_invited", guestInfo);
		dataIn.Add("npc_cash", npcCashBonusPct.ToString());
		dataIn.Add("npc_sales", npcSalesBonusPct.ToString());
		dataIn.Add("cons_used", consUsed);
		dataIn.Add("energy_used", energyUsed.ToString());
	}

	static void AddTutorialInfoGroup(string TutId, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("tid", TutId);
	}

	static void AddTieredSpenderGroup(int teirLevel, string eventName, string eventType, int amtSpent, string tierRange, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("pl_ts", teirLevel.ToString());
		dataIn.Add("ts_event", eventName);
		dataIn.Add("ts_type", eventType);
		dataIn.Add("ts_spent", amtSpent.ToString());
		dataIn.Add("ts_lvlr", tierRange);
	}

	static void AddOutfitGroup(string dressedCharacterCategory, string targetID, string customizations, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("target_type", dressedCharacterCategory);
		if(dressedCharacterCategory == "player")
			dataIn.Add("target_id", "pc");
		else
			dataIn.Add("target_id", targetID);

		dataIn.Add("customizations", customizations);
	}

	static void AddRapStatsGroup(ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("rap_offset", pellaNo.gtVariableTable.GetValue("offset").ToString());
		dataIn.Add("rap_vocalweight", pellaNo.gtVariableTable.GetValue("vocalweight").ToString());
	}

	static void AddDeviceInfoGroup(ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("device_tier", AndroidQualitySettings.Quality.Tier.ToString());
		dataIn.Add("device_make", AStatsManager.MAKE);
		dataIn.Add("device_model", AStatsManager.MODEL);
		dataIn.Add("device_buildnumber", AStatsManager.BUILD_NUMEBR);
		dataIn.Add("device_os", AStatsManager.OS);
	}

	static void AddVersionGroup(ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("ver", pellaNo.gtApplication.GetAppVersion());
		AddDeviceInfoGroup(ref dataIn);
	}

	static void AddWekendEventCollectData(int pointTotal, int pointTier, int totalEvents, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("event_point_total", pointTotal.ToString() );
		dataIn.Add("event_point_tier", pointTier.ToString() );
		dataIn.Add("event_participation_number", totalEvents.ToString() );
	}

	static void AddRapGroup(string songID, string pID, int rank, int likeCount, string time, ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("rap_id", songID);
		dataIn.Add("rap_author", pID);
		dataIn.Add("rap_rank", rank.ToString() );
		dataIn.Add("rap_load_time", time);
		dataIn.Add("rap_likes", likeCount.ToString() );
	}

	static void AddEnterChatGroup(ref Dictionary<string, string> dataIn)
	{
		dataIn.Add("chat_prev_loc", StarGameManager.Instance.GetPreviousScene() );
		dataIn.Add("chat_curr_egy", StarPlayerInfo.Instance.m_CurEnergy.ToString() );
		dataIn.Add("chat_act_proj", pellaNo.gtVariableTable.GetValue("active_projects").ToString() );
		dataIn.Add("chat_prev_mode", GetModeString(pellaNo.gtVariableTable.GetValue("currentmode") ) );
	}

	//---------------------Ad Events----------------------------
	#region Ad Events
	public static void AdDisplayEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("AD_DISPLAY", "AD", "[ad_partner]", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void AdClickedEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("AD_CLICKED", "AD", "[ad_partner]", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void AdConversionEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("AD_CONVERSION", "AD", "[ad_partner]", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	#endregion

	//-----------------------------------------------GENERIC BY SCRIPT ANALYTICS--------------------------------------------------

	#region Generic By Script Analytics

	//------------------EXPIREMENTAL: Sending by script analytics by Game Designers given all data fields-------------------
	public static void GenericAnalyticsEvent(string name, string str1, string str2, string str3, int value, bool addPlayerStateGroup, bool addVersionGroup, bool addABGroup)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		if(addPlayerStateGroup)
			AddPlayerStateGroup("SCRIPT", ref data);
		
		if(addVersionGroup)
			AddVersionGroup(ref data);
		
		if(addABGroup)
			AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(name, str1, str2, str3, StarPlayerInfo.Instance.m_ProjectsComplete, value, data);
	}

	#endregion
	//---------------------------------APPLICATION STATE & PING ANALYTICS--------------------------------------------------

	#region Application State & Ping Analytics

	public static void AppLaunchEvent()
	{
		#if UNITY_IPHONE
		if(StarAnalyticsIOS.backLaunched)
			return;
		#endif
	}

	public static void AppStartEvent()
	{
		#if UNITY_IPHONE
		if(StarAnalyticsIOS.backLaunched)
			return;
		#endif
	}

	//Event for crash reporting
	public static void AppCrashEvent(string errorType)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(errorType, "APP", "APP_CRASH", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void SessionStartEvent()
	{
		#if UNITY_IPHONE
		if(StarAnalyticsIOS.backLaunched)
			return;
		#endif
		pellaNo.gtVariableTable.SetValue("SessionStart", pellaNo.gtVariableTable.GetValue("SessionStart") + 1);
	}

	public static void SessionStopEvent()
	{
	}

	public static void GamePlayerInfoEvent()
	{
		#if UNITY_IPHONE
		if(StarAnalyticsIOS.backLaunched)
			return;
		#endif
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);

		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent("GAME_PLAYER_INFO", "APP", "GAME_PLAYER_INFO", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void ABTestEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddABGroup(ref data);
		StarAnalytics.AnalyticEvent(StarGameDataDownload.TestCasesNames(), "APP", "AB_TEST", 0, 0, data);
	}

	#endregion

	//------------------------------ECONOMY ANALYTICS--------------------------------------------------

	#region Economy Analytics

	public class SourceData
	{
		public string currencyType;
		public string source;
		public string sourceType;
		
		public SourceData()
		{
			currencyType = "SourceData::currencyType NotInitialized";
			source = "SourceData::source NotInitialized";
			sourceType = "SourceData::sourceType NotInitialized";
		}
		
		public SourceData(string currencyType, string source, string sourceType)
		{
			this.currencyType = currencyType;
			this.source = source;
			this.sourceType = sourceType;
		}
	}

	public static void SinkEvent(string cur, string sinkGrandCategory, string sinkCategory, string sinkName, int amount, string destination = "self")
	{
		if(amount == 0)
			return;
		
		string curType = string.Empty;
		if(cur == "cash")
			curType = "SC";
		else if(cur == "prem")
			curType = "HC";
		else if(cur == "third")
			curType = "TC";
		else if(cur == "real")
			curType = "REAL";
		else
			curType = cur;


		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddEcoGroup(string.Empty, sinkGrandCategory, sinkName, sinkCategory, curType, amount, destination, ref data);
		
		StarAnalytics.AnalyticEvent(sinkGrandCategory, "ECO", curType+"_SINK", StarPlayerInfo.Instance.m_TimesMonetized>0? "PAYERS":"NONPAYERS", StarPlayerInfo.Instance.m_ProjectsComplete, amount, data);
	}
	
	public static void SourceEvent(string cur, string sourceType, string source, int amount)
	{
		if(amount == 0)
			return;
		
		string curType = string.Empty;
		if(cur == "cash")
			curType = "SC";
		else if(cur == "prem")
			curType = "HC";
		else if(cur == "third")
			curType = "TC";
		else
			curType = cur;

		
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddEcoGroup(sourceType, source, string.Empty, string.Empty, curType, amount, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(source, "ECO", curType+"_SOURCE", StarPlayerInfo.Instance.m_ProjectsComplete, amount, data);
	}
	
	public static void ItemRecommendEvent(string sinkCategory, string sinkName, int amount)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddEcoGroup(string.Empty, string.Empty, sinkName, sinkCategory, string.Empty, amount, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent("ITEM_RECOMMEND", "ECO", "ITEM_RECOMMEND", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void ItemRecommendClickedEvent(string sinkCategory, string sinkName, int amount)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddEcoGroup(string.Empty, string.Empty, sinkName, sinkCategory, string.Empty, amount, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent("ITEM_RECOMMEND_CLICKED", "ECO", "ITEM_RECOMMEND_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void CharmDecisionEvent(string ChatFile, int choiceIndex, bool charmChosen, int amount)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddEcoGroup(string.Empty, string.Empty, string.Empty, string.Empty, "hc", amount, string.Empty, ref data);
		
		AddCharmGroup(ChatFile, choiceIndex, charmChosen? 1 : 0, amount, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(ChatFile, "ECO", "CHARM_DECISION", StarPlayerInfo.Instance.m_ProjectsComplete, charmChosen? 1 : 0, data);
	}
	
	public static void ItemSourceEvent(string itemCat, string grandCategory, string itemId, int amount = 1)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddEcoGroup(string.Empty, grandCategory, itemId, itemCat, string.Empty, amount, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(itemCat, "ECO", "ITEM_SOURCE", itemId, StarPlayerInfo.Instance.m_ProjectsComplete, amount, data);
	}
	
	public static void ItemSinkEvent(string itemCat, string itemId, int amount)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddEcoGroup(string.Empty, string.Empty, string.Empty, string.Empty, itemId, amount, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(itemCat, "ECO", "ITEM_SINK", itemId, StarPlayerInfo.Instance.m_ProjectsComplete, amount, data);
	}
	
	//Exit from the clothing store game scene
	public static void ExitClothingStoreEvent(string dressedCharacterType, string dressedCharacterName, gtHashTable<StarPlayerInfo.Customization> customizationTable)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		AddOutfitGroup(dressedCharacterType, dressedCharacterName, GetClothingConcatString(customizationTable), ref data);
		
		string subcat = string.Empty;
		if(dressedCharacterType == "player")
			subcat = "PLAYER";
		else if(dressedCharacterType == "friend")
			subcat = "FRIEND";
		else
			subcat = "NPC";

		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent("CUSTOMIZATION", "ECO", "CUSTOMIZATION", subcat, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}


	static string GetClothingConcatString(gtHashTable<StarPlayerInfo.Customization> custTable)
	{
		StringBuilder builder = new StringBuilder();
		foreach(int key in custTable.Keys)
		{
			StarPlayerInfo.Customization customization = custTable[key];
			builder.Append(customization.customizationName).Append(":").Append(customization.colorName);
			builder.Append(", ");
		}
		return builder.ToString();
	}

	public static void WeekendEventPointSource(string eventID, int amount, int currentTotal, int pointTier, int participationTotal)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);

		AddWekendEventCollectData( currentTotal, pointTier, participationTotal, ref data);

		AddEcoGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, amount, string.Empty, ref data);
		
		StarAnalytics.AnalyticEvent( eventID, "ECO", "EVENT_POINT_SOURCE", string.Empty, StarPlayerInfo.Instance.m_ProjectsComplete, amount, data);
	}
		
	#endregion

	//------------------------------IAP ANALYTICS--------------------------------------------------
	
	#region IAP Analytics

	//User clicked on Add currency button, for opening IAP store
	public static void IAPAddCurrencyEvent(string linkLocation)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddIAPGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(linkLocation, "IAP", "IAP_ADD_CURRENCY_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	//User clicked on IAP pack
	public static void IAPPurchaseClickedEvent(string iapOrigin, string iapPackName, string iapType, int cost)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);

		AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, ref data);

		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_PURCHASE_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, cost, data);
	}
	
	//User cancels IAP purchase dialog
	public static void IAPCancelClickedEvent(string iapOrigin, string iapPackName, string iapType, int cost)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_CANCEL_CLICKED", StarPlayerInfo.Instance.m_ProjectsComplete, cost, data);
	}
	
	public static void IAPFailEvent(string iapOrigin, string iapPackName, string iapType, string iapError, int cost)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddIAPGroup(iapOrigin, iapError, iapPackName, iapType, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_FAIL", StarPlayerInfo.Instance.m_ProjectsComplete, cost, data);
	}
	
	public static void IAPSuccessEvent(string iapOrigin, string iapPackName, string iapType, decimal cost_dollars)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, ref data);
		
		try
		{
			if (StarPlayerInfo.Instance.m_PlayerDataExists)
				StarAnalytics.LogIAP(cost_dollars,
			                     iapPackName, 
			                     pellaNo.gtVariableTable.GetString("mid"), 
			                     data["mt"], data["tier"], 
			                     StarPlayerInfo.Instance.m_Prem, 
			                     StarPlayerInfo.Instance.m_Cash, 
			                     (int)StarPlayerInfo.Instance.m_GameTime, 
			                     data);
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}
	
	public static void IAPOOCEvent(string iapOrigin, string iapPackName, int amountNeeded, string iapType)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_OOC", StarPlayerInfo.Instance.m_ProjectsComplete, amountNeeded, data);
	}

	public static void IAPOOCSelectEvent(string iapOrigin, string iapPackName, string iapType, bool isValuePack)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddIAPGroup(iapOrigin, string.Empty, iapPackName, iapType, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(iapPackName, "IAP", "IAP_OOC_SELECT", isValuePack? "valuepack" : "minpack", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void IAPOfferShown(string iapOrigin, string iapPackName, string offerName, bool isVoluntary)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		AddIAPGroup(iapOrigin, string.Empty, iapPackName, string.Empty, string.Empty, ref data);
		
		if(StarPlayerInfo.Instance.m_PlayerDataExists)
			StarAnalytics.AnalyticEvent(offerName, "IAP", "IAP_OFFER_SHOWN", isVoluntary? "triggered" : "voluntary", 
		                            StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	/// <summary>
	/// Gets the type of the analytics IA ptype.
	/// </summary>
	/// <returns>The analytics IA ptype.</returns>
	/// <param name="currencyName">Currency name.</param>
	public static string GetAnalyticsIAPtype(string currencyName)
	{
		if(currencyName == "prem")
		{
			return "HC";
		}
		else if(currencyName == "cash")
		{
			return "SC";
		}
		else if(currencyName == "energy")
		{
			return "ENERGY";
		}
		else if(currencyName == "third" || currencyName == "tc")
		{
			return "TC";
		}
		else
		{
			#if UNITY_EDITOR
			Debug.LogWarning("StarAnalyticsEvents::GetAnalyticsIAPtype: could not decipher currency name= " + currencyName );
			#endif
			return currencyName;
		}
	}

	#endregion

	//------------------------------UI ANALYTICS--------------------------------------------------
	
	#region UI Analytics

	//User rated the game
	public static void RateGameEvent(string evt)
	{
		if(!StarPlayerInfo.Instance.m_PlayerDataExists)
			return;
		
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		if(evt == "RATE_GAME_SHOWN")
			pellaNo.gtVariableTable.SetValue("RateGameShown", pellaNo.gtVariableTable.GetValue("RateGameShown") + 1);

		StarAnalytics.AnalyticEvent(evt, navType, evt, pellaNo.gtVariableTable.GetValue("RateGameShown").ToString(), StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	//User clicked play
	public static void PlayGameEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("PLAY_CLICKED", navType, "PLAY_CLICKED", 0, 0, data);
	}

	#endregion


	public static void LoadPing(int ping)
	{
		
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		data.Add("glt", Time.realtimeSinceStartup.ToString() );
		data.Add("sess_cnt", pellaNo.gtVariableTable.GetValue("SessionStart").ToString() );
		StarAnalytics.AnalyticEvent("INITIAL_LOAD_PING", navType, "INITIAL_LOAD_PING", 0, ping, data);
	}
	
	public static void FinishFirstTimeLoadEvent()
	{
		#if UNITY_IPHONE
		if(StarAnalyticsIOS.backLaunched)
			return;
		#endif
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		data.Add("glt", Time.realtimeSinceStartup.ToString() );
		data.Add("sess_cnt", pellaNo.gtVariableTable.GetValue("SessionStart").ToString() );
		StarAnalytics.AnalyticEvent("INITIAL_LOAD_FINISHED", navType, "INITIAL_LOAD_FINISHED", 0, 0, data);
	}
	
	public static void LaunchRealRapsFromBBEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(rapType, ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		data.Add("origin", pellaNo.gtVariableTable.GetString("analyticType") + ":" + Application.loadedLevelName); 
		
		StarAnalytics.AnalyticEvent("REAL_RAPS_FROM_BEATBOOK", navType, "REAL_RAPS_FROM_BEATBOOK", 0, 0, data);
	}
	
	public static void ReturnToStoryEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("RETURN_TO_STORY_MODE", navType, "RETURN_TO_STORY_MODE", 0, 0, data);
	}
	
	public static void OpenClothingStoreEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		data.Add("origin", pellaNo.gtVariableTable.GetString("analyticType") + ":" + Application.loadedLevelName);
		
		StarAnalytics.AnalyticEvent("OPEN_CLOTHING_STORE", navType, "OPEN_CLOTHING_STORE", 0, 0, data);
	}
	
	public static void ChatLogEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		data.Add("origin", pellaNo.gtVariableTable.GetString("analyticType") + ":" + Application.loadedLevelName);
		
		StarAnalytics.AnalyticEvent("OPEN_CHAT_LOG_BUTTON", navType, "OPEN_CHAT_LOG_BUTTON", 0, 0, data);
	}

	public static void ChatRoomSelectedEvent(string destination)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		data.Add("origin", pellaNo.gtVariableTable.GetString("analyticType") + ":" + Application.loadedLevelName);
		data.Add("destination", destination);
		
		StarAnalytics.AnalyticEvent("CHAT_ROOM_SELECTED", navType, "CHAT_ROOM_SELECTED", 0, 0, data);
	}
	
	public static void AvatarCustomizationEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		data.Add("customizations", GetClothingConcatString(StarPlayerInfo.Instance.m_PlayerCustomizations) );
		
		StarAnalytics.AnalyticEvent("AVATAR_CUSTOMIZATION", navType, "AVATAR_CUSTOMIZATION", 0, 0, data);
	}
	
	public static void PlayerNamedEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("PLAYER_NAMED", navType, "PLAYER_NAMED", 0, 0, data);
	}
	
	public static void StoryTutorialStartEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		setEnteredMode(2);
		StarAnalytics.AnalyticEvent("STORY_TUTORIAL_START", navType, "STORY_TUTORIAL_START", 0, 0, data);
	}
	
	public static void ChatTutorialStartEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		setEnteredMode(1);
		StarAnalytics.AnalyticEvent("CHAT_TUTORIAL_START", navType, "CHAT_TUTORIAL_START", 0, 0, data);
	}
	
	public static void RapTutorialStartEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		setEnteredMode(3);
		StarAnalytics.AnalyticEvent("REAL_RAP_TUTORIAL_START", navType, "REAL_RAP_TUTORIAL_START", 0, 0, data);
	}
	
	public static void DesignerPromoShownEvent(string brandPromo)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		pellaNo.gtVariableTable.SetValue(brandPromo+"Shown", pellaNo.gtVariableTable.GetValue(brandPromo+"Shown") + 1);
		
		StarAnalytics.AnalyticEvent(brandPromo, navType, "DESINGER_PROMO_SHOWN", pellaNo.gtVariableTable.GetValue(brandPromo+"Shown").ToString(), StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void DesignerPromoClickedEvent(string brandPromo)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(brandPromo, navType, "DESINGER_PROMO_CLICKED", pellaNo.gtVariableTable.GetValue(brandPromo+"Shown").ToString(), StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void CribPurchaseEvent(string cribName)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(cribName, navType, "CRIB_PURCHASE_CLICKED", 0, 0, data);
	}
	
	public static void CribContinueEvent(string cribName, int stepNumber, int tourNumber)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(cribName, navType, "CRIB_CONTINUE_TOUR_CLICKED", stepNumber.ToString(), tourNumber, 0, data);
	}
	
	public static void CribEndEvent(string cribName, int stepNumber, int tourNumber)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(cribName, navType, "CRIB_END_TOUR_CLICKED", stepNumber.ToString(), tourNumber, 0, data);
	}
	
	public static void MissionStartedEvent(string projectName, string projectType)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(projectType, ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		AddMIDGroup(projectName, ref data);
		
		StarAnalytics.AnalyticEvent(projectType, "PROG", "MISSION_STARTED", projectName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void MissionCompletedEvent(string projectName, int stars, bool hasStyleBonus, int npcCount, string guestInfo, int npcCash, int npcSales, string consumable, string projectType, int energyUsed)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(projectType, ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		AddMIDGroup(projectName, ref data);
		AddProjectInfoGroup(stars, hasStyleBonus, npcCount, guestInfo, npcCash, npcSales, consumable, energyUsed, ref data);
		
		StarAnalytics.AnalyticEvent(projectType, "PROG", "MISSION_COMPLETED", projectName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void TutorialStepCompleteEvent(string stepName, int stepID)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		AddTutorialInfoGroup(stepName, ref data);
		
		StarAnalytics.AnalyticEvent(stepName, "PROG", "TUTORIAL_STEP_COMPLETED", stepID, 0, data);
	}
	
	public static void LevelUpEvent(int newLevel)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("LEVEL_UP", "PROG", "LEVEL_UP", StarPlayerInfo.Instance.m_ProjectsComplete, newLevel, data);
	}
	
	public static void TieredSpenderEvent(int tierLevel, string eventName, string eventType, int cost, string costRange)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("event", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		AddTieredSpenderGroup(tierLevel, eventName, eventType, cost, costRange, ref data);
		
		StarAnalytics.AnalyticEvent(string.Empty, "PROG", "TS", string.Empty, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void FacebookLoginSuccessEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("FACEBOOK_LOGIN", "SUCCESS", string.Empty, 0, 0, data);
	}

	public static void ProfileLikedEvent(string albumID)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("PROFILE_LIKED", albumID, string.Empty, 0, 0, data);
	}


	public static void FameUpEvent(int fameTier)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("FAME_UP", "PROG", "FAME_UP", StarPlayerInfo.Instance.m_ProjectsComplete, fameTier, data);
	}

	public static void QuestStartedEvent(string questCat, string questName)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		AddMIDGroup(questName, ref data);
		AddProgressionInfoGroup(questName, ref data);
		
		StarAnalytics.AnalyticEvent(questCat, "PROG", "NARRATIVE_STARTED", questName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void QuestCompletedEvent(string questCat, string questName)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		AddMIDGroup(questName, ref data);
		AddProgressionInfoGroup(questName, ref data);
		
		StarAnalytics.AnalyticEvent(questCat, "PROG", "NARRATIVE_COMPLETED", questName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	//--------------------------------------------------------------------
	//---------------- Progression---------------------------------------
	
	public static void GameRestartedEvent()
	{
		#if UNITY_IPHONE
		if(StarAnalyticsIOS.backLaunched)
			return;
		#endif
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		if(!PlayerPrefs.HasKey("restart_count"))
		{
			PlayerPrefs.SetInt("restart_count", 0);
		}
		int curCount = PlayerPrefs.GetInt("restart_count");
		curCount++;
		PlayerPrefs.SetInt("restart_count", curCount);
		
		StarAnalytics.AnalyticEvent("STORY", "PROG", "PROG_RESTARTED", 0, curCount, data);
	}
	
	public static void PushNotificationEvent(string pushType)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("PUSH_CLICKED", "PUSH", "PUSH_CLICKED", pushType, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	#region RapsBoxEventss

	public static void RapsBeatSelectedEvent(string beatName)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		pellaNo.gtVariableTable.SetString("beatID", beatName);
		data.Add("beat_id", pellaNo.gtVariableTable.GetString("beatID"));
		
		StarAnalytics.AnalyticEvent("BEAT_SELECTED", rapType, "BEAT_SELECTED", 0, 0, data);
	}
	
	public static void RapReportEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("RAP_REPORTED", rapType, "RAP_REPORTED", 0, 0, data);
	}
	
	public static void RapsSubscriptionEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("SUBSCRIPTION", rapType, "SUBSCRIPTION", 0, 0, data);
	}
	
	public static void RapsCancelSubscriptionEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("CANCEL_SUBSCRIPTION", rapType, "CANCEL_SUBSCRIPTION", 0, 0, data);
	}
	
	public static void RapsRecordedEvent(int rapLength)
	{
		pellaNo.gtVariableTable.SetValue("rapsRecorded", pellaNo.gtVariableTable.GetValue("rapsRecorded") + 1);
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		data.Add("beat_id", pellaNo.gtVariableTable.GetString("beatID") );
		data.Add("rap_length", rapLength.ToString() );//Actual length it recorded for
		
		StarAnalytics.AnalyticEvent("RAP_RECORDED", rapType, "RAP_RECORDED", 0, 0, data);
	}
	
	public static void RapsSavedEvent(string location)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("RAP_SAVED", rapType, "RAP_SAVED", location, 0, 0, data);
	}
	
	public static void RapsSharedEvent()
	{
		pellaNo.gtVariableTable.SetValue("rapsShared", pellaNo.gtVariableTable.GetValue("rapsShared") + 1);
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("RAP_SHARED", rapType, "RAP_SHARED", 0, 0, data);
	}

	public static void RapsLikedEvent(string location, string songID, string playerID, int likes, int rank)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		AddRapGroup( songID, playerID, rank, likes, string.Empty, ref data);

		if(location.Contains("feed"))//raps_feed_0
		{
			StarAnalytics.AnalyticEvent("RAP_LIKED", rapType, "RAP_LIKED", location+lbTabName, 0, 0, data);
		}
		else
		{
			StarAnalytics.AnalyticEvent("RAP_LIKED", rapType, "RAP_LIKED", location, 0, 0, data);
		}
	}

	public static void RapsPublishedEvent()
	{
		pellaNo.gtVariableTable.SetValue("rapsPublished", pellaNo.gtVariableTable.GetValue("rapsPublished") + 1);
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		AddRapStatsGroup(ref data);
		
		data.Add("beat_id", pellaNo.gtVariableTable.GetString("beatID") );
		
		StarAnalytics.AnalyticEvent("RAP_PUBLISHED", rapType, "RAP_PUBLISHED", 0, 0, data);
	}
	
	private static float timeOnEnterRaps;
	public static void RapsEnterEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		timeOnEnterRaps = Time.realtimeSinceStartup;
		setEnteredMode(3);
		StarAnalytics.AnalyticEvent("ENTER_RAPS", rapType, "ENTER_RAPS", 0, 0, data);
		pellaNo.gtVariableTable.SetValue("currentmode", 3);
		pellaNo.gtVariableTable.SetValue("chat_room_number", 0);
		
		if(pellaNo.gtVariableTable.GetValue("first_enter_raps") == 1)
		{
			RapTutorialStartEvent();
			pellaNo.gtVariableTable.SetValue("first_enter_raps", 1);
		}
		
		pellaNo.gtVariableTable.SetString("analyticType", rapType);
	}
	
	public static void RapsExitEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		int timeInRaps = (int)(Time.realtimeSinceStartup - timeOnEnterRaps);
		setEnteredMode(2);
		data.Add("time_in_raps", timeInRaps.ToString() );
		
		StarAnalytics.AnalyticEvent("EXIT_RAPS", rapType, "EXIT_RAPS", 0,timeInRaps , data);
		pellaNo.gtVariableTable.SetValue("currentmode", 2);
	}
	
	public static void RapsOpenLeaderboardEvent(string lbTab)
	{
		lbTabName = lbTab;
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("OPEN_LEADERBOARD", rapType, "OPEN_LEADERBOARD", lbTab, 0, 0, data);
	}
	
	public static void RapsListenLeaderboardEvent(string songID, string playerID, int likes, int rank, string time)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);

		AddRapGroup(songID, playerID, rank, likes, time, ref data);

		StarAnalytics.AnalyticEvent("LISTEN_SONGS_FROM_LEADERBOARD", rapType, "LISTEN_SONGS_FROM_LEADERBOARD", 0, 0, data);
	}
	
	public static void RapsListenProfileEvent(string songID, string playerID, int likes, int rank, string time)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		AddRapGroup(songID, playerID, rank, likes, time, ref data);

		StarAnalytics.AnalyticEvent("LISTEN_SONGS_FROM_BEATBOOK", rapType, "LISTEN_SONGS_FROM_BEATBOOK", 0, 0, data);
	}
	
	#endregion
	
	public static void FriendInviteEvent(string friendOrigin, string otherPlayerZenmetorID)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		data.Add("other_player_zenmetor_id", otherPlayerZenmetorID);
		
		StarAnalytics.AnalyticEvent(friendOrigin, "SOCIAL", "FRIEND_INVITE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void FriendAcceptEvent(string otherPlayerZenmetorID)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		data.Add("other_player_zenmetor_id", otherPlayerZenmetorID);
		
		StarAnalytics.AnalyticEvent("FRIEND_ACCEPT", "SOCIAL", "FRIEND_ACCEPT", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void FriendDeclineEvent(string otherPlayerZenmetorID)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		data.Add("other_player_zenmetor_id", otherPlayerZenmetorID);
		
		StarAnalytics.AnalyticEvent("FRIEND_DECLINE", "SOCIAL", "FRIEND_DECLINE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void SendPrivateMessage(string recipientId)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(recipientId, "SOCIAL", "PM_SENT", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public enum SourceContext: int{EVENT}; // the source type an event reward is logged under
	public enum ChatRoomType: int{QuickChat, CribChat}; //chatrooms_quickchat / cribs_chat
	public static void EnterChatEvent(string environmentName, ChatRoomType chatRoomType, string cribOwnerZenmetorID, int occupancy)
	{
		StarPlayerInfo.Instance.m_TotalChatroomsEnteredAnalytics++;
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("CHAT", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		if(!string.IsNullOrEmpty(cribOwnerZenmetorID))
			data.Add("crib_owner_zenmetor_id", cribOwnerZenmetorID);
		
		AddEnterChatGroup(ref data );

		setEnteredMode(1);
		data.Add("origin", pellaNo.gtVariableTable.GetString("analyticType") + ":" + Application.loadedLevelName);
		data.Add("occupancy", occupancy.ToString());
		data.Add("num_chatrooms_visited", StarPlayerInfo.Instance.m_TotalChatroomsEnteredAnalytics.ToString());
		StarAnalytics.AnalyticEvent(environmentName, "SOCIAL", "ENTER_CHAT", chatRoomType.ToString(), StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
		if(pellaNo.gtVariableTable.GetValue("first_enter_chat") == 1)
		{
			ChatTutorialStartEvent();
			pellaNo.gtVariableTable.SetValue("first_enter_chat", 1);
		}
		pellaNo.gtVariableTable.SetValue("currentmode", 1);
	}
	
	public static void PlayerReportEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("PLAYER_REPORTED", "SOCIAL", "PLAYER_REPORTED", 0, 0, data);
	}
	
	public static void ExitChatEvent(string environmentName, ChatRoomType chatRoomType, string exitDestination, int totalMessagesSentByMe, int occupancy, float chatTimeSeconds, 
	                                 int numEmotesUsed, Dictionary<string, int> emotesUsed)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("CHAT", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		data.Add("exit_destination", exitDestination);
		data.Add("total_messages_sent_by_me", totalMessagesSentByMe.ToString());
		data.Add("occupancy", occupancy.ToString());
		data.Add("num_chatrooms_visited", StarPlayerInfo.Instance.m_TotalChatroomsEnteredAnalytics.ToString());
		data.Add("chat_time_seconds", chatTimeSeconds.ToString());
		data.Add("chatroom_emotes_count", numEmotesUsed.ToString());
		StringBuilder sb = new StringBuilder(string.Empty);
		foreach(string key in emotesUsed.Keys)
		{
			sb.Append(key);
			sb.Append(",");
			sb.Append(emotesUsed[key].ToString());
			sb.Append(";");
		}
		if (sb.Length > 1) {
			sb.Remove(sb.Length - 1, 1);
		}
		data.Add("emote_types", sb.ToString());
		setEnteredMode(2);
		StarAnalytics.AnalyticEvent(environmentName, "SOCIAL", "EXIT_CHAT",  chatRoomType.ToString(), StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
		pellaNo.gtVariableTable.SetValue("currentmode", 2);
	}
	
	public static void RapRecordedEvent(string mixtapeMode, bool mixtapeLyricsAllRandom, string mixtapeTheme, List<int> freestyleCharacterCountPerLine, List<string> raplibWordChoice)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		data.Add("mixtape_mode", mixtapeMode);
		data.Add("mixtape_lyrics", mixtapeLyricsAllRandom? "random":"custom");
		data.Add("mixtape_theme", mixtapeTheme);
		if(String.Equals("freestyle", mixtapeMode , StringComparison.OrdinalIgnoreCase))
		{
			string countsForEachLine = string.Empty;
			foreach(int i in freestyleCharacterCountPerLine)
				countsForEachLine = countsForEachLine + i + ", ";
			data.Add("mixtape_free_text_count", countsForEachLine);
		}
		if(raplibWordChoice != null && raplibWordChoice.Count > 0)
		{
			string wordChoices = string.Empty;
			foreach(string s in raplibWordChoice)
				wordChoices = wordChoices + s + ", ";
			data.Add("mixtape_word_choice", wordChoices);
		}
		
		StarAnalytics.AnalyticEvent("LYRICS_RECORDED", "SOCIAL", "LYRICS_RECORDED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void PlayerMutedEvent(string mutedZenmetorID, int totalMuted)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("CHAT", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("PLAYER_MUTED", "SOCIAL", "PLAYER_MUTED", mutedZenmetorID, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void PlayerBlockedEvent(string blockedZenmetorID)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("CHAT", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("PLAYER_BLOCKED", "SOCIAL", "PLAYER_BLOCKED", blockedZenmetorID, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void CribCustomizationEvent(string cribName, List<string> currentRoomItemNames, float customizationTimeSeconds)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("CRIB", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		data.Add("crib_name", cribName);
		data.Add("customization_time", customizationTimeSeconds.ToString());
		string customization = string.Empty;
		foreach(string s in currentRoomItemNames)
			customization = customization + s + ",";
		data.Add("customizations_crib", customization);
		
		StarAnalytics.AnalyticEvent("CUSTOMIZATION_CRIB", "ECO", "CUSTOMIZATION_CRIB", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	//User has shared lyrics with someone, either friend, or stranger
	public static void LyricSharedEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("LYRICS_SHARED", "SOCIAL", "LYRICS_SHARED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	//User has liked some else's lyrics that was shared
	public static void LyricLikedEvent(bool isFriend, string likeFrom)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddRapActionedGroup(isFriend, ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent("LYRICS_LIKED", "SOCIAL", "LYRICS_LIKED", likeFrom, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	

	//--------------------------------------------------------------------
	//------------------ C O N S U M A B L E S----------------------------
	
	public static void ConsumableInviteEvent(string consumableType)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(consumableType, "SOCIAL", "CONSUMABLE_INVITE", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void FriendRemovedEvent()
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup(pellaNo.gtVariableTable.GetString("analyticType"), ref data);
		AddABGroup(ref data);
		AddVersionGroup(ref data);
		
		StarAnalytics.AnalyticEvent("FRIEND_REMOVED", rapType, "FRIEND_REMOVED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
	public static void ConsumableAcceptedEvent(string consumableType)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(consumableType, "SOCIAL", "CONSUMABLE_ACCEPTED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void ConsumableFetchedEvent(string consumableType)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(consumableType, "SOCIAL", "CONSUMABLE_FETCHED", StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}

	public static void GiftReceivedEvent(string clothesCat, string clothesName)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddPlayerStateGroup("QUEST", ref data);
		AddVersionGroup(ref data);
		AddABGroup(ref data);
		
		StarAnalytics.AnalyticEvent(clothesCat, "SOCIAL", "GIFT_RECEIVED", clothesName, StarPlayerInfo.Instance.m_ProjectsComplete, 0, data);
	}
	
}
