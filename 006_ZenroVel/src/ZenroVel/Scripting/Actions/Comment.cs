/*
 * Script action holding a free-text note that becomes its summary; executing it does nothing.
 */
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Other))]
    public class Comment : GameScript.ScriptAction
    {
        public string comment;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.Comment;
        }

        public override string GetSummary()
        {
            return string.Format("{0}", comment);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Returns true, where every other action here returns false.
            return true;
        }
    }
}
