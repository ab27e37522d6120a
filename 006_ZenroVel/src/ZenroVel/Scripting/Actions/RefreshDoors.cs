/*
 * Script action that calls TelrotecEntranceButton.RefreshAll once when executed and returns false.
 * It has no parameters, so its summary and verbose string are both empty.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Refresh Doors
	/// </summary>
	[ScriptCategories(GameScript.Categories.Utility)]
	[ScriptAction]
	public class RefreshDoors : GameScript.ScriptAction
	{
		public RefreshDoors()
		{

		}

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.RefreshDoors;
		}

		public override string GetSummary()
		{
			return string.Empty;
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			TelrotecEntranceButton.RefreshAll();
			return false;
		}

		public override string ParametersAsVerboseString(bool UseMarkup = false)
		{
			return string.Empty;
		}
	}
}
