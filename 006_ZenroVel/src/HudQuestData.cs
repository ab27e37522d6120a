/*
 * Holds one quest as read from JSON and answers what the HUD needs to rank it: whether a project
 * can be worked now, whether one waits behind a rush timer, and the timer value of the first
 * incomplete objective.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Corollary to the JSON shape of the Quests
/// </summary>
public class HudQuestData
{
    public int questID;
    public string questName;
    public int priority;
    public List<HudObjectiveData> objectives;
    public bool hasActiveProject;
    public bool isEventChain;
    public bool ForceActive;

    /// <summary>
    /// Scans objectives from last to first. Once a project is seen, an earlier objective with a
    /// running rush timer stops the scan. For example, [timer, project] gives false and [project,
    /// timer] gives true.
    /// </summary>
    public bool HasAvailableProject()
    {
        bool foundProject = false;
        bool hasActiveTimer = false;
        for (int i = 0; i < objectives.Count; i++)
        {
            if (objectives[objectives.Count - 1 - i].HasAvailableProject())
            {
                foundProject = true;
            }
            else if (foundProject && objectives[objectives.Count - 1 - i].HasActiveRushTimer())
            {
                
                hasActiveTimer = true;
                break;
            }
        }
        return foundProject && !hasActiveTimer;
    }

    /// <summary>
    /// Uses the same scan as HasAvailableProject but returns the timer flag, so it is true only
    /// when a running timer stands before a project.
    /// </summary>
    public bool HasProjectPrecededByTimer()
    {
        bool foundProject = false;
        bool hasActiveTimer = false;
        for (int i = 0; i < objectives.Count; i++)
        {
            if (objectives[objectives.Count - 1 - i].HasAvailableProject())
            {
                foundProject = true;
            }
            else if (foundProject && objectives[objectives.Count - 1 - i].HasActiveRushTimer())
            {
                
                hasActiveTimer = true;
                break;
            }
        }
        return hasActiveTimer;
    }

    public uint GetFirstIncompleteTime()
    {
        var firstObj = objectives.FirstOrDefault(o => o.status == HudObjectiveStatus.Incomplete);
        // With no incomplete objective, -1 converts to uint.MaxValue, which sorts that quest last
        // when times are ordered ascending.
        return (uint)(firstObj == null ? -1 : (int)firstObj.timerFunc());
    }
}
