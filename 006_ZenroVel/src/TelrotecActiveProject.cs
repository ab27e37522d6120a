/*
 * Holds the running state of a project: its linked catalogue entry, invited crew, open crew slots,
 * active task markers, and the start times and point counters from which remaining time and
 * progress are derived.
 */
using System.Collections.Generic;
using gt = pellaNo;

/// <summary>
/// Class to store the required data to load the project
/// 
/// </summary>
public class TelrotecActiveProject
{
    public bool completed;
    public TelrotecProject LinkedProject;
    public int id;
    public int scriptPriority;
    public string ProjectScene = string.Empty;

    public List<TelrotecProjectNPC> InvitedNPCs = new List<TelrotecProjectNPC>();
    public List<TelrotecUnoccupiedCrewSlot> EmptySlots = new List<TelrotecUnoccupiedCrewSlot>();

    public uint StartTime;
    public uint TrendingStartTime;
    /// <summary>
    /// Zero with no limit; otherwise limit minus elapsed seconds, going negative after expiry.
    /// Example: limit 300, start 1000, now 1400 gives -100, as the unsigned difference wraps and
    /// the int cast turns it negative.
    /// </summary>
    public int RemainingTimeSigned {
        get { return (int) (LinkedProject.TimeLimit > 0 ? LinkedProject.TimeLimit - (gtHelpers.GetCurrentTimeSeconds() - this.StartTime) : 0); }
    }

    public uint RemainingTime {
        get {
            // Same difference as above, but clamped at zero.
            if (LinkedProject.TimeLimit <= 0) {
                return 0;
            }

            int remainingTime = (int) (this.LinkedProject.TimeLimit - (gtHelpers.GetCurrentTimeSeconds() - this.StartTime));
            return remainingTime > 0 ? (uint) remainingTime : 0;
        }
    }

    /// <summary>
    /// Float division, so 30 of 120 points gives 0.25.
    /// </summary>
    public float CurrentProgress {
        get { return (float) this.ProjectPointProgress / this.LinkedProject.ProjectPointGoal; }
    }

    public int TrendingRemainingTimeSigned {
        get {
            if (LinkedProject == null) {
                // Without a linked project this reports 1.
                return 1;
            }
            return (int) (this.LinkedProject.TrendingTimeLimit - (gtHelpers.GetCurrentTimeSeconds() - this.TrendingStartTime));
        }
    }

    # region task markers

    /// <summary>
    /// location is the spawned view's name and id the task model id; progress is forced back onto
    /// the view when markers are restored.
    /// </summary>
    public class ActiveTaskMarker
    {
        public string location;
        public string id;
        public int progress;
    }

    public List<ActiveTaskMarker> ActiveTaskMarkers = new List<ActiveTaskMarker>();

    # endregion
    public bool RecievedStyleGoal;
    public int ProjectPointProgress;
    public int EnergySpent;
    public int SongSales;
}
