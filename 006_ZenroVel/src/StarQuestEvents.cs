using UnityEngine;

public class StarQuestEvents
{
	/// <summary>
	/// Maps the quest event name to its handler; it must run before quests raise that event.
	/// </summary>
	public static void RegisterQuestEvents()
	{
		StarQuestEventHandler.RegisterQuestEvent("request_notification_access",StarInterstitialAds.requestNotificationAccess);
	}
}
