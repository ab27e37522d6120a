using UnityEngine;
using static GameScript.Internal;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action to unlock the crib chat
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Utility)]
    [ScriptAction]
    public class UnlockCribChat : GameScript.ScriptAction
    {
        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.UnlockCribChat"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.UnlockCribChat"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.UnlockCribChat; }
        /// <summary>
        /// returns an empty string
        /// </summary>
        /// <returns>an empty string</returns>
        public override string GetSummary()
        {
            // This action has no fields, so the summary is empty.
            return string.Empty;
        }
    }
}
