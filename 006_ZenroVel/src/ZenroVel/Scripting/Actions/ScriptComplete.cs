/*
 * Parameterless script action that reports ActionType.ScriptCompleted and an empty summary, with
 * no Execute or verbose-string logic of its own.
 */
using UnityEngine;
using ZenroVel.Scripting.Types;

namespace ZenroVel.Scripting.Actions
{
	[ScriptCategories(GameScript.Categories.Utility)]
    [ScriptAction]
    public class ScriptComplete : GameScript.ScriptAction
    {
        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ScriptCompleted;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }
    }
}
