/*
 * Drives a paged song feed in a scroll list. A filter, chosen by the left radio buttons or by a
 * sub-tab name, is sent with a page number and an open time to the feed service. Each reply is
 * turned into row data, enriched with user info, and then rebuilt into the list. Control runs
 * InitFeed, StartFindUserFeeds, an optional album lookup, DoFindUserFeeds, then
 * OnFeedRequestSuccess or OnFeedRequestFail, and finally PopulateScrollList. The pullingFeeds flag
 * is held from the start of a request until the rebuild, and Update skips paging and refreshes
 * while it is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AppProtos;
using DG.Tweening;
using pellaNo;
using pellaNo.Collections;


public class BeatbookFeed : SingletonMonoBehaviour<BeatbookFeed> {

    public DynScrollList scrollList;
    public GameObject loadingSpinnerGroup;
    public GameObject requestFeedFailedGroup;
    public GameObject feedResponseEmptyGroup;
    /// <summary>
    /// True from StartFindUserFeeds until PopulateScrollList clears it; while it is set, neither
    /// the paging helper nor a pending refresh starts a request from Update.
    /// </summary>
    private bool pullingFeeds;
    /// <summary>
    /// Milliseconds, set once per InitFeed and sent with every page request, so later pages of the
    /// same feed carry the same time as the first page.
    /// </summary>
    private long timeFeedOpened;
    /// <summary>
    /// Set by SetAlbumToShow; when non-empty, the next request looks the album up before fetching
    /// feeds, and both this and albumToShow are reset after the next rebuild.
    /// </summary>
    private string albumToShow_albumID;
    private Album albumToShow;
    public RadioButtonGroup leftButtons;
    /// <summary>
    /// A reply holding exactly this many feeds marks more pages as available.
    /// </summary>
    private readonly int kFeedRequestPageSize = 25;
    private DynScrollList.ScrollToNextPageHelper scrollToNextPageHelper = new DynScrollList.ScrollToNextPageHelper();
    private FindFeedsRequest.HotBeatsFilterType filterType = FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_LIKED;
    private List<BeatBookSongScrollItem.Data> feedDatas = new List<BeatBookSongScrollItem.Data>();
    private bool addedLeftButtonCallBack = false;
    private bool ignoredFirstInitFeed = false;
    /// <summary>
    /// Set by SetDoRefresh; Update calls InitFeed when this is true and no request is pending, and
    /// InitFeed clears it.
    /// </summary>
    private bool shouldDoARefresh = false;

    void Awake()
    {
        base.Awake();
        scrollToNextPageHelper.scrollList = scrollList;
        // The page-number argument is ignored because DoFindUserFeeds reads pageNumber straight
        // from the helper.
        scrollToNextPageHelper.OnGoToNextPageCB = (i) => StartFindUserFeeds();
    }

    public void OnBecomeActive(string subTab = null)
    {
        // Subscribed only on the first activation, so repeated activations don't make
        // OnLeftButtonClicked run more than once per click.
        if (!this.addedLeftButtonCallBack)
        {
            this.addedLeftButtonCallBack = true;
            if (this.leftButtons != null)
            {
                this.leftButtons.OnButtonSelected += this.OnLeftButtonClicked;
            }
        }

        // Only this sub-tab changes the filter; any other value, including null, keeps whatever
        // filter was last used.
        if (subTab == "nickis_picks")
        {
            this.filterType = FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_PICKED_BY_TELROTEC;
        }

        this.InitFeed();
    }

    public void SetDoRefresh()
    {
        this.shouldDoARefresh = true;
    }

    private void InitFeed()
    {
        // Ignore the first feed init since the BeatBookManager does it when we actually open the beatboook.
        // After that we will go through here.
        if (!this.ignoredFirstInitFeed)
        {
            this.ignoredFirstInitFeed = true;
            return;
        }

        if (scrollList == null)
        {
            return;
        }

        // Example: 1,000 seconds becomes 1,000,000 ms.
        timeFeedOpened = 1000L * gtHelpers.GetCurrentTimeSeconds(); // Converted to ms for the server.

        // Cleared before the request so that Update doesn't start another reload once pullingFeeds
        // drops.
        shouldDoARefresh = false;

        ClearScrollList();
        StarAnalyticsEvents.RapsOpenLeaderboardEvent(this.filterType.ToString());
        // Restarts at page 0 and blocks paging until the first reply reports a full page.
        scrollToNextPageHelper.pageNumber = 0;
        scrollToNextPageHelper.morePagesAvailable = false;
        StartFindUserFeeds();
    }

    private void ClearScrollList()
    {
        if (scrollList == null)
        {
            return;
        }

        // Hands the list only the content's first child, the same padding row PopulateScrollList
        // puts first; GetChild(0) needs the content to have at least one child.
        List<GameObject> itemsToAdd = new List<GameObject>();

        itemsToAdd.Add(scrollList.GetComponent<ScrollRect>().content.GetChild(0).gameObject);

        scrollList.AddEntries(itemsToAdd);
    }

    /// <summary>
    /// Maps a button ID to a filter and reloads from page 0; unknown IDs return before InitFeed, so
    /// the current feed stays.
    /// </summary>
    private void OnLeftButtonClicked(RadioButton button)
    {
        switch (button.buttonId)
        {
            case "liked":
                this.filterType = FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_LIKED;
                break;
            case "recent":
                this.filterType = FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_RAPPED;
                break;
            case "telrotec":
                this.filterType = FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_PICKED_BY_TELROTEC;
                break;
            default:
                return;
        }

        this.InitFeed();
    }

    public void OnPlaySongPrevNextClicked(int scrollListIndex, GameObject menuObj, int dir)
    {
        // Called with the popup's row index; when no song row exists in that direction, the popup
        // is left open and nothing plays.
        int nextSongScrollListIndex = this.GetNextSongScrollListIndex(scrollListIndex, dir);
        if (nextSongScrollListIndex == -1)
        {
            return;
        }

        BeatBookFeedScrollItem feedScrollItem = this.scrollList.content.GetChild(nextSongScrollListIndex).gameObject.GetComponent<BeatBookFeedScrollItem>();
        if (feedScrollItem == null)
        {
            return;
        }

        // The current popup is destroyed only after a neighbouring row is confirmed, and then that
        // row's play handler runs.
        Destroy(menuObj);
        feedScrollItem.OnPlaySongClicked();
    }

    public bool GetEntryExistsInDirection(int currentIndex, int direction)
    {
        return this.GetNextSongScrollListIndex(currentIndex, direction) != -1;
    }

    /// <summary>
    /// Walks from currentIndex in steps of dir, which is expected to be 1 or -1, and skips children
    /// without BeatBookFeedScrollItem, such as the padding row and week headers. Example: with
    /// children [padding, header, song, song, header, song], starting at 3 with dir 1 skips index 4
    /// and returns 5; starting at 2 with dir -1 skips 1 and 0 and returns -1.
    /// </summary>
    private int GetNextSongScrollListIndex(int currentIndex, int dir)
    {
        if (this.scrollList == null || this.scrollList.content == null)
        {
            return -1;
        }

        int checkingIndex = currentIndex;
        checkingIndex += dir;
        while (checkingIndex >= 0 && checkingIndex < this.scrollList.content.childCount)
        {
            BeatBookFeedScrollItem feedScrollItem = this.scrollList.content.GetChild(checkingIndex).gameObject.GetComponent<BeatBookFeedScrollItem>();
            if (feedScrollItem != null)
            {
                return checkingIndex;
            }
            checkingIndex += dir;
        }

        return -1;
    }

    void Update()
    {
        // Waits while a feed request or its user-info lookup is still pending.
        if (this.pullingFeeds)
        {
            return;
        }

        scrollToNextPageHelper.Update();

        // A refresh requested through SetDoRefresh waits here until no fetch is pending.
        if (this.shouldDoARefresh)
        {
            this.InitFeed();
        }
    }

    private void StartFindUserFeeds()
    {
        this.pullingFeeds = true;

        // Each page starts from an empty data list, and PopulateScrollList rebuilds the rows from
        // this page alone, so earlier pages are not kept.
        feedDatas.Clear();

        Safe.SetActive(requestFeedFailedGroup, false);
        Safe.SetActive(loadingSpinnerGroup, true);
        Safe.SetActive(scrollList, false);

        // A pending deep-link album is resolved before the feed request; both branches end in
        // DoFindUserFeeds.
        if (!string.IsNullOrEmpty(albumToShow_albumID))
        {
            DoGetDeepLinkAlbum();
        }
        else
        {
            DoFindUserFeeds();
        }
    }

    private void DoGetDeepLinkAlbum()
    {
        RestFindAlbums.Send(new List<string>() { albumToShow_albumID },
                            (response) =>
                            {
                                // Only the first album returned is used; an empty result shows a
                                // localized error, and the feed loads with no snap target.
                                if (response.albums.Count > 0)
                                {
                                    albumToShow = response.albums[0];
                                }
                                else
                                {
                                    if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
                                    {
                                        string kErrorDialogToDisplayMessageLocTag = "beatbook_couldnt_find_song";
                                        string errorMessage = pellaNo.gtVariableTable.GetString(kErrorDialogToDisplayMessageLocTag);

                                        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog("Error",
                                                                             errorMessage,
                                                                             "Okay",
                                                                             (x) => pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide(),
                                                                             null,
                                                                             null,
                                                                             -1,
                                                                             -1.0f);
                                    }
                                }
                                // Feeds load whether or not the album was found.
                                DoFindUserFeeds();
                            },
                            (error) =>
                            {
                                // On a failed lookup albumToShow stays null, so no entry is
                                // snapped to.
                                DisplayErrorDialog("beatbook_couldnt_find_song", error);
                                DoFindUserFeeds();
                            }
        );
    }

    private void DoFindUserFeeds()
    {
        // Requests the current filter's page; the page number comes from the paging helper, and
        // timeFeedOpened is the same for every page of one InitFeed.
        RestFindUserFeeds.Send(null,
                               FindFeedsRequest.RequestFeedType.USER_FEEDS,
                               this.filterType,
                               this.kFeedRequestPageSize,
                               scrollToNextPageHelper.pageNumber,
                               this.timeFeedOpened,
                               OnFeedRequestSuccess,
                               OnFeedRequestFail);
    }

    private void OnFeedRequestSuccess(FindFeedsResponse response)
    {
        Safe.SetActive(requestFeedFailedGroup, false);

        if (scrollList == null)
        {
            return;
        }

        Safe.SetActive(feedResponseEmptyGroup, false);

        // Get zenmetorIdsNeeded for each of these feeds so we know who to download images for.
        List<string> feedIdsNeeded = new List<string>();
        List<string> userIdsNeeded = new List<string>();
        // Builds one row per feed in reply order while collecting distinct feed and user IDs,
        // adding a repeated ID only once.
        foreach (Feed feed in response.feeds)
        {
            if (!feedIdsNeeded.Contains(feed.id))
            {
                feedIdsNeeded.Add(feed.id);
            }

            if (!userIdsNeeded.Contains(feed.zenmetorId))
            {
                userIdsNeeded.Add(feed.zenmetorId);
            }

            BeatBookSongScrollItem.Data d = new BeatBookSongScrollItem.Data();
            d.feed = feed;
            // Chart time is shown only under the recently-rapped filter.
            d.showChartTimeGroup = this.filterType == FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_RAPPED;
            feedDatas.Add(d);
        }

        // Example: 25 feeds returned keeps paging on, while 24 or fewer ends it.
        scrollToNextPageHelper.morePagesAvailable = response.feeds.Count == this.kFeedRequestPageSize;

        // The lambdas below capture these locals and read their values when they run. Three are
        // set true right after the lookup starts, so the PopulateScrollList call that sees all
        // four true does the rebuild. If the lookup completes synchronously, its own call returns
        // early and the call at the end builds. If it completes later, the call at the end returns
        // early and the callback builds.
        bool doneCheckingVotes = false;
        bool doneFindingAlbums = false;
        bool doneFindingActiveAlbums = false;
        bool doneFindingBaseUserInfo = false;

        if (feedDatas.Count != 0)
        {
            // Facebook Names and such.
            StarFindUserBaseInfoProcess.FindUserBaseInfo(userIdsNeeded,
                (findUserBaseInfoSuccess) =>
                {
                    StarFindUserBaseInfoProcess.SuccessFindUserInfo(findUserBaseInfoSuccess);
                    // Update each feedData user rank.
                    foreach (BeatBookSongScrollItem.Data feedData in this.feedDatas)
                    {
                        UserBaseInfo userBaseInfo = StarFindUserBaseInfoProcess.GetUserBaseInfo(feedData.feed.zenmetorId);
                        if (userBaseInfo != null)
                        {
                            // Fame is divided by 100 before the rank lookup; fame 250 is passed as
                            // 2.5.
                            feedData.AListRank = StarUtilities.GetPreviousFameRankIndex(userBaseInfo.fame / 100.0f);
                        }
                    }
                    doneFindingBaseUserInfo = true;
                    this.PopulateScrollList(doneCheckingVotes, doneFindingAlbums, doneFindingActiveAlbums, doneFindingBaseUserInfo);
                },
                (findUserBaseInfoFail) =>
                {
                    // A failed lookup still completes the page, just without ranks.
                    doneFindingBaseUserInfo = true;
                    this.PopulateScrollList(doneCheckingVotes, doneFindingAlbums, doneFindingActiveAlbums, doneFindingBaseUserInfo);
                }
            );
        }
        else
        {
            // With no rows there is nothing to look up, so this step counts as done at once.
            doneFindingBaseUserInfo = true;
        }

        doneCheckingVotes = true;
        doneFindingActiveAlbums = true;
        doneFindingAlbums = true;

        this.PopulateScrollList(doneCheckingVotes, doneFindingAlbums, doneFindingActiveAlbums, doneFindingBaseUserInfo);
    }

    private void PopulateScrollList(bool doneCheckingVotes, bool doneFindingAlbums, bool doneFindingActiveAlbums, bool doneFindingBaseUserInfo)
    {
        if (scrollList == null)
        {
            return;
        }

        // Returns until every flag is true; OnFeedRequestSuccess shows how only the last caller
        // gets through.
        if (doneCheckingVotes == false ||
            doneFindingAlbums == false ||
            doneFindingActiveAlbums == false ||
            doneFindingBaseUserInfo == false)
        {
            return;
        }

        // Cleared only once the page is ready, so paging and refreshes in Update wait for a
        // lookup that is still pending.
        this.pullingFeeds = false;

        Safe.SetActive(loadingSpinnerGroup, false);
        Safe.SetActive(scrollList, true);

        ImageGroupDownloader.Instance.ClearCurrentDownloads();

        // Add all the feed items to the scroll list.
        List<GameObject> newItems = new List<GameObject>();
        newItems.Add(scrollList.GetComponent<ScrollRect>().content.GetChild(0).gameObject); // This is the "padding"

        // If the row prefab is missing, the method stops after hiding the spinner and clearing
        // pullingFeeds, so the old rows and albumToShow stay in place.
        Object feedComponentPrefab = Resources.Load("ui/unsortedPrefabs/Beatbook/BeatbookFeedScrollItem");
        if (feedComponentPrefab == null)
        {
            return;
        }
        // The header prefab is optional; without it, picks rows are listed with no week headers.
        Object feedPickedHeaderPrefab = Resources.Load("ui/unsortedPrefabs/Beatbook/BeatbookFeedNickisPicksHeader");

        // Inserts a week header whenever telrotecPickedWeek changes between rows. This assumes rows
        // of the same week arrive next to each other.
        int currentWeek = -1;
        foreach (BeatBookSongScrollItem.Data feedData in feedDatas)
        {
            // Don't add it if they want you to ignore this player.
            if (StarPlayerInfo.Instance.IsBlockedPlayerId(feedData.feed.zenmetorId))
            {
                // Skipped rows get no sibling index, so prev/next lookups never land on them.
                continue;
            }

            if (StarPlayerInfo.Instance.IsRapBlocked(feedData.feed.id))
            {
                continue;
            }

            if (this.filterType == FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_PICKED_BY_TELROTEC &&
                feedPickedHeaderPrefab != null &&
                feedData.feed.telrotecPickedWeek != currentWeek)
            {
                // Because currentWeek starts at -1, the first picks row gets a header; weeks 12,
                // 12 and 11 produce headers before the first and third rows.
                currentWeek = feedData.feed.telrotecPickedWeek;
                GameObject newHeader = (GameObject)Instantiate(feedPickedHeaderPrefab);
                BeatbookFeedNickisPicksHeader headerScript = newHeader.GetComponent<BeatbookFeedNickisPicksHeader>();
                if (headerScript != null)
                {
                    headerScript.SetData(feedData);
                }

                newItems.Add(newHeader);
            }

            // These flags are set before SetData below, so the row receives them along with the
            // feed.
            if (this.filterType == FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_PICKED_BY_TELROTEC)
            {
                feedData.hideRankGroupForNonTelrotecPickWinners = true;
            }

            if (this.filterType == FindFeedsRequest.HotBeatsFilterType.HOTBEATS_RECENTLY_RAPPED)
            {
                feedData.hideRankGroup = true;
            }

            GameObject newFeedScrollItem = (GameObject)Instantiate(feedComponentPrefab);
            BeatBookFeedScrollItem feedScript = newFeedScrollItem.GetComponent<BeatBookFeedScrollItem>();
            // Recorded before the add, so it equals the row's position in newItems, counting the
            // padding at 0 and any headers; the popup passes it back as the scroll-content child
            // index for prev/next.
            feedData.ourScrollListSiblingIndex = newItems.Count;
            feedScript.SetData(feedData);
            newItems.Add(newFeedScrollItem);
        }

        // Clear the scroll list.
        for (int i = 1; i < scrollList.scrollRect.content.childCount; i++)
        {
            // Starts at child 1 to keep the padding, which newItems also lists first; Destroy is
            // deferred to the end of the frame, so childCount stays fixed during this loop.
            Destroy(scrollList.scrollRect.content.GetChild(i).gameObject);
        }

        // Add all the entries back in.
        scrollList.AddEntries(newItems);

        // Handle the deep link album.
        if (albumToShow != null)
        {
            // Searches only this page's rows for the album's ID; no match on this page means no
            // snap.
            int index = -1;
            for (var i = 0; i < feedDatas.Count; i++)
            {
                if (feedDatas[i].feed.id == albumToShow.id)
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                var feedData = feedDatas[index];
                if (feedData != null)
                {
                    scrollList.SnapToEntry(index);
                }
            }
        }
        // The deep link is used once: it is cleared whether or not a row matched, so later pages
        // fetch feeds directly.
        albumToShow = null;
        albumToShow_albumID = null;
    }

    private void OnFeedRequestFail(Error error)
    {
        Safe.SetActive(requestFeedFailedGroup, true);
        Safe.SetActive(scrollList, false);
        this.DisplayErrorDialog("beatbook_feed_request_failed", error);

        // With every flag true, this clears pullingFeeds and hides the spinner; feedDatas was
        // emptied when the request started, so the list is rebuilt with only the padding row.
        PopulateScrollList(true, true, true, true);
    }

    private void DisplayErrorDialog(string titleLocTag, Error error)
    {
        string errorDialogTitle = gtVariableTable.GetStringWithFailedLoc(titleLocTag);
        string errorDialogOkay = gtVariableTable.GetStringWithFailedLoc("general_ok");
        // Fallback text for when the server supplied no error object.
        string errorDialogMessage = "No error provided by server.";
        if (error != null)
        {
            errorDialogMessage = "Error Message: \n" + error.message.ToString();
        }

        if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(errorDialogTitle,
                                                 errorDialogMessage,
                                                 errorDialogOkay,
                                                 (x) => pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide(),
                                                 null,
                                                 null,
                                                 -1,
                                                 -1.0f);
        }
    }

    /// <summary>
    /// Takes effect on the next StartFindUserFeeds, whether that comes from InitFeed or from
    /// paging.
    /// </summary>
    public void SetAlbumToShow(string albumID)
    {
        this.albumToShow_albumID = albumID;
    }
}
