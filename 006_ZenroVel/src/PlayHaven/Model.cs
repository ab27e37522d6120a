/*
 * Declares three request-related enums whose values are implicit and follow declaration order.
 */
namespace PlayHaven{
    public enum RequestType
    {
        Open,
        Metadata,
        Content,
        Preload,
        CrossPromotionWidget
    };

    public enum PurchaseResolution
    {
        Bought,
        Cancelled,
        Error,
        Invalid,
        Owned,
        /// <summary>
        /// Unset comes last and so has value 5. A default-initialized PurchaseResolution therefore
        /// reads as Bought, not Unset.
        /// </summary>
        Unset
    };

    public enum DismissType
    {
        Unknown,
        NoContent,
        BackButton,
        Emergency,
        Launch,
        NoThanks,
        OptIn,
        Purchase,
        Reward,
        SelfClose
    }
}
