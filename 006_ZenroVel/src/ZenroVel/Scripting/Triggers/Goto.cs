/*
 * Script trigger for OnGoto that matches when the parameter equals Label exactly, case-sensitive,
 * so a goto jumps only to its identically named label.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class Goto : GameScript.ScriptTrigger
    {
        public string Label;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnGoto;
        }

        public override string GetSummary()
        {
            return string.Format("Label: {0}", Label);
        }

        public override bool CheckParameters(string param)
        {
            return param == Label;
        }
    }
}
