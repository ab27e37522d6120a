/*
 * Script trigger for OnDialogOption that matches when the parameter equals Label exactly,
 * case-sensitive; this is the label a Normal dialogue queues when its bubble closes.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Dialogue)]
    public class DialogueOption : GameScript.ScriptTrigger
    {
        public string Label;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnDialogOption;
        }

        public override string GetSummary()
        {
            return string.Format("ID: {0}", Label);
        }

        public override bool CheckParameters(string param)
        {
            return param == Label;
        }
    }
}
