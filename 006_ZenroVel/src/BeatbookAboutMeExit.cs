/*
 * Script trigger for the OnBeatbookAboutMeExit event, with an empty summary; CheckParameters
 * always returns true, so every firing of that event matches.
 */
using UnityEngine;

[ScriptTrigger]
[ScriptCategories(GameScript.Categories.Tutorial)]
public class BeatbookAboutMeExit : GameScript.ScriptTrigger
{
    public override ScriptManager.TriggerType GetTriggerType()
    {
        return ScriptManager.TriggerType.OnBeatbookAboutMeExit;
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
