using UnityEngine;

/// <summary>
/// Data model surrounding the crib store
/// </summary>
public class CribStoreData{
    
    public string name;

    public int itemId;

    public bool visible;

    public FurnitureMajorCategory category;

    /// <summary>
    /// Primary price, paired with currency_type_1. The second pair lets an item be sold in another
    /// currency.
    /// </summary>
    public int price_1;

    public string currency_type_1 ;

    public int price_2;

    public string currency_type_2;

    public int unlockLevel;

    public bool featured;

    public float gridItemUIYOffset; //Optional UI placement offset

}
