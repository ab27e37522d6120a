/*
 * Fires when a character enters a volume and param reads "<character>|<volume>". The default
 * matches "player_avatar|<VolumeId>".
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTriggerAttribute()]
	public class VolumeEntered : GameScript.ScriptTrigger
	{
        public string CharacterId = "player_avatar";
        public string VolumeId = string.Empty;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnVolumeEntered; }

        public override string GetSummary() { return String.Format("Volume: {0}, Character: {1}", VolumeId, CharacterId); }

        public override bool CheckParameters(string param)
        {
            // param must contain at least one '|' so that parms[1] exists. Segments after the
            // second are ignored.
            string[] parms = param.Split('|');
            
            return (CharacterId == parms[0] && VolumeId == parms[1]);
        }
	}
}
