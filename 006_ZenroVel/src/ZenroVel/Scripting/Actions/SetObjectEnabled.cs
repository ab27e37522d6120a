/*
 * Turns a named scene object on or off. It looks the object up by name across all objects and logs
 * a script error when none matches.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using UnityEngine;

    [ScriptAction]
    [ScriptCategories(Categories.Utility)]
    public class SetObjectEnabled : ScriptAction
    {
        public string ObjectName;
        public bool Enable;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetObjectEnabled;
        }

        public override string GetSummary()
        {
            return string.Format("Object: {0}, Enable: {1}", ObjectName, Enable);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            GameObject obj = Utilities.FindGameObjectInAll(ObjectName);

            // Unity's bool conversion treats both a null result and a destroyed object as not
            // found.
            if(obj)
            {
                obj.SetActive(Enable);
            }
            else
            {
                // A missing object is only logged; the action returns the same false as it does on
                // success.
                ScriptManager.Instance.LogScriptError("Could not find an object with this name: " + ObjectName, instance);
            }

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            temp += FormatParameter("Object Name", ObjectName, UseMarkup) + "-";
            temp += FormatParameter("Enable", Enable, UseMarkup);

            return temp;
        }
    }
}
