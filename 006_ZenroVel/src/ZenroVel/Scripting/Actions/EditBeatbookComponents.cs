/*
 * Raises one gtEvent on the game manager's event handler, built from the chosen
 * EBeatbookAction_Type with the on flag as its payload. A single action can therefore switch one
 * beatbook element either way. It returns false.
 */
using static GameScript;
using pellaNo;
using pellaNo.Manager;

namespace ZenroVel.Scripting.Actions
{
	[ScriptAction]
    [ScriptCategories( Categories.Utility )]
	public class EditBeatbookComponents : ScriptAction
	{
		public EBeatbookAction_Type editConfig = EBeatbookAction_Type.SetInteractableInboxTab;
		public bool on = false;
		
		public EditBeatbookComponents()
		{
		}
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.EditBeatbookComponents;
		}
		
		public override string GetSummary()
		{
			return string.Format( "Edit: {0}", editConfig );
		}

		/// <summary>
		/// Only the type is listed here; the on flag appears neither in this string nor in the
		/// summary.
		/// </summary>
		public override string ParametersAsVerboseString( bool UseMarkup = false )
		{
			var newLine = string.Empty;
			newLine += FormatParameter( "Type", editConfig, UseMarkup );
			return (newLine);
		}

		public override bool Execute( ScriptManager.ScriptInstance instance )
		{
			gtGameManager.instance.EventHandler.Raise(new gtEvent(editConfig,on));
			return false;
		}

	}

}
