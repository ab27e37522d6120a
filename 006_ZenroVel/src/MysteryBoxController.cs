/*
 * Keeps process-wide tables shared by all mystery boxes: replacement currency pools loaded when
 * the component starts, and a cache of box contents loaded on first request. ReplacementCategory
 * parses "type:amount" entries into rewards and hands out random currency prizes. Box contents
 * look up these categories while loading, so Start must run before any box is loaded. The icon
 * helpers build bundle and resource paths for box art according to device density.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Collections;

public class MysteryBoxController : MonoBehaviour
{
	/// <summary>
	/// Keyed by the hash of the category name; MysteryBoxContents looks rows up here by hashing
	/// their replacement column.
	/// </summary>
	public static gtHashTable<ReplacementCategory> replacementCategories = new gtHashTable<ReplacementCategory>();

	private static gtHashTable<MysteryBoxContents> loadedBoxContents = new gtHashTable<MysteryBoxContents>();
		    
    void Start()
    {
        // Has to run before any box loads, because MysteryBoxContents reads this table during
        // import.
        ImportReplacementCategories();
    }

    void Update()
    {
    }
	
    private void ImportReplacementCategories()
    {        
        // The master list names each category, and each name then selects its own
        // "replacement_categories:<name>" list.
        SList categoryNames = gtVariableTable.ListManager.GetList ( gtHelpers.Hash("replacement_categories:categories") );
        
        for(int i = 0; i < categoryNames.numItems; i++)
        {
            SList itemNames = gtVariableTable.ListManager.GetList( gtHelpers.Hash("replacement_categories:" + categoryNames[i]) );
            ReplacementCategory replacementCategory = new ReplacementCategory( itemNames );
            
            replacementCategories.Add( gtHelpers.Hash(categoryNames[i]), replacementCategory);            
        }
    }
	
	
	/// <summary>
	/// Loads a box once and stores it under the hash of its name for later calls.
	/// </summary>
	public static MysteryBoxContents GetMysteryBoxData( string mysteryBoxName )
	{
		if( loadedBoxContents.ContainsKey( mysteryBoxName ) )
		{
            return loadedBoxContents[gtHelpers.Hash(mysteryBoxName)];
		}
		
		MysteryBoxContents loadedData = LoadMysteryBoxData( mysteryBoxName );
        
        loadedBoxContents.Add( gtHelpers.Hash(mysteryBoxName), loadedData );
		return loadedData;
	}
	
	private static MysteryBoxContents LoadMysteryBoxData( string mysteryBoxName )
    {                
        // The first entry of the box's "boxlist:" list is parsed as a boolean, so it must read
        // true or false.
        bool isBoxGenderSpecific = bool.Parse( gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("boxlist:" + mysteryBoxName), 0) );
        
        return new MysteryBoxContents(mysteryBoxName, isBoxGenderSpecific );
    }
	
	public static ShopCardController.IconInfo GetMysteryBoxIconInfo( string mboxName )
	{
        bool is2x = gtHelpers.GetIs2xDevice();
		return new ShopCardController.IconInfo
		{
			BundleIconName = mboxName,
			BundleName = mboxName,
			IconPath = "Assets/Resources/Mystery Box/" + mboxName + (is2x ? "/2x/" : "/1x/") + mboxName + ".png"
		};
	}
	
	/// <summary>
	/// Uses the fixed "banner" icon inside the box's own bundle and folder.
	/// </summary>
	public static ShopCardController.IconInfo GetMysteryBoxBannerIcon( string mboxName )
	{        
        bool is2x = gtHelpers.GetIs2xDevice();
		return new ShopCardController.IconInfo
		{
			BundleIconName = "banner",
			BundleName = mboxName,
			IconPath = "Assets/Resources/Mystery Box/" + mboxName + (is2x ? "/2x/" : "/1x/") + "banner.png"
		};
	}
    
}

public class ReplacementCategory
{
    private List<RewardCurrency> rewards = new List<RewardCurrency>();
    
    /// <summary>
    /// Reading stops at the first entry that is not exactly "type:amount" with an unsigned integer
    /// amount; entries before it are kept and the rest are dropped.
    /// </summary>
    public ReplacementCategory( SList contents )
    {
        char[] splitter = new char[]{':'};
        for(int i = 0; i<contents.numItems; i++)
        {
            string[] parts = contents[i].Split( splitter, StringSplitOptions.RemoveEmptyEntries );
            
            if(parts.Length != 2)
            {
                //something went wrong, dont' do anything
                return;
            }
            
            uint amount;
            if( !uint.TryParse(parts[1], out amount ) )
            {
                //parsing failed, this is invalid, don't do anything
                return;
            }
            
            rewards.Add( new RewardCurrency( parts[0], amount ) );
        }        
    }
    
    public MysteryBoxItem GetRandomReplacementItem()
    {
        // Each call builds a new tier 2 currency item from a uniformly chosen reward.
        return new MysteryBoxItem( rewards[ UnityEngine.Random.Range( 0, rewards.Count ) ]  );
    }
}
