/*
 * Parameterless script action that asks the game manager to save and restart the game through
 * SaveRestart.
 */
using ZenroVel.Scripting.Types;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Restart Game
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Utility)]
	public class RestartGame : GameScript.ScriptAction
	{
		public RestartGame()
		{

		}

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.RestartGame;
		}

		public override string GetSummary()
		{
			return string.Empty;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;

            return ToReturn;
        }

        /// <summary>
        /// The running gtGameManager.instance must be a StarGameManager, since the explicit cast
        /// throws InvalidCastException otherwise. Returns false after the call.
        /// </summary>
        public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			((StarGameManager)pellaNo.Manager.gtGameManager.instance).SaveRestart();	
			return false;
		}
	}
}
