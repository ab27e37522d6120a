/*
 * Keeps quest definitions by ID and the player's running quest instances. It advances objectives
 * when their watched variables reach target values and expires timed ones from Update. StartQuest
 * builds an instance from a registered definition. OnVariableChangedEvent, hooked up in
 * Initialize, completes matching Incomplete objectives through CompleteObjective, which raises
 * objective and quest events and makes the next objective Incomplete. Instances loaded from a save
 * hold only IDs, and RegisterQuest later links each one to its definition, matching objectives by
 * position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;

public class TelrotecQuestManager : gtSingleton<TelrotecQuestManager>
{
	/// <summary>
	/// Registered definitions keyed by QuestID; RegisterQuest keeps the first definition for an ID.
	/// </summary>
	Dictionary<int, TelrotecQuest> Quests = new Dictionary<int, TelrotecQuest>();
	/// <summary>
	/// Running instances in start or load order; loaded entries have a null LinkedQuest until
	/// RegisterQuest links them, and most lookups skip those.
	/// </summary>
	List<TelrotecActiveQuest> ActiveQuests = new List<TelrotecActiveQuest>();

	/// <summary>
	/// The product is 630,720,000 seconds, about twenty years, which stays within int range before
	/// conversion to uint.
	/// </summary>
	public uint DEBUGMaxObjectiveTime = 365 * 24 * 60 * 60 * 20; // 365 days * 24 hours * 60 minutes * 60 seconds * years
	
	public int GetQuestIDForProject(int projectID)
	{
		// Returns the ID of the first active quest with any linked objective for projectID, or -1
		// when none has one.
		var aq = ActiveQuests.FirstOrDefault(q => q.ActiveObjectives.Any(o => o.LinkedObjective != null && o.LinkedObjective.ProjectID == projectID));
		return aq != null ? aq.LinkedQuest.QuestID : -1;
	}

	public void Initialize()
	{
		// Without this registration no objective completes from variable changes; Cleanup removes
		// the same handler.
		gtGameManager.instance.AddCallback(EVariableTable_Type.VariableChanged, OnVariableChangedEvent, null);
	}

	public void OnFirstLoad()
	{
		// Save data is only created when the serializer exists; its Load then fills ActiveQuests
		// with unlinked instances for RegisterQuest to link.
		if(StarProtoBufSerialization.Exists())
		{
			saveData = new SaveData();
			StarProtoBufSerialization.Instance.RegisterAndLoadSaveData("NQSD", "TELROTEC_QUEST_MANAGER_DATA", saveData);
		}
	}

	protected override void Cleanup()
	{
		gtGameManager.instance.RemoveCallbacks(EVariableTable_Type.VariableChanged, OnVariableChangedEvent);
	}

	public void Update()
	{
		// Walks by index because expired quests are removed inside the loop; the --i after
		// RemoveAt keeps the following quest from being skipped.
		for (int i = 0; i < ActiveQuests.Count; ++i)
		{
			if(ActiveQuests[i].LinkedQuest == null)
			{
				continue;
			}

			TelrotecActiveQuest activeQuest = ActiveQuests[i];

			// Only an elapsed quest timer gives 0; untimed, finished or unlinked quests get
			// uint.MaxValue. Example: relative FinishTime 600 started at 1000 expires once the
			// clock reaches 1600.
			if(activeQuest.GetRemainingTime() == 0)
			{
				QuestCompleteEventData questEvent = new QuestCompleteEventData();
				questEvent.QuestID = activeQuest.LinkedQuest.QuestID;
				// A timeout counts as failure, and the instance is removed without MarkCompleted
				// setting its completion flag.
				questEvent.Success = false;
				gtGameManager.instance.Raise(new gtEvent(EQuestStatusUpdate_Type.QuestCompleted, questEvent));
				ActiveQuests.RemoveAt(i);
				--i;
			}
			else
			{
				for (int j = 0; j < activeQuest.ActiveObjectives.Count; ++j)
				{
					TelrotecActiveQuestObjective activeObj = activeQuest.ActiveObjectives[j];
					// PREVIOUS OBJECTIVE IS DONE
					bool previousObjectiveIsComplete = (j == 0) || 
						(activeQuest.ActiveObjectives[j - 1].Status == TelrotecObjectiveStatus.Complete 
						 || activeQuest.ActiveObjectives[j - 1].Status == TelrotecObjectiveStatus.Failed);

					// Only the first objective, or one whose predecessor is Complete or Failed,
					// can time out.
					if(previousObjectiveIsComplete && 
						(activeObj.Status == TelrotecObjectiveStatus.Hidden || 
						 activeObj.Status == TelrotecObjectiveStatus.Incomplete))
					{
						if(activeObj.GetRemainingTime() == 0)
						{
							// A timed-out objective is finished by writing its target value into
							// its watched variable, the condition OnVariableChangedEvent tests,
							// and that variable is then force-saved.
							gtVariableTable.SetValue(activeObj.LinkedObjective.VariableHash, activeObj.LinkedObjective.VariableValue);
							ScriptManager.Instance.ForceSaveLocalVariable(activeObj.LinkedObjective.VariableHash);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Starts every registered quest whose CanRestore returns true; StartQuest ignores ones already
	/// running.
	/// </summary>
	public void RestoreQuests()
	{
		foreach(var q in Quests.Values)
		{
			if(q.CanRestore())
			{
				StartQuest(q.QuestID);
			}
		}
	}

	public void RegisterQuest(TelrotecQuest newQuest, bool procedural, string package, int origID)
	{
		// A definition with an already registered ID is ignored, including the linking below.
		if(Quests.ContainsKey(newQuest.QuestID))
			return;
		Quests.Add(newQuest.QuestID, newQuest);
		
		// Register the quest with any current instances
		TelrotecActiveQuest activeQuest = ActiveQuests.Find(i => i.QuestID == newQuest.QuestID);
		if(activeQuest == null)
		{
			// For a procedural quest with no instance under its own ID, the first instance saved
			// under origID is adopted and renumbered to the new ID.
			if(procedural)
			{
				for(int i = 0; i < ActiveQuests.Count; i++)
				{
					if(ActiveQuests[i].QuestID == origID)
					{
						activeQuest = ActiveQuests[i];
						activeQuest.QuestID = newQuest.QuestID;
						break;
					}
				}
			}
		}
		if(activeQuest != null)
		{
			activeQuest.LinkedQuest = newQuest;
			
			// Removal waits for a second pass so the indexed loop stays aligned with the
			// definition's objective positions.
			List<TelrotecActiveQuestObjective> toRemove = new List<TelrotecActiveQuestObjective>();
			for(int i = 0; i < activeQuest.ActiveObjectives.Count; i++)
			{
				TelrotecActiveQuestObjective activeObjective = activeQuest.ActiveObjectives[i];
				// Objectives are relinked by position, not ObjectiveID. Example: a saved instance
				// with four objectives against a three-objective definition keeps the first three
				// and drops the fourth.
				activeObjective.LinkedObjective = newQuest.objectives.ElementAtOrDefault(i);
				if(activeObjective.LinkedObjective == null)
				{
					toRemove.Add(activeObjective);
				}
			}
			// remove any invalid objectives
			foreach (var rm in toRemove)
			{
				activeQuest.ActiveObjectives.Remove(rm);
			}
		}
	}

	public void StartQuest(int questID)
	{
		// Make sure we don't already have it going
		foreach(var q in ActiveQuests)
		{
			if(q.LinkedQuest != null && q.LinkedQuest.QuestID == questID)
			{
				return;
			}
		}
		
		// An unregistered ID is ignored and raises no event.
		if(!Quests.ContainsKey(questID))
			return;
		
		TelrotecQuest newQuest = Quests[questID];
		
		// Build a new active quest from the quest we have.
		TelrotecActiveQuest activeQuest = new TelrotecActiveQuest();
		activeQuest.LinkedQuest = newQuest;
		activeQuest.QuestID = newQuest.QuestID;
		activeQuest.StartTime = gtHelpers.GetCurrentTimeSeconds();

		bool shouldStart = true;
		foreach(var qo in newQuest.objectives)
		{
			TelrotecActiveQuestObjective activeObj = new TelrotecActiveQuestObjective();
			activeObj.LinkedObjective = qo;
			activeObj.ObjectiveID = qo.ObjectiveID;
			
				// Objectives up to and including the first Sequential one start Incomplete unless
				// Hidden; every later one starts Hidden. Example: with A sequential then B, B
				// starts Hidden; if A is not sequential, B starts Incomplete.
				if(qo.Hidden || !shouldStart)
				{
					activeObj.Status = TelrotecObjectiveStatus.Hidden;
				}
				else
				{
					activeObj.Status = TelrotecObjectiveStatus.Incomplete;
				}
			
			if(qo.Sequential)
			{
				shouldStart = false;
			}

			activeQuest.ActiveObjectives.Add(activeObj);
		}

		// Only the first objective gets a start time here; later ones keep 0 until
		// CompleteObjective starts them. A quest with no objectives throws at this index.
		activeQuest.ActiveObjectives[0].StartTime = activeQuest.StartTime;

		ActiveQuests.Add(activeQuest);
		
		QuestStartedEventData questEvent = new QuestStartedEventData();
		questEvent.QuestID = newQuest.QuestID;
		questEvent.FileName = newQuest.FileName;
		gtGameManager.instance.Raise(new gtEvent(EQuestStatusUpdate_Type.QuestStarted, questEvent));
	}

	public TelrotecQuest GetQuest(string questName)
	{
		// Scans linearly, comparing against hashes set by the Name setter, and returns the first
		// match or null.
		int hash = gtHelpers.Hash(questName);
		foreach(var q in Quests)
		{
			if(q.Value.NameHash == hash) 
			{
				return q.Value;
			}
		}

		return null;
	}

	public TelrotecQuest GetQuest(int questID)
	{
		if(Quests.ContainsKey(questID))
		{
			return Quests[questID];
		}
		return null;
	}

	public TelrotecActiveQuest GetActiveQuest(string questName)
	{
		int hash = gtHelpers.Hash(questName);
		foreach(var q in ActiveQuests)
		{
			if(q.LinkedQuest != null && q.LinkedQuest.NameHash == hash) 
			{
				return q;
			}
		}
		return null;
	}

	public TelrotecActiveQuest GetActiveQuest(int questID)
	{
		foreach(var q in ActiveQuests)
		{
			if(q.LinkedQuest != null && q.LinkedQuest.QuestID == questID) 
			{
				return q;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the live dictionary, so changes made by callers alter the manager's state.
	/// </summary>
	public Dictionary<int, TelrotecQuest> GetAllQuests()
	{
		return Quests; 
	}

	/// <summary>
	/// Returns the live list, including unlinked loaded instances.
	/// </summary>
	public List<TelrotecActiveQuest> GetAllActiveQuests()
	{
		return ActiveQuests; 
	}

	public bool AreAllQuestsOnTimer()
	{
		// An empty list gives true; otherwise false as soon as a quest's first Incomplete
		// objective has FinishTime 0, meaning it has no timer.
		for(int i = 0; i < ActiveQuests.Count; ++i)
		{
			int j = 0;
			for(j = 0; j < ActiveQuests[i].ActiveObjectives.Count; ++j)
			{
				if(ActiveQuests[i].ActiveObjectives[j].Status == TelrotecObjectiveStatus.Incomplete)
					break;
			}

			// An unlinked first Incomplete objective is ignored; quests with none Incomplete count
			// as on a timer.
			if(j < ActiveQuests[i].ActiveObjectives.Count && ActiveQuests[i].ActiveObjectives[j].LinkedObjective != null && ActiveQuests[i].ActiveObjectives[j].LinkedObjective.FinishTime == 0)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Created in OnFirstLoad; CompleteObjective and ForceCompleteQuest set its markForSave flag
	/// after changing state.
	/// </summary>
	private SaveData saveData = null;

	public class QuestStartedEventData 
	{
		public int QuestID;
		public string FileName = string.Empty;
	}
	
	/// <summary>
	/// Success is true only when raised from CompleteObjective; timeouts and ForceCompleteQuest
	/// send false.
	/// </summary>
	public class QuestCompleteEventData 
	{
		public int QuestID;
		public bool Success;
	}
	
	public class QuestObjectiveCompleteEventData 
	{
		public int QuestID;
		public int ObjectiveID;
		public bool Success;
		public bool LastObjective;
	}

	public class NewQuestObjectiveEventData
	{
		public int QuestID;
		public int ObjectiveID;
	}

	/// <summary>
	/// Marks the objective Complete and raises QuestObjectiveCompleted. It returns true only for
	/// the last objective, after also raising a successful QuestCompleted. Otherwise it makes the
	/// next objective Incomplete and starts its timer. Needs objectiveIndex in range and linked
	/// objectives.
	/// </summary>
	bool CompleteObjective(TelrotecActiveQuest aq, int objectiveIndex)
	{
		// Complete the current objective, move to the next
		TelrotecActiveQuestObjective ao = aq.ActiveObjectives[objectiveIndex];
		ao.Status = TelrotecObjectiveStatus.Complete;
				
		QuestObjectiveCompleteEventData objEvent = new QuestObjectiveCompleteEventData();
		objEvent.QuestID = ao.LinkedObjective.QuestID;
		objEvent.ObjectiveID = ao.LinkedObjective.ObjectiveID;
		objEvent.Success = true;
		// Example: with three objectives, only index 2 is last.
		objEvent.LastObjective = objectiveIndex == aq.ActiveObjectives.Count - 1;
		gtGameManager.instance.Raise(new gtEvent(EQuestStatusUpdate_Type.QuestObjectiveCompleted, objEvent));
		saveData.markForSave = true;

		// Done with our quest
		if(objEvent.LastObjective)
		{
			QuestCompleteEventData questEvent = new QuestCompleteEventData();
			questEvent.QuestID = ao.LinkedObjective.QuestID;
			questEvent.Success = true;
			gtGameManager.instance.Raise(new gtEvent(EQuestStatusUpdate_Type.QuestCompleted, questEvent));

			return true;
		}
		else // Go to next objective
		{
			TelrotecActiveQuestObjective nextAct = aq.ActiveObjectives[objectiveIndex + 1];
			// Becoming Incomplete lets the loop in OnVariableChangedEvent complete this objective
			// in the same pass if it watches the same variable and value.
			nextAct.Status = TelrotecObjectiveStatus.Incomplete;

			// Reset any times.
			nextAct.StartTime = gtHelpers.GetCurrentTimeSeconds();
			nextAct.Save();

			// Raise an event that lets everyone know!
			NewQuestObjectiveEventData newQuest = new NewQuestObjectiveEventData();
			newQuest.ObjectiveID = nextAct.LinkedObjective.ObjectiveID;
			newQuest.QuestID = nextAct.LinkedObjective.QuestID;
			gtGameManager.instance.Raise(new gtEvent(EQuestStatusUpdate_Type.NewQuestObjectiveStarted, newQuest));
		}
		
		return false;
	}

	public void OnVariableChangedEvent(gtEvent e)
	{
		// If a variable gets set, see if it matches any of our active objectives.
		int changedVariableHash = (int)e.UserData;
		// UserData carries the changed variable's hash; the value compared is read back from the
		// variable table.
		for(int i = 0; i < ActiveQuests.Count; ++i)
		{
			TelrotecActiveQuest aq = ActiveQuests[i];
			bool isComplete = false;
			for(int j = 0; j < aq.ActiveObjectives.Count; ++j)
			{
				TelrotecActiveQuestObjective ao = aq.ActiveObjectives[j];
				if(ao.Status == TelrotecObjectiveStatus.Incomplete &&
					ao.LinkedObjective != null && ao.LinkedObjective.VariableHash == changedVariableHash &&
				    ao.LinkedObjective.VariableValue == gtVariableTable.GetValue(changedVariableHash))
				{
					// isComplete ends true only when the final objective completes, since that is
					// the last index visited.
					isComplete = CompleteObjective(aq, j);
				}
			}
				
			// DONE!
			if(isComplete)
			{
				// Sets the completion flag, then removes the instance; --i keeps the next quest in
				// the walk.
				aq.LinkedQuest.MarkCompleted();
				ActiveQuests.RemoveAt(i);
				--i;
			}
		}
	}

	public void ForceCompleteQuest(int questID)
	{
		// Matches on the QuestID field, so unlinked instances are found too. The instance stays in
		// ActiveQuests, and with no Incomplete objective it no longer times out or completes from
		// variables.
		var q = ActiveQuests.FirstOrDefault(x => x.QuestID == questID);
		if(q != null)
		{
			for (int i = 0; i < q.ActiveObjectives.Count; ++i)
			{
				q.ActiveObjectives[i].Status = TelrotecObjectiveStatus.Complete;
			}

			QuestCompleteEventData questEvent = new QuestCompleteEventData();
			questEvent.QuestID = questID;
			questEvent.Success = false;
			gtGameManager.instance.Raise(new gtEvent(EQuestStatusUpdate_Type.QuestCompleted, questEvent));

			saveData.markForSave = true;
		}
	}

	#region Save/Load
	class SaveData : StarSaveManager.ProtoSave
	{
		public override void Save(ref MemoryStream m)
		{
			PlayerSave.TelrotecQuestSaveData pData = new PlayerSave.TelrotecQuestSaveData();
			
			var aq = gtSingleton<TelrotecQuestManager>.Instance.ActiveQuests.GetEnumerator();
			while(aq.MoveNext())
			{
				PlayerSave.TelrotecQuestInstance pQuest = new PlayerSave.TelrotecQuestInstance();

				// Unlinked instances are skipped and so are not written back.
				if(aq.Current.LinkedQuest == null)
				{
					continue;
				}

				pQuest.questID = aq.Current.LinkedQuest.QuestID;
				pQuest.startTime = aq.Current.StartTime;

				var ao = aq.Current.ActiveObjectives.GetEnumerator();
				while(ao.MoveNext())
				{
					PlayerSave.TelrotecQuestObjectiveInstance pObj = new PlayerSave.TelrotecQuestObjectiveInstance();

					// Reads from LinkedObjective, so each objective of a linked instance must be
					// linked; RegisterQuest drops those it cannot match.
					pObj.objectiveID = ao.Current.LinkedObjective.ObjectiveID;
					pObj.startTime = ao.Current.StartTime;
					pObj.status = (int)ao.Current.Status;

					pQuest.objectives.Add(pObj);
				}

				pData.questList.Add(pQuest);
			}
			
			StarProtoBufSerialization.PlayerSerializer.Serialize(m, pData);
			base.Save(ref m);
		}
		
		public override void Load(MemoryStream m)
		{
			PlayerSave.TelrotecQuestSaveData pData = (PlayerSave.TelrotecQuestSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, null, typeof(PlayerSave.TelrotecQuestSaveData));
			var aq = pData.questList.GetEnumerator();
			while(aq.MoveNext())
			{
				// Loaded instances get IDs, times and statuses but null LinkedQuest and
				// LinkedObjective until RegisterQuest.
				TelrotecActiveQuest newQuest = new TelrotecActiveQuest();
				newQuest.StartTime = aq.Current.startTime;
				newQuest.QuestID = aq.Current.questID;

				var ao = aq.Current.objectives.GetEnumerator();
				while(ao.MoveNext())
				{
					TelrotecActiveQuestObjective newObjective = new TelrotecActiveQuestObjective();
					newObjective.ObjectiveID = ao.Current.objectiveID;
					newObjective.StartTime = ao.Current.startTime;
					// The status is stored as its int value, so reordering TelrotecObjectiveStatus
					// members changes the meaning of existing saves.
					newObjective.Status = (TelrotecObjectiveStatus)ao.Current.status;

					newQuest.ActiveObjectives.Add(newObjective);
				}

				// Appends to any instances already in ActiveQuests rather than replacing them.
				gtSingleton<TelrotecQuestManager>.Instance.ActiveQuests.Add(newQuest);
			}
		}
	}
	#endregion
}
