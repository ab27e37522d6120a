/*
 * Final name-and-upload screen. SetupScreen shows the selected beat's icon and clears the name
 * field, and Update enables the navigation buttons only when no progress-loss popup is open; the
 * forward button also needs a typed name. OnClickNext passes the name and icon to the recorder for
 * upload. While an upload is pending, Update shows an overlay until StarUploadRealRapProcess
 * reports it finished, then restores the HUD, opens the player's profile and returns the
 * navigation to the first screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using pellaNo;
using pellaNo.Manager;

public class RapInfoEditor : MonoBehaviour
{
    #region Public Vars

    public MicrophoneRecorder recorder = null;
    public InputField rapName;
    public Text username = null;
    public Image thumbnail;
    public GameObject submittingRapOverlay;
    public RealRapsNavigation navigationPane;

    #endregion

    #region Private Vars

    /// <summary>
    /// True from OnClickNext until the upload stops being in progress; it blocks repeat submissions
    /// and switches Update into polling mode.
    /// </summary>
    private bool submissionPending = false;

    #endregion

    #region MonoBehaviours

    // Use this for initialization
    private void Awake()
    {
        username.text = gtVariableTable.GetString("avatar_name");
    }

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (submissionPending)
        {
            Safe.SetActive(submittingRapOverlay, StarUploadRealRapProcess.InProgress);
            if (!StarUploadRealRapProcess.InProgress)
            {
                OnRapSubmissionComplete();
            }
        }
        else
        {
            // Forward needs at least one non-whitespace character, so a name of three spaces keeps
            // it disabled.
            navigationPane.forwardButton.interactable = !navigationPane.progressLossPopup.gameObject.activeSelf && !string.IsNullOrEmpty(rapName.text) && !rapName.text.All(_ => char.IsWhiteSpace(_));
            navigationPane.backButton.interactable = !navigationPane.progressLossPopup.gameObject.activeSelf;
        }
    }

    #endregion

    #region Private Methods

    private void OnRapSubmissionComplete()
    {
        submissionPending = false;
        StarSocialUtil socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        if (socialUtil != null)
        {
            gtGameManager.instance.EventHandler.RaiseEvent(EDisplayHud_Type.RevertHudVisibility);
            if (SettingsButtonContainer.instance != null)
            {
                SettingsButtonContainer.instance.settingsButton.SetActive(true);
            }
            socialUtil.OpenBeatbook("profile", null, false, null, false, true, null, null);
        }
        // Returning to screen 0 resets the flow for the next rap.
        navigationPane.SetActiveScreen(0);
    }

    #endregion

    #region Public Methods

    public void OnChangeThumbnailClicked()
    {
    }

    public void SetupScreen()
    { 
        if (RapBeatOption.selectedOption != null)
        {
            thumbnail.sprite = RapBeatOption.selectedOption.beatIcon.sprite;
        }
        if (rapName != null)
        {
            rapName.text = string.Empty;
        }
    }

    public void OnClickNext()
    {
        // Ignores clicks while an upload is pending, so the same rap is not sent twice.
        if (submissionPending) return;
        navigationPane.backButton.interactable = false;
        navigationPane.forwardButton.interactable = false;
        recorder.UploadTrack(rapName.text, thumbnail.sprite);
        submissionPending = true;
    }


    public void OnClickStartOver()
    {
        recorder.StopPlayback();
        navigationPane.SetActiveScreen(0);
    }

    public void OnEditRapName(string name)
    {
    }

    #endregion
}
