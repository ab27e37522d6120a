public partial class StarPlayerInfo
{
    /// <summary>
    /// The store tab to open for each currency, in the order of the store's tabs (as
    /// StarIAPShelfUI.ECurrency).
    /// </summary>
    public enum IAPState
    {
        Premium,
        Cash,
        Energy
    }
}
