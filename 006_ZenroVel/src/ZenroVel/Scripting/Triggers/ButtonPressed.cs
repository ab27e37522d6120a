/*
 * Script trigger for button presses, matched against ButtonID and, when the event supplies one,
 * against a parent name placed in front of it.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class ButtonPressed : GameScript.ScriptTrigger
    {
        public string ButtonID = string.Empty;
        public string ParentID = string.Empty;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnButtonPressed;
        }

        public override string GetSummary()
        {
            return string.Format("Button: {0}", ButtonID);
        }

        public override bool CheckParameters(string param)
        {
            // Parameters arrive as "parent`button"; the parent only has to end with ParentID, so
            // "Menu/Shop`Buy" matches ParentID "Shop" and ButtonID "Buy", and an empty ParentID
            // matches any parent.
            string[] parameters = param.Split('`');

            // Parent provided
            if (parameters.Length > 1)
            {
                return (parameters[0].EndsWith((ParentID)) && parameters[1] == ButtonID);
            }
            // No Parent
            return param == ButtonID;
        }
    }
}
