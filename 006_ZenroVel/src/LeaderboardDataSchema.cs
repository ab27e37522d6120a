using pellaNo;
using pellaNo.Utilities;
using UnityEngine;

/// <summary>
/// One row of the "leaderboard" list: a bracket, keyed by its index as a string, with the
/// localization tag of its name and its colour ("#RRGGBB" or "#RRGGBBAA").
/// </summary>
public class LeaderboardDataSchema
{
    public string key;

    public string name;

    public string color;

    public string LocalizedName
    {
        get { return gtVariableTable.GetStringWithFailedLoc(name); }
    }

    public Color Color
    {
        get { return gtConvert.ConvertStringToColor(color); }
    }
}
