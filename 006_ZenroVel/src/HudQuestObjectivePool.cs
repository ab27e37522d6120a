/*
 * Holds plain serializable data for HUD quest objectives and for quest ordering weights. The
 * objective record also answers two checks: whether it is an unfinished project, and whether it is
 * a timer objective still counting down.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HudObjectiveData
{
    public int objectiveID;
    public int projectID;
    public bool IsPromo;
    public string description;
    public HudObjectiveStatus status;
    public QuestObjectiveTypes objectiveType;
    public Func<uint> timerFunc;

    public bool HasAvailableProject()
    {
        return objectiveType == QuestObjectiveTypes.Project && status != HudObjectiveStatus.Complete;
    }

    public bool HasActiveRushTimer()
    {
        // The short-circuit calls timerFunc only for Incomplete Timer objectives, so the delegate
        // must be set in that case.
        return objectiveType == QuestObjectiveTypes.Timer && status == HudObjectiveStatus.Incomplete && timerFunc() != 0;
    }
}

[Serializable]
public class QuestPriorities
{
    public int promoActiveProject;
    public int ActiveProject;
    public int promoQuest;
    public int quest;
    public int promoProjectWait;
    public int projectWait;
    public int weekendEvent;
}
