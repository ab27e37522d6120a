/*
 * Handles the options screen buttons. These cover restart with a confirmation dialog that wipes
 * the save, an About dialog assembled from localized strings and build details, and a credits
 * popup. They also cover the sound and notification toggles and external links. Start refreshes
 * both toggle labels and registers the menu with BackKeyManager, so the back key runs the same
 * exit path as the exit button, saving before returning to the previous scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using pellaNo;
using pellaNo.Manager;
using Zenmetor.Plugins;


public class StarOptionsMenu : MonoBehaviour
{
	public GameObject restartGamePopup;
	public GameObject creditsPopup;

	public Text notificationsText;
	public Text soundsText;

	public void OnRestartButtonClicked()
	{
		// Passes null to EditDialogCallBack before the confirmation dialog is opened.
		BackKeyManager.Instance.EditDialogCallBack(null);
		// The first button ("No") has no callback; only the second ("Yes") calls
		// OnConfirmRestartClicked.
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("Wipe Save Data?", "Are you sure you want to restart your game? You will lose all progress! This action cannot be undone.",
		                pellaNo.gtVariableTable.GetString("general_no"), pellaNo.gtVariableTable.GetString("general_yes"), null, OnConfirmRestartClicked);
	}
	
	/// <summary>
	/// The dialog passes an argument that is ignored.
	/// </summary>
	public void OnConfirmRestartClicked(object unused)
	{
		StarGameManager.Instance.WipeSave(true);
	}
	
	public void OnExitOptionsMenuClicked()
	{
		// Saving before the scene transition keeps settings changed on this screen.
		StarGameManager.Instance.DemandSave();		// save settings
		gtGameManager.StartSceneTransition(StarGameManager.Instance.GetPreviousScene());
	}
	
	public void OnPrivacyClicked()
	{
		Application.OpenURL("http://www.studio.example/legal");
	}

	public void OnLicenseClicked(object data)
	{
		Application.OpenURL("http://www.studio.example/attributions#starartist");
	}

	public void OnForumClicked()
	{
		Application.OpenURL("http://forum.studio.example/");
	}

	public void OnAboutClicked()
	{
		StringBuilder	aboutString = new StringBuilder();
		aboutString.Append(gtVariableTable.GetString("about_body1")).Append("\n");
		aboutString.Append(gtVariableTable.FillInString(gtVariableTable.GetString("about_body2")));

		// Appends build details after the second paragraph; e.g. version code 57 and tier 2 give "
		// C57 Tier2", followed by "F" when Fallback is set.
		aboutString.AppendFormat(" C{0} Tier{1}", AJavaTools.GameInfo.GetVersionCode(), AndroidQualitySettings.Quality.Tier);
		if (AndroidQualitySettings.Quality.Fallback)
		{
			aboutString.Append("F");
		}
				
		aboutString.Append("\n\n");
		aboutString.Append(gtVariableTable.GetString("about_body3")).Append("\n\n");
		aboutString.Append(gtVariableTable.GetString("about_body4")).Append("\n\n");
		aboutString.Append(gtVariableTable.GetString("about_body5")).Append("\n\n");
		aboutString.Append(gtVariableTable.GetString("about_body6")).Append("\n\n");
		aboutString.Append(gtVariableTable.GetString("about_body7"));

		BackKeyManager.Instance.EditDialogCallBack(null);
		// The licensing button reopens the legal attributions page via OnLicenseClicked, while the
		// close button has no callback.
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(gtVariableTable.GetString("about_title"), aboutString.ToString(),
		                gtVariableTable.GetString("about_licensing"), gtVariableTable.GetString("about_close"), OnLicenseClicked, null,
		                null, null, 22, 0.7f);
	}

	public void OnCreditsClicked()
	{
		creditsPopup.SetActive(true);
		// The popup is pushed onto the back-key stack so the back key closes it through
		// OnCreditsCloseClicked.
		BackKeyManager.Instance.AddToStack(creditsPopup, OnCreditsCloseClicked);		
	}
	
	public void OnCreditsCloseClicked()
	{
		creditsPopup.SetActive(false);
		// Removing the popup keeps the back-key stack matched with what is visible.
		BackKeyManager.Instance.RemoveFromStack(creditsPopup);
	}

	public void OnVideoClicked()
	{
	}

	public void OnSoundClicked()
	{
		// The new mute state is computed once so the flag and label agree.
		bool willNeedMute = !StarSFXManager.isMuted;
		StarSFXManager.isMuted = willNeedMute;
		UpdateMuteButtonText(willNeedMute);
	}

	public void OnNotificationsClicked()
	{
		// The player flag and the manager's enabled state are each inverted on their own, so they
		// stay matched only if they start equal. The stats event and label both read the manager's
		// new state.
		Zenmetor.PlayHavenInterface.RegisterForPushNotifications();
		StarPlayerInfo.Instance.m_sendPushNotifications = !StarPlayerInfo.Instance.m_sendPushNotifications;
		ANotificationManager.SetEnabled(!ANotificationManager.IsEnabled());
		AStatsManager.Instance.NotificationToggleEvent(ANotificationManager.IsEnabled());
		StarGameManager.Instance.DemandSave();	// save settings

		UpdateNotificationsButtonText();	
	}
		
	public void OnCopyClicked()
	{
	}
	
	private void UpdateNotificationsButtonText()
	{
		if (notificationsText != null)
		{
			// The label follows the manager's enabled state, not the player flag.
			notificationsText.text = pellaNo.gtVariableTable.GetString(ANotificationManager.IsEnabled() ? "notifications_enabled_button" : "notifications_disabled_button");
		}
	}

	private void UpdateMuteButtonText(bool isMutedNow)
	{
		if (soundsText != null)
		{
			soundsText.text = pellaNo.gtVariableTable.GetString(isMutedNow ? "mute_button_soundoff" : "mute_button_soundon");
		}
	}
	
	private void Start()
	{
		UpdateNotificationsButtonText();
		UpdateMuteButtonText(StarSFXManager.isMuted);
		BackKeyManager.Instance.AddToStack(gameObject, OnExitOptionsMenuClicked);
	}
	
	private void Update()
	{
	}
}
