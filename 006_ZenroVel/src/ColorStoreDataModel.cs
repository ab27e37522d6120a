/*
 * Loads colour-shop swatches from the CSV resource, splits hair rows into root and highlight
 * families, sets each swatch's actual colour, and serves per-family lists and style totals. The
 * constructor runs in a fixed order. The CSV loader calls Comparer for each column to fill a row,
 * ProcessHairColors retypes or duplicates hair rows, and SetColors resolves colours and groups
 * rows into the family dictionary that every query reads. Queries return copies, so per-player
 * changes such as zeroing the price of owned swatches never reach the stored rows.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using pellaNo.Utilities;
using static pellaNo.Utilities.ExtensionMethods;
using PlayerSave;

public class ColorStoreDataModel {
    /// <summary>
    /// Shop card for one colour swatch; isRoot and isHighlight come from the hair_type column and
    /// decide which hair family the row ends up in.
    /// </summary>
    public class ShopColorSwatchData : ShopController.CardData
    {
        // Structure extension for shop controllers
	    public Color color;
        public string colorType;
        
        public bool isRoot;
        public bool isHighlight;
        public int index;

        /// <summary>
        /// Member values 0 to 5 are the column indices Comparer switches on, so reordering them
        /// changes which CSV column fills which field.
        /// </summary>
        public enum CSVColumns{
            color_family,
            color_index,
            hair_type,
            price,
            currency_type,
            style
        }

        public ShopColorSwatchData(){}

        /// <summary>
        /// Field-by-field copy used by the queries so callers can change price_1 without touching
        /// the stored swatch.
        /// </summary>
        public ShopColorSwatchData Copy(){
            return new ShopColorSwatchData{
                color = this.color,
                colorType = this.colorType,
                index = this.index,
                asset_name = this.asset_name,
                price_1 = this.price_1,
                currency_type_1 = this.currency_type_1,
                price_2 = this.price_2,
                currency_type_2 = this.currency_type_2,
                asset_category = this.asset_category,
                asset_subcategory = this.asset_subcategory,
                level_requirement = this.level_requirement,
                featured = this.featured,
                style = this.style,
                isRoot = this.isRoot,
                isHighlight = this.isHighlight
            };
        }

        /// <summary>
        /// The owned form of this swatch: slot "&lt;colour type&gt;_colors", as Customization.Compare
        /// matches it.
        /// </summary>
        public StarPlayerInfo.Customization ToCustomization(){
            return new StarPlayerInfo.Customization(0, colorType + "_colors") { colorName = colorType, colorIndex = index };
        }
    }

    public const string freeColors = "CSV/color_store";
    
    /// <summary>
    /// Maps a family name, the swatch colorType such as "hair" or "hair2", to its swatches; it is
    /// built once in the constructor.
    /// </summary>
    private readonly Dictionary<string, List<ShopColorSwatchData>> data;
    
    private readonly DefinedColors colors;
    
    public bool IsDataSet => data != null;

    public ColorStoreDataModel(DefinedColors colors, bool showAll=false){
        //Load color data
        var colorDatas = pellaNo.Utilities.gtCSV.ResourceLoadDataFromCSV<ShopColorSwatchData>(freeColors, Comparer);
        this.colors = colors;
        // Must run before SetColors so the rows it retypes or inserts are grouped under "hair2".
        ProcessHairColors(colorDatas);

        //Set colors
        data = SetColors(colorDatas);
    }

    /// <summary>
    /// Highlight-only hair rows become "hair2". Rows marked both root and highlight stay "hair" and
    /// get a "hair2" copy inserted right after them. The loop then reaches that copy at i+1, sees
    /// "hair2" and skips it, so a row is duplicated at most once. Example: [hair r+h, hair h]
    /// becomes [hair, hair2 copy, hair2].
    /// </summary>
    private void ProcessHairColors(List<ShopColorSwatchData> colorDatas)
    {
        for(int i = 0; i < colorDatas.Count; i++)
        {
            if(colorDatas[i].colorType != "hair")
                continue;
            if(colorDatas[i].isRoot && colorDatas[i].isHighlight)
            {
                var copiedData = colorDatas[i].Copy();
                copiedData.colorType = "hair2";
                colorDatas.Insert(i+1, copiedData);
            }
            else if(colorDatas[i].isHighlight)
            {
                colorDatas[i].colorType = "hair2";
            }
        }
    }

    public List<ShopColorSwatchData> GetFreeColorsForFamilyName(string familyName){
        // An unknown family gives an empty list. An owned swatch, matched through its
        // customization form, gets price_1 0 on the copy only.
        var swatchList = data.ContainsKey(familyName) ? data[familyName].Where(c => c.IsFree).Select(c => c.Copy()).ToList() : new List<ShopColorSwatchData>();
        for(var i=0;i<swatchList.Count;i++){
            var customization =swatchList[i].ToCustomization();
            if(swatchList[i] != null && StarPlayerInfo.Instance.DoesOwnCustomization(true, customization)){
                swatchList[i].price_1 = 0;
            }
        }
        return swatchList;
    }

    public List<ShopColorSwatchData> GetColorsForFamilyName(string familyName){
        
        // Works like the free variant but keeps priced swatches too.
        var swatchList = data.ContainsKey(familyName) ? data[familyName].Select(c => c.Copy()).ToList() : new List<ShopColorSwatchData>();
        for(var i=0;i<swatchList.Count;i++){
            var customization =swatchList[i].ToCustomization();
            if(swatchList[i] != null && StarPlayerInfo.Instance.DoesOwnCustomization(true, customization)){
                swatchList[i].price_1 = 0;
            }
        }
        return swatchList;
    }

    public List<ShopColorSwatchData> GetRandomFreeColorForAllCharacterFamilies(){

        var randomFreeColors = new List<ShopColorSwatchData>();

        foreach(var colorFamilyName in data.Keys){
            // Takes one price_1 == 0 swatch per family after Shuffle; a family with none adds
            // null, which is filtered out before copying.
            var freeColorsForThisFamily = data[colorFamilyName].Where(c => c.price_1 == 0).ToList();
            freeColorsForThisFamily.Shuffle();
            randomFreeColors.Add(freeColorsForThisFamily.FirstOrDefault());
        }

        return randomFreeColors.Where(c => c != null).Select(c => c.Copy()).ToList();
    }

    /// <summary>
    /// Grouping by colorType makes hair and hair2 separate families.
    /// </summary>
    private Dictionary<string, List<ShopColorSwatchData>> SetColors(List<ShopColorSwatchData> colorDatas){
        //Set actual colors
        foreach(var colorData in colorDatas){
            // Families unknown to DefinedColors keep their default colour.
            if(colors.CompiledCharacterColorFamilyNameExists(colorData.colorType)){
                colorData.color = colors.GetCompiledFamilyColorByIndex(colorData.colorType, colorData.index);
            }
        }
        // Create swatch mapping
        return colorDatas.GroupBy(c => c.colorType).ToDictionary(c => c.Key, c => c.ToList());
    }

    /// <summary>
    /// Called for each CSV cell with its column index. Values are trimmed and lower-cased, and
    /// every call sets asset_category to "color".
    /// </summary>
    private void Comparer(int columnIndex, string rawColumnString, ShopColorSwatchData cardData)
    {   
        string tempString = rawColumnString.ToLower().Trim();
        string noLowerTempString = rawColumnString.Trim();
        switch (columnIndex)
        {
            case (int)ShopColorSwatchData.CSVColumns.color_family:
                cardData.colorType = tempString;
                break;
            case (int)ShopColorSwatchData.CSVColumns.color_index: // index
                int newIndex;
                // An empty or unparsable index leaves newIndex 0, because TryParse writes 0 when
                // it fails.
                if (!int.TryParse(tempString, out newIndex) && tempString != string.Empty)
                {
                    newIndex = 0;
                }
                cardData.index = newIndex;
                break;
            case (int)ShopColorSwatchData.CSVColumns.hair_type: // Hair Type
                // Comma-separated flags: "r" sets isRoot, "h" sets isHighlight, and other flags
                // are ignored; an empty cell sets both.
                var tempStrings = tempString.Split(new[]{','}, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempStrings.Length; i++)
                {
                    switch (tempStrings[i])
                    {
                        case "r":
                            cardData.isRoot = true;
                            break;
                        case "h":
                            cardData.isHighlight = true;
                            break;
                    }
                }
                if (!tempStrings.Any())
                {
                    cardData.isRoot = true;
                    cardData.isHighlight = true;
                }
                // Relies on colorType and index already being set for this row. Example: hair,
                // index 3 and "r,h" give "hair-3rh".
                cardData.asset_name = cardData.colorType + "-" + cardData.index + string.Concat(tempStrings);
                break;
            case (int)ShopColorSwatchData.CSVColumns.price: //Cost
                int newCost= 0;
                if (!int.TryParse(tempString, out newCost) && tempString != string.Empty)
                {
                }
                // An empty or unparsable price gives 0, so the swatch passes price_1 == 0 checks.
                cardData.price_1 = newCost;
                break;
            case (int)ShopColorSwatchData.CSVColumns.currency_type: //Currency
                cardData.currency_type_1 = tempString;
                break;
            case (int)ShopColorSwatchData.CSVColumns.style: //Style
                int style = 0;
                if(int.TryParse(tempString, out style))
                {
                }
                cardData.style = style;
                break;
        }
        cardData.asset_category = "color";
    }
    
    public int GetStyleForCustomizations(IEnumerable<StarPlayerInfo.Customization> customizations){

        var style = 0;


        for (int i = 0; i < customizations.Count(); i++)
        {
            var cust = customizations.ElementAt(i);

            // The slot name without "_colors" is the family key, the reverse of ToCustomization.
            var key = cust.slotName.Replace("_colors", string.Empty);
            if (!data.ContainsKey(key))
                continue;

            // Adds the style of the first swatch equal to the customization; unmatched
            // customizations add nothing.
            var item = data[key].FirstOrDefault(c => c.ToCustomization() == cust);
            if(item != null){
                style += item.style;
            }
        }
        return style;
    }

    public int GetStyleForFreeItems(){
        // Sums over every family, so a free both-flag hair row counts twice, once for each copy.
        return data.Values.SelectMany(c => c).Where(d => d.IsFree).Select(d => d.style).Sum();

    }
}
