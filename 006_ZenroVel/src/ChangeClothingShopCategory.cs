/*
 * On Change, asks the assigned clothing shop controller to load the configured major category;
 * with no controller assigned, nothing happens.
 */
using UnityEngine;

public class ChangeClothingShopCategory : MonoBehaviour
{
    public ClothingShopController shopController;
    public ClothingMajorCategory MajorCategory = ClothingMajorCategory.Instrument;

	public void Change()
    {
        if(shopController != null)
        {
            shopController.LoadCategory(MajorCategory);
        }
    }
}
