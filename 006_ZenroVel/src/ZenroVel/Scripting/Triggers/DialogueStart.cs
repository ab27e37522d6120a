/*
 * Script trigger for OnStartDialog that matches only when the parameter is exactly DialogueId,
 * case included; the summary shows that ID after "ID:".
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Dialogue)]
    public class DialogueStart : GameScript.ScriptTrigger
    {
        public string DialogueId;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnStartDialog;
        }

        public override string GetSummary()
        {
            return string.Format("ID: {0}", DialogueId);
        }

        public override bool CheckParameters(string param)
        {
            return param == DialogueId;
        }
    }
}
