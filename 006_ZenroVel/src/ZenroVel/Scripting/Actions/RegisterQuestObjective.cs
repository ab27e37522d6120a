/*
 * Data-only script action that describes one quest objective. Its Execute does nothing and returns
 * false. Its fields are read by RegisterQuest, which collects every RegisterQuestObjective action
 * that directly follows it in the action list. OnEnable moves a name from the hidden serialized
 * Variable string into the VariableSel selector.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Describes an objective of the quest registered by the preceding RegisterQuest action.
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Quest)]
	public class RegisterQuestObjective : GameScript.ScriptAction
	{
		/// <summary>
		/// When the script is procedural, RegisterQuest remaps QuestID and ProjectID through
		/// ProceduralsManager; ObjectiveID is copied unchanged.
		/// </summary>
		public int QuestID;
		public int ObjectiveID;
		public int ProjectID;
		public string ObjectiveText;
		public VariableSelector VariableSel;
		[HideInInspector]
		[SerializeField]
		private string Variable;
		public int VariableValue;
		public bool Hidden;
		/// <summary>
		/// Objectives are sequential unless this is cleared.
		/// </summary>
		public bool Sequential = true;
		public bool FinishTimeIsAbsolute;
		public uint FinishTime;

        /// <summary>
        /// Runs only when the hidden string holds a name and the selector is still empty. It copies
        /// the name with Global scope and clears the string, so the move happens once and never
        /// overwrites a selector set in the inspector.
        /// </summary>
        private void OnEnable()
        {
            if (!string.IsNullOrEmpty(Variable) && string.IsNullOrEmpty(this.VariableSel.variableName))
            {
                this.VariableSel.variableName = this.Variable;
                this.VariableSel.scope = GameScript.ScriptVariableCondition.ScopeType.Global;
                this.Variable = string.Empty;
            }
        }

        public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.RegisterQuestObjective;
		}

		public override string GetSummary()
		{
			return string.Format("Quest: {0}, Objective: {1}", QuestID, ObjectiveText);
		}
		
		/// <summary>
		/// Does nothing here; the objective takes effect only through the RegisterQuest action
		/// placed before it.
		/// </summary>
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			return false;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Quest ID", QuestID, UseMarkup) + "-";
            ToReturn += FormatParameter("Objective ID", ObjectiveID, UseMarkup) + "-";
            ToReturn += FormatParameter("Objective Text", ObjectiveText, UseMarkup) + "-";
            ToReturn += FormatParameter("Variable", VariableSel.variableName, UseMarkup) + "-";
            ToReturn += FormatParameter("Variable Value", VariableValue, UseMarkup) + "-";
            ToReturn += FormatParameter("Hidden", Hidden, UseMarkup) + "-";
            ToReturn += FormatParameter("Sequential", Sequential, UseMarkup) + "-";
            ToReturn += FormatParameter("Finish Time Is Absolute", FinishTimeIsAbsolute, UseMarkup) + "-";
            ToReturn += FormatParameter("Finish Time (Seconds)", FinishTime, UseMarkup);

            return ToReturn;
        }
    }
}
