/*
 * Declares callback shapes for content requests. All except SimpleDismissHandler take the integer
 * request id as their first argument, which lets a handler tell one request from another. Several
 * also carry a dismiss type, an error, a reward, a purchase or a badge string.
 */
namespace PlayHaven
{
    public delegate void DismissHandler(int requestId, DismissType dismissType);
    public delegate void SimpleDismissHandler();
    public delegate void ErrorHandler(int requestId, Error error);
    public delegate void DidDisplayContentHandler(int requestId);
    public delegate void WillDisplayContentHandler(int requestId);
    public delegate void RewardTriggerHandler(int requestId, Reward reward);
    public delegate void PurchasePresentedTriggerHandler(int requestId, Purchase purchase);
    public delegate void RequestCompletedHandler(int requestId);
    public delegate void RequestRegisteredHandler(int requestId);
    public delegate void BadgeUpdateHandler(int requestId, string badge);
    public delegate void SuccessHandler(int requestId);
}
