/*
 * Loads per-type reward amounts from a CSV resource into a dictionary keyed by the first column
 * and hands them out by type name. Init must run before lookups return anything but empty rewards.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using System.Linq;
using pellaNo.Utilities;



public class RewardAmountsManager : MonoBehaviour {

    public enum RewardTypes
	{
		/// <summary>
		/// Starts at 1, so xp is 2, crowns 3, and so on up to WkEvent at 8.
		/// </summary>
		cash=1,
		xp,
		crowns,
		fame,
		energy,
		crewRelationship,
		project,
		WkEvent
	}

    public class RewardAmounts
	{
		public string amountType = null;
		public int cash = 0;
		public int xp = 0;
		public int crowns = 0;
		public float fame = 0;
		public int energy = 0;
		public int inspiration = 0;
		
	}
	
	public string rewardsCSvPath = null;
	
	public Dictionary<string, RewardAmounts> RewardAmountTypes = new Dictionary<string, RewardAmounts>();
	
	void Start () {
		
	}
	
	public void Init()
	{
		if(string.IsNullOrEmpty(rewardsCSvPath))
		{
			return; // no path to load from? Don't die, just do nothing.
		}
		
		var loadDataFromCSV = gtCSV.ResourceLoadDataFromCSV<RewardAmounts>(rewardsCSvPath, Comparer);
        // ToDictionary throws if two rows share an amount type or a row has none.
        RewardAmountTypes = loadDataFromCSV.ToDictionary(r => r.amountType);
	}

	public RewardAmounts GetRewardForAmountType(string type)
	{
		if(!RewardAmountTypes.ContainsKey(type))
		{
			// Unknown types get a fresh all-zero reward that is not stored in the dictionary.
			return new RewardAmounts();
		}
		return RewardAmountTypes[type];
	}

	/// <summary>
	/// Called for each CSV cell: columns 0 to 5 fill type, cash, xp, crowns, fame and energy. Other
	/// columns are ignored, so inspiration stays 0.
	/// </summary>
	void Comparer(int columnIndex, string columnString, RewardAmounts rewardType)
	{
	    switch (columnIndex)
	    {
	        case 0:
                rewardType.amountType = columnString;
	            break;
            case 1:
                if(!int.TryParse(columnString, out rewardType.cash))
                {
                    rewardType.cash = 0;
                }
                break;
	        case 2:
                if(!int.TryParse(columnString, out rewardType.xp))
                {
                    rewardType.xp = 0;
                }
	            break;
	        case 3:
                if(!int.TryParse(columnString, out rewardType.crowns))
                {
                    rewardType.crowns = 0;
                }
	            break;
	        case 4:
                // Fame parses with the invariant culture and thousands separators, so "1,250.5"
                // gives 1250.5 on any device.
                if(!float.TryParse(columnString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out rewardType.fame))
                {
                    rewardType.fame = 0f;
                }
	            break;
	        case 5:
                if(!int.TryParse(columnString, out rewardType.energy))
                {
                    rewardType.energy = 0;
                }
	            break;
	    }
	}
	
}
