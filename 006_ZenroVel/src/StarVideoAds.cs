using UnityEngine;

/// <summary>
/// Reward videos and the offer wall, for free premium currency. No ad network or offer wall is
/// reached from this machine: no video is ever loaded, none is shown, and no reward is reported.
/// </summary>
public class StarVideoAds : MonoBehaviour
{
    public void Init()
    {
    }

    /// <summary>
    /// True only when a reward video is loaded and ready; none ever is here.
    /// </summary>
    public bool HasVideoOffers()
    {
        return false;
    }

    public void OnClickVideoOffer()
    {
    }

    public void OnClickOfferwall()
    {
    }
}
