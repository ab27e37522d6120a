/*
 * Handles the record button on the feed's top panel by sending the player to the RealRaps scene.
 * When the muted value is set, a two-button dialog appears instead, and its accept button runs
 * OnClickEnableSound, which unmutes the music manager and starts the same transition. Before
 * leaving, the current project is stored as the next one. Script priority is saved only when no
 * quick-chat or crib-visit exit location is set and the active scene isn't already RealRaps.
 */
using UnityEngine;
using UnityEngine.UI;
using AppProtos;
using DG.Tweening;
using pellaNo;

using UnityEngine.SceneManagement;

public class BeatbookFeedTopPanel: MonoBehaviour
{
    public GameObject popularIcon;
    public GameObject likedIcon;
    public GameObject recentIcon;
    public GameObject friendIcon;

    public Text whichFilterText;

    public void OnRecordNewRealRapClick()
    {
        // A value of 1 counts as muted; any other value goes straight to the transition.
        if (pellaNo.gtVariableTable.GetValue("is_muted") == 1)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(pellaNo.gtVariableTable.GetString("ui_require_sound_title"),
                pellaNo.gtVariableTable.GetString("ui_require_sound_body"),
                pellaNo.gtVariableTable.GetString("general_no"),
                pellaNo.gtVariableTable.GetString("ui_require_sound_accept"),
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.HideSelf,
                this.OnClickEnableSound,
                null,
                null,
                -1,
                -1);
        }
        else
        {
            // Set before the scene check, so it is stored both when RealRaps is loaded and when it
            // is already active.
            pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject = pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();

            if (string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()) && string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
            {
                if (SceneManager.GetActiveScene().name != "RealRaps")
                {
                    ScriptManager.Instance.SetLastPriority();
                    StarGameManager.Instance.SetRunningScriptPriority(ScriptManager.Instance.GetLastPriority());
                }
            }

            // Already inside RealRaps, no scene load happens; the navigation frame is found by
            // path and re-entered, and the beatbook is closed.
            if (SceneManager.GetActiveScene().name != "RealRaps")
            {
                pellaNo.Manager.gtGameManager.StartSceneTransition("RealRaps");
            }
            else
            {
                GameObject realRapsNavObject = GameObject.Find("/RealRapsCanvas/NavigationFrame");
                if (realRapsNavObject != null)
                {
                    RealRapsNavigation realRapsNarScript = realRapsNavObject.GetComponent<RealRapsNavigation>();
                    if (realRapsNarScript != null)
                    {
                        realRapsNarScript.OnEnterRealRaps();
                    }
                }
                BeatBookManager.Instance.CloseBeatbook();
            }
        }
    }

    private void OnClickEnableSound(object obj)
    {
        StarMusicManager audioManager = StarGameManager.Instance.GetComponent<StarMusicManager>();
        if (audioManager != null)
        {
            // The rest runs only when the music manager exists; without it, the accept button
            // changes nothing.
            audioManager.muted = false;

            pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.NextCurrentProject = pellaNo.Objects.gtSingleton<TelrotecProjectManager>.Instance.GetCurrentProject();

            if (string.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()) && string.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
            {
                if (SceneManager.GetActiveScene().name != "RealRaps")
                {
                    ScriptManager.Instance.SetLastPriority();
                    StarGameManager.Instance.SetRunningScriptPriority(ScriptManager.Instance.GetLastPriority());
                }
            }

            // Unlike the direct path, this always starts a transition, even from within RealRaps.
            pellaNo.Manager.gtGameManager.StartSceneTransition("RealRaps");
        }
    }
}
