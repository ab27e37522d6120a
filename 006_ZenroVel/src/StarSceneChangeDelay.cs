/*
 * After the scene finishes fading in, waits sceneOpenDuration_seconds, then raises each configured
 * quest event and starts the transition to nextSceneName.
 */
using UnityEngine;

using pellaNo;
using pellaNo.Manager;

public class StarSceneChangeDelay : MonoBehaviour
{
    private uint sceneOpenTime;
    private bool timerIsCounting;
    public int sceneOpenDuration_seconds;
    public string nextSceneName;

    public pellaNo.Manager.QuestEventData[] sceneChangeEvents;

    void Start()
    {
        // The timer starts when the fade-in completes, not at Start.
        StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.FadeInComplete, OnFadeInComplete, null, true);
    }

    void Update()
    {
        if (timerIsCounting )
        {
            uint currentTime = gtHelpers.GetCurrentTimeSeconds();
            uint difference = currentTime - sceneOpenTime;
            // The comparison is strict: with a duration of 5 and an open time of 100, the change
            // happens once the clock reads 106.
            if (difference > (uint)sceneOpenDuration_seconds)
            {
                // Clearing the flag first makes the events and the transition fire once.
                timerIsCounting = false;
                if (sceneChangeEvents != null )
                {
                    for (int i = 0; i< sceneChangeEvents.Length; ++i)
                    {
                        StarQuestEventHandler.QuestEvent(sceneChangeEvents[i]);
                    }
                }
                gtGameManager.StartSceneTransition(nextSceneName);
            }

        }
    }

    public void OnFadeInComplete(gtEvent fadeDoneEvt)
    {
        sceneOpenTime = gtHelpers.GetCurrentTimeSeconds();
        timerIsCounting = true;
    }
}
