/*
 * Connects a brand popup view to one brand record. Initialize stores both, subscribes a store
 * handler and a close handler to the view's events, then fills the view with converted data. The
 * store handler marks the brand in the variable table and opens the clothing shop on the brand's
 * focus tab; the close handler forwards to the Close action.
 */
using System;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class BrandPopupDialogsController : MonoBehaviour
{
    private BrandPopupView view;
    private BrandDataModel.BrandData data;

    public Action Close;

    public void Initialize(BrandPopupView view, BrandDataModel.BrandData data)
    {
        this.view = view;
        this.data = data;

        Action goToStore = () =>
            {
                // Prevents this brand from being invoked again.
                gtVariableTable.SetValue(gtHelpers.Hash(data.brandID), 1);

                // When the HUD is missing, the brand is still marked, but no shop opens.
                HudManagerView hud = gtGameManager.instance.GetComponent<UISceneManager>().Hud;
                if (hud != null)
                {
                    hud.clothingShop.Open();
                    hud.clothingShop.LoadCategory(data.storeFocusTab);
                }
            };

        view.OnGoToStore += goToStore;
        view.OnClosed += () =>
            {
                Safe.FireAction(Close);
            };

        Setup();
    }

    private void Setup()
    {
        view.Setup(ConvertData(data));
    }

    private BrandPopupView.BrandPopupViewData ConvertData(BrandDataModel.BrandData data)
    {
        // Furniture brands keep this empty path, so the icon is built from an empty clothing path.
        string thumbnail = string.Empty;
        if (!data.isFurniture)
        {
            ClothingStoreDataModel.ClothingCardData cardData = StarPlayerInfo.Instance.storeData.GetCardByName(data.storeThumbnailItem);
            thumbnail = cardData.asset_thumbnail;
        }

        return new BrandPopupView.BrandPopupViewData()
        {
            mainImage = data.imagePath,
            description = data.description,
            itemName = data.storeThumbnailItem,
            icon = ShopCardController.IconInfo.FromClothingPath(thumbnail),
            url = data.url,
            storeFocusTab = data.storeFocusTab,
            hideStoreBtn = data.hideStoreBtn,
            hideUrlLink = data.hideUrlBtn
        };
    }
}
