/*
 * Buttons that offer free rewards through ads call these handlers. Each one looks up the video-ad
 * component on the game manager's object, asks it to show a video offer or an offerwall if the
 * component is there, and then logs an analytics event when analytics exists.
 */
using UnityEngine;

public class FreeGemsTriggers : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnShowV4VC()
	{
        StarVideoAds VideoAds = StarGameManager.Instance.GetComponent<StarVideoAds>();

		if(VideoAds != null)
			VideoAds.OnClickVideoOffer();

        if(StarAnalytics.exists())
            StarAnalyticsEvents.AdClickedEvent();
	}

    public void OnShowOfferwall()
    {
        StarVideoAds VideoAds = StarGameManager.Instance.GetComponent<StarVideoAds>();
        if (VideoAds != null)
            VideoAds.OnClickOfferwall();

        if(StarAnalytics.exists())
            StarAnalyticsEvents.AdDisplayEvent();
    }
}
