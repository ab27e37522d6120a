/*
 * Passes project time-update events on to a UnityEvent, only for the project linked to proj. The
 * callback is added in Start and removed in OnDestroy.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class TelrotecProjectTimerUpdater : MonoBehaviour {

    public TelrotecActiveProject proj;
    public HudCurrencyView.LongEvent TimeUpdated;

    // Use this for initialization
    void Start () {
        gtGameManager.instance.AddCallback(EProjectStatusUpdate_Type.ProjectTimeUpdate, OnTimerUpdateEvent);
    }

    void OnDestroy()
    {
        gtGameManager.instance.RemoveCallbacks(EProjectStatusUpdate_Type.ProjectTimeUpdate, OnTimerUpdateEvent);
    }

    void OnTimerUpdateEvent(gtEvent e)
    {
        if (proj == null)
            return;

        TelrotecProjectManager.ProjectTimeUpdateEventData data = e.UserData as TelrotecProjectManager.ProjectTimeUpdateEventData;
        // Updates for other projects are ignored. The value passed on is read from proj, not from
        // the event data.
        if (data.ProjectID != proj.LinkedProject.ProjectID)
            return;

        TimeUpdated.Invoke((long)proj.RemainingTime);
    }
}
