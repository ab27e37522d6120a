using UnityEngine;
using System.Collections.Generic;

public class TelrotecActiveQuest
{
	public TelrotecQuest LinkedQuest = null; // Will correspond to an ID in our dictionary
	public int QuestID;	// We only need to keep this around until we load the quest definition.
	public List<TelrotecActiveQuestObjective> ActiveObjectives = new List<TelrotecActiveQuestObjective>();
	public uint StartTime = 0;

	/// <summary>
	/// Returns seconds left before the quest times out; uint.MaxValue means no deadline applies (no
	/// definition, FinishTime of 0, or every objective finished).
	/// </summary>
	public uint GetRemainingTime()
	{
		if(LinkedQuest == null)
		{
			return uint.MaxValue;
		}

		int numCompleted = 0;
		foreach(var ao in ActiveObjectives)
		{
			// A null slot counts as finished, so it cannot keep the quest's timer running.
			if(ao == null)
			{
				numCompleted++;
				continue;
			}

			if(ao.Status == TelrotecObjectiveStatus.Complete || ao.Status == TelrotecObjectiveStatus.Failed)
			{
				numCompleted++;
			}
		}

		// We have completed this quest, so return
		if(LinkedQuest.FinishTime == 0 || numCompleted >= ActiveObjectives.Count)
		{
			return uint.MaxValue;
		}

		uint curTime = gtHelpers.GetCurrentTimeSeconds();

		// Absolute time.
		if(LinkedQuest.FinishTimeIsAbsolute)
		{
			// Checked before subtracting because uint subtraction would wrap to a huge value once
			// the deadline has passed.
			if(curTime >= LinkedQuest.FinishTime)
			{
				return 0;
			}
			else
			{
				return (LinkedQuest.FinishTime - curTime);
			}
		}
		// Relative time.
		else
		{
			// Relative deadline: with StartTime 1000 and FinishTime 300, the quest expires at
			// 1300, and at 1250 this returns 50.
			if(curTime >= LinkedQuest.FinishTime + StartTime)
			{
				return 0;
			}
			else
			{
				return (LinkedQuest.FinishTime + StartTime - curTime);
			}
		}
	}
}

public class TelrotecActiveQuestObjective
{
	public TelrotecQuestObjective LinkedObjective = null; // Will correspond to an ID in our dictionary
	public int ObjectiveID; // We only need to keep this around until we load the quest definition.
	public uint StartTime;
	public TelrotecObjectiveStatus Status;
	public bool ForceFinish = false;

	/// <summary>
	/// Same uint.MaxValue convention as the quest; ForceFinish is only honoured for a timed,
	/// unfinished objective.
	/// </summary>
	public uint GetRemainingTime()
	{
		if(LinkedObjective == null)
		{
			return uint.MaxValue;
		}

		// We have completed this objective, so return
		if(LinkedObjective.FinishTime == 0 
			|| Status == TelrotecObjectiveStatus.Complete || Status == TelrotecObjectiveStatus.Failed)
		{
			return uint.MaxValue;
		}

		if(ForceFinish)
		{
			return 0;
		}

		// Objective times are always relative
		uint curTime = gtHelpers.GetCurrentTimeSeconds();
		if(curTime >= LinkedObjective.FinishTime + StartTime)
		{
			return 0;
		}
		else
		{
			return (LinkedObjective.FinishTime + StartTime - curTime);
		}

	}

	
	public bool LoadSaveData()
	{
		return false;
	}

	public void Save()
	{
	}
}
