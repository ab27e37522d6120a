/*
 * Loads crib scene entries from a CSV resource, either by resource path or from an already loaded
 * TextAsset. Headers are mapped to column indexes and all four crib columns must exist. Each later
 * row becomes a CribSceneInfo appended to cribSceneInfos, which is never cleared here.
 */
using System.Collections.Generic;
using pellaNo.Utilities;
using UnityEngine;

public class CribSceneData
{
    public class CribSceneInfo
    {
        public int cribCost;
        public string cribSceneName;
        public string cribName;
        public string chatRoomName;
    }

    public List<CribSceneInfo> cribSceneInfos = new List<CribSceneInfo>();

    /// <summary>
    /// Loads crib data from a specified text file
    /// </summary>
    /// <param name="path">Path.</param>
    public void LoadFromCSV(string path)
    {
        TextAsset csv = StarResources.Load<TextAsset>(path, string.Empty);
        if (csv == null)
        {
            return;
        }

        LoadFromTextAsset(csv);
    }

    /// <summary>
    /// Loads from a specified csv in which crib data is stored
    /// </summary>
    /// <param name="csv">Csv.</param>
    public void LoadFromTextAsset(TextAsset csv)
    {
        if (csv == null)
        {
            return;
        }

        List<List<string>> table = gtCSV.GetCSVDataFromTextAsset(csv);

        Dictionary<string, int> headerMapping = new Dictionary<string, int>();
        for (int i = 0; i < table[0].Count; i++)
        {
            headerMapping.Add(table[0][i], i);
        }

        // One missing header out of the four aborts the whole load with nothing added.
        bool headersPresent = true;
        headersPresent &= headerMapping.ContainsKey("crib_cost");
        headersPresent &= headerMapping.ContainsKey("scene_name");
        headersPresent &= headerMapping.ContainsKey("crib_name");
        headersPresent &= headerMapping.ContainsKey("chat_room_name");

        if (!headersPresent)
        {
            return;
        }

        for (int i = 1; i < table.Count; i++)
        {
            CribSceneInfo row = new CribSceneInfo();
            // A cost cell that is empty or not a plain integer leaves cribCost at 0, because
            // TryParse writes 0 on failure; for example "1,500" gives 0, since the default integer
            // style allows no thousands separator.
            int.TryParse(table[i][headerMapping["crib_cost"]], out row.cribCost);
            row.cribSceneName =    table[i][headerMapping["scene_name"]];
            row.cribName =      table[i][headerMapping["crib_name"]];
            row.chatRoomName =  table[i][headerMapping["chat_room_name"]];
            cribSceneInfos.Add(row);
        }
    }
}
