/*
 * Looks up brands that are due to show and raises a Brands dialog event for each, one second
 * later. It runs on Initialize and again whenever a scene is loaded.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;
using System.Collections.Generic;
using System.Collections;

public class BrandPopupsController : BaseUiController
{
    private BrandDataModel brandsData;

    private void OnLevelWasLoaded(int level)
    {
        CheckBrands();
    }

    public void Initialize(BrandDataModel brandsData)
    {
        this.brandsData = brandsData;
        CheckBrands();
    }

    /// <summary>
    /// ignoreRepeatTime is passed straight to GetValidBrands; the offer button passes true.
    /// </summary>
    public void CheckBrands(bool ignoreRepeatTime = false)
    {
        List<BrandDataModel.BrandData> brands = brandsData.GetValidBrands(ignoreRepeatTime);
        for (int i = 0; i < brands.Count; i++)
        {
            // Each brand gets its own coroutine, so all popups are raised together after the same
            // one-second wait.
            StartCoroutine(ShowPopupDelay(brands[i]));
        }
    }

    private IEnumerator ShowPopupDelay(BrandDataModel.BrandData brand)
    {
        yield return new WaitForSeconds(1f);
        gtGameManager.instance.Raise(new gtEvent(EDialogPopups.Brands, brand));
    }
}
