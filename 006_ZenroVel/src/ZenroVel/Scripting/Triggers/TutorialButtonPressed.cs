/*
 * Fires on a tutorial button press. param is either "<parent>`<button>" or, in the older form,
 * just the button ID, and the two forms are matched differently.
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Tutorial)]
    [ScriptTriggerAttribute()]
    public class TutorialButtonPressed : GameScript.ScriptTrigger
    {
        public string ButtonID = string.Empty;
        public string ParentID = string.Empty;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnTutorialButtonPressed; }

        public override string GetSummary() { return string.Format("Button: {0}", ButtonID); }

        public override bool CheckParameters(string param)
        {
            string[] split = param.Split('`');

            if (split.Length > 1)
            {
                // EndsWith lets ParentID match the tail of a longer parent path, and the default
                // empty ParentID matches any parent. "Root/Shop`Buy" matches ParentID "Shop" with
                // ButtonID "Buy", and parts after the second are ignored.
                return split[0].EndsWith(ParentID) && split[1] == ButtonID;
            }

            // Backwards compatible check, we do not have a parent id, just compare the button id
            return param == ButtonID;
        }
    }
}
