/*
 * Static front for sending analytics events and purchase data through AStatsManager. The
 * AnalyticEvent overloads fill unused string slots with empty strings and all call LogEvent.
 * LogEvent uppercases the three string parameters and skips sending when the DisableAnalytics
 * preference key exists. RegisterValidPurchase converts a product cost in cents to dollars,
 * records revenue and player totals, and then emits purchase events. Init and OnDelete both check
 * _factory to add and remove quest start and completion callbacks, which turn quest data into
 * quest analytics events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;

using Zenmetor.Plugins.ZenmetorAnalytics;
using pellaNo.Objects;
using pellaNo;

using pellaNo.Manager;

public class StarAnalytics : MonoBehaviour
{
    public bool logDebugInfo = true;
    private static readonly string analyticsEnvironment = "PROD";
    private static readonly string analyticsGameID = "YOUR_ANALYTICS_GAME_ID";
    private static IZenmetorAnalytics _analytics = null;
    private static ZenmetorAnalyticsFactory _factory = null;

    void Start()
    {
    }

	/// <summary>
	/// Removes the quest callbacks only if Init registered them, which a non-null _factory records.
	/// </summary>
	void OnDelete()
	{
		if( _factory != null )
		{
		    gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestStarted, QuestStartCallback);
     		gtGameManager.instance.EventHandler.RemoveCallbacks(EQuestStatusUpdate_Type.QuestCompleted, QuestFinishedCallback);
		}
	}

	/// <summary>
	/// No local copy is kept; every read goes to AStatsManager.analytics.
	/// </summary>
	public static IZenmetorAnalytics analytics { 
		get {
            return AStatsManager.analytics;
        }
    }

	/// <summary>
	/// True exactly when the analytics object is non-null.
	/// </summary>
	public static bool exists()
	{
		if( analytics == null )
		{
			return false;
		}
		return analytics != null;
	}

	private static void Init() 
	{
		// _factory also works as a once-only flag, so repeat calls do not register the quest
		// callbacks twice.
		if( _factory == null )
		{
			_factory = new ZenmetorAnalyticsFactory();
		    gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestStarted, QuestStartCallback, null, true);
     		gtGameManager.instance.EventHandler.AddCallback(EQuestStatusUpdate_Type.QuestCompleted, QuestFinishedCallback, null, true);
		}
	}

    /// <summary>
    /// Collects the settings: the app token, a fixed non-development flag and the user id. Account
    /// and region entries are added only on iPhone and Android, so other platforms get only the
    /// three common keys.
    /// </summary>
    private static IDictionary<string, object> GetAnalyticsProps()
    {
        IDictionary<string, object> props = new Dictionary<string, object>();

        props["GLUANALYTICS_APP_NAME"] = SingletonAsset<SDKSettings>.Instance.ZenmetorAnalyticsToken_Prod_iOS;

        props["DEVELOPMENT_BUILD"] = false;

        props["USER_ID"] = NetworkUserProxy.Instance.ZenmetorId;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            props["AWS_ACCOUNT_ID"] = "YOUR_AWS_ACCOUNT_ID";
            props["AWS_IDENTITY_POOL_ID"] = "YOUR_IOS_IDENTITY_POOL_ID";
            props["AWS_UNAUTH_ROLE_ARN"] = "YOUR_IOS_ROLE_ARN";
            props["AWS_AUTH_ROLE_ARN"] = "YOUR_IOS_ROLE_ARN";
            props["AWS_REGION"] = "us-east-1";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            props["AWS_ACCOUNT_ID"] = "YOUR_AWS_ACCOUNT_ID";
            props["AWS_IDENTITY_POOL_ID"] = "YOUR_ANDROID_IDENTITY_POOL_ID";
            props["AWS_UNAUTH_ROLE_ARN"] = "YOUR_ANDROID_ROLE_ARN";
            props["AWS_REGION"] = "us-east-1";
        }

        return props;
    }

	public static void AnalyticEvent(string name, string st1, string st2, string st3, int level, int eventValue, Dictionary<string, string> eventParams)
	{
		LogEvent(name, st1, st2, st3, level, eventValue, eventParams);
	}

    /// <summary>
    /// The shorter overloads pass empty strings for the missing string slots.
    /// </summary>
    public static void AnalyticEvent(string name, string st1, string st2, int level, int eventValue, Dictionary<string, string> eventParams)
    {
        LogEvent(name, st1, st2, string.Empty, level, eventValue, eventParams);
    }

	public static void AnalyticEvent(string name, string st1, int level, int eventValue, Dictionary<string, string> eventParams)
	{
        LogEvent(name, st1, string.Empty, string.Empty, level, eventValue, eventParams);
	}

    /// <summary>
    /// The name-only form reuses the name as st1 and sends no level or value.
    /// </summary>
    public static void AnalyticEvent(string name, Dictionary<string, string> eventParams)
    {
        LogEvent(name, name, string.Empty, string.Empty, null, null, eventParams);
    }

    /// <summary>
    /// All three string parameters must be non-null because each gets ToUpper; data may be null or
    /// empty.
    /// </summary>
    static void LogEvent(string name, string st1, string st2, string st3, int? level, int? val, Dictionary<string, string> data)
    {
        StringBuilder buildLogEvt = new StringBuilder();
        buildLogEvt.AppendFormat("st1 = {0}\n", st1.ToUpper());
        buildLogEvt.AppendFormat("st2 = {0}\n", st2.ToUpper());
        buildLogEvt.AppendFormat("st3 = {0}\n", st3.ToUpper());
        buildLogEvt.AppendFormat("name = {0}\n", name);
        buildLogEvt.AppendFormat("level = {0}\n", level);
        buildLogEvt.AppendFormat("value = {0}\n", val);
        buildLogEvt.AppendFormat("Data:\n", val);
        if (data != null && data.Count > 0)
        {
            foreach (var p in data)
            {
                buildLogEvt.AppendFormat("<{0}, {1}>\n", p.Key, p.Value);
            }
        }

        // Only the key's presence matters: any value stored under DisableAnalytics stops sending.
        if (!PlayerPrefs.HasKey("DisableAnalytics"))
        {
            AStatsManager.Instance.LogEvent(name, st1.ToUpper(), st2.ToUpper(), st3.ToUpper(), level, val, data);
        }
    }

    public static void LogIAP(decimal PriceInUSdollars,
        string productId,
        string missionId,
        string missionType,
        string tier,
        int HCBalance,
        int SCBalance,
        int secondsInGame,
        Dictionary<string, string> userData)
    {
        // Copies the string map into an object map for the revenue call; userData must not be
        // null.
        Dictionary<string, object> convertedUserData = new Dictionary<string, object>();

        foreach (var u in userData)
            convertedUserData.Add(u.Key, u.Value);

        AStatsManager.Instance.LogIAPInUsd(
        PriceInUSdollars,
        productId,
        missionId,
        missionType,
        tier,
        HCBalance,
        SCBalance,
        secondsInGame, convertedUserData);
    }

    /// <summary>
    /// Sends nothing until _analytics is set. A null level or value becomes 0, and dataIn must not
    /// be null.
    /// </summary>
    static void ZenmetorAnalyticsLogEvent(string name, string st1, string st2, string st3, int? level, int? val, Dictionary<string, string> dataIn)
    {
        if (_analytics == null)
        {
            return;
        }

        IDictionary<string, object> data = new Dictionary<string, object>();

        foreach (var n in dataIn)
            data.Add(n.Key, n.Value);

        int lvl = level.HasValue ? (int)level : 0;
        int value = val.HasValue ? (int)val : 0;

        _analytics.LogEvent(name, st1, st2, st3, value, lvl, data);
    }

	public static void RegisterValidPurchase(StarIAPValidator.ReceiptReceivedEvent productReceipt, iapProductData productData)
    {
		if( productReceipt == null )
		{
			return;
		}
        // costValue is in cents, so 499 becomes 4.99 dollars, converted through double before
        // decimal.
        int centsConvert = productData.cost.costValue;
        double USDConvert = centsConvert / 100.0;
        decimal USDollar = (decimal)USDConvert;
        AStatsManager.Instance.TrackRevenueInUsd(USDollar);
        StarPlayerInfo.Instance.m_TimesMonetized++;
        // Total revenue accumulates in cents, unlike the dollar figure tracked above.
        StarPlayerInfo.Instance.m_TotalRevenue = StarPlayerInfo.Instance.m_TotalRevenue + centsConvert;

		// Revenue and player totals are recorded even when no analytics object exists; only the
		// two events depend on it.
		if( exists() )
		{	
			StarAnalyticsEvents.IAPSuccessEvent(Application.loadedLevelName, productReceipt.productID, productData.cost.costName, USDollar);
            StarAnalyticsEvents.SourceEvent(productData.reward.costName, "IAPStore", productReceipt.productID, productData.reward.costValue);
		}
	}

    private static void QuestStartCallback(gtEvent questData)
    {
        // Ignores events whose payload is not quest-started data.
        if(questData.UserData == null || !(questData.UserData is TelrotecQuestManager.QuestStartedEventData))
        {
            return;
        }
        TelrotecQuestManager.QuestStartedEventData eventData = questData.UserData as TelrotecQuestManager.QuestStartedEventData;
        string packageName = ScriptManager.Instance.GetActivePackageNameContainingScript(eventData.FileName);
        StarAnalyticsEvents.QuestStartedEvent(packageName, eventData.FileName);
    }

    private static void QuestFinishedCallback(gtEvent questData)
    {
        if(questData.UserData == null || !(questData.UserData is TelrotecQuestManager.QuestCompleteEventData))
        {
            return;
        }

        TelrotecQuestManager.QuestCompleteEventData eventData = questData.UserData as TelrotecQuestManager.QuestCompleteEventData;

        // Completion data carries only a quest id, so the quest is looked up to get its file name.
        TelrotecQuest quest = gtSingleton<TelrotecQuestManager>.Instance.GetQuest(eventData.QuestID);
        string packageName = ScriptManager.Instance.GetActivePackageNameContainingScript(quest.FileName);
        StarAnalyticsEvents.QuestCompletedEvent(packageName, quest.FileName);
    }
}
