/*
 * Runs in the transition scene that sits between two game scenes. Its Start coroutine waits half a
 * second, unloads unused assets, forces garbage collection and clears the SpriteAttachmentLoader
 * atlas table. It then updates the last, previous and chat exit locations stored on
 * StarGameManager, and finally starts StarGameManager.EnterScene. The static sceneToLoad is set by
 * LoadScene or LoadSceneLocal before the transition and is read again here, so the location
 * bookkeeping runs only when a scene name was recorded.
 */
using System;
using System.Collections;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class TransitionSceneLoader : MonoBehaviour
{
    /// <summary>
    /// Static so the value survives the scene change: LoadScene writes it in the outgoing scene and
    /// Start reads it in the transition scene.
    /// </summary>
    private static string sceneToLoad;
    public static bool visitingRemoteCrib = false;

    private IEnumerator Start()
    {
        // Start is a coroutine, so this half-second wait comes before any cleanup or bookkeeping.
        yield return new WaitForSeconds(0.5f);

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        SpriteAttachmentLoader.atlasTable.Clear();

        // refresh camera in case fade happened while camera was disabled
        HudManagerView managerView = GameObject.FindObjectOfType<HudManagerView>();
        if(managerView != null)
        {
            Canvas hudCanvas = managerView.gameObject.GetComponent<Canvas>();
            // Only a world camera whose own GameObject is inactive (activeSelf false) is switched
            // back on; an inactive parent does not trigger this.
            if(hudCanvas != null && hudCanvas.worldCamera != null && hudCanvas.worldCamera.gameObject.activeSelf == false)
                Safe.SetActive(hudCanvas.worldCamera, true);
        }

        if (!String.IsNullOrEmpty(sceneToLoad))
        {
            string lastLocation = StarGameManager.Instance.GetLastLocation();
            // Crib-visit chat is checked before quick chat, so when both exit locations are
            // stored, lastLocation comes from the crib-visit one.
            bool hasSpecialExitLocation = false;

            // If we are chatting with a friend
            if(!String.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
            {
                lastLocation = StarGameManager.Instance.GetVisitCribChatExitLocation();
                hasSpecialExitLocation = true;
            }
            else if(!String.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()))
            {
                lastLocation = StarGameManager.Instance.GetQuickChatExitLocation();
                hasSpecialExitLocation = true;
            }

            // With no stored exit, the current lastLocation and the running script priority are
            // recorded for whichever chat mode is being entered. A mode that is not being entered
            // has its exit cleared to an empty string.
            if (!hasSpecialExitLocation)
            {
                if (StarChatManager.Instance.justUsedQuickChatToEnterChatRoom)
                {
                    if (String.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()))
                    {
                        // began chatting with a specific person.
                        StarGameManager.Instance.SetExitSceneForQuickChat(lastLocation);
                        StarGameManager.Instance.SetRunningScriptPriority(ScriptManager.Instance.GetLastPriority());
                    }
                }
                else  // we're not in a quick chat.  clear the location in case of cases where quickchat didn't properly exit.
                {
                    StarGameManager.Instance.SetExitSceneForQuickChat("");
                }

                // This check is independent of the quick-chat one, so if both conditions hold,
                // lastLocation is recorded as the exit for both modes.
                if (StarChatManager.Instance.justEnteredOwnRoomFromCribVisit || visitingRemoteCrib)
                {
                    if (String.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()))
                    {
                        // began chatting with a specific person.
                        StarGameManager.Instance.SetExitSceneForVisitCribChat(lastLocation);
                        StarGameManager.Instance.SetRunningScriptPriority(ScriptManager.Instance.GetLastPriority());
                    }
                }
                else  // we're not in a visit crib chat.  clear the location in case of cases where visit crib chat didn't properly exit.
                {
                    StarGameManager.Instance.SetExitSceneForVisitCribChat("");
                }
            }
            else
            {
                // One exit is already stored, so only the missing one is filled in. Example:
                // quick-chat exit set, crib-visit exit empty and visitingRemoteCrib true gives a
                // crib exit of GetLastLocation(). Example: crib-visit exit set, quick-chat exit
                // empty and quick chat just used moves the crib exit into the quick-chat slot and
                // clears the crib one.
                if (String.IsNullOrEmpty(StarGameManager.Instance.GetVisitCribChatExitLocation()) && visitingRemoteCrib)
                {
                    StarGameManager.Instance.SetExitSceneForVisitCribChat(StarGameManager.Instance.GetLastLocation());
                }
                else if(String.IsNullOrEmpty(StarGameManager.Instance.GetQuickChatExitLocation()) && StarChatManager.Instance.justUsedQuickChatToEnterChatRoom)
                {
                    StarGameManager.Instance.SetExitSceneForQuickChat(StarGameManager.Instance.GetVisitCribChatExitLocation());
                    StarGameManager.Instance.SetExitSceneForVisitCribChat("");
                }
            }

            // Location history is left unchanged while visiting a remote crib.
            if (!visitingRemoteCrib)
            {
                // Before story mode has started and with game_mode above zero, both locations get
                // the default chat/raps exit, whatever sceneToLoad is.
                if(!StarPlayerInfo.Instance.HasStartedStoryMode() && pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("game_mode")) > 0)
                {
                    StarGameManager.Instance.SetLastLocation(StarGameManager.Instance.DefaultExitLocationFromChatOrRapsFromHub());
                    StarGameManager.Instance.SetPreviousLocation(StarGameManager.Instance.DefaultExitLocationFromChatOrRapsFromHub());
                }
                else
                {
                    // "Mixtape" is never stored as the last location. The scenes listed below,
                    // plus IAP_store compared case-insensitively, are never stored as previous.
                    // Example: "LyricVideoEditor" updates last but leaves previous as it was.
                    if (sceneToLoad != "Mixtape")
                    {
                        StarGameManager.Instance.SetLastLocation(sceneToLoad);
                    }

                    if (sceneToLoad != "Mixtape" && sceneToLoad != "LyricVideoEditor" && sceneToLoad != "lyricvideo_mock" && sceneToLoad != "RealRaps" && string.Compare(sceneToLoad, "IAP_store", true) != 0)
                    {
                        StarGameManager.Instance.SetPreviousLocation(sceneToLoad);
                    }
                }
            }
        }
        else if (StarGameManager.Instance != null)
        {
            // With no recorded scene name, a stored chat exit that equals the destination
            // NextSceneName is cleared.
            if (StarGameManager.Instance.NextSceneName.Equals(StarGameManager.Instance.GetQuickChatExitLocation()))
            {
                StarGameManager.Instance.SetExitSceneForQuickChat("");
            }
            if (StarGameManager.Instance.NextSceneName.Equals(StarGameManager.Instance.GetVisitCribChatExitLocation()))
            {
                StarGameManager.Instance.SetExitSceneForVisitCribChat("");
            }
        }
        // Reset on every run so the flag covers only one transition.
        visitingRemoteCrib = false;
        StartCoroutine(StarGameManager.Instance.EnterScene());
    }

    public void OnDestroy()
    {
    }

    public static void ClearSceneToLoad()
    {
        // A null value makes the next Start skip the location bookkeeping and take the
        // NextSceneName branch instead.
        sceneToLoad = null;
    }

    public static string GetSceneToLoad()
    {
        return sceneToLoad;
    }

    //LoadSceneLocal and LoadScene both go through gtGameManager
    public void LoadSceneLocal(string sceneName)
    {
        // Instance wrapper around the static LoadScene, which assigns the same field again.
        sceneToLoad = sceneName;
        LoadScene(sceneName);
    }
    public static void LoadScene(string sceneName)
    {
        // Must be recorded before the transition starts, since Start in the transition scene reads
        // it.
        sceneToLoad = sceneName;
        gtGameManager.StartSceneTransition(sceneName);
    }
}
