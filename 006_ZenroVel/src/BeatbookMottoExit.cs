/*
 * Script trigger for the OnBeatbookMottoExit event, with an empty summary; every parameter passes
 * CheckParameters, so any firing of that event matches.
 */
using UnityEngine;

[ScriptTrigger]
[ScriptCategories(GameScript.Categories.Tutorial)]
public class BeatbookMottoExit : GameScript.ScriptTrigger
{
    public override ScriptManager.TriggerType GetTriggerType()
    {
        return ScriptManager.TriggerType.OnBeatbookMottoExit;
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
