/*
 * Displays one clothing or color entry in a store list, with its thumbnail, price, level
 * requirement, currency and corner icons, and its locked, owned and selected states. The setters
 * fill the fields and toggle child objects. SetLocked decides which of the lock, level, price and
 * buy elements show. Select and Unselect then show or hide the border, close and buy buttons and
 * shift the price label. Entries whose slot name contains "_color" are treated as color swatches
 * and skip the price shift.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo.UI;
using UnityEngine.UI;

public class StarClothingListEntry : gtUIObject
{
    public bool locked;
    public bool selected;
    public int entryNumber;
    public int customizationIndex;

    public Image lockedImage;
    public Image thumbnail;
    public Text levelRequirement;
    public Text price;

    public GameObject topLeftIcon;
    public GameObject topRightIcon;
    public GameObject currencyImage;

    public GameObject selectionBorder;
    public GameObject closeButton;
    public GameObject buyButton;

    public string customizationName;
    public string slotName;

	public int currencyType = -1;

    public bool isOwned;
    public bool isLocked;
    public bool isMandatory;

    public int stylePoints;

    public List<string> excludedSlots = new List<string>();

    private bool isColor = false;

    public string colorName;
    public int colorIndex;

    public void SetCustomizationName(string newCustomizationName)
    {
        customizationName = newCustomizationName;
    }

    public void SetSlotName(string newSlotName)
    {
        slotName = newSlotName;

        // isColor is only ever set to true here, so it stays true even if a later slot name lacks
        // "_color".
        if(slotName.Contains("_color"))
        {
            isColor = true;
        }
    }

    public void SetPrice(int newPrice)
    {
        price.text = newPrice.ToString();
    }

    /// <summary>
    /// A type of -1 hides the whole icon group. Any other value is the index of the child to show,
    /// and every other child is hidden.
    /// </summary>
    public void SetIcons(int topLeftIconType, int topRightIconType)
    {
        if(topLeftIconType == -1)
        {
            topLeftIcon.SetActive(false);
        }
        else
        {
            topLeftIcon.SetActive(true);
            topLeftIcon.transform.GetChild(topLeftIconType).gameObject.SetActive(true);

            // Walks the remaining children by wrapping around from the chosen index. With three
            // children and type 1, it hides child 2 and then child 0.
            for(int i = 1; i < topLeftIcon.transform.childCount; i++)
            {
                topLeftIcon.transform.GetChild((topLeftIconType + i) % topLeftIcon.transform.childCount).gameObject.SetActive(false);
            }
        }

        if(topRightIconType == -1)
        {
            topRightIcon.SetActive(false);
        }
        else
        {
            topRightIcon.SetActive(true);
            topRightIcon.transform.GetChild(topRightIconType).gameObject.SetActive(true);

            for(int i = 1; i < topRightIcon.transform.childCount; i++)
            {
                topRightIcon.transform.GetChild((topRightIconType + i) % topRightIcon.transform.childCount).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the currency image child at the given index and hides the rest with the same
    /// wrap-around loop as SetIcons. The index must be within the child count.
    /// </summary>
    public void SetCurrencyImage(int newCurrencyType)
    {
		currencyType = newCurrencyType;

        currencyImage.transform.GetChild(newCurrencyType).gameObject.SetActive(true);

        for(int i = 1; i < currencyImage.transform.childCount; i++)
        {
            currencyImage.transform.GetChild((newCurrencyType + i) % currencyImage.transform.childCount).gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Coroutine that first tries the thumbnail from an asset bundle whose name ends in ".2x" or
	/// ".1x" depending on the device, then falls back to a sprite in Resources. For "shirt" on a 2x
	/// device, that means bundle "shirt.2x" and then
	/// "Images/StoreThumbnailsInBuild/sprites_2x/shirt".
	/// </summary>
	public IEnumerator SetThumbnail(string imageName)
    {
        var bundleName = imageName + (gtHelpers.GetIs2xDevice() ? ".2x" : ".1x");

		yield return StarAssetBundleManager.Instance.LoadAssetBundle(bundleName, false);

		if (StarAssetBundleManager.Instance.IsAssetBundleLoaded(bundleName))
		{
			this.thumbnail.sprite = StarAssetBundleManager.Instance.LoadAssetFile<Sprite>(bundleName, imageName);
		}

		// Any sprite already on the thumbnail ends the coroutine here, not only one just loaded
		// from the bundle.
		if(this.thumbnail.sprite != null)
		{
			yield break;
		}

		var x2Name = gtHelpers.GetIs2xDevice() ? "_2x/" : "/";

        this.thumbnail.sprite = (Sprite)Resources.Load("Images/StoreThumbnailsInBuild/sprites" + x2Name + imageName, typeof(Sprite));
    }

	public void SetColorThumbnail(string imageName)
    {
        thumbnail.sprite = (Sprite)Resources.Load("Images/colorsInBuild/" + imageName, typeof(Sprite));
    }

    /// <summary>
    /// Owned takes precedence over locked. An owned entry hides the lock, level, price and buy
    /// button and ends up not locked. A locked entry shows the lock and level. Otherwise the price
    /// shows.
    /// </summary>
    public void SetLocked(bool newLocked, bool newOwned)
    {
        isOwned = newOwned;
        isLocked = newLocked;

        if(newOwned)
        {
            lockedImage.gameObject.SetActive(false);
            levelRequirement.gameObject.SetActive(false);
            price.gameObject.SetActive(false);
            price.transform.parent.gameObject.SetActive(false);
            buyButton.gameObject.SetActive(false);
            isLocked = !isOwned;
        }
        else if(newLocked)
        {
            lockedImage.gameObject.SetActive(true);
            levelRequirement.gameObject.SetActive(true);
            price.gameObject.SetActive(false);
            price.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            lockedImage.gameObject.SetActive(false);
            levelRequirement.gameObject.SetActive(false);
            price.gameObject.SetActive(true);
            price.transform.parent.gameObject.SetActive(true);
        }
    }

    public void SetLevel(int newLevelReq)
    {
        levelRequirement.text = "Lvl " + newLevelReq.ToString();
    }

    public void SetExclusions(List<string> exclusions)
    {
        excludedSlots = exclusions;
    }

    public void SetMandatory(bool newMandatory)
    {
        isMandatory = newMandatory;
    }

    public void SetStylePoints(int newStylePoints)
    {
        stylePoints = newStylePoints;
    }

    public void Select()
    {
        selected = true;
        selectionBorder.gameObject.SetActive(true);
        // Mandatory entries cannot be closed, and the buy button appears only for entries that are
        // not owned.
        if(!isMandatory)
        {
            closeButton.gameObject.SetActive(true);
        }

        if(!isOwned)
        {
            buyButton.gameObject.SetActive(true);
        }

        // The visible price of a non-color entry moves 26 units left while selected, and Unselect
        // moves it back.
        if(price.gameObject.activeSelf && !isColor)
        {
            var t = price.gameObject.GetComponent<RectTransform>();
            t.anchoredPosition = new Vector2(t.anchoredPosition.x - 26, t.anchoredPosition.y);
        }
    }

    public void Unselect()
    {
        // Does nothing for an entry that is not selected.
        if(selected)
        {
            selected = false;
            selectionBorder.gameObject.SetActive(false);
            closeButton.gameObject.SetActive(false);
            buyButton.gameObject.SetActive(false);

            if(price.gameObject.activeSelf && !isColor)
            {
                var t = price.gameObject.GetComponent<RectTransform>();
                t.anchoredPosition = new Vector2(t.anchoredPosition.x + 26, t.anchoredPosition.y);
            }
        }
    }

    void Update()
    {
    }
}
