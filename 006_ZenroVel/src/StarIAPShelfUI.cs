using UnityEngine;

/// <summary>
/// The store's shelves, one a currency. ECurrency gives each its place, which is the store tab
/// that StarGameManager.iapStoreContext opens.
/// </summary>
public class StarIAPShelfUI : MonoBehaviour
{
    public enum ECurrency
    {
        PREM,
        CASH,
        ENERGY
    }
}
