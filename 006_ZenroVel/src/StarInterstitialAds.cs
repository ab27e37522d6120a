using UnityEngine;

/// <summary>
/// Interstitial ad placements: the game names the moment (bank or store opened, out of premium
/// currency, purchase cancelled, tutorial ended) and the ad network decides what to show. No ad
/// network is reached from this machine, so no placement is sent and no ad is shown.
/// </summary>
public class StarInterstitialAds : MonoBehaviour
{
    public void Init()
    {
    }

    public static void SendPlacement_BankLaunch()
    {
    }

    public static void SendPlacement_StoreLaunch()
    {
    }

    public static void SendPlacement_InsufficientFundsHC()
    {
    }

    public static void SendPlacement_iapCancelled()
    {
    }

    public static void SendPlacement_TutorialEnd()
    {
    }

    public static void ShowInterstitialAd()
    {
    }

    /// <summary>
    /// Held while a purchase is under way, so that coming back from the store's dialog is not
    /// taken for a game launch.
    /// </summary>
    public static void SuppressGameLaunchPlacement(bool suppress)
    {
    }

    /// <summary>
    /// The quest event "request_notification_access": asks the player's leave for push
    /// notifications.
    /// </summary>
    public static void requestNotificationAccess(pellaNo.Manager.QuestEventData eventData)
    {
        Zenmetor.PlayHavenInterface.RegisterForPushNotifications();
    }
}
