/*
 * Holds one player response in a dialogue: its text, the label to jump to, a project-start choice
 * and a cost. Execute is inherited from ScriptAction. The overrides here only report the action
 * type and format the text and jump label for display.
 */
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
	[ScriptAction]
    [ScriptCategories( Categories.Dialogue )]
	public class DialogueOption : ScriptAction
	{
		public string Text;
		public string JumpTo;
        public Types.ProjectStartSelector ProjectStart;
        public Types.DialogOptionCostSelection DialogCost;
		public DialogueOption()
		{
		}
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.DialogOption;
		}
		
		public override string GetSummary()
		{
			return string.Format("Response: {0}, JumpTo: {1}", Text, JumpTo);
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
			var newLine = string.Empty;
			newLine += FormatParameter("Text", Text, UseMarkup) + '-';
			newLine += FormatParameter("Jump To", JumpTo, UseMarkup) + '-';
            return (newLine);
        }

	}
}
