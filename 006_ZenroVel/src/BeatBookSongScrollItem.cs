/*
 * Renders one rap feed entry, either a recorded "real rap" or a text rap, as a row in a scroll
 * list. SetData fills the title, author, backing song, play length, sales or leaderboard rank,
 * chart time, like state and play buttons, then requests the feed icon; OnTextureDownloaded shows
 * that icon or a fallback sprite. Like state is merged with
 * BeatBookFeedScrollItem.LocalVoteTracker, a static dictionary shared with feed rows.
 * OnLikeClicked raises the count, sends a vote request and refreshes every active song and feed
 * row showing the same feed id. The remaining handlers open the lyric video viewer, the real-rap
 * player overlay or the share dialog for this row's Data.
 */
using System;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using AppProtos;

public class BeatBookSongScrollItem : StarScrollListUIEntry, ImageGroupDownloader.IDownloadingTexture
{
    /// <summary>
    /// Row model wrapping a Feed; the derived properties read feed directly, so feed must be
    /// assigned before any of them is used.
    /// </summary>
    public class Data
    {
        public Feed feed = null;
        public int ourScrollListSiblingIndex = 0;
        public int AListRank = 0;
        public bool hideRankGroupForNonTelrotecPickWinners = false;
        public bool hideRankGroup = false;
        public bool showChartTimeGroup = true;

        public bool isRealRap { get { return feed.type == Feed.FeedType.FT_REAL_RAP; } }
        /// <summary>
        /// An entry counts as a pick when dateTelrotecPicked is positive, and as the winner only
        /// when telrotecPickedRank is exactly 1.
        /// </summary>
        public bool isTelrotecPick { get { return feed.dateTelrotecPicked > 0; } }
        public bool isTelrotecPickWinner { get { return feed.telrotecPickedRank == 1; } }

        public int realRapPlayTimeInSeconds { get { return (int)feed.realRapLength; } }

        /// <summary>
        /// Decodes the first content blob as RapData; returns null when feed or content is missing
        /// or empty, or when deserialization throws.
        /// </summary>
        public PlayerSave.RapData GetTextRapData()
        {
            if (feed != null && feed.content != null && feed.content.Count >= 1)
            {
                try
                {
                    return StarProtoBufSerialization.BytesToProtobuf<PlayerSave.RapData>(feed.content[0]);
                }
                catch (Exception) { }
            }
            return null;
        }

        /// <summary>
        /// Appends a newline after every line, so ["a","b"] becomes "a\nb\n"; the result is null
        /// when there is no rap data, and "" when the line list is empty.
        /// </summary>
        public string GetTextRapLyrics()
        {
            string finalLyrics = null;

            PlayerSave.RapData rapData = GetTextRapData();
            if (rapData != null)
            {
                finalLyrics = "";
                foreach (string lyricLine in rapData.lines)
                {
                    finalLyrics += lyricLine + "\n";
                }
            }

            return finalLyrics;
        }
    }

    public UnityEngine.UI.RawImage profilePicImage;
    public UnityEngine.UI.Text rapTitleText;
    public UnityEngine.UI.Text rapAuthorNameText;
    public UnityEngine.UI.Text rapBackingSongText;
    public UnityEngine.UI.Text realRapSongTimeText;
    public UnityEngine.UI.Text voteCountText;
    /// <summary>
    /// Localization key whose text has a %likes% placeholder; when empty, the bare formatted number
    /// is shown.
    /// </summary>
    public string voteCountLoc;

    public GameObject salesGroup;
    public UnityEngine.UI.Text salesText;
    public GameObject leaderboardPositionGroup;
    public UnityEngine.UI.Text leaderboardPositionText;
    public GameObject likeButtonGroup;
    public GameObject canLike_likeButtonGroup;
    public GameObject cantLike_likeButtonGroup;
    public DialogRanksView dialogRanksView;
    public GameObject playRealRapButtonGroup;
    public GameObject playTextRapButtonGroup;
    public GameObject chartTimeGroup;
    public UnityEngine.UI.Text chartTimeText;

    public UnityEngine.UI.Image icon;
    public GameObject nickisPickGroup;
    public GameObject nickisPickGroupWinner;

    public Data entryData { get; private set; }

    public override void SetData(object data)
    {
        entryData = data as Data;
        if (data == null)
            return;

        ShowRankIcon();

        Safe.SetText(rapTitleText, "\"" + entryData.feed.name + "\"");
        // The localized author template has %player_name% replaced with the feed's username.
        Safe.SetText(rapAuthorNameText, pellaNo.gtVariableTable.GetStringWithFailedLoc("beatbook_feed_author").Replace("%player_name%", entryData.feed.username));

        if (entryData.isRealRap)
        {
            // The backing song is shown only for real raps, and only when its text is non-empty.
            string backingSongText = BeatBookFeedScrollItem.GetBackingSongText(entryData.feed.selectedBeat);
            if (string.IsNullOrEmpty(backingSongText))
            {
                Safe.SetActive(rapBackingSongText, false);
            }
            else
            {
                Safe.SetActive(rapBackingSongText, true);
                Safe.SetText(rapBackingSongText, backingSongText);
            }
        }
        else
        {
            Safe.SetActive(rapBackingSongText, false);
        }

        if (entryData.isRealRap && entryData.realRapPlayTimeInSeconds > 0)
        {
            // Shows the length in brackets only for a real rap with a positive length; for
            // example, a length of 95 becomes "[" + short duration + "]".
            string timeLength = string.Format("[{0}]", gtHelpers.SecondsDurationInFriendlyReallyShort((uint)entryData.realRapPlayTimeInSeconds, false));
            Safe.SetActive(realRapSongTimeText, true);
            Safe.SetText(realRapSongTimeText, timeLength);
        }
        else
        {
            Safe.SetActive(realRapSongTimeText, false);
        }

        // Real raps show the leaderboard rank and text raps show sales, and only when sales are
        // positive, so the two groups are never both visible.
        if (entryData.isRealRap)
        {
            Safe.SetActive(salesGroup, false);
            Safe.SetActive(leaderboardPositionGroup, true);
            Safe.SetText(leaderboardPositionText, StarUtilities.FormatNumberWithCommas(entryData.feed.rank));
        }
        else
        {
            if (entryData.feed.salesValue > 0)
            {
                Safe.SetActive(salesGroup, true);
                Safe.SetText(salesText, StarUtilities.FormatNumberWithCommas((long)entryData.feed.salesValue));
            }
            else
            {
                Safe.SetActive(salesGroup, false);
            }
            Safe.SetActive(leaderboardPositionGroup, false);
        }

        if (entryData.showChartTimeGroup)
        {
            Safe.SetActive(chartTimeGroup, true);
            Safe.SetText(chartTimeText, GetFeedTimeString(entryData.feed, true));
        }
        else
        {
            Safe.SetActive(chartTimeGroup, false);
        }

        UpdateLikeItems();

        Safe.SetActive(playRealRapButtonGroup, entryData.isRealRap);
        Safe.SetActive(playTextRapButtonGroup, !entryData.isRealRap);

        // Both images start hidden; the download callback decides which one to show.
        Safe.SetActive(profilePicImage, false);
        Safe.SetActive(icon, false);

        Safe.SetActive(nickisPickGroup, this.entryData.isTelrotecPick);
        Safe.SetActive(nickisPickGroupWinner, this.entryData.isTelrotecPickWinner);

        // A new request drops the one this row still waits on, so a row reused for another feed
        // gets only that feed's icon.
        ImageGroupDownloader.Instance.RequestTexture(entryData.feed.iconImageURL, this);
    }

    public bool IsObjectActive
    {
        get { return gameObject != null ? gameObject.activeInHierarchy : false; }
    }

    /// <summary>
    /// A downloaded texture is shown at full white tint. When the texture is null, the icon gets a
    /// sprite whose name is read from a design variable chosen by rap type. If that name is empty
    /// or no StarUIImage is present, the icon stays hidden.
    /// </summary>
    public void OnTextureDownloaded(Texture2D texture, string tempCachedFilename)
    {
        if (texture != null)
        {
            if (profilePicImage != null)
            {
                profilePicImage.gameObject.SetActive(true);
                profilePicImage.texture = texture;
                profilePicImage.color = Color.white;
            }
        }
        else if (icon != null)
        {
            string spriteNameDV = entryData.isRealRap ? "ProfileCardIcon_RealRap" : "ProfileCardIcon_TextRap";
            string spriteName = DesignVariables.GetValue<string>(spriteNameDV, null);
            if (!string.IsNullOrEmpty(spriteName))
            {
                StarUIImage starUIImage = icon.gameObject.GetComponent<StarUIImage>();
                if (starUIImage != null)
                {
                    starUIImage.m_SpriteName = spriteName;
                    starUIImage.SetImageFromSpriteName();
                    icon.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// With asTimeLeft, measures against feed.endTime, and returns "... Left." before the end and
    /// "... Ago." after it. Otherwise it returns the time since creation followed by "Ago."
    /// </summary>
    static public string GetFeedTimeString(Feed feed, bool asTimeLeft = false)
    {
        DateTime now = gtHelpers.GetCurrentTimeDateTime();
        if (asTimeLeft)
        {
            long endTime = feed.endTime;
            if (endTime == 0)
            {
                long createTime = feed.dateCreated;
                // A missing end time is derived as creation time plus the vote window in days
                // converted to the feed's millisecond units; the default 7 days adds
                // 7*24*60*60*1000 = 604,800,000.
                endTime = createTime + (long)(DesignVariables.GetValue<float>("RealRapVoteWindowTime_Days", 7f) * 24f * 60f * 60f * 1000f);
            }

            System.DateTime endTimeDT = gtHelpers.FromUnixTime(endTime);
            if (now <= endTimeDT)
            {
                // now <= endTimeDT here, so the difference is non-negative before the uint cast.
                return gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(endTimeDT - now).TotalSeconds, false).ToString() + " Left.";
            }
            return gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(now - endTimeDT).TotalSeconds, false).ToString() + " Ago.";
        }

        else
        {
            System.DateTime createTimeDT = gtHelpers.FromUnixTime(feed.dateCreated);
            return gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(now - createTimeDT).TotalSeconds, false).ToString() + " Ago.";
        }
    }

    /// <summary>
    /// The local tracker overrides server data: the counter is raised to at least the tracked value
    /// and liked is forced true. For example, a server count of 4 with a tracked 5 shows 5. This
    /// writes into the shared Feed object.
    /// </summary>
    public void UpdateLikeItems()
    {
        bool liked = entryData.feed.liked;
        if (BeatBookFeedScrollItem.LocalVoteTracker.ContainsKey(entryData.feed.id))
        {
            entryData.feed.likesCounter = Mathf.Max(entryData.feed.likesCounter, BeatBookFeedScrollItem.LocalVoteTracker[entryData.feed.id]);
            liked = true;
        }

        // A liked feed never displays zero likes; the counter is bumped to 1.
        if (entryData.feed.likesCounter == 0 && liked)
        {
            entryData.feed.likesCounter = 1;
        }

        string voteCountStr = StarUtilities.FormatNumberWithCommas(entryData.feed.likesCounter);
        if (string.IsNullOrEmpty(voteCountLoc))
        {
            Safe.SetText(voteCountText, voteCountStr);
        }
        else
        {
            Safe.SetText(voteCountText, pellaNo.gtVariableTable.GetStringWithFailedLoc(voteCountLoc).Replace("%likes%", voteCountStr));
        }
        // The can-like and can't-like groups are mutually exclusive.
        Safe.SetActive(canLike_likeButtonGroup, !liked);
        Safe.SetActive(cantLike_likeButtonGroup, liked);
    }

    /// <summary>
    /// Looks up fame rank info for AListRank; when no info is found, the view is still activated
    /// but its letter rank is left as it was.
    /// </summary>
    void ShowRankIcon()
    {
        if (dialogRanksView == null)
            return;

        int rank = entryData.AListRank;

        FameRankData.RankInfo rankInfo = StarUtilities.FameData.GetRankInfo(rank);
        if (rankInfo != null)
        {
            dialogRanksView.SetFameRank(rankInfo.letterRank);
        }

        Safe.SetActive(dialogRanksView, true);
    }

    /// <summary>
    /// Every call increments the counter and records it in the shared tracker, and later
    /// UpdateLikeItems calls rely on that record.
    /// </summary>
    public void OnLikeClicked()
    {
        entryData.feed.likesCounter++;
        BeatBookFeedScrollItem.LocalVoteTracker[entryData.feed.id] = entryData.feed.likesCounter;

        // This unbraced if covers the whole inner if/else, so analytics fire only while the feed
        // is not yet marked liked.
        if (!entryData.feed.liked)
			if ( entryData.isRealRap )
			{
				StarAnalyticsEvents.RapsLikedEvent("profile", entryData.feed.id, entryData.feed.zenmetorId, entryData.feed.likesCounter, (int)entryData.feed.rank);
			}
			else
			{
				StarAnalyticsEvents.LyricLikedEvent(StarPlayerInfo.Instance.IsFriendPlayerId(entryData.feed.zenmetorId), "profile");
            }
        entryData.feed.liked = true;

        // Real raps are voted as ALBUM and text raps as ALBUM_ITEM.
        AppProtos.VoteAlbumsRequest.VoteType voteType = (entryData.isRealRap ? AppProtos.VoteAlbumsRequest.VoteType.ALBUM : AppProtos.VoteAlbumsRequest.VoteType.ALBUM_ITEM);

        // The lambda shows a dialog titled with the vote-failure text and the error's message, or
        // an empty message if error is null; OK hides it.
        var vote = new RestAlbumVote(entryData.feed.id, voteType, null, (AppProtos.Error error) =>
        {
            string errorMessage = string.Empty;
            if (error != null) errorMessage = error.message.ToString();

            if (gtStaticComponent<StarDialogManager>.Instance != null)
            {
                string negativeText = pellaNo.gtVariableTable.GetStringWithFailedLoc("album_feed_vote_fail");
                gtStaticComponent<StarDialogManager>.Instance.SetupDialog(negativeText, errorMessage, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), (object x) =>
                {
                    gtStaticComponent<StarDialogManager>.Instance.Hide();
                },
                null);
            }
        });

        // The request runs as a coroutine on StarGameManager, so its lifetime is tied to that
        // object rather than to this row.
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(vote));

        // Other rows showing the same feed pick up the new count from the tracker.
        RefreshAllLikeItems(entryData.feed.id);
    }

    /// <summary>
    /// Refreshes every BeatBookSongScrollItem and BeatBookFeedScrollItem whose feed id matches;
    /// FindObjectsOfType returns only active objects.
    /// </summary>
    static public void RefreshAllLikeItems(string feedItemId)
    {
        BeatBookSongScrollItem[] songItems = GameObject.FindObjectsOfType<BeatBookSongScrollItem>();
        foreach (BeatBookSongScrollItem song in songItems)
        {
            if (song.entryData.feed.id == feedItemId)
            {
                song.UpdateLikeItems();
            }
        }

        BeatBookFeedScrollItem[] feedItems = GameObject.FindObjectsOfType<BeatBookFeedScrollItem>();
        foreach (BeatBookFeedScrollItem feed in feedItems)
        {
            if (feed.entryData.feed.id == feedItemId)
            {
                feed.UpdateLikeItems();
            }
        }
    }

    //
    // BeatBook Feed Options Menu
    //
    public void OnViewLyricVideo()
    {
        // Loads the viewer prefab from Resources; nothing opens if the prefab or its
        // BeatbookLyricVideoPopup component is missing.
        GameObject prefabLyrics = (GameObject)Resources.Load("ui/UnsortedPrefabs/Beatbook/Hot_Beats_Video_Viewer");
        if (prefabLyrics != null)
        {
            GameObject instantiatedViewer = Instantiate(prefabLyrics);
            BeatbookLyricVideoPopup viewer = instantiatedViewer.GetComponent<BeatbookLyricVideoPopup>();
            if (viewer != null)
            {
                // Prev/next navigation is delegated to BeatbookMyChannelPage.Instance, which must
                // exist when this runs.
                viewer.OnPrevNextClickedCB = new Action<int, GameObject, int>(BeatbookMyChannelPage.Instance.OnPlaySongPrevNextClicked);
                viewer.GetEntryExistsInDirectionCB = new Func<int, int, bool>(BeatbookMyChannelPage.Instance.GetEntryExistsInDirection);
                viewer.Open(entryData);
            }
        }
    }

    public void OnListenRealRapClicked()
    {
        // Uses the same channel-page navigation callbacks as the lyric viewer.
        RealRapPlaySongOverlay.BringUpRealRapPlaySongOverlay(entryData, new Action<int, GameObject, int>(BeatbookMyChannelPage.Instance.OnPlaySongPrevNextClicked), new Func<int, int, bool>(BeatbookMyChannelPage.Instance.GetEntryExistsInDirection), true);
    }

    public void OnSharePressed()
    {
        if (entryData.feed == null)
            return;

        // Copies feed fields into the share payload; rapLyrics may be null for entries without
        // decodable rap data.
        StarShareRapDialogController.RapShareData shareData = new StarShareRapDialogController.RapShareData();
        shareData.isRealRap = entryData.feed.type == Feed.FeedType.FT_REAL_RAP;
        shareData.feedId = entryData.feed.id;
        shareData.zenmetorId = entryData.feed.zenmetorId;
        shareData.author = entryData.feed.username;
        shareData.rapTitle = entryData.feed.name;
        shareData.rapLyrics = entryData.GetTextRapLyrics();
        shareData.version = StarShareRapDialogController.RapShareData.EVersion.Share;
        shareData.shareInfo = null;
        shareData.iconImageURL = entryData.feed.iconImageURL;
        // The pick flags are set only for real raps.
        if (shareData.isRealRap)
        {
            shareData.isTelrotecPick = entryData.isTelrotecPick;
            shareData.isTelrotecPickWinner = entryData.isTelrotecPickWinner;
        }

        StarSocialUtil socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        socialUtil.OfferToShareLyrics(shareData, null);
    }

    public void OnSendGiftClicked()
    {
        gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog("Send a gift!", "Gathering this users information...", null);

    }
}
