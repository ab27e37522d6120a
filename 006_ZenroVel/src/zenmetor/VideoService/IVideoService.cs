/*
 * Requests non-rewarded or currency-specific rewarded clips as deferred results; two test hooks
 * replace ad unit ids.
 */
using Zenmetor.AOps;

namespace Zenmetor.VideoService
{
    public interface IVideoService
    {
        IFunc<IVideoClip> RequestNonRewarded();
        IFunc<IVideoClip> RequestRewarded(string currency);
        void testUpdateAdID(string interstitialAdUnitId);
        void testUpdateRewardAdID(string rewardAdUnitId);
    }
}
