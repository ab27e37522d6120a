/*
 * Holds the fame rank ladder loaded from a CSV resource, one RankInfo per data row in file order.
 * LoadFromTextAsset maps header names to column indexes, requires all eight rank columns, parses
 * the numeric cells and appends each row to ranks. GetRankInfo then looks a rank up by its
 * position in that list.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

using pellaNo.Utilities;

public class FameRankData
{
    public class RankInfo
    {
        public string letterRank;
        public string rankName;
        public int fanCount;
        public float fameValue;
        public int rewardCash;
        public int rewardPremium;
        public string rankupTitle;
        public string rankupBody;
    }
    
    public List<RankInfo> ranks = new List<RankInfo>();
    
    public FameRankData.RankInfo GetRankInfo(int playerInfoCurRank)
    {
        if (playerInfoCurRank < 0)
        {
            // A negative rank returns a fresh RankInfo whose fameValue is -1 and whose other
            // fields are defaults, not an entry from the list.
            return new FameRankData.RankInfo() { fameValue = -1 };
        }
        // Ranks past the end are clamped to the last entry; with 5 ranks loaded, a request for 9
        // returns ranks[4]. At least one rank must be loaded for this index to be valid.
        int rankLoc = Mathf.Clamp(playerInfoCurRank, 0, ranks.Count - 1);
        return ranks[rankLoc];
    }
    
    public void LoadFromCSV(string path)
    {
        TextAsset csv = StarResources.Load<TextAsset>(path, string.Empty);
        if (csv == null)
        {
            return;
        }

        LoadFromTextAsset(csv);
    }
    
    public void LoadFromTextAsset(TextAsset csv)
    {
        if (csv == null)
        {
            return;
        }

        List<List<string>> table = gtCSV.GetCSVDataFromTextAsset(csv);

        Dictionary<string, int> headerMapping = new Dictionary<string, int>();
        for (int i = 1; i < table[0].Count; i++)
        {
            headerMapping.Add(table[0][i], i);
        }

        bool headersPresent = true;
        headersPresent &= headerMapping.ContainsKey("Fame_Rank");
        headersPresent &= headerMapping.ContainsKey("Fame_Name");
        headersPresent &= headerMapping.ContainsKey("Fame Fans");
        headersPresent &= headerMapping.ContainsKey("Fame Value");
        headersPresent &= headerMapping.ContainsKey("cash_reward");
        headersPresent &= headerMapping.ContainsKey("prem_reward");
        headersPresent &= headerMapping.ContainsKey("rankup_title");
        headersPresent &= headerMapping.ContainsKey("rankup_text");

        if (!headersPresent)
        {
            return;
        }

        for (int i = 1; i < table.Count; i++)
        {
            RankInfo row = new RankInfo();
            row.letterRank = table[i][headerMapping["Fame_Rank"]];
            row.rankName = table[i][headerMapping["Fame_Name"]];
            // Failed integer parses leave fanCount, rewardCash and rewardPremium at 0.
            int.TryParse(table[i][headerMapping["Fame Fans"]], out row.fanCount);
            // Fame Value is parsed with the invariant culture and allows thousands separators, so
            // "1,250.5" yields 1250.5 on any device locale; invalid text gives 0.
            float.TryParse(table[i][headerMapping["Fame Value"]], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out row.fameValue);
            int.TryParse(table[i][headerMapping["cash_reward"]], out row.rewardCash);
            int.TryParse(table[i][headerMapping["prem_reward"]], out row.rewardPremium);
            row.rankupTitle = table[i][headerMapping["rankup_title"]];
            row.rankupBody = table[i][headerMapping["rankup_text"]];
            ranks.Add(row);
        }
    }
}
