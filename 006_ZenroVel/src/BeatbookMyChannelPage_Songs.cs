/*
 * Loads one page of a channel's feeds and turns them into song rows. LoadFeed starts a coroutine
 * that takes one of two paths. With a feed ID, it asks the server for the page that holds that
 * feed. Without one, it asks for the user's recent production feeds at a given page number. Both
 * callbacks fill a local list, and the coroutine polls until that list exists and the parent
 * page's data provider is ready, then rebuilds songDatas. Callers poll IsDonePulling to learn when
 * songDatas is complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AppProtos;

public class BeatbookMyChannelPage_Songs : MonoBehaviour
{
    public BeatbookMyChannelPage beatbookMyChannelPage;

    private bool pullingSongs;

    [NonSerialized]
    public List<BeatBookSongScrollItem.Data> songDatas = new List<BeatBookSongScrollItem.Data>();

    /// <summary>
    /// The page index the server reported for the feed-ID lookup. It is reset to 0 at the start of
    /// each lookup and stays 0 if the response has no feeds or the call fails.
    /// </summary>
    public int FindFeedPage_pageNumber
    {
        get;
        private set;
    }

    public bool IsDonePulling
    {
        get;
        private set;
    }

    public void LoadFeed(string zenmetorId, string feedId, int pageNumber, int itemsPerPage)
    {
        StartCoroutine(DoGetSongs(zenmetorId, feedId, pageNumber, itemsPerPage));
    }
    private void OnDisable()
    {
        pullingSongs = false;
    }

    private IEnumerator DoGetSongs(string zenmetorId, string feedId, int pageNumber, int itemsPerPage)
    {
        pullingSongs = true;
        // Deactivating this GameObject stops the coroutine, so IsDonePulling then stays false
        // until the next LoadFeed.
        IsDonePulling = false;
        List<Feed> raps = null;

        yield return new WaitForSeconds(.1f);

        if (string.IsNullOrEmpty(zenmetorId))
        {
            zenmetorId = NetworkUserProxy.Instance.ZenmetorId;
        }

        if (!string.IsNullOrEmpty(feedId))
        {
            FindFeedPage_pageNumber = 0;

            var request = new FindFeedPageRequest
            {
                zenmetorId = string.IsNullOrEmpty(zenmetorId) ? NetworkUserProxy.Instance.ZenmetorId : zenmetorId,
                id = feedId,
                pageSize = itemsPerPage
            };

            // The server picks the page here, since pageNumber is not sent. The returned pageNo
            // tells which page came back.
            var restCall = new GenericRestCall<FindFeedPageRequest, FindFeedPageResponse>(request, "/api/findfeedpage",
                (response) =>
                {
                    if(response != null && response.feeds != null)
                    {
                        raps = response.feeds;
                        FindFeedPage_pageNumber = response.pageNo;
                    }
                    else
                    {
                        raps = new List<Feed>();
                    }
                },
                (error) =>
                {
                    // A failed call yields an empty list rather than null, so the wait loop below
                    // still ends.
                    raps = new List<Feed>();
                }
            );

            // The request runs on the game manager's object, so it continues and its callback
            // still fills raps even if this object is deactivated.
            StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));

        }
        else {
            // The timestamp is the current time in milliseconds; for example, 5 seconds becomes
            // 5000.
            RestFindUserFeeds.Send(zenmetorId, FindFeedsRequest.RequestFeedType.PRODUCTION, FindFeedsRequest.HotBeatsFilterType.RECENT, itemsPerPage, pageNumber, 1000L * gtHelpers.GetCurrentTimeSeconds(),
            (response) => {
                if (response != null && response.feeds != null){
                    raps = response.feeds;
                }
                else
                {
                    raps = new List<Feed>();
                }
            },
            (error) => { raps = new List<Feed>(); }
            );
        }

        if (beatbookMyChannelPage == null)
        {
            beatbookMyChannelPage = gameObject.GetComponent<BeatbookMyChannelPage>();
        }

        // Waits for a callback to set raps. When a parent page with a data provider exists, it
        // also waits for that provider to be ready; with no parent page, only raps matters.
        while (raps == null || (beatbookMyChannelPage != null && beatbookMyChannelPage.CurDataProvider != null && !beatbookMyChannelPage.CurDataProvider.IsReady))
        {
            yield return new WaitForSeconds(.1f);
        }
        
        // The list is rebuilt from scratch, so each call replaces the previous page's rows.
        songDatas.Clear();

        foreach (Feed rap in raps)
        {
            BeatBookSongScrollItem.Data data = new BeatBookSongScrollItem.Data();
            data.feed = rap;
            data.showChartTimeGroup = (data.feed.actived == true);
            songDatas.Add(data);
        }
        pullingSongs = false;
        IsDonePulling = true;
    }
}
