using System.Collections;
using UnityEngine;
using Zenmetor.AOps;
using Zenmetor.UnityAOps.Coroutines;
using Zenmetor.VideoService;

/// <summary>
/// Reward videos and the offer wall, for free premium currency, through the video service over the
/// ad plug-in's adaptor: a rewarded video for premium currency is requested at Init and again after
/// each one is shown or fails. A watched video's reward is the ad network's to credit, not the
/// game's. No ad network or offer wall is reached from this machine: no video ever loads, so none is
/// offered or shown, and nothing is paid.
/// </summary>
public class StarVideoAds : MonoBehaviour, ICoroutineStarter
{
    private const string rewardCurrency = "prem";

    private IVideoService videoService;
    private IFunc<IVideoClip> videoRequest;
    private IVideoClip video;

    public void Init()
    {
        if (videoService == null)
        {
            SDKSettings settings = SDKSettings.Instance;
            videoService = new MoPubVideoService(new VideoServiceMoPubAdaptor(this, settings.MoPubAdUnitID_PlayHaven_Phone, settings.MoPubRewardAdUnitID), this);
        }
        RequestVideo();
    }

    private void RequestVideo()
    {
        if (videoService == null || (videoRequest != null && !videoRequest.isFinished))
        {
            return;
        }
        IFunc<IVideoClip> request = videoService.RequestRewarded(rewardCurrency);
        videoRequest = request;
        request.finished += () =>
        {
            if (request.exception == null)
            {
                video = request.result;
            }
        };
    }

    /// <summary>
    /// True only when a reward video is loaded and has not expired.
    /// </summary>
    public bool HasVideoOffers()
    {
        return video != null && !video.isExpired;
    }

    /// <summary>
    /// Shows the loaded video; with none loaded, asks for one again and shows nothing.
    /// </summary>
    public void OnClickVideoOffer()
    {
        if (!HasVideoOffers())
        {
            RequestVideo();
            return;
        }
        IVideoClip shown = video;
        video = null;
        shown.Show().finished += RequestVideo;
    }

    /// <summary>
    /// No offer wall is reached from this machine, so there is none to open.
    /// </summary>
    public void OnClickOfferwall()
    {
    }

    object ICoroutineStarter.StartCoroutine(IEnumerator enumerator)
    {
        return StartCoroutine(enumerator);
    }

    void ICoroutineStarter.StopCoroutine(object enumerator)
    {
        StopCoroutine((Coroutine)enumerator);
    }
}
