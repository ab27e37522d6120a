// Stands in for the ads bridge (AAdsManager) over the ad networks' plug-ins. No ad network is
// reached from this machine: no ad is loaded or shown, and no reward is ever reported.

public class AAdsManager
{
    private static AAdsManager mInstance;

    /// <summary>
    /// One ad network's plug-in.
    /// </summary>
    public class AdNetwork
    {
    }

    public class AdNetworks
    {
        /// <summary>
        /// Null: the PlayHaven network is not set up on this machine.
        /// </summary>
        public AdNetwork Playhaven;
    }

    public AdNetworks allAds = new AdNetworks();

    public static AAdsManager Instance
    {
        get
        {
            Init();
            return mInstance;
        }
    }

    public static void Init()
    {
        if (mInstance == null)
        {
            mInstance = new AAdsManager();
        }
    }

    public void RequestPreloadVideoAds()
    {
    }
}
