using System.Collections.Generic;
using static Utilities;
using gt = pellaNo;

/// <summary>
/// Class to hold the data from the CSV of projects
/// The information in this class is mostly from the project menu
/// </summary>
public class TelrotecProject
{
    public string ProjectName = string.Empty;
    public string FileName;
    public string LocalizedName = string.Empty;
    public int MaxMarkers = int.MaxValue;
    public string TaskMarkerGroupId = string.Empty;
    public string CrewMarkerGroupId = string.Empty;
    public bool Sequential = false;

    public float PromoWeight = 1.0f;
    public ProjectType ProjType;
    public string VariableName = string.Empty;
    public int VariableHash;

    public string Role = string.Empty;
    public string Prefix = string.Empty;
    public Range<float> FameReward;
    public Range<int> RelationReward;
    public Dictionary<string, Range<int>> OtherRewards = new Dictionary<string, Range<int>>();

    public uint TimeLimit;
    public uint TrendingTimeLimit;

    public int ProjectPointGoal = 1;
    public static string tresholdPrefix = "PROJECT_StyleThreshold_";

    public int StyleThreshold {
        get
        {
            // The threshold is stored per project id and rolled once from the current level's
            // style range, then kept.
            int hash = gtHelpers.Hash(tresholdPrefix + this.ProjectID);
            if (!gt::gtVariableTable.ValueExists(hash)) {
                LevelData.LevelInfo info = StarPlayerInfo.Instance.levelData.GetLevelInfo(StarPlayerInfo.Instance.m_CurLevel);
                gt::gtVariableTable.SetValue(hash, UnityEngine.Random.Range(info.style.Min, info.style.Max));
            }
            return gt::gtVariableTable.GetValue(hash);
        }
        set
        {
            int hash = gtHelpers.Hash(tresholdPrefix + this.ProjectID);
            gt::gtVariableTable.SetValue(hash, value);
        }
    }

    //Added for additional project flow
    //Can be used to customize star's appearance for the duration of project
    public string ActiveProjectCustomizationFile;
    public bool IsAdditiveCustomizationEquip;
    public int ProjectID;
    public int NameHash;

    public string Name {
        get { return ProjectName; }
        set {
            ProjectName = value;
            LocalizedName = value;
            // Setting Name also overwrites LocalizedName and recomputes the hash.
            NameHash = gtHelpers.Hash(value);
        }
    }

    public string Variable {
        get { return VariableName; }
        set {
            VariableName = value;
            // The hash is taken from the lower-cased name, so variable lookups ignore case.
            VariableHash = gtHelpers.Hash(value.ToLower());
        }
    }

    /// <summary>
    /// Grabs saved number of stars for this project based off of the variable hash.
    /// </summary>
    /// <returns>Number of earned stars</returns>
    public int GetSavedStars() {
        return gt::gtVariableTable.GetValue(VariableHash);
    }

    /// <summary>
    /// Calculates the amount of fame awarded for the current project based off how
    /// many stars were earned for the project
    /// </summary>
    /// <returns>A float value of fame earned for the player after project completion</returns>
    public float GetAwardedFame() {
        int savedStars = GetSavedStars();
        // Maps 1 to 5 stars onto 0 to 1; for example, 3 stars gives 0.5, which is halfway between
        // min and max fame. Lerp clamps values outside that range.
        float n = (savedStars - 1) / 4.0f;
        return UnityEngine.Mathf.Lerp(FameReward.Min, FameReward.Max, n);
    }
}
