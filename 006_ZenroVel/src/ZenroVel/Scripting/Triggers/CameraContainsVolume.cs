/*
 * Script trigger for OnCameraContainsVolume; CheckParameters requires the parameter to equal
 * VolumeName exactly, case included, and the summary shows that volume name.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Camera)]
    public class CameraContainsVolume : GameScript.ScriptTrigger
    {
        public string VolumeName;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnCameraContainsVolume;
        }

        public override string GetSummary()
        {
            return string.Format("Volume: {0}", VolumeName);
        }

        public override bool CheckParameters(string param)
        {
            return param == VolumeName;
        }
    }
}
