using UnityEngine;
using System;
using System.Collections.Generic;
using AppProtos;
using pellaNo;
using UnityEngine.UI;
using pellaNo.Manager;

/// <summary>
/// A custom ScrollList entry for a leaderboard template
/// </summary>
public class StarLeaderboardListEntry : StarScrollListUIEntry
{
    public Text authorText;         //!< Name of song author
    public Text songNameText;       //!< Name of song
    public Text rankText;           //!< Ranking in the ScrollList
    public Text bracketNameText;    //!< The name of the bracket of the song
    public List<Image> bracketColoredImages = new List<Image>(); //!< A list of images to tint or color to the same color as the bracket
    public GameObject guildGroup;   //!< The object to turn on if the guildName is not empty
    public Text guildNameText;      //!< the name of the guild the user is in
    public Text albumSoldCountText; //!< The number of sales the song was given
    public bool truncateAlbumSoldCount; //!< Truncate the albumSoldCount by division to display as K or M
    public Text genreText;          //!< The genre to display in the ScrollList
    public Animator stateAnimator;  //!< The state animator for triggering different states in the ScrollList template
    public RawImage targetAlbumArtImage;    //!< Where to draw the Album Art
    public bool renderAlbumOnStart; //!< A flag to turn on rendering as soon as data is set by the ScrollList
    public GameObject albumLoadingGroup; //!< An object to use when render the Album Art
    public Button viewBracketButton; //!< The button that initiates the view bracket request

    private Data entryData;                                         //!< The input data from the ScrollList
    public static bool DebugAlbumID = false;
    private static RestLeaderboard.Failure viewBracketFailureCallback;  //!< A last loaded failure callback for RestLeaderboard::ViewBracket
    private static StarDialogManager.ButtonClicked viewBracketButtonClicked;    //!< A last loaded callback for the ok button click in starDialogManager


    /// <summary>
    /// Shows one leaderboard row; the ScrollList may call this again on a recycled entry, so every
    /// field is rewritten here rather than only once.
    /// </summary>
    public override void SetData(object data)
    {
        entryData = data as Data;
        // The null check is on the raw argument, so data of another type still reaches the lines
        // below with entryData null.
        if (data == null)
            return;

        // Colons in the creator name are shown as spaces.
        Safe.SetText(authorText, entryData.album.creatorName.Replace(":", " "));
        if(DebugAlbumID)
        {
            Safe.SetText(songNameText, entryData.album.id);
        }
        else
        {
            Safe.SetText(songNameText, entryData.album.songName);
        }

        String guildName = entryData.album.guildName;
        Safe.SetText(guildNameText, guildName);
        // The guild group is hidden for a null or empty guild name, so solo players show no empty
        // guild badge.
        Safe.SetActive(guildGroup, false == String.IsNullOrEmpty(guildName));

        Safe.SetText(rankText, entryData.rank.ToString());

        if(truncateAlbumSoldCount)
        {
            Safe.SetText(albumSoldCountText, StarUtilities.FormatNumber(entryData.totalSales, false));
        }
        else
        {
            Safe.SetText(albumSoldCountText, entryData.totalSales.ToString("N0"));
        }

        Safe.SetText(genreText, entryData.album.genre);

        // Bracket rows are keyed by the bracket weight as a string; with no matching row the
        // bracket name and tint keep whatever they held before.
        LeaderboardDataSchema schemaEntry = pellaNo.gtVariableTable.ListManager.GetRecord<LeaderboardDataSchema>("leaderboard", "key", entryData.album.bracketWeight.ToString());
        if (schemaEntry != null)
        {
            Safe.SetText(bracketNameText, schemaEntry.LocalizedName);

            foreach (Image coloredImage in bracketColoredImages)
            {
                Safe.SetColor(coloredImage, schemaEntry.Color);
            }
        }

        if (stateAnimator != null)
        {
            StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.FindSongByAlbumID(entryData.album.id);
            // Both checks must pass: the author id has to match this user, and the album must also
            // be found in the local player's songs.
            bool isMyAlbum = (entryData.album.authorId == NetworkUserProxy.Instance.ZenmetorId) && (song != null);

            // Just triggers other states depending on the parameter being true or false
            stateAnimator.CrossFade(isMyAlbum ? "MyAlbum" : "NotMyAlbum", 0.0f);
        }

        // Loading art is shown and the target made clear first, so no cover from an earlier row
        // shows while the new one renders.
        if (renderAlbumOnStart && StarAlbumRenderer.Exists())
        {
            Safe.SetActive(albumLoadingGroup, true);
            Safe.SetActive(targetAlbumArtImage, false);
            Safe.SetColor(targetAlbumArtImage, Color.clear);

            // The shared renderer is reset before each render request.
            StarAlbumRenderer.Instance.Reset();

            PlayerSave.AlbumSave albumSave = StarAlbumEditor.ConvertByteArrayToAlbumCover(entryData.album.content[0]);    //The album is ENCODED as content[0], not a full template as the name suggests

            // FinishedLoadingAlbumArt reverses the hidden and clear state set just above.
            StarAlbumRenderer.Instance.RenderAlbum(albumSave, targetAlbumArtImage, TextureRenderer.RenderQuality.HIGH_RES, false, null, FinishedLoadingAlbumArt);
        }

        if(viewBracketButton != null)
        {
            // Only rows with a final bracket rank of -1 can open their bracket.
            bool showViewBracket = entryData.album.finalBracketRank == -1;
            viewBracketButton.interactable = showViewBracket;
        }
    }

    /// <summary>
    /// Asks for the first entry of this album's bracket and opens the local bracket only if it has
    /// entries; an empty result and a failed call both show the same notice.
    /// </summary>
    public void OnViewBracket()
    {
        if (StarLeaderboardHud.Exists)
        {
            String bracketKey = entryData.album.bracketKey;
            int bracketWeight = entryData.album.bracketWeight;
            // The bracket key and weight are copied before the request, so the reply opens the
            // bracket of the album that was pressed even if the row is recycled in between.
            RestLeaderboard restCall = new RestLeaderboard(bracketKey, 1, (success) =>
            {
                if (success.PayloadReply.leaderboardEntries.Count > 0)
                {
                    Safe.SetActive(StarLeaderboardHud.Instance.mySinglesPopup, false);
                    StarLeaderboardHud.Instance.PopulateLocalBracket(bracketKey, bracketWeight);
                }
                else
                {
                    String title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_title");
                    String message = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_body");
                    StarDialogManager.Instance.SetupDialog(title, message, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), (args) =>
                    {
                        StarDialogManager.Instance.Hide();
                        // Leaderboard exists but empty
                    }, null, null);
                }
            }, (failure) =>
            {
                String title = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_title");
                String message = pellaNo.gtVariableTable.GetStringWithFailedLoc("leaderboard_cannot_view_local_bracket_because_finished_body");
                StarDialogManager.Instance.SetupDialog(title, message, pellaNo.gtVariableTable.GetStringWithFailedLoc("general_ok"), (args) =>
                {
                    StarDialogManager.Instance.Hide();
                    // Leaderboard does not exist
                }, null, null);
            });
            // The call runs on the game manager, so it keeps going if this row is disabled or
            // recycled.
            StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));

        }
    }

    public void OnPressAlbumArt()
    {
        if (StarLeaderboardHud.Exists)
        {
            StarLeaderboardHud.Instance.DisplayAlbumArt(entryData);
        }
    }

    /// <summary>
    /// Unlike the other handlers, the renderer reset here runs even when the leaderboard HUD does
    /// not exist.
    /// </summary>
    public void OnPromote()
    {
        if (StarLeaderboardHud.Exists)
        {
            Safe.SetActive(StarLeaderboardHud.Instance.promoteLoadingGroup, true);
        }

        StarAlbumRenderer.Instance.Reset();
    }

    public void ViewUserProfile()
    {
    }

    public void FinishedLoadingAlbumArt()
    {
        Safe.SetColor(targetAlbumArtImage, Color.white);
        Safe.SetActive(albumLoadingGroup, false);
        Safe.SetActive(targetAlbumArtImage, true);
    }

    /// <summary>
    /// The entry data accepted by the parent widget, a ScrollList
    /// </summary>
    public class Data
    {
        public Album album; //!< The album information and content
        public int rank;    //!< The rank in the leaderboard
        /// <summary>
        /// Counts whole songs; one song equals 10 singles.
        /// </summary>
        public long totalSales; //!< The total amount of songs sold (not number of singles sold, each song is 10 singles)

        public Data(Album album, int rank, long totalSales)
        {
            this.album = album;
            this.rank = rank;
            this.totalSales = totalSales;
        }
    }
}
