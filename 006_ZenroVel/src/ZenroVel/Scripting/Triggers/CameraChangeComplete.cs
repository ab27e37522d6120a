/*
 * Script trigger for OnCameraChangeComplete that matches when the event parameter is exactly equal
 * to TriggerId, case-sensitive; the summary displays the configured ID.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Camera)]
    public class CameraChangeComplete : GameScript.ScriptTrigger
    {
        public string TriggerId;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnCameraChangeComplete;
        }

        public override string GetSummary()
        {
            return string.Format("ID: {0}", TriggerId);
        }

        public override bool CheckParameters(string param)
        {
            return param == TriggerId;
        }
    }
}
