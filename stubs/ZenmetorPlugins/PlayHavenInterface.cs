// Stands in for the bridge to the PlayHaven service (Zenmetor.PlayHavenInterface): push
// registration and purchase tracking. PlayHaven is not reached from this machine: nothing is
// registered and nothing is sent.

namespace Zenmetor
{
    public static class PlayHavenInterface
    {
        public enum PurchaseResult
        {
            Error
        }

        public static void RegisterForPushNotifications()
        {
        }

        public static void SendIapTrackingRequest(string productId, PurchaseResult result)
        {
        }
    }
}
