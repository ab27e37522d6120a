/*
 * Drives the three-step rap flow of beat selection, recording and naming. SetActiveScreen shows
 * one entry of screens, sets the buttons and labels through the matching setupCallbacks entry, and
 * sends SetupScreen to that screen. NextClicked first sends OnClickNext to the current screen so
 * it can save or submit, then advances; PrevClicked opens the progress-loss popup instead of
 * stepping back at once. Entering hides the HUD and the settings button, and ExitClicked restores
 * them and opens the feed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;

public class RealRapsNavigation : MonoBehaviour
{
    #region Public Vars

    /// <summary>
    /// Screen i is paired with setupCallbacks[i], so the list must not hold more than the three
    /// screens that have callbacks.
    /// </summary>
    public List<GameObject> screens = new List<GameObject>();
    public Button backButton;
    public Text backText;

    public Button forwardButton;
    public Text forwardText;

    public Button subscribeButton;

    public Image cornerIcon;
    public Text titleText;
    public LoseRapProgressPopup progressLossPopup;

    public GameObject subscriptionIndicator;
    public GameObject audioSettingsButton;
    public MicrophoneRecorder recorder;

    public delegate void buttonSetup();

    #endregion

    #region Private Vars

    private buttonSetup[] setupCallbacks;
    /// <summary>
    /// Index into screens of the visible screen; SetActiveScreen keeps it in step.
    /// </summary>
    private int activeScreen = 0;


    #endregion

    #region MonoBehaviours

    private void Start()
    {
        // Must be filled before OnEnterRealRaps, whose SetActiveScreen call indexes this array.
        setupCallbacks = new buttonSetup[] {
            SetupSelectRapNavigation,
            SetupRecordRapNavigation,
            SetupConfirmationScreenNavigation };
        OnEnterRealRaps();
        // On the first screen, or when the back button is hidden or disabled, the back key opens
        // the quit confirmation; otherwise it acts as a click on the back button.
        BackKeyManager.Instance.AddToStack(this.gameObject, () => {
            if (activeScreen == 0)
            {
                progressLossPopup.OpenLoseProgressOnQuit();
            }
            else if (backButton.gameObject.activeSelf && backButton.interactable)
            {
                backButton.onClick.Invoke();
            }
            else
            {
                progressLossPopup.OpenLoseProgressOnQuit();
            }
        });
    }

    private void Update()
    {
    }

    #endregion

    #region Public Methods

    public void OnEnterRealRaps()
    {
        SetActiveScreen(0);
        // Saves the HUD visibility before hiding it, so RevertHudVisibility on exit or after
        // submission can restore it.
        gtGameManager.instance.EventHandler.RaiseEvent(EDisplayHud_Type.SaveHudVisibility);
        gtGameManager.instance.EventHandler.RaiseEvent(EDisplayHud_Type.HideAll);
        gtGameManager.instance.EventHandler.RaiseEvent(EDisplayHud_Type.HideObjectives);
        if (SettingsButtonContainer.instance != null)
        {
            SettingsButtonContainer.instance.settingsButton.SetActive(false);
        }
    }

    public void ExitClicked()
    {
        var hud = GameObject.Find("/Hud Canvas");
        if (hud != null)
        {
            var hudGraphicRaycaster = hud.GetComponent<GraphicRaycaster>();
            if (hudGraphicRaycaster != null)
                hudGraphicRaycaster.enabled = true;
        }
        recorder.StopPlayback();
        gtGameManager.instance.EventHandler.RaiseEvent(EDisplayHud_Type.RevertHudVisibility);
        if (SettingsButtonContainer.instance != null)
        {
            SettingsButtonContainer.instance.settingsButton.SetActive(true);
        }
        TelrotecProjectManager.Instance.NextCurrentProject = TelrotecProjectManager.Instance.GetCurrentProject();

        // Script priority is restored only when neither a quick-chat nor a crib-visit exit
        // location is set.
        if (string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()) && string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
        {
            ScriptManager.Instance.Priority = StarGameManager.Instance.GetLastRunningScriptPriority();
        }
        StarSocialUtil socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        if (socialUtil != null)
        {
            // Resets to the first screen before opening the feed.
            SetActiveScreen(0);
            socialUtil.OpenBeatbook("feed", null, false, null, false, false, null, null);
        }

        // Closes the popup, then pops it and this object from the back-key stack, so no handler
        // from the flow outlives the exit.
        progressLossPopup.ClosePopup();
        BackKeyManager.Instance.RemoveFromStack(progressLossPopup.gameObject);
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    public void SetupSelectRapNavigation()
    {
        forwardText.text = "USE BEAT";
        titleText.text = "SELECT A BEAT";
    }

    public void SetupRecordRapNavigation()
    {
        backText.text = "SELECT A BEAT";
        forwardText.text = "ACCEPT";
        titleText.text = "RECORD";
    }

    public void SetupConfirmationScreenNavigation()
    {
        backText.text = "RECORD";
        forwardText.text = "SUBMIT";
        titleText.text = "NAME & UPLOAD";
    }

    public void PrevClicked()
    {
        progressLossPopup.OpenLoseProgressOnBack();
    }

    public void GoBack()
    {
        // Does nothing on the first screen; elsewhere it steps back one screen and closes the
        // popup.
        if (activeScreen <= 0) return;

        activeScreen--;
        SetActiveScreen(activeScreen);

        progressLossPopup.ClosePopup();
        BackKeyManager.Instance.RemoveFromStack(progressLossPopup.gameObject);
    }

    public void NextClicked()
    {
        // The current screen handles the click before the switch; for example, RecordBeatScreen
        // saves the recording. On the last screen, which is index 2 with three screens, only that
        // handler runs.
        screens[activeScreen].SendMessage("OnClickNext");
        if (activeScreen + 1 >= screens.Count) return;
        activeScreen++;
        SetActiveScreen(activeScreen);
    }

    public void SetActiveScreen(int active_screen)
    {
        for (int screen_idx = 0; screen_idx < screens.Count; screen_idx++)
        {
            screens[screen_idx].SetActive(active_screen == screen_idx);
        }
        activeScreen = active_screen;
        SetupActiveScreenButtons(active_screen);
        screens[active_screen].SendMessage("SetupScreen");
    }

    private void SetupActiveScreenButtons(int active_screen)
    {
        if (active_screen == 0)
        {
            // Only the back button is hidden on the first screen; the forward button keeps
            // whatever visibility it had.
            backButton.gameObject.SetActive(false);
        }
        else
        {
            forwardButton.gameObject.SetActive(true);
            backButton.gameObject.SetActive(true);
        }
        setupCallbacks[active_screen]();
    }

    #endregion
}
