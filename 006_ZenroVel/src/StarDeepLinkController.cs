using UnityEngine;
using pellaNo;
using pellaNo.Manager;

/// <summary>
/// Links into the game that open the Beatbook feed on one album. A link waits until the game
/// manager hands it over (a location is loaded and nothing is loading); the Beatbook is then opened
/// on its feed tab, and once it is open the feed is given the album to look up and snap to.
/// No launch link reaches the game on this machine; the debug command "coverfeeddeeplink" gives
/// one through DoDebugFeed.
/// </summary>
public class StarDeepLinkController : MonoBehaviour
{
    private static string linkedAlbumID;
    private static string albumForFeed;

    public static bool appWasOpenedFromDeepLink
    {
        get { return !string.IsNullOrEmpty(linkedAlbumID); }
    }

    /// <summary>
    /// Takes the album id as though the game had been opened from a link to it.
    /// </summary>
    public static void DoDebugFeed(string albumID)
    {
        linkedAlbumID = albumID;
    }

    public static void HandleDeepLink()
    {
        if (!appWasOpenedFromDeepLink)
        {
            return;
        }
        albumForFeed = linkedAlbumID;
        linkedAlbumID = null;
        if (BeatBookManager.Instance != null)
        {
            BeatBookManager.Instance.ShowTabWithSelectedPlayer(BeatBookManager.feedPageID, null);
        }
        else
        {
            BeatBookManager.ShowBeatbookUserData userData = new BeatBookManager.ShowBeatbookUserData();
            userData.startingTab = BeatBookManager.feedPageID;
            gtGameManager.instance.EventHandler.Raise(new gtEvent(BeatBookManager.BeatBookEvent.ShowBeatBook, userData));
        }
    }

    void Update()
    {
        if (string.IsNullOrEmpty(albumForFeed) || BeatBookManager.Instance == null)
        {
            return;
        }
        BeatbookFeed[] feeds = BeatBookManager.Instance.GetComponentsInChildren<BeatbookFeed>(true);
        if (feeds.Length > 0)
        {
            BeatbookFeed feed = feeds[0];
            // The refresh fetches the feed again, looking the album up first.
            feed.SetAlbumToShow(albumForFeed);
            feed.SetDoRefresh();
        }
        albumForFeed = null;
    }
}
