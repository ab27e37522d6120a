/*
 * Displays one feed post in a scrolling list and handles its like, author, play and share buttons.
 * SetData fills the title, rank, author, backing song, lyrics, chart time, sales and like count
 * from the entry's data, then asks the image downloader for the icon, which arrives later through
 * OnTextureDownloaded. Likes are shared between items through the static LocalVoteTracker:
 * OnLikeClicked writes to it, and UpdateLikeItems reads it so that a reused or refreshed item
 * still shows the local like. OnLikeClicked updates the display before the vote request runs, and
 * the request's callback shows a failure dialog. The click handlers read entryData without a null
 * check, so SetData must have run with valid data first.
 */
using AppProtos;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BeatBookFeedScrollItem : StarScrollListUIEntry, ImageGroupDownloader.IDownloadingTexture
{
    public GameObject normalTitleGroup;
    public Text normalTitleText;
    public GameObject telrotecTitleGroup;
    public Text telrotecTitleText;
    public GameObject telrotecWinnerGroup;
    public Text rapAuthorNameText;
    public Text rapBackingSongNameText;
    public Text voteCountText;
    public Text voteCountTextLiked;
    public string voteCountLoc;
    public Text rapLyricsText;
    public GameObject likeGroup;
    public GameObject likedGroup;
    public DialogRanksView rankIcon;
    public GameObject normalRankGroup;
    public Text normalRankText;
    public GameObject telrotecRankGroup;
    public Text telrotecRankText;
    public Image userImage;
    public GameObject chartTimeTextGroup;
    public Text chartTimeText;
    public GameObject songSalesGroup;
    public Text songSalesText;
    public RawImage songImage;
    public PlayerReporting playerReporting;

    /// <summary>
    /// Maps a feed id to the like count this client last set for it. It is static, so every item
    /// shares it and it outlives any single item.
    /// </summary>
    public static Dictionary<string, int> LocalVoteTracker = new Dictionary<string, int>();

    public BeatBookSongScrollItem.Data entryData { get; private set; }

    public override void SetData(object data)
    {
        // Data that is null or of another type leaves entryData null. The method then returns with
        // the old visuals still showing, and GetFeed returns null.
        entryData = data as BeatBookSongScrollItem.Data;
        if (entryData == null)
        {
            return;
        }

        // Report data is only set when a feed exists, but the code below uses feed without this
        // check.
        if (playerReporting != null && entryData.feed != null)
        {
            playerReporting.SetReportData(entryData.feed.zenmetorId, entryData.feed.username, entryData.feed.id, entryData.feed.name);
        }

        ShowRankIcon();

        if (entryData.isTelrotecPick)
        {
            Safe.SetActive(normalTitleGroup, false);
            Safe.SetActive(telrotecTitleGroup, true);
            Safe.SetText(telrotecTitleText, string.Format("\"{0}\"", entryData.feed.name));
            Safe.SetActive(normalRankGroup, false);
            // Telrotec picks always show rank 1 instead of the feed rank; non-winners can also be
            // hidden by their own flag.
            if (entryData.hideRankGroup || (entryData.hideRankGroupForNonTelrotecPickWinners && !entryData.isTelrotecPickWinner))
            {
                Safe.SetActive(telrotecRankGroup, false);
            }
            else
            {
                Safe.SetActive(telrotecRankGroup, true);
                Safe.SetText(telrotecRankText, "1");
            }
            // The winner badge follows the winner flag only for Telrotec picks. The normal branch
            // always hides it, so a reused item never keeps a stale badge.
            Safe.SetActive(telrotecWinnerGroup, entryData.isTelrotecPickWinner);
        }
        else
        {
            Safe.SetActive(normalTitleGroup, true);
            Safe.SetActive(telrotecTitleGroup, false);
            Safe.SetText(normalTitleText, string.Format("\"{0}\"", entryData.feed.name));
            Safe.SetActive(telrotecRankGroup, false);
            if (entryData.hideRankGroup)
            {
                Safe.SetActive(normalRankGroup, false);
            }
            else
            {
                Safe.SetActive(normalRankGroup, true);
                Safe.SetText(normalRankText, entryData.feed.rank.ToString());
            }
            Safe.SetActive(telrotecWinnerGroup, false);
        }

        // The localized template's %player_name% placeholder is replaced with the post author's
        // username.
        Safe.SetText(rapAuthorNameText, pellaNo.gtVariableTable.GetStringWithFailedLoc("beatbook_feed_author").Replace("%player_name%", entryData.feed.username));
        string backingSongText = GetBackingSongText(entryData.feed.selectedBeat);
        if (string.IsNullOrEmpty(backingSongText))
        {
            // A post without a known beat hides the backing song line; the other branch shows it
            // again when this item is reused for a post that has a beat.
            Safe.SetActive(rapBackingSongNameText, false);
        }
        else
        {
            Safe.SetActive(rapBackingSongNameText, true);
            Safe.SetText(rapBackingSongNameText, backingSongText);
        }

        UpdateLikeItems();

        string rapLyricsDisplayText = entryData.GetTextRapLyrics();
        if (string.IsNullOrEmpty(rapLyricsDisplayText))
        {
            // Empty lyrics are replaced with a localized failure message rather than leaving the
            // text blank.
            rapLyricsDisplayText = pellaNo.gtVariableTable.GetString("beatbook_feed_failed_to_get_lyrics");
        }
        Safe.SetText(rapLyricsText, rapLyricsDisplayText);

        if (entryData.showChartTimeGroup)
        {
            Safe.SetText(chartTimeText, BeatBookSongScrollItem.GetFeedTimeString(entryData.feed));
            Safe.SetActive(chartTimeTextGroup, true);
        }
        else
        {
            Safe.SetActive(chartTimeTextGroup, false);
        }

        // The sales value is cast to long and floored at zero, so a value of -5 displays as 0.
        long songSaleValue = (long)entryData.feed.salesValue;
        if (songSaleValue < 0) { songSaleValue = 0; }
        Safe.SetText(songSalesText, StarUtilities.FormatNumber(songSaleValue));

        // The icon arrives asynchronously in OnTextureDownloaded, which may run after this item
        // has been reused for another post.
        ImageGroupDownloader.Instance.RequestTexture(entryData.feed.iconImageURL, this);
    }

    public bool IsObjectActive
    {
        get
        {
            // False once the GameObject is destroyed or inactive anywhere up its hierarchy.
            return gameObject != null && gameObject.activeInHierarchy;
        }
    }

    public void OnTextureDownloaded(Texture2D texture, string tempCachedFilename)
    {
        if (songImage != null)
        {
            songImage.texture = texture;
            // The color is set to white so the downloaded texture is drawn without a tint.
            songImage.color = Color.white;
        }
    }

    /// <summary>
    /// Merges the server like state with local likes. For example, if the server reports 4 likes
    /// and not liked, but the tracker holds 5, the display shows 5 and liked. If the post is liked
    /// with a count of 0, the count is raised to 1 so a liked post never shows zero.
    /// </summary>
    public void UpdateLikeItems()
    {
        bool liked = entryData.feed.liked;
        if (LocalVoteTracker.ContainsKey(entryData.feed.id))
        {
            entryData.feed.likesCounter = Mathf.Max(entryData.feed.likesCounter, LocalVoteTracker[entryData.feed.id]);
            liked = true;
        }
        if (entryData.feed.likesCounter == 0 && liked)
        {
            entryData.feed.likesCounter = 1;
        }

        // The n0 format adds group separators and no decimals, for example 12345 becomes 12,345
        // under an English culture.
        string voteCountStr = string.Format("{0:n0}", entryData.feed.likesCounter);
        if (!string.IsNullOrEmpty(voteCountLoc))
        {
            // When a localization key is set, its %likes% placeholder receives the formatted
            // count.
            voteCountStr = pellaNo.gtVariableTable.GetStringWithFailedLoc(voteCountLoc).Replace("%likes%", voteCountStr);
        }
        Safe.SetText(voteCountText, voteCountStr);
        Safe.SetText(voteCountTextLiked, voteCountStr);

        // Exactly one of the like and liked groups is active at a time.
        Safe.SetActive(likeGroup, !liked);
        Safe.SetActive(likedGroup, liked);
    }

    public static string GetBackingSongText(int backingSongHash)
    {
        // Returns null for an unknown hash, and SetData then hides the backing song line.
        var backingSongInfo = RealRapsBackingSongManager.Instance.GetBackingSongFromHash(backingSongHash);
        if (backingSongInfo == null)
            return null;
        string backingSongText = pellaNo.gtVariableTable.GetString("beatbook_feed_backing_song");
        if (string.IsNullOrEmpty(backingSongText))
        {
            backingSongText = "Beat: \"{0}\" By: {1}";
        }
        // A template containing {1} receives the artist as well as the display name, while a
        // template without it gets only the display name. The fallback template uses both.
        if (backingSongText.Contains("{1}"))
        {
            backingSongText = string.Format(backingSongText, backingSongInfo.displayname, backingSongInfo.artist);
        }
        else
        {
            backingSongText = string.Format(backingSongText, backingSongInfo.displayname);
        }
        return backingSongText;
    }

    public Feed GetFeed()
    {
        if(entryData == null)
        {
            return null;
        }

        return entryData.feed;
    }

    void ShowRankIcon()
    {
        if (rankIcon == null)
        {
            return;
        }

        // When no rank info is found, the icon is still activated but keeps whatever letter it
        // last showed.
        FameRankData.RankInfo rank = StarUtilities.FameData.GetRankInfo(entryData.AListRank);

        if (rank != null)
        {
            rankIcon.SetFameRank(rank.letterRank);
        }

        Safe.SetActive(rankIcon, true);
    }

    /// <summary>
    /// The analytics event is sent before the increment, so it reports the like count from before
    /// this click.
    /// </summary>
    public void OnLikeClicked()
    {
        if (entryData.feed.type == Feed.FeedType.LYRIC)
        {
            StarAnalyticsEvents.LyricLikedEvent(StarPlayerInfo.Instance.IsFriendPlayerId(entryData.feed.zenmetorId), "profile");
        }
        else
        {
            StarAnalyticsEvents.RapsLikedEvent("feed", entryData.feed.id, entryData.feed.zenmetorId, entryData.feed.likesCounter, (int)entryData.feed.rank);
        }

        Safe.SetActive(likeGroup, false);
        Safe.SetActive(likedGroup, true);

        entryData.feed.likesCounter++;
        // Recording the new count lets UpdateLikeItems keep showing the like even if later server
        // data has a lower count or liked set to false.
        LocalVoteTracker[entryData.feed.id] = entryData.feed.likesCounter;
        entryData.feed.liked = true;

        // Refreshes the other list items showing the same feed id so they display the new count.
        BeatBookSongScrollItem.RefreshAllLikeItems(entryData.feed.id);

        // Any type other than RAP is voted as LYRIC.
        VoteAlbumsRequest.VoteType voteType = entryData.feed.type == Feed.FeedType.RAP ? VoteAlbumsRequest.VoteType.RAP : VoteAlbumsRequest.VoteType.LYRIC;
        RestAlbumVote restRequest = new RestAlbumVote(entryData.feed.id, voteType, null, (error) =>
        {
            // A null error leaves the detail text empty while the failure dialog still appears.
            string errorText = "";
            if (error != null)
            {
                errorText = error.message.ToString();
            }
            if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
            {
                string failMsg = pellaNo.gtVariableTable.GetStringWithFailedLoc("album_feed_vote_fail");
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(failMsg, 
                    errorText,
                    pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
                    (x) =>
                    {
                        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
                    });
            }
        });
        // The coroutine runs on the game manager, so it does not depend on this list item's
        // GameObject staying active.
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restRequest));

        if (entryData.feed.type == Feed.FeedType.RAP)
        {
            ASocialManager.Instance.OnLikeRapClicked();
        }
    }

    public void OnViewFeedAuthorPressed()
    {
        // Posts without an author id do nothing when pressed.
        if (string.IsNullOrEmpty(entryData.feed.zenmetorId))
        {
            return;
        }

        if (pellaNo.Manager.gtGameManager.instance != null)
        {
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(BeatBookManager.BeatBookEvent.ShowProfile, entryData.feed.zenmetorId));
        }
    }

    public void OnPlaySongClicked()
    {
        // The feed's handlers are passed along so the overlay can step to the previous or next
        // entry and check whether one exists in each direction.
        RealRapPlaySongOverlay.BringUpRealRapPlaySongOverlay(entryData,
            SingletonMonoBehaviour<BeatbookFeed>.Instance.OnPlaySongPrevNextClicked,
            SingletonMonoBehaviour<BeatbookFeed>.Instance.GetEntryExistsInDirection);
    }

    public void OnSharePressed()
    {
        if (entryData.feed == null)
        {
            return;
        }

        // The share data copies the post's identity, text and pick flags. shareInfo is left null
        // for the share version.
        StarShareRapDialogController.RapShareData shareData = new StarShareRapDialogController.RapShareData();
        shareData.isRealRap = entryData.feed.type == AppProtos.Feed.FeedType.RAP;
        shareData.feedId = entryData.feed.id;
        shareData.author = entryData.feed.username;
        shareData.zenmetorId = entryData.feed.zenmetorId;
        shareData.rapTitle = entryData.feed.name;
        shareData.rapLyrics = entryData.GetTextRapLyrics();
        shareData.iconImageURL = entryData.feed.iconImageURL;
        shareData.version = StarShareRapDialogController.RapShareData.EVersion.Share;
        shareData.shareInfo = null;
        shareData.isTelrotecPick = entryData.isTelrotecPick;
        shareData.isTelrotecPickWinner = entryData.isTelrotecPickWinner;
        StarSocialUtil socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
        socialUtil.OfferToShareLyrics(shareData, null);
    }
}
