/*
 * Holds one quest definition: its ordered objectives, its timing and its name. The name's hash
 * lets the manager find the quest by name, and completion is recorded as a flag in the shared
 * variable table.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;

public class TelrotecQuest
{
	public int QuestID;
	public string FileName = string.Empty;
	public string QuestName = string.Empty;
	public int NameHash;
	public string LocalizedName = string.Empty;
	public List<TelrotecQuestObjective> objectives = new List<TelrotecQuestObjective>();
	public int Priority;
	public bool IsEventChain = false;
	public bool ForceActive;
	public bool FinishTimeIsAbsolute = false;
	public uint FinishTime;

	public string Name
	{
		get { return QuestName; }
		set { QuestName = value; LocalizedName = value;
			NameHash = gtHelpers.Hash(value); }
	}

	public void MarkCompleted()
	{
		// For QuestID 7 the key is quest_7_completed.
		gtVariableTable.SetValue("quest_" + QuestID + "_completed", 1);
	}

	public bool CanRestore()
	{
		return false;
	}

	public TelrotecQuestObjective GetObjective(int objID)
	{
		foreach (var o in objectives)
		{
			if(o.ObjectiveID == objID)
			{
				return o;
			}
		}

		return null;
	}
}
