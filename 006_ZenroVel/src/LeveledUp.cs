/*
 * Script trigger for level-up events whose match depends on CheckType: None accepts any parameter,
 * while Equal and GreaterThan compare the parameter, read as an integer, against Level.
 */
using UnityEngine;

using ZenroVel.Scripting.Actions;

[ScriptTrigger]
[ScriptCategories(GameScript.Categories.PlayerStats)]
public class LeveledUp : GameScript.ScriptTrigger
{
    public enum LeveledUpCheck
    {
        None,
        Equal,
        GreaterThan
    }

    public int Level = 0;
    public LeveledUpCheck CheckType = LeveledUpCheck.None;

    public override ScriptManager.TriggerType GetTriggerType()
    {
        return ScriptManager.TriggerType.OnLeveledUp;
    }

    public override string GetSummary()
    {
        return string.Empty;
    }

    public override bool CheckParameters(string param)
    {
        int selectedLevel = -1;
        // A failed parse sets selectedLevel to 0, not -1, so with Equal and Level 0 a non-numeric
        // parameter matches; with GreaterThan, param "5" and Level 3 give true.
        int.TryParse(param, out selectedLevel);

        switch(CheckType)
        {
            case LeveledUpCheck.None:
            {
                return true;
            }

            case LeveledUpCheck.Equal:
            {
                return selectedLevel == Level;
            }

            case LeveledUpCheck.GreaterThan:
            {
                return selectedLevel > Level;
            }

            default:
            {
                return false;
            }
        }
    }
}
