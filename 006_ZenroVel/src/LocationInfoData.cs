/*
 * Loads scene location settings from a CSV, one location per data row, into the locations list.
 * LoadFromCSV resolves the resource and defers to LoadFromTextAsset. That method maps every
 * heading to its column index, requires six headings and treats the procedural unlock column as
 * optional. Rows are appended in file order.
 */
using System;
using System.Collections.Generic;
using pellaNo.Utilities;
using UnityEngine;

public class LocationInfoData
{
	public class LocationInfo
	{
		public String														sceneName;
		public String														displayName;
		public String														unlockVariable;
		public String														hiddenVariable;
		public String														procUnlockVariable;
		public String														exitToScene;
		public String														bgm;
	}
	
	public List<LocationInfo> locations = new List<LocationInfo>();
	
	public LocationInfoData() {}
	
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

		Dictionary<String, int> headings = new Dictionary<String, int>();
		for(int i = 0; i < rows[0].Count; ++i)
		{
			// A repeated heading makes Add throw, so each heading must appear once.
			headings.Add(rows[0][i], i);
		}
		
		bool containsAllLocationData = true;
		containsAllLocationData &= headings.ContainsKey("Scene");
		containsAllLocationData &= headings.ContainsKey("Loc Tag");
		containsAllLocationData &= headings.ContainsKey("Unlock Variable");
		containsAllLocationData &= headings.ContainsKey("Hide Variable");
		containsAllLocationData &= headings.ContainsKey("Exit To");
		containsAllLocationData &= headings.ContainsKey("BGM");
		
		// This column is optional; when it is absent, procUnlockVariable stays null for every
		// location.
		bool containsProcData = headings.ContainsKey("Procedural Variable");
		
		// If a required heading is missing, nothing is added.
		if(!containsAllLocationData)
		{
			// Mistakes have been made.
			return;
		}
		
		for(int i = 1; i < rows.Count; ++i)
		{
			LocationInfo location = new LocationInfo();
			
			// Cells are copied as plain text with no checks; the "Loc Tag" cell becomes
			// displayName.
			location.sceneName = rows[i][headings["Scene"]];
			location.displayName = rows[i][headings["Loc Tag"]];
			location.unlockVariable = rows[i][headings["Unlock Variable"]];
			location.hiddenVariable = rows[i][headings["Hide Variable"]];
			location.exitToScene = rows[i][headings["Exit To"]];
			location.bgm = rows[i][headings["BGM"]];
			
			if(containsProcData)
				location.procUnlockVariable = rows[i][headings["Procedural Variable"]];
			
			locations.Add(location);
		}
	}
}
