/*
 * Drives a leaderboard screen with a global bracket view, a local bracket view for the player's
 * current song, and a popup listing the player's own singles. ChangeState switches between the two
 * bracket views. Each populate method shows a loading group, sets pullingServerData and sends a
 * RestLeaderboard request. Its success handler then fetches album details through RestFindAlbums
 * before filling scrollList from leaderboardDatas. The singles popup requests the user's albums
 * and, for albums still in a bracket, sends one rank request per album, waiting for all of them
 * before filling mySinglesScrollList. Update redraws the local countdown each frame from
 * bracketCloseTime, and every popup registers with BackKeyManager while open.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;


using AppProtos;

/// <summary>
/// Singleton HUD whose public On… methods serve as UI callbacks. The network callbacks check
/// scrollList for null before touching the UI, so a response that arrives after the list is gone is
/// dropped.
/// </summary>
public class StarLeaderboardHud : SingletonMonoBehaviour<StarLeaderboardHud>
{
    public Button globalButton;
    public Button localButton;

    /// <summary>
    /// Popup for the player's singles, with its own list and loading group that are separate from
    /// the bracket list below.
    /// </summary>
    public GameObject mySinglesPopup;
    public StarScrollListUI mySinglesScrollList;
    public GameObject mySinglesLoadingGroup;

    /// <summary>
    /// Receives the bracket's metadata record from SetupBracketUI each time a bracket is shown.
    /// </summary>
    public LeaderboardRewardsPopup rewardsPopup;

    public StarScrollListUI scrollList;
    /// <summary>
    /// A single list entry reused as an enlarged view of one row; DisplayAlbumArt fills it and
    /// OnCloseArtPopup hides it.
    /// </summary>
    public StarLeaderboardListEntry albumArtPopup;

    public GameObject playerHasNoSinglesGroup;

    public Text bracketClosingTimeText;
    /// <summary>
    /// Stays at its default until a local bracket response arrives. Update compares it against
    /// gtHelpers.epoch to detect a bracket with no reward time.
    /// </summary>
    private DateTime bracketCloseTime = default(DateTime);

    public Text bracketName;
    public Image bracketBanner;

    public GameObject bracketLoadingGroup;
    public GameObject promoteLoadingGroup;

    /// <summary>
    /// Empty is the first member, so currentState starts as Empty and the first ChangeState call
    /// from Start always passes the same-state guard.
    /// </summary>
    enum State
    {
        Empty,
        GlobalBracket,
        LocalBracket,
    }

    // default to 0
    public static int DebugFakeLeaderboardEntries = 0;

    State currentState;

    /// <summary>
    /// True while a bracket or singles request is in flight. ChangeState ignores every switch while
    /// it is set, so the button callbacks cannot start overlapping loads.
    /// </summary>
    bool pullingServerData;

    /// <summary>
    /// Rows of the bracket currently shown. The album callbacks replace this list, and
    /// OnPressYourSpot searches it to find the player's row.
    /// </summary>
    List<StarLeaderboardListEntry.Data> leaderboardDatas;

    /// <summary>
    /// Hides the popups first, then opens the local bracket when the player has a current song and
    /// the global one otherwise. Registering OnExit lets the back key leave the screen.
    /// </summary>
    void Start()
    {
        Safe.SetActive(albumArtPopup, false);
        Safe.SetActive(rewardsPopup, false);
        Safe.SetActive(promoteLoadingGroup, false);

        StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();
        if (currentSong != null)
        {
            ChangeState(State.LocalBracket);
        }
        else
        {
            ChangeState(State.GlobalBracket);
        }

        Safe.SetActive(playerHasNoSinglesGroup, false);
        Safe.SetActive(mySinglesPopup, false);
        BackKeyManager.Instance.AddToStack(this.gameObject, OnExit);
    }

    void Update()
    {
        // The countdown is redrawn only in the local view; the global view keeps the fixed "never
        // ends" text set in PopulateGlobalLeaderboard.
        if (currentState == State.LocalBracket)
        {
            // A reward time of zero puts bracketCloseTime exactly on epoch, and that is shown as
            // an expired bracket.
            if (bracketCloseTime.Ticks == gtHelpers.epoch.Ticks)
            {
                string bracketFinishedLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_bracket_expired");
                Safe.SetText(bracketClosingTimeText, bracketFinishedLocTag);
            }
            else
            {
                TimeSpan difference = bracketCloseTime - gtHelpers.GetCurrentTimeDateTime();
                if (difference.TotalMilliseconds > 0)
                {
                    string closesInLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_end_time");
                    // Hours come from TotalHours and do not wrap at 24. For example, 26h 5m 3s
                    // left formats as "26", "05", "03", with each part padded to two digits by
                    // "D2".
                    Safe.SetText(bracketClosingTimeText, String.Format(closesInLocTag, ((int)difference.TotalHours).ToString("D2"), difference.Minutes.ToString("D2"), difference.Seconds.ToString("D2")));
                }
                else
                {
                    string bracketFinishedLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_bracket_expired");
                    Safe.SetText(bracketClosingTimeText, bracketFinishedLocTag);
                }
            }
        }
    }

#region Local Leaderboard
    /// <summary>
    /// Sets currentState itself because it is public, while ChangeState also sets it after calling
    /// here. The bracket weight, turned into a string, is the key used for the bracket's metadata
    /// and title.
    /// </summary>
    public void PopulateLocalBracket(string bracketKey, int bracketWeight)
    {
        Safe.SetInteractable(globalButton, true);
        Safe.SetInteractable(localButton, false);
        currentState = State.LocalBracket;

        Safe.SetActive(bracketLoadingGroup, true);
        Safe.SetActive(scrollList, false);

        SetupBracketUI(bracketWeight.ToString());

        pullingServerData = true;

        RestLeaderboard localLeaderboardRequest = new RestLeaderboard(bracketKey, 550, OnPullLocalBracketSuccess, OnPullLocalBracketFailure);

        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(localLeaderboardRequest));
    }

    /// <summary>
    /// Success path of the local request. It first decides whether the bracket is usable, then
    /// resolves the entries' albums before the list is built.
    /// </summary>
    void OnPullLocalBracketSuccess(RestLeaderboard restLeaderboard)
    {
        if (scrollList == null)
        {
            return;
        }

        LeaderboardResponse response = restLeaderboard.PayloadReply;

        Safe.SetActive(bracketClosingTimeText, true);
        // dateReward is in milliseconds and is divided as an integer before the seconds are added,
        // so the remainder is dropped. For example, 90500 gives 90 seconds after epoch.
        bracketCloseTime = gtHelpers.epoch.AddSeconds(response.dateReward / 1000);

        // An empty bracket while a current song exists falls back to the global view.
        // pullingServerData must be cleared first, or ChangeState would ignore the switch.
        if (response.leaderboardEntries.Count == 0 && StarPlayerInfo.Instance.GetCurrentSong() != null)
        {
            pullingServerData = false;
            ChangeState(StarLeaderboardHud.State.GlobalBracket);

            string noSingles_locTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_title");
            string noSingles_body = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_body");
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(noSingles_locTag, noSingles_body, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate (System.Object x)
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });

            return;
        }


        // The rows are built by looping over the albums the server returns, so an entry whose
        // album is not returned gets no row.
        List<string> albumIds = response.leaderboardEntries.Select(x => x.albumId).ToList();
        RestFindAlbums.Send(albumIds, delegate (FindAlbumsResponse albumResponses)
        {
            // The loading group is swapped for the list before the null check, and the pulling
            // flag is cleared whatever happens next.
            Safe.SetActive(bracketLoadingGroup, false);
            Safe.SetActive(scrollList, true);
            pullingServerData = false;
            if (scrollList == null)
            {
                return;
            }

            List<Album> albums = albumResponses.albums;

            leaderboardDatas = new List<StarLeaderboardListEntry.Data>();
            for (int i = 0; i < albums.Count; i++)
            {
                Album album = albums[i];

                // Each album is matched back to its leaderboard entry by id to get its rank and
                // score. Rows with a negative rank or score are skipped.
                var leaderboardResult = response.leaderboardEntries.Find(x => x.albumId == album.id);
                int rank = leaderboardResult.rank;
                long score = (long)leaderboardResult.score;

                if (rank < 0 || score < 0)
                {
                    continue;
                }

                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, rank, score));
            }

            // Placeholder rows take ranks that continue after the real ones, with scores 0, -1, -2
            // and so on. With 3 real rows and 2 placeholders, they get rank 4 with score 0 and
            // rank 5 with score -1. They skip the negative-score filter because they are added
            // after it.
            for (int i = 0; i < DebugFakeLeaderboardEntries; ++i)
            {
                Album album = new Album();
                album.authorId = "Fake Author";
                album.songName = "Fake Song Name";
                album.genre = "Fake Genre";
                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, leaderboardDatas.Count + 1, -i));
            }

            // Sorts ascending by rank so that entry 0, which the list snaps to, is the best rank.
            leaderboardDatas.Sort(delegate (StarLeaderboardListEntry.Data dataA, StarLeaderboardListEntry.Data dataB)
            {
                return dataA.rank.CompareTo(dataB.rank);
            });

            scrollList.SetData(leaderboardDatas.ToArray());
            scrollList.SnapToEntry(0);

            // After the local list is built, it jumps straight to the player's row through the
            // same path as the "your spot" button.
            OnPressYourSpot();
        }, OnPullLocalBracketAlbumsFailure);

    }

    void OnPullLocalBracketAlbumsFailure(Error error)
    {
        pullingServerData = false;
        DisplayErrorDialog("OnPullLocalLeaderboardAlbumsFailure", error);
    }


    /// <summary>
    /// The title argument is looked up as a localisation tag. When error is null, the body falls
    /// back to a fixed text instead of the server's message.
    /// </summary>
    void DisplayErrorDialog(string titleLocTag, Error error)
    {
        string title = pellaNo.gtVariableTable.GetStringWithFailedLoc(titleLocTag);
        string okayLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok");
        string message = "No error provided by server.";
        if (error != null)
        {
            message = "Error Message: \n" + error.message.ToString();
        }

        if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(title,
                                                                                      message,
                                                                                      okayLocTag,
                                                                                      delegate (System.Object x) { pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide(); });
        }
    }

    void OnPullLocalBracketFailure(Error error)
    {
        pullingServerData = false;
        DisplayErrorDialog("leaderboard_local_pull_fail", error);
    }

    /// <summary>
    /// Looks up the "leaderboard" list record whose "key" equals bracketDataKey. When none exists,
    /// it returns early, leaving the previous title and rewards in place. A weight of 3 gives the
    /// title tag "leaderboard_hud_bracket_3_title".
    /// </summary>
    void SetupBracketUI(string bracketDataKey)
    {
        var leaderboardMetadata = pellaNo.gtVariableTable.ListManager.GetRecord<LeaderboardDataSchema>("leaderboard", "key", bracketDataKey);
        if (leaderboardMetadata == null)
        {
            return;
        }

        string bracketTitleLocTag = string.Format("leaderboard_hud_bracket_{0}_title", bracketDataKey);
        Safe.SetText(bracketName, pellaNo.gtVariableTable.GetStringWithFailedLoc(bracketTitleLocTag));

        if (rewardsPopup != null)
        {
            rewardsPopup.Init(leaderboardMetadata);
        }
    }

#endregion
#region Global Leaderboard
    /// <summary>
    /// Unlike the local path, the closing-time text is set once here to a fixed "never ends"
    /// string, because Update only redraws it in the local state.
    /// </summary>
    void PopulateGlobalLeaderboard()
    {
        Safe.SetInteractable(globalButton, false);
        Safe.SetInteractable(localButton, true);
        Safe.SetActive(bracketLoadingGroup, true);

        Safe.SetActive(scrollList, false);
        pullingServerData = true;

        SetupBracketUI("global");

        string neverExpireLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_global_never_ends");
        Safe.SetText(bracketClosingTimeText, neverExpireLocTag);

        RestLeaderboard globalLeaderboardRequest = new RestLeaderboard(DesignVariables.GlobalLeaderboardKey, 100, OnPullGlobalLeaderboardSuccess, OnPullGlobalLeaderboardFailure);

        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(globalLeaderboardRequest));
    }

    /// <summary>
    /// Success path of the global request. It has no empty-bracket fallback and goes straight to
    /// resolving the entries' albums.
    /// </summary>
    void OnPullGlobalLeaderboardSuccess(RestLeaderboard restLeaderboard)
    {
        if (scrollList == null)
        {
            return;
        }

        LeaderboardResponse response = restLeaderboard.PayloadReply;

        List<string> albumIds = response.leaderboardEntries.Select(x => x.albumId).ToList();
        RestFindAlbums.Send(albumIds, delegate (FindAlbumsResponse albumResponses)
        {
            Safe.SetActive(bracketLoadingGroup, false);
            Safe.SetActive(scrollList, true);
            pullingServerData = false;
            if (scrollList == null)
            {
                return;
            }

            leaderboardDatas = new List<StarLeaderboardListEntry.Data>();
            // When no albums come back, a dialog is shown and the list is cleared with null data.
            // leaderboardDatas stays an empty list, so OnPressYourSpot later reports an empty
            // spot.
            if (albumResponses.albums.Count == 0)
            {
                string globalLeaderboardEmptyTitleLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_global_empty_title");
                string globalLeaderboardEmptyBodyLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_global_empty_body");
                string okayLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok");

                if(pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
                {
                    pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(globalLeaderboardEmptyTitleLocTag,
                                                                                              globalLeaderboardEmptyBodyLocTag,
                                                                                              okayLocTag,
                                                                                              delegate (System.Object x) { pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide(); });
                }

                scrollList.SetData(null);
                scrollList.SnapToEntry(0);
                return;
            }

            // This row building follows the local callback: albums are matched to entries by id,
            // and negative ranks or scores are skipped.
            for (int i = 0; i < albumResponses.albums.Count; i++)
            {
                Album album = albumResponses.albums[i];

                var leaderboardResult = response.leaderboardEntries.Find(x => x.albumId == album.id);
                int rank = leaderboardResult.rank;
                long score = (long)leaderboardResult.score;

                if (rank < 0 || score < 0)
                {
                    continue;
                }

                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, rank, score));
            }

            for (int i = 0; i < DebugFakeLeaderboardEntries; ++i)
            {
                Album album = new Album();
                album.authorId = "Fake Author";
                album.songName = "Fake Song Name";
                album.genre = "Fake Genre";
                leaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, leaderboardDatas.Count + 1, -i));
            }

            // Rows are ordered best rank first before being handed to the list.
            leaderboardDatas.Sort(delegate (StarLeaderboardListEntry.Data dataA, StarLeaderboardListEntry.Data dataB)
            {
                return dataA.rank.CompareTo(dataB.rank);
            });

            scrollList.SetData(leaderboardDatas.ToArray());
            scrollList.SnapToEntry(0);
        }, OnPullGlobalLeaderboardFailure);
    }

    void OnPullGlobalLeaderboardFailure(Error error)
    {
        pullingServerData = false;
        DisplayErrorDialog("on_pull_global_leaderboard_fail", error);
    }
#endregion

#region My Singles Leaderboard
    /// <summary>
    /// Builds the singles popup. It keeps only server albums that also exist in the player's local
    /// song info, and splits them into finished and still-active albums.
    /// </summary>
    void OnPullMySinglesSuccess(FindUserAlbumsResponse findUserAlbums)
    {
        pullingServerData = false;
        if (scrollList == null)
        {
            return;
        }

        List<Album> albums = findUserAlbums.albums;

        List<StarLeaderboardListEntry.Data> mySinglesLeaderboardDatas = new List<StarLeaderboardListEntry.Data>();
        List<Album> activeAlbums = new List<Album>();

        foreach (Album album in albums)
        {
            var localAlbum = StarPlayerInfo.Instance.m_SongInfo.Find(songInfo => songInfo.AlbumID == album.id);
            if(localAlbum == null)
            {
                continue;
            }

            //Just to make sure our local albums will have a way back to the empyrean bracket global key
            if(string.IsNullOrEmpty(localAlbum.GlobalKey))
            {
                // Copies the server's globalKey into the local song info only when the local value
                // is null or empty, so an existing key is never overwritten.
                localAlbum.GlobalKey = album.globalKey;
            }

            // A finalBracketRank of -1 marks an album still competing; its current rank must be
            // fetched separately. Finished albums score finalScore plus projectSales and use their
            // final bracket rank.
            if (album.finalBracketRank == -1)
            {
                activeAlbums.Add(album);
            }
            else
            {
                long score = album.finalScore + album.projectSales;
                int rank = album.finalBracketRank;

                if (rank < 0 || score < 0)
                {
                    continue;
                }

                mySinglesLeaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, rank, score));
            }
        }

        if (activeAlbums.Count > 0)
        {
            // Counts callbacks of either kind across all the rank requests, which every closure
            // below shares. The list is sorted and shown only when the count reaches
            // activeAlbums.Count. With 3 active albums returning success, failure and success, the
            // third callback displays the list.
            int rankRequestsReturned = 0;
            foreach (Album activeAlbum in activeAlbums)
            {
                // One request per active album, each naming only that album's id, so only the
                // first result list and its first entry are read.
                RestRankLeaderboard.Send(activeAlbum.bracketKey, new List<string>() { activeAlbum.id }, delegate (RankLeaderboardResponse PayloadReply)
                {
                        if(PayloadReply.rankLeaderboardList[0].leaderboardEntries.Count > 0)
                        {
                            var leaderboardEntry = PayloadReply.rankLeaderboardList[0].leaderboardEntries[0];
                            Album album = activeAlbums.Find(x => x.id == leaderboardEntry.albumId);

                            int rank = leaderboardEntry.rank;
                            long score = (long)leaderboardEntry.score;

                            if (rank >= 0 && score >= 0)
                            {
                                mySinglesLeaderboardDatas.Add(new StarLeaderboardListEntry.Data(album, rank, score));
                            }
                        }

                        ++rankRequestsReturned;
                        if (rankRequestsReturned == activeAlbums.Count)
                        {
                            // Orders the singles by descending dateCreated before display, the
                            // same order the failure callback below uses.
                            mySinglesLeaderboardDatas.Sort(delegate (StarLeaderboardListEntry.Data a, StarLeaderboardListEntry.Data b)
                            {
                                return b.album.dateCreated.CompareTo(a.album.dateCreated);
                            });
                            Safe.SetActive(mySinglesScrollList, true);
                            Safe.SetActive(mySinglesLoadingGroup, false);
                            mySinglesScrollList.SetData(mySinglesLeaderboardDatas.ToArray());
                            mySinglesScrollList.SnapToEntry(0);
                        }
                    },
                    delegate (Error failure)
                    {
                        // A failed rank request adds no row but still counts toward completion, so
                        // one failure does not leave the popup stuck loading.
                        ++rankRequestsReturned;
                        if (rankRequestsReturned == activeAlbums.Count)
                        {
                            mySinglesLeaderboardDatas.Sort(delegate (StarLeaderboardListEntry.Data a, StarLeaderboardListEntry.Data b)
                            {
                                return b.album.dateCreated.CompareTo(a.album.dateCreated);
                            });
                            Safe.SetActive(mySinglesScrollList, true);
                            Safe.SetActive(mySinglesLoadingGroup, false);
                            mySinglesScrollList.SetData(mySinglesLeaderboardDatas.ToArray());
                            mySinglesScrollList.SnapToEntry(0);
                        }
                    });
            }
        }
        else
        {
            // With no active albums, the list is shown at once. The later sort decides the final
            // order, which is descending dateCreated as in the active path.
            mySinglesLeaderboardDatas.Sort(delegate (StarLeaderboardListEntry.Data a, StarLeaderboardListEntry.Data b)
            {
                return a.album.dateCreated.CompareTo(b.album.dateCreated);
            });

            mySinglesLeaderboardDatas.Sort(delegate (StarLeaderboardListEntry.Data a, StarLeaderboardListEntry.Data b)
            {
                return b.album.dateCreated.CompareTo(a.album.dateCreated);
            });

            mySinglesScrollList.SetData(mySinglesLeaderboardDatas.ToArray());
            mySinglesScrollList.SnapToEntry(0);
            Safe.SetActive(mySinglesScrollList, true);
            Safe.SetActive(mySinglesLoadingGroup, false);
        }
    }

    /// <summary>
    /// When error is null, the body holds only the fixed prefix.
    /// </summary>
    void OnPullMySinglesFail(Error error)
    {
        pullingServerData = false;
        string message = string.Empty;
        if (error != null)
        {
            message = error.message.ToString();
        }

        if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty,
                                                                                      "OnPullSinglesFail \n" + message,
                                                                                      "Okay",
                                                                                      delegate (System.Object x) { pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide(); });
        }
    }

#endregion
    /// <summary>
    /// Ignores a request for the state already shown or one made while a load is in flight. For the
    /// local state without a current song, it shows a dialog and returns before currentState
    /// changes, so the previous view stays selected.
    /// </summary>
    void ChangeState(State newState)
    {
        if (currentState == newState)
        {
            return;
        }

        if (pullingServerData)
        {
            return;
        }

        Safe.SetActive(playerHasNoSinglesGroup, false);
        switch (newState)
        {
            case State.GlobalBracket:
                PopulateGlobalLeaderboard();
                break;

            case State.LocalBracket:
                if (StarPlayerInfo.Instance.GetCurrentSong() == null)
                {
                    DisplayNoCurrentSongPopup();
                    return;
                }

                string bracketDataKey = StarPlayerInfo.Instance.GetCurrentSong().BracketKey;
                PopulateLocalBracket(bracketDataKey, StarPlayerInfo.Instance.GetCurrentSong().BracketWeight);
                break;
        }
        currentState = newState;
    }

    /// <summary>
    /// Also reached through ChangeState when the local bracket is requested without a current song.
    /// </summary>
    public void DisplayNoCurrentSongPopup()
    {
        string noSingles_locTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_title");
        string noSingles_body = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_body");
        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(noSingles_locTag, noSingles_body, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate (System.Object x)
        {
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
        });
    }

    public void OnPressGlobalBracket()
    {
        ChangeState(State.GlobalBracket);
    }

    public void OnPressLocalBracket()
    {
        ChangeState(State.LocalBracket);
    }

    /// <summary>
    /// With no local songs, a dialog is shown and no request is sent. Otherwise the popup opens in
    /// its loading state and is pushed onto the back-key stack so the back key calls ExitMySingles.
    /// </summary>
    public void OnPressMySingles()
    {
        if(StarPlayerInfo.Instance.m_SongInfo.Count == 0)
        {
            string mySingles_emptyTitle = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_singles_empty_title");
            string mySingles_emptyBody = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_singles_empty_body");
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(mySingles_emptyTitle, mySingles_emptyBody, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate (System.Object x)
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });

            return;
        }

        pullingServerData = true;
        Safe.SetActive(mySinglesLoadingGroup, true);
        Safe.SetActive(mySinglesPopup, true);
        Safe.SetActive(mySinglesScrollList, false);

        BackKeyManager.Instance.AddToStack(mySinglesPopup, ExitMySingles);
        RestFindUserAlbums.Send(NetworkUserProxy.Instance.ZenmetorId, OnPullMySinglesSuccess, OnPullMySinglesFail);
    }

    /// <summary>
    /// Only hides the popup and pops it from the back-key stack; the last list data stays in place.
    /// </summary>
    public void ExitMySingles()
    {
        Safe.SetActive(mySinglesPopup, false);
        BackKeyManager.Instance.RemoveFromStack(mySinglesPopup);
    }

    public void OnPressGotoTop()
    {
        scrollList.SnapToEntry(0);
    }

    /// <summary>
    /// Shows a dialog instead of scrolling when there are no rows or no current song. Otherwise it
    /// looks for the first row authored by the player's ZenmetorId whose album is also a local
    /// song.
    /// </summary>
    public void OnPressYourSpot()
    {
        if (scrollList == null)
        {
            return;
        }

        if (leaderboardDatas == null || leaderboardDatas.Count == 0)
        {
            string emptyMySpotTitle = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_empty_my_spot_title");
            string emptyMySpotBody = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_empty_my_spot_body");
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(emptyMySpotTitle, emptyMySpotBody, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate (System.Object x)
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });
            return;
        }

        StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();

        if (currentSong == null)
        {
            string noSinglesTitle = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_no_active_single_title");
            string noActiveSong = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_spot_no_active_song_body");
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(noSinglesTitle, noActiveSong, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate (System.Object x)
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });
            return;
        }

        int index = leaderboardDatas.FindIndex(
          x => x.album.authorId == NetworkUserProxy.Instance.ZenmetorId
          && StarPlayerInfo.Instance.FindSongByAlbumID(x.album.id) != null);

        // Not finding the player's row produces a dialog only in the global view; in other states
        // the found index goes straight to SnapToEntry.
        if (index == -1 && currentState == State.GlobalBracket)
        {
            string goToLocalTitle = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_song_not_global_title");
            string goToLocalBody = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_my_song_not_global_body");
            pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(goToLocalTitle, goToLocalBody, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), delegate (System.Object x)
            {
                pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
            });
            return;
        }

        scrollList.SnapToEntry(index);
    }

    public void OnInfoPressed()
    {
        string titleLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_how_it_works_title");
        string bodyLocTag = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_how_it_works_body");
        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(titleLocTag,
                                                                                  bodyLocTag,
                                                                                  pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"),
                                                                                  delegate (System.Object x) { pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide(); });
    }

    /// <summary>
    /// Pops this screen from the back-key stack before transitioning to the location
    /// StarGameManager reports as previous.
    /// </summary>
    public void OnExit()
    {
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
        pellaNo.Manager.gtGameManager.StartSceneTransition(StarGameManager.Instance.GetPreviousLocation());
    }

    /// <summary>
    /// Fills the popup before activating it, and pushes it onto the back-key stack so the back key
    /// closes it through OnCloseArtPopup.
    /// </summary>
    public void DisplayAlbumArt(StarLeaderboardListEntry.Data entryData)
    {
        this.albumArtPopup.SetData(entryData);
        Safe.SetActive(this.albumArtPopup, true);
        BackKeyManager.Instance.AddToStack(this.albumArtPopup.gameObject, OnCloseArtPopup);
    }

    /// <summary>
    /// Reverses DisplayAlbumArt by hiding the popup and popping it from the back-key stack.
    /// </summary>
    public void OnCloseArtPopup()
    {
        Safe.SetActive(this.albumArtPopup, false);
        BackKeyManager.Instance.RemoveFromStack(this.albumArtPopup.gameObject);
    }
}
