/*
 * Script action that builds a TelrotecQuest from its own fields and registers it with
 * TelrotecQuestManager. Before registering, it gathers every RegisterQuestObjective action
 * directly after it in the current action list and adds each one as a TelrotecQuestObjective.
 * Those objective actions do nothing when they run themselves. For procedural scripts the quest
 * ID, the quest name, and each objective's quest ID, project ID and text are mapped through
 * ProceduralsManager using the first quest package. The unmapped QuestID is still passed to
 * RegisterQuest.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;
using pellaNo.Objects;


namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Registers a quest, together with the objectives that directly follow this action, with the quest manager.
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Quest)]
	public class RegisterQuest : GameScript.ScriptAction
	{
		public int QuestID;
		public string QuestName;
		/// <summary>
		/// FinishTimeIsAbsolute and FinishTime are copied to the quest unchanged; the verbose
		/// string labels FinishTime in seconds.
		/// </summary>
		public bool FinishTimeIsAbsolute;
		public uint FinishTime;
        public int Priority;
        public bool IsEventQuest;
        public bool ForceActive;
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.RegisterQuest;
		}

		public override string GetSummary()
		{
			return string.Format("Quest: {0}", QuestID);
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			int PackageQuestId = QuestID;
			string PackageName = string.Empty;
			
			// Maps the quest ID through the first quest package's name. PackageName stays empty
			// for non-procedural scripts.
			if (instance != null && instance.script.IsForProcedural == true)
			{
				PackageName = instance.script.questPackages[0].name;

				PackageQuestId = ProceduralsManager.GetQuestID(PackageName, PackageQuestId);
			}

			TelrotecQuest newQuest = new TelrotecQuest();
			newQuest.QuestID = PackageQuestId;
			newQuest.FileName = instance.scriptName;
			newQuest.Name = this.QuestName;

			if (instance != null && instance.script.IsForProcedural == true)
			{
				newQuest.Name = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, newQuest.Name);
			}

			newQuest.FinishTimeIsAbsolute = this.FinishTimeIsAbsolute;
			newQuest.FinishTime = this.FinishTime;
			newQuest.Priority = this.Priority;
			newQuest.IsEventChain = this.IsEventQuest;
            newQuest.ForceActive = ForceActive;

            // Look for the objectives by going forward in the action list until something isn't an objective
            for (int i = instance.pos + 1; i < instance.actionList.Count && instance.actionList[i].GetActionType() == ScriptManager.ActionType.RegisterQuestObjective; i++ )
			{
				RegisterQuestObjective questObjective = instance.actionList[i] as RegisterQuestObjective;

				int PackageProjectId = questObjective.ProjectID;
				if (instance != null && instance.script.IsForProcedural == true)
				{
					PackageProjectId = ProceduralsManager.GetProjectID(instance.script.questPackages[0].name, PackageProjectId);
				}

				// Each objective keeps its own QuestID, mapped separately, rather than taking the
				// ID of the quest being built.
				int PackageObjectiveQuestId = questObjective.QuestID;
				if (instance != null && instance.script.IsForProcedural == true)
				{
					PackageObjectiveQuestId = ProceduralsManager.GetQuestID(instance.script.questPackages[0].name, PackageObjectiveQuestId);
				}

				TelrotecQuestObjective objective = new TelrotecQuestObjective();
				objective.QuestID = PackageObjectiveQuestId;
				objective.ObjectiveID = questObjective.ObjectiveID;
				objective.ProjectID = PackageProjectId;
				objective.Text = questObjective.ObjectiveText;

				if (instance != null && instance.script.IsForProcedural == true)
				{
					objective.Text = ProceduralsManager.StringPopulate(instance.script.questPackages[0].name, objective.Text);
				}

				// The selector is turned into a full variable name, and VariableValue is copied
				// unchanged alongside it.
				objective.Variable = questObjective.VariableSel.GetFullName();
				objective.VariableValue = questObjective.VariableValue;
				objective.Hidden = questObjective.Hidden;
				objective.Sequential = questObjective.Sequential;
				objective.FinishTimeIsAbsolute = questObjective.FinishTimeIsAbsolute;
				objective.FinishTime = questObjective.FinishTime;

				newQuest.objectives.Add(objective);
			}

			// The second argument is true only for procedural scripts. The unmapped QuestID is
			// passed as the last argument.
			gtSingleton<TelrotecQuestManager>.Instance.RegisterQuest(newQuest, (instance != null && instance.script.IsForProcedural) ? true : false, PackageName, QuestID);

			return false;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Enabled", Enabled, UseMarkup) + "-";
            ToReturn += FormatParameter("Quest ID", QuestID, UseMarkup) + "-";
            ToReturn += FormatParameter("Quest Name", QuestName, UseMarkup) + "-";
            ToReturn += FormatParameter("Finish Time Is Absolute", FinishTimeIsAbsolute, UseMarkup) + "-";
            ToReturn += FormatParameter("Finish Time (Seconds)", FinishTime, UseMarkup);

            return ToReturn;
        }
    }
}
