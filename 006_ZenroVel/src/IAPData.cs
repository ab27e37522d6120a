/*
 * Builds a list of purchase offers from a CSV in which each data row is one offer. LoadFromCSV
 * loads the resource and passes it to LoadFromTextAsset. That method maps header names to column
 * indexes, checks that every required column exists, then reads each data row into a PurchaseInfo.
 * What is bought and what it costs come from the header names of two columns, not from the rows,
 * so every offer in one file shares them. Results are appended to iaps.
 */
using System;
using System.Collections.Generic;
using pellaNo.Utilities;
using UnityEngine;

public class IAPData
{	
	public class PurchaseInfo
	{
		public enum IAPType
		{
			consumable
		}
		
		public enum PurchaseType
		{
			energy,
			softCurrency,
			premCurrency,
		}
		
		public enum PurchaseCurrency
		{
			realMoney,
			premCurrency
		}
		
		public string			name;
		public string			iapName;
		public IAPType			type;
		public PurchaseType		purchaseType;
		public int				purchaseAmount;
		public PurchaseCurrency	costType;
		public int				costAmount;
		public int				bonusPercent;
	}
	
	public List<PurchaseInfo> iaps = new List<PurchaseInfo>();
	
	public IAPData() {}
	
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
		
		String purchaseType = String.Empty;
		String costType = String.Empty;
		Dictionary<String, int> headings = new Dictionary<string, int>();
		// A heading ending in _awarded or _cost is stored under a fixed key and its prefix is
		// kept. For example, "cash_awarded" drops its 8-character suffix to give "cash". A second
		// such column, or any repeated heading, makes Add throw.
		for(int i = 0; i < rows[0].Count; ++i)
		{
			if(rows[0][i].EndsWith("_awarded"))
			{
				purchaseType = rows[0][i].Substring(0, rows[0][i].Length - 8);
				headings.Add("purchase_amount", i);
			}
			else if(rows[0][i].EndsWith("_cost"))
			{
				costType = rows[0][i].Substring(0, rows[0][i].Length - 5);
				headings.Add("cost_amount", i);
			}
			else
			{
				headings.Add(rows[0][i], i);
			}
		}
		
		bool containsAllLevelData = true;
		containsAllLevelData &= headings.ContainsKey("options");
		containsAllLevelData &= headings.ContainsKey("iap_id");
		containsAllLevelData &= headings.ContainsKey("iap_type");
		containsAllLevelData &= headings.ContainsKey("purchase_amount");
		containsAllLevelData &= headings.ContainsKey("cost_amount");
		containsAllLevelData &= headings.ContainsKey("bonus_pct");
		
		// If any required column is missing, iaps is left unchanged.
		if(!containsAllLevelData)
		{
			// Mistakes have been made.
			return;
		}
		
		PurchaseInfo.PurchaseType purchaser = PurchaseInfo.PurchaseType.energy;
		PurchaseInfo.PurchaseCurrency currency = PurchaseInfo.PurchaseCurrency.realMoney;
		// A prefix not matched below keeps the defaults, energy and realMoney.
		if(purchaseType == "energy")
		{
			purchaser = PurchaseInfo.PurchaseType.energy;
		}
		else if(purchaseType == "cash")
		{
			purchaser = PurchaseInfo.PurchaseType.softCurrency;
		}
		else if(purchaseType == "prem")
		{
			purchaser = PurchaseInfo.PurchaseType.premCurrency;
		}
		
		if(costType == "energy")
		{
			currency = PurchaseInfo.PurchaseCurrency.realMoney;
		}
		else if(costType == "cash")
		{
			currency = PurchaseInfo.PurchaseCurrency.premCurrency;
		}

		// Starts at 1 to skip the header. Every offer is typed consumable and gets the same
		// purchase and cost kinds.
		for(int i = 1; i < rows.Count; ++i)
		{
			PurchaseInfo purchaseInfo = new PurchaseInfo();
			purchaseInfo.name = rows[i][headings["options"]];
			purchaseInfo.iapName = rows[i][headings["iap_id"]];
			purchaseInfo.type = PurchaseInfo.IAPType.consumable;
			purchaseInfo.purchaseType = purchaser;
			// A cell that fails to parse leaves the field at 0.
			Int32.TryParse(rows[i][headings["purchase_amount"]], out purchaseInfo.purchaseAmount);
			purchaseInfo.costType = currency;
			Int32.TryParse(rows[i][headings["cost_amount"]], out purchaseInfo.costAmount);
			Int32.TryParse(rows[i][headings["bonus_pct"]], out purchaseInfo.bonusPercent);
			
			iaps.Add(purchaseInfo);
		}
	}

}
