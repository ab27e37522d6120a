/*
 * Schedules local push notifications through ANotificationManager, each as a delay in seconds from
 * now plus a localized message looked up in gtVariableTable. Delays come from the caller, from
 * fixed day counts, from StarPlayerInfo's energy fields, or from the remaining trending time of
 * TelrotecProjectManager's projects. RemoveAllNotifications clears both delivered and pending
 * notifications, so calling it before rescheduling avoids duplicates.
 */
using UnityEngine;
using System.Collections;
using pellaNo;
using pellaNo.Manager;
using Zenmetor.Plugins;


public class StarNotificationManager : MonoBehaviour
{
	public enum NotificationType
	{
		FullEnergy,
		MagazineReview,
		ProjectAlmostOver,
		Inactive,
		LoginReward,
		Evergreen,
		ProjectTrendingDone,
		OneTimeSale,
	};

	public static bool DebugTestPushNotification = false;

	[System.Runtime.InteropServices.DllImport("__Internal")]
	private static extern void _resetAppBadge();
	private static readonly string notificationSoundFilename = "UI_Push_Notification.wav";

	public void Initialize()
	{


	}
	
	public void TestPushNotification()
	{


	}

	public void AddOneTimeSaleNotification(System.DateTime time)
	{	
	}
	
	public void AddFullEnergyNotification()
	{
		// Nothing is scheduled when energy is already full, since there is no refill to announce.
		if (StarPlayerInfo.Instance.m_CurEnergy >= StarPlayerInfo.Instance.m_MaxEnergy)
			return;
		
		// The unit in progress needs its remaining time, and each further missing unit needs a
		// full period; e.g. 300 s per unit, 120 s elapsed, 7 of 10 gives 180 + 2*300 = 780
		// seconds. The int cast truncates any fraction.
		int	secondsUntilFull = (int)(StarPlayerInfo.Instance.m_TimePerEnergy - StarPlayerInfo.Instance.m_ElapsedTime + 
		                    (StarPlayerInfo.Instance.m_MaxEnergy - StarPlayerInfo.Instance.m_CurEnergy - 1) * StarPlayerInfo.Instance.m_TimePerEnergy);
		ANotificationManager.ScheduleNotificationSecFromNow(secondsUntilFull, gtVariableTable.GetString(gtHelpers.Hash("full_energy_push")), string.Empty);
	}
	
	public void AddMagazineReviewNotification(int minutes)
	{
		// Converts minutes to seconds; 30 minutes gives 1800.
		int	seconds = minutes * 60;

		ANotificationManager.ScheduleNotificationSecFromNow(seconds, gtVariableTable.GetString(gtHelpers.Hash("magazine_review_push")), string.Empty);
	}
	
	public void AddProjectAlmostOverNotification(ProjectType projectType, int seconds)
	{
		// The key is built from the enum name, so each ProjectType needs a matching
		// "minutes_left_push_" entry; this uses GetStringWithFailedLoc rather than a hashed key.
		ANotificationManager.ScheduleNotificationSecFromNow(seconds, gtVariableTable.GetStringWithFailedLoc("minutes_left_push_" + projectType.ToString()), string.Empty);
	}
	
	public void AddInactiveNotification()
	{
		// Schedules two reminders, one at 2 days (172800 s) and one at 4 days (345600 s).
		AddInactiveNotification(2);
		AddInactiveNotification(4);
	}
	
	private void AddInactiveNotification(int days)
	{
		int seconds = days * 24 * 60 * 60;	// number of days * 24 hours	
		ANotificationManager.ScheduleNotificationSecFromNow(seconds, gtVariableTable.GetString(gtHelpers.Hash("come_back_push")), string.Empty);
	}
	
	public void AddEvergreenNotification(int seconds)
	{
		ANotificationManager.ScheduleNotificationSecFromNow(seconds, gtVariableTable.GetString(gtHelpers.Hash("evergreen_social_timer_push")), string.Empty);
	}

	public void RemoveNotificationsOfType(System.Collections.Generic.List<NotificationType> types)
	{
	}
	
	public void RemoveAllNotifications()
	{
		ANotificationManager.ClearActiveNotifications();
		ANotificationManager.ClearScheduledNotifications();
	}

	public void CheckPushClicked()
	{
	}
	
	public static IEnumerator GrabAppleDeviceToken()
	{
		yield break;
	}

	public void AddProjectTrendingDoneNotification()
	{
		// Returns quietly when the project manager has not been created.
		if (!TelrotecProjectManager.Exists())
			return;

		System.Collections.Generic.List<TelrotecActiveProject> activeTrendingProjects = TelrotecProjectManager.Instance.GetAllTrendingProjects();
		if (activeTrendingProjects == null)
			return;

		foreach (TelrotecActiveProject activeTrendingProject in activeTrendingProjects)
		{
			// Projects with no linked project are skipped.
			if (activeTrendingProject.LinkedProject == null)
				continue;

			int trendingRemainingTimeSigned = activeTrendingProject.TrendingRemainingTimeSigned;
			// The remaining time is signed, so finished (negative) projects and those under 3
			// seconds away get no notification.
			if (trendingRemainingTimeSigned < 3)
				continue;

			ANotificationManager.ScheduleNotificationSecFromNow(trendingRemainingTimeSigned, gtVariableTable.GetString(gtHelpers.Hash("project_trending_done_push")), string.Empty);
		}
	}

	public void Test30Notification()
	{
	}
}
