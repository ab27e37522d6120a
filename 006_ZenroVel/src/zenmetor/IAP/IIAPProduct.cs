namespace Zenmetor.IAP
{
    /// <summary>
    /// A product that the store has validated; IIAP hands these out by product id.
    /// </summary>
    public interface IIAPProduct
    {
        string productIdentifier { get; }
    }
}
