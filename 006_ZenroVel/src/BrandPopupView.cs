/*
 * Shows a brand promotion popup. Setup keeps the data, starts the main image and icon loads, sets
 * the description, logs a shown analytics event and raises UnityEvents to hide the store button or
 * the URL link. The store button fires OnGoToStore and then closes. The website button logs a
 * click and opens data.url. OnClose fires OnClosed before the object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using pellaNo;

public class BrandPopupView : MonoBehaviour
{
  public class BrandPopupViewData
  {
    public string mainImage;
    public string description;
    public string itemName;
    public ShopCardController.IconInfo icon;
    public string url;
    public ClothingMajorCategory storeFocusTab;

    public bool hideStoreBtn;
    public bool hideUrlLink;
    
  }

  public Image main;
  public StarSpriteBundleLoader spriteLoader;
  public Image storeThumbnail;
  public Text Description;

  public UnityEvent OnHideStoreBtn;
  public UnityEvent OnHideUrlLink;

  public Action OnClosed;
  public Action OnGoToStore;
  public string fallbackFileType = ".png"; 

  private BrandPopupViewData data;

  public void OnGoToStoreClicked()
  {
    Safe.FireAction(OnGoToStore);
    OnClose();
  }

  public void OnVisitWebsiteClicked()
  {
    // Depends on Setup having run first, because data is only assigned there.
    StarAnalyticsEvents.DesignerPromoClickedEvent(data.description);
    Application.OpenURL(data.url);
  }

	public void OnClose()
	{
		Safe.FireAction(OnClosed);
		Destroy(gameObject);
	}

  public void Setup(BrandPopupViewData data)
  {
    // Stored before the loads start, because LoadMainImage reads this.data.mainImage as well as
    // its parameter.
    this.data = data;

    LoadMainImage(data.mainImage);
    Description.text = data.description;
    LoadIcon(data.icon);

    StarAnalyticsEvents.DesignerPromoShownEvent(data.description);

    if (data.hideStoreBtn)
    {
      OnHideStoreBtn.Invoke();
    }
    if (data.hideUrlLink)
    {
      OnHideUrlLink.Invoke();
    }
  }

  private void LoadMainImage(string imagePath)
  {
    string bundleName = "bpops";
    // Example: imagePath "promo" on a 2x device with the default fallbackFileType gives
    // "Assets/Exported/BrandPopup/2x/promo.png".
    string assetName = "Assets/Exported/BrandPopup/" + (gtHelpers.GetIs2xDevice() ? "2x/" : "1x/") + imagePath + fallbackFileType;

    // The completion callback is an empty delegate, so nothing waits on the main image.
    spriteLoader.SetImage(bundleName, this.data.mainImage, assetName, delegate {}, true);
  }

  private void LoadIcon(ShopCardController.IconInfo iconInfo)
  {
    StartCoroutine(LoadIconRoutine(iconInfo));
  }

  private IEnumerator LoadIconRoutine(ShopCardController.IconInfo iconInfo)
  {
    Sprite newSprite = null;
    // When the icon's bundle exists, the sprite comes from that bundle, which is then unloaded.
    // Otherwise it comes from Resources via IconPath.
    if (StarAssetBundleManager.Instance.DoesAssetBundleExist(iconInfo.BundleName))
    {
      yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(iconInfo.BundleName, false));
      if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(iconInfo.BundleName))
      {
        newSprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(iconInfo.BundleName, iconInfo.BundleIconName);
      }
      StarAssetBundleManager.Instance.unloadAssetBundle(iconInfo.BundleName, false);
    }
    else // load from 'Resources'
    {
      newSprite = Resources.Load<Sprite>(iconInfo.IconPath);
    }

    // If no sprite was found, the existing thumbnail is left as it is.
    if (newSprite == null)
    {
      yield break;
    }

    storeThumbnail.sprite = newSprite;
  }

  private void UnloadIcon(OfferCardController cardController)
  { 
    if (cardController.sprite.sprite != null)
    {
      Resources.UnloadAsset(cardController.sprite.sprite.texture);
      Resources.UnloadAsset(cardController.sprite);
      cardController.sprite = null;
    }
  }
}
