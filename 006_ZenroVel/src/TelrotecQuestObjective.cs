/*
 * Defines one quest objective, which is met when the variable named by Variable holds
 * VariableValue. A nonzero FinishTime sets its time limit in seconds.
 */
using UnityEngine;

public class TelrotecQuestObjective
{
	public int QuestID = 0;
	public int ObjectiveID = 0;

	public string ObjectiveText = string.Empty;
	public string LocalizedText = string.Empty;
	public bool Sequential = true;
	
	public int ProjectID = 0;
	public string VariableName = string.Empty; // Store it for editor
	public int VariableHash = 0;
	public int VariableValue = 0;
	public bool Hidden = false;
	public bool FinishTimeIsAbsolute = false;
	public uint FinishTime;

	public string Text
	{
		get { return ObjectiveText; }
		set { ObjectiveText = value; LocalizedText = value; }
	}

	public string Variable
	{
		get { return VariableName; }
		// Hashing the lowercased name maps names that differ only in case to the same
		// VariableHash.
		set { VariableName = value; VariableHash = gtHelpers.Hash(value.ToLower()); }
	}
}
