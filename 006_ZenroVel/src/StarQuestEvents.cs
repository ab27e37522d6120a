using UnityEngine;

public class StarQuestEvents
{
	/// <summary>
	/// Maps each quest event name (the handler's name in lower case with underscores) to its
	/// handler; it must run before quests raise that event.
	/// </summary>
	public static void RegisterQuestEvents()
	{
		StarQuestEventHandler.RegisterQuestEvent("request_notification_access",StarInterstitialAds.requestNotificationAccess);
		StarQuestEventHandler.RegisterQuestEvent("show_tweeter",StarHudTweeter.showTweeter);
		StarQuestEventHandler.RegisterQuestEvent("date_string",StarEvergreenManager.dateString);
		StarQuestEventHandler.RegisterQuestEvent("start_evergreen_social_audition",StarEvergreenManager.startEvergreenSocialAudition);
		StarQuestEventHandler.RegisterQuestEvent("create_evergreen_social_todo",StarEvergreenManager.createEvergreenSocialTodo);
		StarQuestEventHandler.RegisterQuestEvent("reset_evergreen_social_timer",StarEvergreenManager.resetEvergreenSocialTimer);
		StarQuestEventHandler.RegisterQuestEvent("create_evergreen_pro_todo",StarEvergreenManager.createEvergreenProTodo);
		StarQuestEventHandler.RegisterQuestEvent("start_evergreen_pro_audition",StarEvergreenManager.startEvergreenProAudition);
		StarQuestEventHandler.RegisterQuestEvent("generic_promo_setup",StarEvergreenManager.genericPromoSetup);
		StarQuestEventHandler.RegisterQuestEvent("refresh_entrances",StarGameManager.refreshEntrances);
	}
}
