/*
 * Loads per-level progression data from a CSV, one row per level, and looks up a level by its
 * number. LoadFromCSV resolves the resource and passes it to LoadFromTextAsset. That method maps
 * headings to column indexes, requires a fixed set of headings, and appends one LevelInfo per data
 * row in file order. GetLevelInfo treats list position as level minus one, so rows must run from
 * level 1 upward.
 */
using System;
using System.Collections.Generic;
using pellaNo.Utilities;
using UnityEngine;

public class LevelData
{
	public class LevelInfo
	{
		public int 					xpReq			= 0;
		public int 					energyCap		= 0;
		public int 					inspirationCap	= 0;
		public Range<int> 			style 			= new Range<int>();
		public int					cashReward		= 0;
		public int					premiumReward	= 0;
        public int                  energyReward    = 0;
		
		/// <summary>
		/// Colon-separated lists taken from one cell. An empty cell yields a one-element array
		/// holding an empty string.
		/// </summary>
		public String[]				featured_types;
		public String[]				featured_clothing;
		public String[]				featured_furniture;
		
		// Levelup screen text
		public String				levelupTitle;
		public String 				levelupBody;
	}
	
	public List<LevelInfo> levels = new List<LevelInfo>();
	
	public LevelData() {}
	
	/// <summary>
	/// Maps a 1-based level to a list index and clamps it: level 3 reads levels[2], level 0 or
	/// below returns the first entry, and a level past the end returns the last. At least one level
	/// must be loaded.
	/// </summary>
	public LevelInfo GetLevelInfo(int playerInfoCurLevel)
	{
		int index = Mathf.Clamp(playerInfoCurLevel - 1, 0, levels.Count - 1);
		return levels[index];
	}
	
	// This is stupid, but my head hurts.
	public void LoadFromCSV(String path)
	{
		TextAsset csv = StarResources.Load<TextAsset>(path);
		if(csv == null)
		{
			return;
		}
		
		LoadFromTextAsset(csv);
	}
	
	public void LoadFromTextAsset(TextAsset csv)
	{
		if(csv == null)
		{
			return;
		}
		
		List<List<String>> rows = gtCSV.GetCSVDataFromTextAsset(csv);

		Dictionary<String, int> headings = new Dictionary<string, int>();
		// Starts at column 1, so the heading in the first column is never matched. A repeated
		// heading makes Add throw.
		for(int i = 1; i < rows[0].Count; ++i)
		{
			headings.Add(rows[0][i], i);
		}
		
		bool containsAllLevelData = true;
		containsAllLevelData &= headings.ContainsKey("xp_required");
		containsAllLevelData &= headings.ContainsKey("energy_cap");
		containsAllLevelData &= headings.ContainsKey("inspiration_cap");
		// The style headings use a space, not an underscore.
		containsAllLevelData &= headings.ContainsKey("min style");
		containsAllLevelData &= headings.ContainsKey("max style");
		containsAllLevelData &= headings.ContainsKey("cash_reward");
		containsAllLevelData &= headings.ContainsKey("prem_reward");
        containsAllLevelData &= headings.ContainsKey("energy_reward");
        containsAllLevelData &= headings.ContainsKey("item_reward");
		containsAllLevelData &= headings.ContainsKey("levelup_title");
		containsAllLevelData &= headings.ContainsKey("levelup_text");
		containsAllLevelData &= headings.ContainsKey("featured_type");
		containsAllLevelData &= headings.ContainsKey("featured_clothing");
		containsAllLevelData &= headings.ContainsKey("featured_furniture");
		
		if(!containsAllLevelData)
		{
			// Mistakes have been made.
			return;
		}
		
		for(int i = 1; i < rows.Count; ++i)
		{
			LevelInfo levelInfo = new LevelInfo();
			
			// A number that fails to parse leaves the field at its default of 0.
			Int32.TryParse(rows[i][headings["xp_required"]], out levelInfo.xpReq);
			Int32.TryParse(rows[i][headings["energy_cap"]], out levelInfo.energyCap);
			Int32.TryParse(rows[i][headings["inspiration_cap"]], out levelInfo.inspirationCap);
			Int32.TryParse(rows[i][headings["min style"]], out levelInfo.style.Min);
			Int32.TryParse(rows[i][headings["max style"]], out levelInfo.style.Max);
			Int32.TryParse(rows[i][headings["cash_reward"]], out levelInfo.cashReward);
			Int32.TryParse(rows[i][headings["prem_reward"]], out levelInfo.premiumReward);
            Int32.TryParse(rows[i][headings["energy_reward"]], out levelInfo.energyReward);
			
			levelInfo.featured_types = rows[i][headings["featured_type"]].Split(new char[]{ ':' });
			levelInfo.featured_clothing = rows[i][headings["featured_clothing"]].Split(new char[]{ ':' });
			levelInfo.featured_furniture = rows[i][headings["featured_furniture"]].Split(new char[]{ ':' });
			
			levelInfo.levelupTitle = rows[i][headings["levelup_title"]];
			levelInfo.levelupBody = rows[i][headings["levelup_text"]];
			
			levels.Add(levelInfo);
		}
	}
}
