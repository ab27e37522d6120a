/*
 * On Change, asks the assigned crib shop controller to load the configured furniture major
 * category; with no controller set, the call does nothing.
 */
using UnityEngine;

public class ChangeFurnitureShopCategory : MonoBehaviour
{
    public CribShopController shopController;
    public FurnitureMajorCategory MajorCategory = FurnitureMajorCategory.Furniture;

	public void Change()
    {
        if(shopController != null)
        {
            shopController.LoadCategory(MajorCategory);
        }
    }

}
