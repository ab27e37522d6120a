/*
 * Script trigger used as an annotation: the summary shows the comment text, and CheckParameters
 * always returns false, so it never matches an event.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class Comment : GameScript.ScriptTrigger
    {
        public string comment;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnComment;
        }

        public override string GetSummary()
        {
            return string.Format("{0}", comment);
        }

        public override bool CheckParameters(string param)
        {
            return false;
        }
    }
}
