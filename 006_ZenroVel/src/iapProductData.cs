using System;
using pellaNo.Manager;
using Zenmetor.IAP;

/// <summary>
/// One store offer as the iap tables list it, with the store product id that sells it (null for
/// an offer that no product sells). The row holds, by position: 0 the artwork's sprite name, 1 the
/// cost and 2 the reward as "name:value" items (a real-money cost in cents, "real:4.99" is 499),
/// 3 the bonus percent shown on the flag and 4 the subscription reward (0 for a plain offer).
/// </summary>
public class iapProductData
{
    public string productId;
    public string spriteName;
    public ChatCostItem cost;
    public ChatCostItem reward;
    public int percentBonusFlag;
    public int subscriptionReward;

    public iapProductData(SList productRow, string productId)
    {
        this.productId = productId;
        this.spriteName = productRow[0];
        this.cost = new ChatCostItem(productRow[1]);
        this.reward = new ChatCostItem(productRow[2]);
        // A cell that is not a whole number counts as 0.
        Int32.TryParse(productRow[3], out this.percentBonusFlag);
        Int32.TryParse(productRow[4], out this.subscriptionReward);
    }

    /// <summary>
    /// The store's product for this offer once validation has listed it; null before that, or when
    /// the offer has no product id.
    /// </summary>
    public Product getAssociatedProduct()
    {
        if (string.IsNullOrEmpty(this.productId) || StarIAPValidator.Instance == null || StarIAPValidator.Instance.validProducts == null)
        {
            return null;
        }
        Product product = null;
        StarIAPValidator.Instance.validProducts.TryGetValue(this.productId, out product);
        return product;
    }
}
