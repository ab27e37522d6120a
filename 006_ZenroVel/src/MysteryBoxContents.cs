/*
 * Loads a mystery box's prize table from hashed variable-table lists, draws weighted random prizes
 * from it, prices each successive opening, and builds the set of unwon prizes to reveal
 * afterwards. MysteryBoxItem holds one prize row and can test ownership, grant itself and describe
 * its icon. MysteryBoxContents owns the items, their summed weights, the per-open costs and the
 * per-tier reveal counts. ImportBoxContents must fill these before PickRandomItem, GetCost or
 * GetRevealItems give useful results, and it reads MysteryBoxController.replacementCategories, so
 * that table must be populated first.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Collections;

public class MysteryBoxItem
{
    /// <summary>
    /// The numeric values matter: the ":type" column is parsed as an int and cast straight to this
    /// enum, so 0 is clothing, 1 furniture and 2 currency.
    /// </summary>
    public enum MBoxItemType{ CLOTHING=0, FURNITURE=1, CURRENCY=2 };


    public string name { get; private set; }
    public bool exclusive { get; private set; }
    /// <summary>
    /// Relative weight used by PickRandomItem; an item's share of draws is its chance divided by
    /// the box's summed chances.
    /// </summary>
    public int chance { get; private set; }
    /// <summary>
    /// Index into the box's reveal requirements; GetRevealItems groups won and revealable items by
    /// this value.
    /// </summary>
    public int tier { get; private set; }
    public MBoxItemType itemType { get; private set; }

    /// <summary>
    /// Pool of currency prizes that can stand in for this item when a tier has too few revealable
    /// items.
    /// </summary>
    public ReplacementCategory replacementCategory;
    /// <summary>
    /// Set only for currency items; other types leave it null.
    /// </summary>
    public RewardCurrency currencyReward;
    
    /// <summary>
    /// itemName is read differently per type: a currency string for RewardCurrency, a numeric
    /// furniture ID that int.Parse must accept, or a clothing name used as is.
    /// </summary>
    public MysteryBoxItem( string itemName, int itemCategory, int chanceToPick, bool isExclusive, int itemTier, ReplacementCategory replacementItems )
    {
        name = itemName;
        itemType = (MBoxItemType)itemCategory;
        chance = chanceToPick;
        exclusive = isExclusive;
        replacementCategory = replacementItems;
        tier = itemTier;

        if (itemType == MBoxItemType.CURRENCY)
        {
            // The raw item name is handed to RewardCurrency to interpret, and name keeps that raw
            // string.
            currencyReward = new RewardCurrency( itemName );
        }
        else if (itemType == MBoxItemType.FURNITURE)
        {
            //item is not a string, it is an ID number we must pass to the CribRoomManager
            name = StarCribRoomManager.Instance.GetFurnitureName( int.Parse(itemName) );
        }
    }

    /// <summary>
    /// Builds a currency prize from a replacement category entry; tier is fixed at 2 and the name
    /// becomes "type:amount", e.g. 50 of "coins" gives "coins:50".
    /// </summary>
    public MysteryBoxItem( RewardCurrency currency )
    {
        currencyReward = currency;
        itemType = MBoxItemType.CURRENCY;
        tier = 2;
        exclusive = false;
        chance = 1;
        name = currency.currencyType + ":" + currency.amount.ToString();
    }
    
    
    /// <summary>
    /// Only clothing is checked against the player's owned customizations; furniture and currency
    /// always report not owned, so they always pass the reveal ownership filter.
    /// </summary>
    public bool isOwned()
    {
        if (itemType == MBoxItemType.CLOTHING)
        {
            StarPlayerInfo.Customization custom = StarPlayerInfo.Instance.storeData.GetCustomizationForName( name );
            
            return StarPlayerInfo.Instance.DoesOwnCustomization( false, custom );
        }
        else if (itemType == MBoxItemType.FURNITURE)
        {
            return false;
        }
        else
        {
            return false;
        }
    }
    
    public void RewardItem()
    {
        if (itemType == MBoxItemType.CLOTHING)
        {
            StarPlayerInfo.GiftClothing( name );
        }
        else if (itemType == MBoxItemType.FURNITURE)
        {
            StarPlayerInfo.Instance.AddStoredFurniture( name, 1, "mystery_box" );
        }
        else
        {
            // The uint amount is cast to int for the player reward call.
            StarPlayerInfo.Instance.Reward( currencyReward.currencyType, (int)currencyReward.amount );
        }
    }
    
    /// <summary>
    /// Returns null only when itemType holds a value outside the three enum members;
    /// MysteryBoxOpenCard shows that case as a red placeholder.
    /// </summary>
    public ShopCardController.IconInfo GetIconInfo()
    {
        switch(itemType)
        {
        case MBoxItemType.CURRENCY:
            return GetCurrencyIconInfo( currencyReward );                
        case MBoxItemType.CLOTHING:
            return ShopCardController.GetClothesThumbnailName( name );
        case MBoxItemType.FURNITURE:
            return ShopCardController.IconInfo.FromFurniturePrefabName( name );
        }
        return null;
    }
    
    private ShopCardController.IconInfo GetCurrencyIconInfo( RewardCurrency reward )
    {
        // Picks the ".2x" or ".1x" bundle and the matching folder by device density; the currency
        // type doubles as the icon file name.
        bool is2x = gtHelpers.GetIs2xDevice();
        
        return new ShopCardController.IconInfo
        {
            BundleName = "mysteryboxcurrency" + (is2x ? ".2x" : ".1x"),
            BundleIconName = reward.currencyType,
            IconPath = "Assets/Resources/Images/MysteryBoxCurrency/"  + (is2x? "2x" : "1x") + "/" + reward.currencyType + ".png"
        };
    }
}

public class MysteryBoxContents
{
    public string name;
    public string filename;
    /// <summary>
    /// Kept only to hand back through GetDisplayItemNames; the draw and reveal logic never reads
    /// it.
    /// </summary>
    private pellaNo.Manager.SList displayItemNames;
    private System.Collections.Generic.List<MysteryBoxItem> items = new System.Collections.Generic.List<MysteryBoxItem>();
    private System.Collections.Generic.List<RewardCurrency> costs = new System.Collections.Generic.List<RewardCurrency>();
    /// <summary>
    /// Total of all item chances, the exclusive upper bound for the random draw.
    /// </summary>
    private int chanceSum = 0;
    
    /// <summary>
    /// Number of items to reveal per tier, indexed by tier number.
    /// </summary>
    private System.Collections.Generic.List<int> revealTierRequirements = new System.Collections.Generic.List<int>();
    
    public MysteryBoxContents()
    {
        //this constructor creates a default contents.
        //Only use it to create the MysteryBoxContents objects in the dictionary!!!
        name = "uninitialized";
    }
    
    public MysteryBoxContents(string box_name, bool isGenderSpecific)
    {
        name = box_name;

        if (isGenderSpecific)
        {
            // Gender-specific boxes read a separate table per gender, e.g. box "gold" becomes
            // "gold_m" or "gold_f" depending on the player.
            filename = box_name + (StarPlayerInfo.Instance.m_isBoy ? "_m" : "_f");
        }
        else
        {
            filename = box_name;
        }

        // Loading happens in the constructor, so the player's gender must be known when the box is
        // first requested.
        ImportBoxContents(filename);
    }
    
    
    public void ImportBoxContents(string csvName)
    {       
        // displayItemNames is the only list whose values we care about.  It is viewed as,
        // "display this thubmnail" or "publish this list of awards to chat" etc.
        displayItemNames    = gtVariableTable.ListManager.GetList(gtHelpers.Hash(csvName + ":display"));
        
        // Every column list is indexed in parallel by row; itemNames sets the row count, so the
        // other columns need at least as many entries.
        pellaNo.Manager.SList itemNames         = gtVariableTable.ListManager.GetList(gtHelpers.Hash (csvName + ":item"));
        pellaNo.Manager.SList itemChances       = gtVariableTable.ListManager.GetList(gtHelpers.Hash (csvName + ":chance"));
        pellaNo.Manager.SList itemCategories    = gtVariableTable.ListManager.GetList(gtHelpers.Hash (csvName + ":type"));
        pellaNo.Manager.SList itemTiers         = gtVariableTable.ListManager.GetList(gtHelpers.Hash (csvName + ":tier"));
        pellaNo.Manager.SList itemReplacements  = gtVariableTable.ListManager.GetList(gtHelpers.Hash (csvName + ":replacement"));
        pellaNo.Manager.SList revealTiers       = gtVariableTable.ListManager.GetList(gtHelpers.Hash (csvName + ":reveal"));
        pellaNo.Manager.SList displayCosts      = gtVariableTable.ListManager.GetList(gtHelpers.Hash (csvName + ":cost"));
        
        for (int i = 0; i < itemNames.numItems; i++)
        {
            int c = int.Parse(itemChances[i]);
            // A row is marked exclusive when its replacement column is not "none", and its
            // replacement category is found by hashing that column.
            items.Add(new MysteryBoxItem(
                itemNames[i],
                int.Parse(itemCategories[i]),
                c,
                itemReplacements[i] != "none",
                int.Parse(itemTiers[i]),
                MysteryBoxController.replacementCategories[gtHelpers.Hash(itemReplacements[i])] )
                    );
            // Weights accumulate as rows load, in step with items.
            chanceSum += c;
        }
        
        //display costs are read
        char[] splitter = new char[]{':'};
        for (int i = 0; i < displayCosts.numItems; i++)
        {
            // Each cost entry is "type:amount"; its index is the open count it prices, so the
            // first entry prices the first opening.
            string[] costParts = (displayCosts[i].Split(splitter, System.StringSplitOptions.RemoveEmptyEntries));
            costs.Add( new RewardCurrency( costParts[0], uint.Parse( costParts[1] ) ) );
        }

        for (int i = 0; i < revealTiers.numItems; i++)
        {
            // Entry i is how many items of tier i the reveal must show.
            revealTierRequirements.Add( int.Parse(revealTiers[i]));
        }
    }
    
    /// <summary>
    /// Weighted draw: randt falls in [0, chanceSum) and the first item whose running total exceeds
    /// it wins. With chances 10, 30, 60 the sum is 100; randt 25 passes 10, stops at 40 and returns
    /// the second item. Returns null if no item is reached, as with an empty list.
    /// </summary>
    public MysteryBoxItem PickRandomItem()
    {
        int chanceSumSoFar = 0;
        int randt = UnityEngine.Random.Range(0, chanceSum);
        for (int i = 0; i < items.Count; i++)
        {
            chanceSumSoFar += items[i].chance;
            if (randt < chanceSumSoFar)
            {
                return items[i];
            }
        }
        return null;
    }
    
    public pellaNo.Manager.SList GetDisplayItemNames()
    {
        return displayItemNames;
    }
    
    /// <summary>
    /// Returns null once openCount reaches the number of costs, meaning no further openings; with
    /// three costs, counts 0 to 2 are priced and 3 returns null.
    /// </summary>
    public RewardCurrency GetCost( int openCount )
    {
        if(costs == null || openCount >= costs.Count)
        {
            return null;
        }
        return costs[openCount];
    }
    
    public int GetMaxNumOpens()
    {
        return costs.Count;
    }
    
    /// <summary>
    /// The won card gets "border" and the others get "border_grey", both taken from the box's own
    /// bundle and folder.
    /// </summary>
    public ShopCardController.IconInfo GetBorderIconInfo( bool didWinItem )
    {
        ShopCardController.IconInfo icon = new ShopCardController.IconInfo();
        
        if(didWinItem)
        {
            icon.BundleIconName = "border";
        }
        else
        {
            icon.BundleIconName = "border_grey";
        }
        
        icon.BundleName = name;
        icon.IconPath = "Assets/Resources/Mystery Box/" + name + (gtHelpers.GetIs2xDevice() ? "/2x/" : "/1x/") + icon.BundleIconName + ".png";
        
        return icon;
    }
    
    /// <summary>
    /// Tiers are filled in ascending order, so tier 0 reveals come first; only tiers with a
    /// requirement entry are visited.
    /// </summary>
    public System.Collections.Generic.List<MysteryBoxItem> GetRevealItems( System.Collections.Generic.List<MysteryBoxOpenCard> wonItems )
    {
        System.Collections.Generic.List<MysteryBoxItem> revealItems = new System.Collections.Generic.List<MysteryBoxItem>();
        
        for (int revealTier = 0; revealTier < revealTierRequirements.Count; revealTier++)
        {
            AddRevealItemsOfTier(revealTier, wonItems, ref revealItems);
        }
        
        return revealItems;
    }
    
    /// <summary>
    /// Counts won cards of this tier against the requirement and adds only the shortfall. For
    /// example, with a requirement of 3 and one won item two are needed; if only one valid unwon
    /// item exists, one replacement currency prize is added and then that item.
    /// </summary>
    private void AddRevealItemsOfTier(int tier, System.Collections.Generic.List<MysteryBoxOpenCard> wonItemCards, ref System.Collections.Generic.List<MysteryBoxItem> revealItems)
    {
        int numRevealItemsRequired = revealTierRequirements[tier];
        System.Collections.Generic.List<MysteryBoxItem> actualTierWonItems = extractItemsOfTier( tier, wonItemCards );
        int numRevealItemsNeeded = numRevealItemsRequired - actualTierWonItems.Count;
        
        if( numRevealItemsNeeded <= 0 )
        {
            //we have enough!
            return;
        }
        
        //otherwise we need to get more items
        System.Collections.Generic.List<MysteryBoxItem> validReplacements = getValidItemsOfTier(tier, actualTierWonItems);
        // When valid items cannot cover the shortfall, all of them are shown, and replacements
        // added ahead of them fill the gap.
        if(numRevealItemsNeeded > validReplacements.Count)
        {
            //not enough, use replacements on the backup list, then add the replacements
            int numReplacementsNeeded = numRevealItemsNeeded - validReplacements.Count;
            for (int i = 0; i < numReplacementsNeeded; i ++)
            {
                // The replacement comes from the category of a random item across the whole box,
                // not just this tier.
                revealItems.Add( getRandomReplacementItem(items) );
            }
            
            for (int i = 0; i < validReplacements.Count; i ++)
            {
                revealItems.Add( validReplacements[i] );
            }
        }
        else
        {
            // we have enough, pick and show them, without replacements
            for (int i = 0; i < numRevealItemsNeeded; i++)
            {
                // Removing each pick keeps the same item from being revealed twice.
                int randomIndex = UnityEngine.Random.Range(0, validReplacements.Count);
                revealItems.Add( validReplacements[ randomIndex ] );
                validReplacements.RemoveAt( randomIndex );
            }
        }
    }
    
    private System.Collections.Generic.List<MysteryBoxItem> getValidItemsOfTier(int tier, System.Collections.Generic.List<MysteryBoxItem> wonItems)
    {        
        System.Collections.Generic.List<MysteryBoxItem> replacements = new System.Collections.Generic.List<MysteryBoxItem>();
        // Candidates must match the tier, be unowned, and not share a name with a won item of that
        // tier.
        foreach(MysteryBoxItem candidateReplacement in items)
        {                       
            if( candidateReplacement.tier == tier && isItemValidForReveal( candidateReplacement, wonItems ) )
            {
                replacements.Add(candidateReplacement);
            }
        }
        return replacements;
    }
    
    private MysteryBoxItem getRandomReplacementItem(System.Collections.Generic.List<MysteryBoxItem> pickItems)
    {       
        // Chooses any box item uniformly, ignoring its chance, then asks that item's category for
        // a currency prize.
        MysteryBoxItem randomPick = pickItems[ UnityEngine.Random.Range(0, pickItems.Count)]; //pick from the valid display items
        return randomPick.replacementCategory.GetRandomReplacementItem(); //find something to replace it with
    }
    
    private bool isItemValidForReveal(MysteryBoxItem checkItem, System.Collections.Generic.List<MysteryBoxItem> wonItems)
    {
        //check if owned
        if(checkItem.isOwned())
        {
            return false;
        }
        
        //check that the item is not in the list of already chosen items
        foreach(MysteryBoxItem wonItem in wonItems)
        {
            // Duplicates are detected by name, so two rows sharing a name count as the same item.
            if(checkItem.name == wonItem.name)
            {
                return false;
            }
        }
        
        //the check has not failed, so the item is valid
        return true;
    }
    
    private System.Collections.Generic.List<MysteryBoxItem> extractItemsOfTier(int tier, System.Collections.Generic.List<MysteryBoxOpenCard> wonItems)
    {
        System.Collections.Generic.List<MysteryBoxItem> actualTierWonItems = new System.Collections.Generic.List<MysteryBoxItem>();
        foreach(MysteryBoxOpenCard wonItem in wonItems)
        {
            // Uses the items the cards already drew, so every card passed in needs selectedItem
            // set.
            if( wonItem.selectedItem.tier == tier)
            {
                actualTierWonItems.Add( wonItem.selectedItem );
            }
        }
        
        return actualTierWonItems;
    }
    
    /// <summary>
    /// Applies the same tier filter to a plain item list.
    /// </summary>
    private System.Collections.Generic.List<MysteryBoxItem> extractItemsOfTier(int tier, System.Collections.Generic.List<MysteryBoxItem> items)
    {
        System.Collections.Generic.List<MysteryBoxItem> actualTierWonItems = new System.Collections.Generic.List<MysteryBoxItem>();
        foreach(MysteryBoxItem wonItem in items)
        {
            if( wonItem.tier == tier)
            {
                actualTierWonItems.Add( wonItem );
            }
        }
        
        return actualTierWonItems;
    }
}
