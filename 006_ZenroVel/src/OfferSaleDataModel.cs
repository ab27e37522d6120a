/*
 * Reads two CSV tables, one of sale events and one of reward rows, and attaches each reward row to
 * the sale event with the same key. The constructor loads the rewards, then the events, then calls
 * SetRewards, so both lists exist before they are joined. The isBoy flag decides which gender
 * column fills rewardIAP and rewardClothes. The lookups return null until the sales list is
 * assigned. A second class in the file shows or hides a phone dialog's CanvasGroup when visibility
 * or hiding events arrive, and places the dialog beside a toolbar rect sent with the event.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Utilities;

public class OfferSaleDataModel
{
    public const string oneTimeSale = "CSV/one_time_sales";
    public const string evemtRewards = "CSV/offer_rewards";

    /// <summary>
    /// Holds one entry per row of the sales table. productID and rewardItems are filled in
    /// afterwards by SetRewards.
    /// </summary>
    private readonly List<TelrotecOneTimeSaleManager.SaleEvent> data;
    private CultureInfo cultureInfo;
    private bool isBoy;

    /// <summary>
    /// Outside the constructor this list is read only by SetRewards and GetRewardData.
    /// </summary>
    private readonly List<TelrotecOneTimeSaleManager.SaleEvent.SaleRewards> rewardData;

    public OfferSaleDataModel(bool isBoy)
    {
        this.isBoy = isBoy;
        cultureInfo = CultureInfo.CreateSpecificCulture("en-US");

        // Each cell is trimmed and lowercased before it is stored. Because keys in both tables are
        // lowercased, they match each other regardless of their case in the files.
        rewardData = gtCSV.ResourceLoadDataFromCSV<TelrotecOneTimeSaleManager.SaleEvent.SaleRewards>(evemtRewards, (columnIndex, rawColumnString, data) =>
        {
            string rawLower = rawColumnString.ToLower().Trim();
            string raw = rawColumnString.Trim();
            switch (columnIndex)
            {
                case 0:
                    data.key = rawLower;
                    break;
                // Columns 4 and 5 hold the IAP id for each gender. Only the column that matches
                // isBoy is stored, so rewardIAP keeps its default for the other one.
                case 4:
                    if (isBoy)
                        data.rewardIAP = rawLower;
                    break;
                case 5:
                    if (!isBoy)
                        data.rewardIAP = rawLower;
                    break;
                // Clothes work the same way: column 1 is read when isBoy is true, column 2 when it
                // is false.
                case 1:
                    if (isBoy)
                        data.rewardClothes = rawLower;
                    break;
                case 2:
                    if (!isBoy)
                        data.rewardClothes = rawLower;
                    break;
                case 3:
                    data.rewardFurniture = rawLower;
                    break;
                case 6:
                    data.rewardCurrencies = rawLower;
                    break;
                case 7:
                    data.rewardCurrencyTypes = rawLower;
                    break;
            }
        });



        data = gtCSV.ResourceLoadDataFromCSV<TelrotecOneTimeSaleManager.SaleEvent>(oneTimeSale, (columnIndex, rawColumnString, data) =>
        {
            string rawLower = rawColumnString.ToLower().Trim();
            string raw = rawColumnString.Trim();
            switch (columnIndex)
            {
                case 0:
                    data.key = rawLower;
                    break;
                case 1:
                    data.require_var = rawLower;
                    break;
                case 2:
                    data.mustBeThisGender = rawLower;
                    break;
                case 3:
                    data.currencyType = rawLower;
                    break;
                case 4:
                    data.analytics_price = rawLower;
                    break;
                case 5:
                    data.percentOff = rawLower;
                    break;
                case 6:
                    // Column 6 is read as Unix seconds and multiplied by kMillisecondsInSecond
                    // before FromUnixTime. For example, "60" becomes 60 times that constant. Blank
                    // or non-numeric text leaves startTime null.
                    long startTime;
                    if (!string.IsNullOrEmpty(rawLower) && long.TryParse(rawLower, out startTime))
                        data.startTime = gtHelpers.FromUnixTime(startTime * gtConst.kMillisecondsInSecond);
                    else
                        data.startTime = null;
                    break;
                case 7:
                    long endTime;
                    if (!string.IsNullOrEmpty(rawLower) && long.TryParse(rawLower, out endTime))
                        data.endTime = gtHelpers.FromUnixTime(endTime * gtConst.kMillisecondsInSecond);
                    else
                        data.endTime = null;
                    break;
                case 8:
                    // TryParse writes 0 when it fails, so a blank or bad run time reads as 0
                    // hours.
                    int runTimeHours = 0;
                    int.TryParse(rawLower, out runTimeHours);
                    data.runTimeHours = runTimeHours;
                    break;
                case 9:
                    // The flag is set only when the cell reads "true" after lowering and trimming.
                    // Any other text, including a blank cell, gives false.
                    data.isImmediateChoice = bool.TrueString.ToLower() == rawLower;
                    break;
                case 11:
                    data.desc = raw; //desc text to be shown to player, Do not set to lower case!
                    break;
                case 10:
                    data.title = raw; //title text to be shown to player, Do not set to lower case!
                    break;
                case 12:
                    // If a level bound cannot be parsed it becomes 0. The same applies to
                    // removeClothing below.
                    int minLevel = 0;
                    int.TryParse(rawLower, out minLevel);
                    data.playerLevelMin = minLevel;
                    break;
                case 13:
                    int maxLevel = 0;
                    int.TryParse(rawLower, out maxLevel);
                    data.playerLevelMax = maxLevel;
                    break;
                case 14:
                    data.specialSaleInfo = rawLower;
                    break;
                case 15:
                    data.specialSaleBanner = rawLower;
                    break;
                case 16:
                    data.specialSaleDesc = rawLower;
                    break;
                case 17:
                    int removeClothing = 0;
                    int.TryParse(rawLower, out removeClothing);
                    data.removeClothing = removeClothing;
                    break;


            }
        });
        // This call reads both data and rewardData, so it has to come after both tables are
        // loaded.
        SetRewards();
    }

    public bool IsDataSet
    {
        // Only the sales list is checked here; rewardData is not.
        get { return data != null; }
    }

    public List<TelrotecOneTimeSaleManager.SaleEvent> GetSalesEvents()
    {
        return data;
    }

    public List<TelrotecOneTimeSaleManager.SaleEvent.SaleRewards> GetRewardData()
    {
        return rewardData;
    }

    public TelrotecOneTimeSaleManager.SaleEvent GetSingleSaleEvent(string key)
    {
        // Returns the first event whose key equals the argument exactly. Stored keys are
        // lowercased, so an argument with capitals finds nothing.
        return IsDataSet ? data.FirstOrDefault(o => o.key == key) : null;
    }

    public TelrotecOneTimeSaleManager.SaleEvent GetSingleSaleEventByProducitID(string productId)
    {
        // productID is copied from the reward row's IAP column in SetRewards. An event that had no
        // reward row keeps the productID its type starts with.
        return IsDataSet ? data.FirstOrDefault(o => o.productID == productId) : null;
    }

    void SetRewards()
    {
        // Each event takes the first reward row with the same key, so any later rows with that key
        // are ignored. An event with no row gets no productID and no reward items.
        for (int i = 0; i < data.Count; i++)
        {
            TelrotecOneTimeSaleManager.SaleEvent.SaleRewards rewardData = this.rewardData.FirstOrDefault(r => r.key == data[i].key);
            if (rewardData == null)
                continue;

            data[i].productID = rewardData.rewardIAP;
            // Items are appended in this order: clothes, then furniture, then currencies.
            AddRewardClothes(data[i], rewardData.rewardClothes);
            AddRewardFurniture(data[i], rewardData.rewardFurniture);
            AddRewardCurrencies(data[i], rewardData.rewardCurrencies, rewardData.rewardCurrencyTypes);
        }
    }

    /// <summary>
    /// Rejects a sale that is not special and has a zero run time. It also rejects a start time
    /// without an end time; an end time alone still passes.
    /// </summary>
    bool ValidateOffer(TelrotecOneTimeSaleManager.SaleEvent saleEvent)
    {
        if (!saleEvent.IsSpecialSale && saleEvent.runTimeHours== 0)
        {
            return false;
        }

        if (saleEvent.startTime.HasValue && !saleEvent.endTime.HasValue)
            return false;
        return true;
    }

    void AddRewardCurrencies(TelrotecOneTimeSaleManager.SaleEvent saleEvent, string currencyAmounts, string currencyTypes)
    {
        // Both lists must be non-blank. Amounts and types pair up by position, so "100:5" with
        // "a:b" adds (100, a) and (5, b).
        if (currencyAmounts.Trim() == string.Empty || currencyTypes.Trim() == string.Empty)
            return;

        string[] amounts = currencyAmounts.Split(new char[] { ':' });
        string[] types = currencyTypes.Split(new char[] { ':' });

        // If the counts differ, no currency rewards are added for the event at all; nothing is
        // paired partially.
        if (amounts.Length != types.Length)
            return;

        for (int i = 0; i < amounts.Length; i++)
        {
            int amount = 0;
            // An amount that cannot be parsed becomes 0, and the item is still added.
            int.TryParse(amounts[i], out amount);
            saleEvent.rewardItems.Add(new TelrotecOneTimeSaleManager.SaleEvent.RewardItem(amount, types[i]));
        }
    }

    void AddRewardClothes(TelrotecOneTimeSaleManager.SaleEvent saleEvent, string clothesRaw)
    {
        AddRewardStringSplit(saleEvent, clothesRaw, TelrotecOneTimeSaleManager.SaleEvent.RewardType.Clothes);
    }

    void AddRewardFurniture(TelrotecOneTimeSaleManager.SaleEvent saleEvent, string furnitureRaw)
    {
        AddRewardStringSplit(saleEvent, furnitureRaw, TelrotecOneTimeSaleManager.SaleEvent.RewardType.Furniture);
    }

    void AddRewardStringSplit(TelrotecOneTimeSaleManager.SaleEvent saleEvent, string rawString, TelrotecOneTimeSaleManager.SaleEvent.RewardType rewardType)
    {
        // Empty pieces are skipped. "x::y" adds two items, and a blank cell adds none.
        string[] rawStringSplit = rawString.Split(new char[] { ':' });
        for (int i = 0; i < rawStringSplit.Length; i++)
        {
            if (!string.IsNullOrEmpty(rawStringSplit[i]))
                saleEvent.rewardItems.Add(new TelrotecOneTimeSaleManager.SaleEvent.RewardItem(rawStringSplit[i], rewardType));
        }
    }

}
/// <summary>
/// Uses the CanvasGroup's alpha and interactable, together with the Animator, to show or hide the
/// phone dialog.
/// </summary>
public class PhoneDialogueVisibilityHandler : MonoBehaviour
{
    private CanvasGroup canvasGroup;
    private Animator animator;

    public DialogBoxSkinView dbSkin;
    public Canvas parentCanvas;
    public Canvas sourceCanvas;

    void OnDestroy()
    {
        // Removes the same two handlers that Awake adds, so events raised after destruction do not
        // reach this object.
        gtGameManager.instance.EventHandler.RemoveCallbacks(EPhoneUpdate_Type.IsVisible, OnPhoneVisible);
        gtGameManager.instance.EventHandler.RemoveCallbacks(EPhoneUpdate_Type.IsHiding, OnPhoneIsHiding);
    }

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        gtGameManager.instance.EventHandler.AddCallback(EPhoneUpdate_Type.IsVisible, OnPhoneVisible, null, true);
        gtGameManager.instance.EventHandler.AddCallback(EPhoneUpdate_Type.IsHiding, OnPhoneIsHiding, null, true);

        // The starting state comes from a stored string. If it does not parse as a bool, the
        // CanvasGroup keeps the alpha and interactable it already had.
        string phoneVisible = pellaNo.gtVariableTable.GetString(gtHelpers.Hash("PhoneVisible"));

        animator = GetComponent<Animator>();      

            bool result;
            bool success = bool.TryParse(phoneVisible, out result);
        if (success)
        {
        if (result)
        {
            canvasGroup.alpha = 1;
            canvasGroup.interactable = true;
            if (animator != null)
                animator.enabled = true;
        }
        else
        {
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            if (animator != null)
                animator.enabled = false;
        }
    }
    }

    private void OnPhoneIsHiding(gtEvent pEvent)
    {
        // canvasGroup is null when the object has no CanvasGroup, and in that case hiding does
        // nothing.
        if (canvasGroup == null)
            return;

        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;

        if (animator != null)
            animator.enabled = false;
    }

    void OnPhoneVisible(gtEvent pEvent)
    {
        // Both canvases and an event payload are required. If any of them is missing, the dialog
        // is neither moved nor shown.
        if (parentCanvas == null || sourceCanvas == null || pEvent.UserData == null)
            return;

        RectTransform toolbarPos = pEvent.UserData as RectTransform;

        Vector2 localToolbarpos = RectTransformUtility.WorldToScreenPoint(Camera.main, toolbarPos.position);

        // The toolbar's world position is converted to viewport coordinates with the source canvas
        // camera. The dialog is then snapped to that point in the parent canvas, with MiddleRight
        // as the pivot.
        Vector3 viewportPos = sourceCanvas.worldCamera.WorldToViewportPoint(toolbarPos.transform.position);

        dbSkin.SnapToViewportPos(parentCanvas, viewportPos, DialogPivot.MiddleRight);

        if (canvasGroup == null)
            return;

        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;

        if(animator != null)
            animator.enabled = true;
    }
}
