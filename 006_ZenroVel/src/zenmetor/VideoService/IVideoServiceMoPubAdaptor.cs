/*
 * Adaptor contract for an ad network. It requests and shows interstitials and rewarded videos, and
 * reports each outcome as an event carrying one string. Rewarded calls are keyed by a currency
 * name, and getAdUnitForCurrency maps that currency to an ad unit id. The two test methods replace
 * the interstitial and reward ad unit ids at runtime.
 */
using System;

namespace Zenmetor.VideoService
{
    public interface IVideoServiceMoPubAdaptor // exists as moPub callbacks can not pass complex data types
    {
        event Action<string> onInterstitialDismissedEvent;
        event Action<string> onInterstitialLoadedEvent;
        event Action<string> onInterstitialFailedEvent;
        event Action<string> onInterstitialExpiredEvent;

        event Action<string> onRewardedVideoLoadedEvent;
        event Action<string> onRewardedVideoFailedEvent;
        event Action<string> onRewardedVideoClosedEvent;
        event Action<string> onRewardedVideoFailedToPlayEvent;
        event Action<string> onRewardedVideoExpiredEvent;

        void showInterstitialAd();
        void requestInterstitialAd();

        void requestRewardedVideo(string currency);
        void showRewardedVideo(string currency);

        string getAdUnitForCurrency(string currency);

        void testUpdateAdID(string interstitialAdUnitId);
        void testUpdateRewardAdID(string rewardAdUnitId);
    }
}
