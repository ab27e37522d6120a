/*
 * Routes two screen-fade events to one StarImageFade. FadeOverHud starts a fade using the alpha,
 * time and completion action carried in the event's FadeEventData, and DeactiveFadeOverHud passes
 * false to Safe.SetActive for the fader. Initialize must run before any fade plays, because it
 * stores the fader and registers both callbacks; OnDestroy removes those same two callbacks.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class ScreenFadeController : BaseUiController
{
    StarImageFade allFade;

    void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(EScreenFade_Type.FadeOverHud, OnFadeAll);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EScreenFade_Type.DeactiveFadeOverHud, OnDeactivateFade);
    }

    public void Initialize(StarImageFade fader)
    {
        allFade = fader;
        gtGameManager.instance.EventHandler.AddCallback(EScreenFade_Type.FadeOverHud, OnFadeAll);
        gtGameManager.instance.EventHandler.AddCallback(EScreenFade_Type.DeactiveFadeOverHud, OnDeactivateFade);
    }

    void OnFadeAll(gtEvent pEvent)
    {
        if (allFade != null)
        {
            if (pEvent.UserData != null)
            {
                // If UserData is any other type, `as` yields null and the event is ignored.
                StarImageFade.FadeEventData data = pEvent.UserData as StarImageFade.FadeEventData;
                if (data != null)
                {
                    Safe.SetActive(allFade, true);
                    allFade.StartFadeImageTo(data.targetAlpha, data.transitionTime, data.completionAction);
                }
            }
        }
    }

    void OnDeactivateFade(gtEvent pEvent)
    {
        Safe.SetActive(allFade, false);
    }
}
