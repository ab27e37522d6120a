/*
 * Reads emote definitions from a CSV resource into a list of ChatEmoteInfo rows. LoadFromCSV
 * resolves a resource path to a TextAsset and hands it to LoadFromTextAsset. That method maps
 * header names to column indexes, requires all five emote columns and appends one entry per data
 * row. chatEmotes is never cleared, so repeated loads add to it.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo.Utilities;

/// <summary>
/// Emote info holder.  Handles a bunch of emote stuff.
/// </summary>
public class ChatEmoteData
{
    /// <summary>
    /// One CSV data row; every field holds the raw cell text, unparsed.
    /// </summary>
    public class ChatEmoteInfo
    {
        public string emoteGroup;
        public string boyEmoteAnimName;
        public string girlEmoteAnimName;
        public string emoteIconPath;
        public string analyticID;
    }
    
    public List<ChatEmoteInfo> chatEmotes = new List<ChatEmoteInfo>();
    
    /// <summary>
    /// Loads emote data from a specified text file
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
    /// Loads from a specified csv in which emote data is stored
    /// </summary>
    /// <param name="csv">Csv.</param>
    public void LoadFromTextAsset(TextAsset csv)
    {
        if (csv == null)
        {
            return;
        }

        List<List<string>> table = gtCSV.GetCSVDataFromTextAsset(csv);

        // Maps each header cell to its column, so columns may come in any order; a repeated header
        // name makes Dictionary.Add throw.
        Dictionary<string, int> headerMapping = new Dictionary<string, int>();
        for (int i = 0; i < table[0].Count; i++)
        {
            headerMapping.Add(table[0][i], i);
        }

        // If any of the five headers is missing, the load stops before reading rows and the list
        // is left as it was.
        bool headersPresent = true;
        headersPresent &= headerMapping.ContainsKey("emote_group");
        headersPresent &= headerMapping.ContainsKey("boy_anim_name");
        headersPresent &= headerMapping.ContainsKey("girl_anim_name");
        headersPresent &= headerMapping.ContainsKey("anim_icon_path");
        headersPresent &= headerMapping.ContainsKey("analytic_id");

        if (!headersPresent)
        {
            return;
        }
        
        // Row 0 is the header, so data starts at 1; each row needs a cell at every mapped column
        // or the indexing throws.
        for (int i = 1; i < table.Count; i++)
        {
            ChatEmoteInfo row = new ChatEmoteInfo();
            row.emoteGroup = table[i][headerMapping["emote_group"]];
            row.boyEmoteAnimName = table[i][headerMapping["boy_anim_name"]];
            row.girlEmoteAnimName = table[i][headerMapping["girl_anim_name"]];
            row.emoteIconPath = table[i][headerMapping["anim_icon_path"]];
            row.analyticID = table[i][headerMapping["analytic_id"]];
            chatEmotes.Add(row);
        }
    }
}
