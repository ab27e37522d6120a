using System;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.Utilities;
using PlayerSave;
using UnityEngine;

/// <summary>
/// Collection Model for Brand rules.
/// </summary>
public class BrandDataModel
{
    /// <summary>
    /// Resources path for the CSV file, given without its file extension.
    /// </summary>
    public const string csvPath = "CSV/brands";
    private readonly List<BrandData> data;

    /// <summary>
    /// Initializes a new instance of the <see cref="BrandDataModel"/> class. And assigns the data for usage.
    /// </summary>
    public BrandDataModel()
    {
        var brandDatas = gtCSV.ResourceLoadDataFromCSV<BrandData>(csvPath, Comparer);
        data = brandDatas.ToList();
    }

    /// <summary>
    /// Gets a value indicating whether the data is set. DataModel can fail if the CSV file is bad.
    /// </summary>
    public bool IsDataSet { get { return data != null; } }
    /// <summary>
    /// Gets the valid Brand Data. May return an empty list.
    /// </summary>
    /// <returns>The valid brands.</returns>
    /// <param name="ignoreRepeatTime">gets the brand if repeat time is met.</param>
    public List<BrandData> GetValidBrands(bool ignoreRepeatTime = false)
    {
        // Repeating brands are added before one-time brands, so callers that take the first entry
        // prefer a repeating brand.
        var getValidBrands = new List<BrandData>();

        // NOTE: repeating brands are only shown while the show_brands variable is set.
        if (gtVariableTable.GetValue(gtHelpers.Hash("show_brands")) == 1 && IsDataSet)
        {
            getValidBrands.AddRange(data.Where(t => string.IsNullOrEmpty(t.requiredVar.Trim()) && ValidateBrand(t, ignoreRepeatTime)));
        }

        if (IsDataSet)
        {
            // note: we want the repeated brands to show before the one timers so furnistore is updated in case video view happens from no furni item title.
            getValidBrands.AddRange(data.Where(t => !string.IsNullOrEmpty(t.requiredVar.Trim()) && ValidateOneTimeBrands(t)));
        }
        return getValidBrands;
    }

    /// <summary>
    /// Validates the brand with the respect to the repeat logic. 
    /// Note that there's an ignoreRepeatTime which we ignore the 'repeatTime' of the brand.
    /// This is to ensure that there may be a brand that we want to repeat if a certain condition
    /// is met.
    /// </summary>
    /// <returns><c>true</c>, if brand was validated, <c>false</c> otherwise.</returns>
    /// <param name="brandData">Brand data.</param>
    /// <param name="ignoreRepeatTime">If set to <c>true</c> ignore repeat time.</param>
    private bool ValidateBrand(BrandData brandData, bool ignoreRepeateTime = false)
    {
        // With no saved brand list, nothing passes, including brands that have never been shown.
        if (StarPlayerInfo.Instance == null || StarPlayerInfo.Instance.m_Brands == null || StarPlayerInfo.Instance.m_Brands.brands == null)
            return false;

        var brand = StarPlayerInfo.Instance.m_Brands.brands.FirstOrDefault(b => b.brandId == brandData.brandID);
        if (brand != null)
        {
            // Brand has already been shown at least once.
            var firstShowing = new DateTime(brand.firstShowing);
            var lastShowing = new DateTime(brand.lastShowing);

            // We'll create the timespan after now for both first and last showing
            var now = gtHelpers.GetCurrentTimeDateTime();
            // Example: first shown at day 0 with maxDays 30 and repeatHours 48; it can be shown
            // again after hour 48 of the last showing and only while fewer than 30 days have
            // passed.
            var maxAllowedTimeAfterFirstShowing = firstShowing.Add(new TimeSpan(brandData.maxDays, 0, 0, 0));
            // MinValue makes the repeat-gap check pass at once, but the maxDays window and the
            // gender check still apply.
            var nextAllowedShowing = ignoreRepeateTime ? DateTime.MinValue : lastShowing.Add(new TimeSpan(brandData.repeatHours, 0, 0));

            //// Essentially lock the panel down after N many days of the player getting the Brand-Package.
           
            return (now < maxAllowedTimeAfterFirstShowing &&
                now > nextAllowedShowing &&
                StarPlayerInfo.Instance.m_isBoy == brandData.isMale);            
        }
        else
        {
            // We do not have the Brand registered yet. (Let's say they are male and female, only male shows initially)
            // Or if (brand.lastShowing + repeat hours > now ) < MaxDays after firstShowing.
            // or if the brand is showOnlyOnce (a panel that does not repeat)
            return StarPlayerInfo.Instance.m_isBoy == brandData.isMale;
        }
       
    }

    /// <summary>
    /// One-time brands qualify only while they have no saved record; after one showing they stay
    /// excluded here.
    /// </summary>
    private bool ValidateOneTimeBrands(BrandData brandData)
    {
        if (StarPlayerInfo.Instance == null || StarPlayerInfo.Instance.m_Brands == null || StarPlayerInfo.Instance.m_Brands.brands == null)
            return false;
        var brand = StarPlayerInfo.Instance.m_Brands.brands.FirstOrDefault(b => b.brandId == brandData.brandID);
        if (brand != null)    
        {
            // we want to show only one-timers.
            return false;
        }
        else
        {
            // The required game variable must equal exactly 1.
            return gtVariableTable.GetValue(brandData.requiredVar) == 1 && StarPlayerInfo.Instance.m_isBoy == brandData.isMale;
        }

    }

    /// <summary>
    /// Fills one BrandData field per CSV column; the column index follows the CSVColumns enum
    /// order.
    /// </summary>
    private void Comparer(int columnIndex, string rawColumnString, BrandData brandData)
    {
        // Most text fields are stored in lower case, but the description and requiredVar keep
        // their original case.
        var colStringLower = rawColumnString.ToLower().Trim();
        var colStr = rawColumnString.Trim();
        switch (columnIndex)
        {
            case (int)BrandData.CSVColumns.brand_id:
                // brand
                brandData.brandID = colStringLower;
                break;
            case (int)BrandData.CSVColumns.image_path:
                // imgPath
                brandData.imagePath = colStringLower;
                break;
            case (int)BrandData.CSVColumns.store_thumbnail_item:
                // storeThumb
                brandData.storeThumbnailItem = colStringLower;
                break;
            case (int)BrandData.CSVColumns.url:
                // url
                brandData.url = colStringLower;
                break;
            case (int)BrandData.CSVColumns.text_desc:
                // txtDesc 
                brandData.description = colStr;
                break;
            case (int)BrandData.CSVColumns.hide_url_btn:
                // nourl
                bool tryParseUrl = false;
                // An unparseable value leaves the flag false.
                bool.TryParse(colStringLower, out tryParseUrl);
                brandData.hideUrlBtn = tryParseUrl;
                break;
            case (int)BrandData.CSVColumns.hide_store_btn:
                // nostore
                bool tryParseStore = false;
                bool.TryParse(colStringLower, out tryParseStore);
                brandData.hideStoreBtn = tryParseStore;
                break;
            case (int)BrandData.CSVColumns.store_focus_tab:
                // IsDefined compares case-sensitively on the trimmed text, while Parse ignores
                // case; a name in the wrong case leaves the default tab.
                if (Enum.IsDefined(typeof(ClothingMajorCategory), colStr))
                {
                    brandData.storeFocusTab = (ClothingMajorCategory)Enum.Parse(typeof(ClothingMajorCategory), colStringLower, true);
                }

                break;
            case (int)BrandData.CSVColumns.is_for_male:
                bool tryParseIsMale = false;
                bool.TryParse(colStringLower, out tryParseIsMale);
                brandData.isMale = tryParseIsMale;
                break;
            case (int)BrandData.CSVColumns.is_furniture:
                bool tryParseIsFurniture = false;
                bool.TryParse(colStringLower, out tryParseIsFurniture);
                brandData.isFurniture = tryParseIsFurniture;
                break;
            case (int)BrandData.CSVColumns.repeat_hours:
                // repeatTime
                int tryParseRepeatTime = 48;
                if (!int.TryParse(colStringLower, out tryParseRepeatTime))
                    tryParseRepeatTime = 48;
                brandData.repeatHours = tryParseRepeatTime;
                break;
            case (int)BrandData.CSVColumns.max_days:
                // maxDays
                int tryParseMaxDays = 30;
                if (!int.TryParse(colStringLower, out tryParseMaxDays))
                    tryParseMaxDays = 30;
                brandData.maxDays = tryParseMaxDays;
                break;
            case (int)BrandData.CSVColumns.show_only_once:
                // showOnlyOnce
                bool tryParseShowOnlyOnce = false;
                bool.TryParse(colStringLower, out tryParseShowOnlyOnce);
                brandData.showOnlyOnce = tryParseShowOnlyOnce;
                break;
            case (int)BrandData.CSVColumns.requiredVar:
                // requiredVar
                brandData.requiredVar = colStr;
                break;
        }
    }

    /// <summary>
    /// Data that we need to serialize.
    /// Extends the features of an ordinary ContextualUiData.
    /// Has a repeatTime, and other brand conditions.
    /// </summary>
    public class BrandData
    {
        /// <summary>
        /// The brand I.
        /// As appeared in the server.
        /// </summary>
        public string brandID;
        /// <summary>
        /// The image path.
        /// </summary>
        public string imagePath;
        /// <summary>
        /// The store thumbnail item.
        /// </summary>
        public string storeThumbnailItem;
        /// <summary>
        /// The url.
        /// </summary>
        public string url;
        /// <summary>
        /// The description.
        /// </summary>
        public string description;
        /// <summary>
        /// if set to <c>true</c> hides the URL button.
        /// </summary>
        public bool hideUrlBtn;
        /// <summary>
        /// if set to <c>true</c> hides the store button.
        /// </summary>
        public bool hideStoreBtn;
        /// <summary>
        /// The store focus tab when we move from chat window to the store.
        /// </summary>
        public ClothingMajorCategory storeFocusTab;
        /// <summary>
        /// if set to <c>true</c> is male choice.
        /// </summary>
        public bool isMale;
        /// <summary>
        /// if set to <c>true</c> is furniture.
        /// </summary>
        public bool isFurniture;
        /// <summary>
        /// The repeat time in hours in restart the Brand-panel.
        /// </summary>
        public int repeatHours;
        /// <summary>
        /// The max days before we disable the Brand-panel.
        /// </summary>
        public int maxDays;
        /// <summary>
        /// if set to <c>true</c> only shows the panel once then it is disabled.
        /// </summary>
        public bool showOnlyOnce;
        /// <summary>
        /// A required Game-var before showing.
        /// </summary>
        public string requiredVar;

        /// <summary>
        /// The order of these members must match the CSV column order, because Comparer switches on
        /// their integer index.
        /// </summary>
        public enum CSVColumns
        {
            brand_id,
            image_path,
            store_thumbnail_item,
            url,
            text_desc,
            hide_url_btn,
            hide_store_btn,
            store_focus_tab,
            is_for_male,
            is_furniture,
            repeat_hours,
            max_days,
            show_only_once,
            requiredVar
        }
    }
}
