/*
 * Fills lists of name fragments for magazines, product companies, products, charities, movie
 * studios, animation studios and movies from a CSV read column by column. A first and a second
 * fragment are then joined into a display name. LoadFromCSV resolves a resource path and hands the
 * asset to LoadFromTextAsset. That method reads the header row to choose a target list for each
 * column, then copies every non-empty cell below it. Loading appends, so loading twice duplicates
 * fragments. GenerateName can run before any load and then returns placeholder text.
 */
using System;
using System.Collections.Generic;
using pellaNo.Utilities;
using UnityEngine;

public class CompanyData
{
	public class LevelInfo
	{
		public int 					xpReq			= 0;
		public int 					energyCap		= 0;
		public int 					inspirationCap	= 0;
		public Range<int> 			style 			= new Range<int>();
		public int					cashReward		= 0;
		public int					premiumReward	= 0;
		
		// Levelup screen text
		public String				levelupTitle;
		public String 				levelupBody;
	}
	
	public class NameParts
	{
		public List<String> firstPart = new List<string>();
		public List<String> secondPart = new List<string>();
		
		/// <summary>
		/// Joins the first entry of each list with a space: lists ["Daily", "Weekly"] and ["Star"]
		/// give "Daily Star". An empty list contributes its bracketed placeholder instead.
		/// </summary>
		public String GenerateName()
		{
			String firstPartResult;
			if(firstPart.Count == 0)
			{
				firstPartResult = "(No First Parts)";
			}
			else
			{
				firstPartResult = firstPart[0];
			}
			
			String secondPartResult;
			if(secondPart.Count == 0)
			{
				secondPartResult = "(No Second Parts)";
			}
			else
			{
				secondPartResult = secondPart[0];
			}
			
			return firstPartResult + " " + secondPartResult;
		}
	}
	
	//--------------------------------------------------------------------------------
	
	public NameParts magazineName = new NameParts();
	public NameParts productCompanyName = new NameParts();
	public NameParts productName = new NameParts();
	public NameParts charityName = new NameParts();
	public NameParts movieStudioName = new NameParts();
	public NameParts animationStudioName = new NameParts();
	public NameParts movieName = new NameParts();
	
	public List<LevelInfo> levels = new List<LevelInfo>();
	
	public CompanyData() {}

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
		
		// Row 0 is the header and each later row holds at most one fragment per column, so each
		// list is filled from one column read top to bottom.
		List<List<String>> rows = gtCSV.GetCSVDataFromTextAsset(csv);

		List<String> tempList = null;
		for(int i = 0; i < rows[0].Count; ++i)
		{
			switch(rows[0][i])
			{
				case "magazine_title1":			tempList = magazineName.firstPart;		break;
				case "magazine_title2":			tempList = magazineName.secondPart;		break;
				
				case "product_company1":		tempList = productCompanyName.firstPart;	break;
				case "product_company2":		tempList = productCompanyName.secondPart;	break;
				
				case "product_title1":			tempList = productName.firstPart;			break;
				case "product_title2":			tempList = productName.secondPart;			break;
				
				case "charity_name1":			tempList = charityName.firstPart;			break;
				case "charity_name2":			tempList = charityName.secondPart;			break;
				
				case "movie_studio1":			tempList = movieStudioName.firstPart;			break;
				case "movie_studio2":			tempList = movieStudioName.secondPart;			break;
				
				case "animation_studio1":		tempList = animationStudioName.firstPart;			break;
				case "animation_studio2":		tempList = animationStudioName.secondPart;			break;
				
				case "movie_title1":			tempList = movieName.firstPart;			break;
				case "movie_title2":			tempList = movieName.secondPart;			break;
				
				// An unrecognised heading skips its whole column; this continue advances the outer
				// for loop, not the switch.
				default:						continue;
			}
			
			// Starts at 1 to skip the header row. Blank cells are dropped, so columns of different
			// lengths can share one sheet.
			for(int j = 1; j < rows.Count; ++j)
			{
				if(!String.IsNullOrEmpty(rows[j][i]))
				{
					tempList.Add(rows[j][i]);
				}
			}
		}
	}
}
