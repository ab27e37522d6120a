/*
 * Script trigger for the OnInspirationFull event, with an empty summary; CheckParameters accepts
 * every parameter, so each firing of the event matches.
 */
using UnityEngine;

[ScriptTrigger]
[ScriptCategories(GameScript.Categories.PlayerStats)]
public class InspirationFull : GameScript.ScriptTrigger
{
    public override ScriptManager.TriggerType GetTriggerType()
    {
        return ScriptManager.TriggerType.OnInspirationFull;
    }

    public override string GetSummary()
    {
        return string.Empty;
    }

    public override bool CheckParameters(string param)
    {
        return true;
    }
}
