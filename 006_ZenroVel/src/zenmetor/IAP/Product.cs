namespace Zenmetor.IAP
{
    /// <summary>
    /// A store product as validation reports it: its id and, when the store gave them, its title,
    /// description and price (the amount, the currency code and the price as the store shows it).
    /// </summary>
    public class Product : IIAPProduct
    {
        public string productIdentifier { get; set; }

        public string title { get; set; }

        public string description { get; set; }

        public decimal price { get; set; }

        public string priceAsString { get; set; }

        public string currencyCode { get; set; }
    }
}
