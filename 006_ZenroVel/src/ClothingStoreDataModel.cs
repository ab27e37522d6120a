/*
 * Builds a catalogue of clothing cards, either by parsing a male or female CSV resource or by
 * converting a character's front-info customizations, and keeps it in one private list. The CSV
 * path feeds every cell through Comparer, which lowercases and trims most values and parses
 * numbers and flags. Query methods filter that list by availability, free or starting ownership,
 * slot, level and brand variables, and most of them hand back copies made by
 * ClothingCardData.Copy. ToCustomization and ConvertCustomizationToCard convert between cards and
 * worn customizations, and the style and unseen-item checks build on them. IsDoingFriendGifting,
 * set from outside, switches the unseen-item alerts off.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using pellaNo.Collections;
using gtCSV = pellaNo.Utilities.gtCSV;
using gtVariableTable = pellaNo.gtVariableTable;

public class ClothingStoreDataModel
{
    /// <summary>
    /// Resource paths passed to gtCSV.ResourceLoadDataFromCSV; the default constructor picks one of
    /// the two by its flag.
    /// </summary>
    public const string girlStore = "CSV/female_customization";

    public const string maleStore = "CSV/male_customization";

    /// <summary>
    /// Assigned once in a constructor and filtered by every query; the CSV constructor stores a
    /// fresh list made by ToList.
    /// </summary>
    private readonly List<ClothingCardData> data;

    /// <summary>
    /// Read only by DoesCategoryHaveUnseenItems and HaveUnseenItems, which both return false while
    /// it is true.
    /// </summary>
    public bool IsDoingFriendGifting = false;

    public ClothingStoreDataModel(bool loadGirlStore = true){
        // Comparer is the per-cell callback, so stored text fields are already lowercase and
        // trimmed except equipAnim.
        List<ClothingCardData> clothingCardDataList = gtCSV.ResourceLoadDataFromCSV<ClothingCardData>(loadGirlStore ? girlStore : maleStore, Comparer);

        data = clothingCardDataList.ToList();
    }

    public ClothingStoreDataModel(StarSpineCharacterInfo charInfo){
        data = new List<ClothingCardData>();

        // Any null link in the chain leaves the list empty rather than throwing.
        if (charInfo == null || charInfo.frontInfo == null || charInfo.frontInfo.Customizations == null) return;

        foreach (var cust in charInfo.frontInfo.Customizations){
            // The check is case-sensitive, so a name must contain "none" in lowercase to be
            // skipped.
            if (cust.Name.Contains("none")) continue;

            // Only identity, slot, category and colour type are filled; available, level and
            // prices keep their defaults, so queries that require available skip these cards.
            var newCardData = new ClothingCardData();

            newCardData.asset_name = cust.Name;
            newCardData.customizationName = cust.Name;
            newCardData.asset_slot_name = cust.SlotName;
            newCardData.asset_index = charInfo.frontInfo.GetIndexForCustomization(cust.Name);

            // Category comes from SlotToCategory and keeps the enum name's casing, unlike CSV
            // categories, which Comparer lowercases.
            newCardData.asset_category = SlotToCategory(cust.SlotName);
            newCardData.color_type = SlotToColorType(cust.SlotName);

            newCardData.equipAnim = string.Empty;

            data.Add(newCardData);
        }
    }

    public bool IsDataSet{
        get{ return data != null; }
    }

    public ClothingCardData ConvertCustomizationToCard(StarPlayerInfo.Customization cust){
        var newCardData = new ClothingCardData();
        {
            // The asset name joins name and colour index, so "cap" with colorIndex 2 becomes
            // "cap-2". Colour type comes from the slot, not from the customization's own colour
            // name.
            newCardData.asset_name = cust.customizationName + "-" + cust.colorIndex;
            newCardData.customizationName = cust.customizationName;
            newCardData.asset_slot_name = cust.slotName;
            newCardData.asset_index = cust.customizationIndex;

            newCardData.asset_category = SlotToCategory(cust.slotName);
            newCardData.color_type = SlotToColorType(cust.slotName);
            newCardData.color_index = cust.colorIndex;
        }
        return newCardData;
    }

    public IEnumerable<ClothingCardData> GetStarting(){
        return data.Where(c => c.starting_player_owned && c.available).Select(c => c.Copy());
    }

    public IEnumerable<ClothingCardData> GetFreeItems(){
        return data.Where(c => c.IsFree && c.available).Select(c => c.Copy());
    }

    /// <summary>
    /// With checkBrandsVar off, brands stays an empty list, so only available or owned items pass
    /// the filter. brands.Contains uses the overridden Equals, matching on name, slot and colour.
    /// Results sort by level ascending, then featured first within a level. For example, two
    /// level-3 cards list the featured one before the other.
    /// </summary>
    public IEnumerable<ClothingCardData> GetStoreItems(bool getUnavailable = false, bool checkBrandsVar = false){
        IEnumerable<ClothingCardData> result = data;

        IEnumerable<ClothingCardData> brands = new List<ClothingCardData>();
        if (checkBrandsVar)
            brands = result.Where(d => CheckBrand(d));

        if (!getUnavailable)
            return result.Where(c => c.available || brands.Contains(c) || StarPlayerInfo.Instance.DoesOwnCustomization(false, c.ToCustomization()))
                .OrderBy(d => d.level_requirement).ThenByDescending(d => d.featured).Select(c => c.Copy());
        else
            return result.OrderBy(d => d.level_requirement).ThenByDescending(d => d.featured).Select(c => c.Copy());
    }

    public IEnumerable<ClothingCardData> GetStoreItems_GiftFriend(string zenmetorID, gtHashTable<List<StarPlayerInfo.Customization>> ownedClothes){
        var result = new List<ClothingCardData>();
        // Unlike GetStoreItems, this returns the stored instances rather than copies, in list
        // order with no sorting.
        foreach (var card in data){

            var cust = card.ToCustomization();

            if (card.available ||  //if this item is available, just add
                    (ownedClothes.ContainsKey(cust.SlotNameHash) &&  //if the player has this slot value
                        ownedClothes[cust.SlotNameHash].Any(cst => cst.Equals(cust))))  //if the cust equals any of the owned customizations
            {
                result.Add(card);
            }

        }
        return result;
    }

    bool CheckBrand(ClothingCardData d){
        // The brand is already lowercase from Comparer, so the lowercase name is what gets hashed
        // and looked up. Only a value above zero unlocks the brand.
        return (!string.IsNullOrEmpty(d.brand) && gtVariableTable.GetValue(gtHelpers.Hash(d.brand)) > 0);
    }

    public IEnumerable<ClothingCardData> GetStartingItemsForSlot(){
        return data.Where(c => (c.starting_player_owned || c.IsFree) && c.available).Select(c => c.Copy());
    }

    public IEnumerable<ClothingCardData> GetStartingItemsForSlot(string slot){
        // The slot must match exactly; CSV slot names are lowercase.
        return data.Where(c => (c.starting_player_owned || c.IsFree) && c.asset_slot_name == slot && c.available).Select(c => c.Copy());
    }

    public ClothingCardData GetRandomFreeItem(string slot){
        // The query is deferred, so Count and ElementAt each re-run the filter, and the returned
        // element is a fresh copy.
        var freeItems = data.Where(c => c.IsFree && c.asset_slot_name == slot && c.available).Select(c => c.Copy());
        if (freeItems != null && freeItems.Count() > 0){
            // Random.Range with ints excludes the upper bound, so three matches give index 0, 1 or
            // 2. With no match the method returns null.
            return freeItems.ElementAt(UnityEngine.Random.Range(0, freeItems.Count()));
        }
        else{
            return null;
        }
    }

    public bool DoesCategoryHaveUnseenItems(ClothingMajorCategory majCategory, int playerLevel){
        if (IsDoingFriendGifting)   //if in gift friend mode, no alerts allowed
            return false;

        // Categories are compared against the lowercased enum name, which is the form Comparer
        // stores. Only levels from 2 up to playerLevel count, so with level 5 the items at levels
        // 2 to 5 are checked, and availability is not tested.
        return data.Where(c => c.asset_category == majCategory.ToString().ToLower() && c.level_requirement <= playerLevel && c.level_requirement > 1)
            .Any(c => !StarPlayerInfo.Instance.Store.HasSeenClothingItem(gtHelpers.Hash(c.asset_name)));
    }

    public bool HaveUnseenItems(int playerLevel){
        if (IsDoingFriendGifting)   //if in gift friend mode, no alerts allowed
            return false;

        // This starts from the same set the store shows, including brand-unlocked items, so alerts
        // match what the player can see.
        var listData = GetStoreItems(getUnavailable : false, checkBrandsVar : true).ToList();

        // Unlike DoesCategoryHaveUnseenItems, level 1 items count here: with playerLevel 3 the
        // levels checked are 1, 2 and 3, and level 0 is excluded.
        listData = listData.Where(c => c.level_requirement <= playerLevel && c.level_requirement > 0).ToList();

        for (int i = 0; i < listData.Count; i++){
            if (!StarPlayerInfo.Instance.Store.HasSeenClothingItem(gtHelpers.Hash(listData[i].asset_name)))
                return true;
        }

        return false;
    }

    public int GetStyleForCustomizations(IEnumerable<StarPlayerInfo.Customization> customizations){
        // The projection is deferred, so every FirstOrDefault below rebuilds a Customization for
        // each card.
        var tempData = data.Select(s => new { cust = s.ToCustomization(), data = s });

        int score = 0;

        foreach (var customization in customizations){
            var cust = customization;

            // Matching relies on Customization's == operator. The first matching card's style is
            // added, a miss adds 0, and a duplicate in the input counts twice.
            var customizationData = tempData.FirstOrDefault(a => a.cust == cust);

            score += customizationData != null ? customizationData.data.style : 0;
        }

        return score;
    }

    public int GetStyleForFreeItems(int playerLvl){
        // For example, available free items with style 2 at level 1 and style 3 at level 4 give 2
        // when playerLvl is 3.
        return data.Where(d => (d.IsFree || d.starting_player_owned) && d.level_requirement <= playerLvl && d.available).Sum(d => d.style);
    }

    public ClothingCardData GetCardByName(string name){
        // Find returns the stored card itself, or null. Its comparison is case-sensitive, and CSV
        // asset names are lowercase.
        return data.Find(c => c.asset_name == name);
    }

    /// <summary>
    /// Convert slot name to the category used in the CSV
    /// </summary>
    /// <returns>The category.</returns>
    /// <param name="slotName">Slot name.</param>
    public string SlotToCategory(string slotName){
        // Each case returns the enum member's name as written, for example "Face", not lowercased.
        // A null slot also reaches the default.
        switch (slotName){
            case "head":
                return ClothingMajorCategory.Face.ToString();
            case "eye":
                return ClothingMajorCategory.Face.ToString();
            case "mouth":
                return ClothingMajorCategory.Face.ToString();
            case "hair":
                return ClothingMajorCategory.Hairs.ToString();
            case "boot":
                return ClothingMajorCategory.Shoes.ToString();
            case "shoe":
                return ClothingMajorCategory.Shoes.ToString();
            case "dress":
                return ClothingMajorCategory.Shirts.ToString();
            case "bracelet":
                return ClothingMajorCategory.Accessories.ToString();
            case "earring":
                return ClothingMajorCategory.Accessories.ToString();
            case "necklace":
                return ClothingMajorCategory.Accessories.ToString();
            case "pantie":
                return ClothingMajorCategory.Pants.ToString();
            case "shirt":
                return ClothingMajorCategory.Shirts.ToString();
            case "bag":
                return ClothingMajorCategory.Accessories.ToString();
            case "bra":
                return ClothingMajorCategory.Shirts.ToString();
            case "glasses":
                return ClothingMajorCategory.Accessories.ToString();
            case "hat":
                return ClothingMajorCategory.Accessories.ToString();
            case "tall-hat":
                return ClothingMajorCategory.Accessories.ToString();
            case "jacket":
                return ClothingMajorCategory.Shirts.ToString();
            case "pant":
                return ClothingMajorCategory.Pants.ToString();
            case "high-pant":
                return ClothingMajorCategory.Pants.ToString();
            case "scarf":
                return ClothingMajorCategory.Accessories.ToString();
            case "headphone":
                return ClothingMajorCategory.Instrument.ToString();
            default:    //just in case
                return ClothingMajorCategory.Accessories.ToString();
        }
    }

    /// <summary>
    /// Convert slot name to the color type used in the CSV
    /// </summary>
    /// <returns>The color type.</returns>
    /// <param name="slotName">Slot name.</param>
    public string SlotToColorType(string slotName){
        // Only the head, eye, mouth and hair slots have their own colour types; for example "hair"
        // gives "hair2", and every other slot gives "clothes".
        switch (slotName){
            case "head":
                return "skin";
            case "eye":
                return "eye";
            case "mouth":
                return "mouth";
            case "hair":
                return "hair2";
            default:
                return "clothes";
        }
    }

    public string GetThumbnailForCustomization(string customizationName){
        var foundData = data.FirstOrDefault(c => c.asset_name == customizationName);

        // A miss gives an empty string, not null.
        if (foundData != null)
            return foundData.asset_thumbnail;

        return string.Empty;
    }

    // HELPER METHODS

    public StarPlayerInfo.Customization GetCustomizationForName(string customizationName){
        // A miss gives null; a hit gives a newly built Customization from ToCustomization.
        var foundData = data.FirstOrDefault(c => c.asset_name == customizationName);

        if (foundData != null)
            return foundData.ToCustomization();

        return null;
    }

    // PARSE DATA

    [Serializable]
    public class ClothingCardData : ShopController.CardData {
        /// <summary>
        /// Parsed in place by int.TryParse, so an unparsable cell leaves 0.
        /// </summary>
        public int asset_index;

        public string customizationName;

        public string asset_slot_name;

        /// <summary>
        /// ToCustomization copies this value into the customization's colorName.
        /// </summary>
        public string color_type;

        public int color_index;

        public string asset_thumbnail;

        /// <summary>
        /// Set only when the CSV cell parses to exactly 1; "yes", "2" or an empty cell give false.
        /// </summary>
        public bool available;

        public bool removable;

        public bool starting_player_owned;

        /// <summary>
        /// The one text field Comparer keeps in its original case.
        /// </summary>
        public string equipAnim;

        /// <summary>
        /// Values are the zero-based column positions Comparer switches on. Columns with no case
        /// there, such as order, repostion, owned_variable and equipped_variable, are read but
        /// ignored.
        /// </summary>
        public enum CSVColumns {
            asset_name = 0,
            asset_slot_name,
            customization_name, //2
            asset_index, //3
            asset_category, //4
            asset_subcategory, //5
            color_type, //6
            color_index, //7
            available, //8
            starting_player_owned, //9
            featured, //10
            price_1, //11
            currency_type_1, //12
            price_2, //13
            currency_type_2, //14
            level_req, //15
            style_points, //16
            asset_thumbnail, //17
            order, //18
            brand, //19
            repostion, //20
            owned_variable, //21
            equipped_variable, //22
            equip_animation, //23
            NumRows
        }

        public override bool Equals(object obj){
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An exact runtime type match is required, so a derived card never equals a base one.
            // The cast below then picks the typed overload.
            if (obj.GetType() != GetType())
                return false;

            return Equals((ClothingCardData)obj);
        }

        public bool Equals(ClothingCardData card){
            // Only these four fields decide equality, so two rows that differ only in asset_name,
            // price or level count as equal. Calling this overload directly with null throws,
            // since it dereferences card without a check.
            return card.customizationName == customizationName &&
                   card.asset_slot_name == asset_slot_name &&
                   card.color_index == color_index &&
                   card.color_type == color_type;
        }

        public ClothingCardData Copy(){
            // Both this class's fields and the inherited ones are set by hand, so a new field must
            // be added here or copies will lose it.
            var card = new ClothingCardData();
            {
                card.asset_index = asset_index;
                card.customizationName = customizationName;
                card.asset_slot_name = asset_slot_name;
                card.color_type = color_type;
                card.color_index = color_index;
                card.asset_thumbnail = asset_thumbnail;
                card.available = available;
                card.removable = removable;
                card.starting_player_owned = starting_player_owned;
                card.equipAnim = equipAnim;

                card.asset_name = asset_name;
                card.price_1 = price_1;
                card.currency_type_1 = currency_type_1;
                card.price_2 = price_2;
                card.currency_type_2 = currency_type_2;
                card.asset_category = asset_category;
                card.asset_subcategory = asset_subcategory;
                card.level_requirement = level_requirement;
                card.featured = featured;
                card.style = style;
                card.brand = brand;
            }
            return card;
        }

        /// <summary>
        /// The worn form of this card, as SetupCustomization builds it: the colour type is the
        /// colour name. ConvertCustomizationToCard goes the other way.
        /// </summary>
        public StarPlayerInfo.Customization ToCustomization(){
            // Asset name, prices, category and level are not carried into the customization, so
            // converting back with ConvertCustomizationToCard does not restore them.
            return new StarPlayerInfo.Customization(customizationName, asset_slot_name) { customizationIndex = asset_index, colorName = color_type, colorIndex = color_index };
        }
    }

    /// <summary>
    /// Called once per CSV cell with that cell's column index. Text is lowercased and trimmed, so "
    /// Red Hat " is stored as "red hat".
    /// </summary>
    void Comparer(int columnIndex, string rawColumnString, ClothingCardData cardData){
        var trimmedColumnString = rawColumnString.ToLower().Trim();

        var trimmedUnLoweredColumnString = rawColumnString.Trim();

        switch (columnIndex){
            case (int)ClothingCardData.CSVColumns.asset_name:
                cardData.asset_name = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.customization_name:
                cardData.customizationName = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.asset_index:
                // TryParse writes its out value even on failure, so a bad cell stores 0 rather
                // than keeping any earlier value.
                if (!int.TryParse(trimmedColumnString, out cardData.asset_index))
                { }
                break;
            case (int)ClothingCardData.CSVColumns.asset_slot_name:
                cardData.asset_slot_name = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.asset_category:
                cardData.asset_category = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.asset_subcategory:
                cardData.asset_subcategory = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.color_type:
                cardData.color_type = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.color_index:
                if (!int.TryParse(trimmedColumnString, out cardData.color_index))
                { }
                break;
            case (int)ClothingCardData.CSVColumns.available:
                int availChecker;
                if (!int.TryParse(trimmedColumnString, out availChecker))
                {}
                // availChecker is 0 when parsing fails, so the flag is true only for the text "1".
                cardData.available = availChecker == 1;
                break;
            case (int)ClothingCardData.CSVColumns.starting_player_owned:
                int startRes;
                if (!int.TryParse(trimmedColumnString, out startRes))
                { }
                cardData.starting_player_owned = startRes == 1;
                break;
            case (int)ClothingCardData.CSVColumns.featured:
                int featRes;
                if (!int.TryParse(trimmedColumnString, out featRes))
                { }
                cardData.featured = featRes == 1;
                break;
            case (int)ClothingCardData.CSVColumns.price_1:
                if (!int.TryParse(trimmedColumnString, out cardData.price_1))
                { }
                break;
            case (int)ClothingCardData.CSVColumns.currency_type_1:
                cardData.currency_type_1 = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.price_2:
                if (!int.TryParse(trimmedColumnString, out cardData.price_2))
                { }
                break;
            case (int)ClothingCardData.CSVColumns.currency_type_2:
                cardData.currency_type_2 = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.level_req:
                if (!int.TryParse(trimmedColumnString, out cardData.level_requirement))
                {}
                break;
            case (int)ClothingCardData.CSVColumns.style_points:
                int styleRes = 0;
                // The initial 0 is overwritten by TryParse either way; a failed parse still yields
                // 0.
                if (!int.TryParse(trimmedColumnString, out styleRes))
                { }
                cardData.style = styleRes;
                break;
            case (int)ClothingCardData.CSVColumns.asset_thumbnail:
                cardData.asset_thumbnail = trimmedColumnString;
                break;
            case (int)ClothingCardData.CSVColumns.brand:
                cardData.brand = trimmedColumnString;
                break;
           case (int)ClothingCardData.CSVColumns.equip_animation:
                // Only surrounding whitespace is removed, so " Wave_Left " is stored as
                // "Wave_Left".
                cardData.equipAnim = trimmedUnLoweredColumnString;
                break;
            // Columns without a case above, including NumRows-range extras, are dropped here.
            default:
                break;
        }
    }
}
