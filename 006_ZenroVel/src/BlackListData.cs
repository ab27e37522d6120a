using UnityEngine;
using System.Collections.Generic;
using pellaNo.Utilities;

/// <summary>
/// Black list data.
/// </summary>
public class BlackListData
{
	/// <summary>
	/// Requires a header row. A duplicate header name throws while the mapping is built.
	/// </summary>
	public List<string> blackList = new List<string>();

	/// <summary>
	/// Loads the black list from a specified text file
	/// </summary>
	/// <param name="path">Path.</param>
	public void LoadFromCSV(string path)
	{
		TextAsset csv = StarResources.Load<TextAsset>(path, string.Empty);
		if(csv == null)
		{
			return;
		}
		
		LoadFromTextAsset(csv);
	}
	
	/// <summary>
	/// Loads from a specified csv in which the black listed words are stored
	/// </summary>
	/// <param name="csv">Csv.</param>
	public void LoadFromTextAsset(TextAsset csv)
	{
		if(csv == null)
		{
			return;
		}
		
		List<List<string>> table = gtCSV.GetCSVDataFromTextAsset(csv);
		
		Dictionary<string,int> headerMapping = new Dictionary<string, int>();
		for(int i = 0; i < table[0].Count; i++)
		{
			headerMapping.Add(table[0][i], i);
		}

		bool headersPresent = true;
		headersPresent &= headerMapping.ContainsKey("bad_word");
		
		// Without a "bad_word" column, nothing is loaded and no error is raised.
		if(!headersPresent)
		{
			return;
		}
		
		for(int i = 1; i < table.Count; i++)
		{
			// Words are appended, so loading twice keeps duplicates.
			blackList.Add(table[i][headerMapping["bad_word"] ]);
		}
	}
}
