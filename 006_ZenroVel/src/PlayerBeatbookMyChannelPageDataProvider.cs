/*
 * Answers the Beatbook channel page's questions about the local player by reading the
 * StarPlayerInfo and NetworkUserProxy singletons on each call, so nothing is cached and the page
 * sees the player's current state. The player is reported as the player and as online, and the
 * Facebook name and relationship status come back empty.
 */
using UnityEngine;

/// <summary>
/// The local player's profile for the Beatbook channel page, read from StarPlayerInfo; always
/// ready. The latest rap is the current song.
/// </summary>
public class PlayerBeatbookMyChannelPageDataProvider : IBeatbookMyChannelPageDataProvider
{
    public bool IsReady { get { return true; } }

    public bool IsPlayer() { return true; }

    public bool IsOnline() { return true; }

    public bool IsBoy() { return StarPlayerInfo.Instance.m_isBoy; }

    /// <summary>
    /// The first name, which is the name sent to the server as the username.
    /// </summary>
    public string Name() { return StarPlayerInfo.Instance.m_CharacterFirstName; }

    public string ZenmetorID() { return NetworkUserProxy.Instance.ZenmetorId; }

    public string FacebookName() { return string.Empty; }

    public int NumFans() { return StarPlayerInfo.Instance.m_CurFans; }

    /// <summary>
    /// Street cred is the player's current level.
    /// </summary>
    public int StreetCred() { return StarPlayerInfo.Instance.m_CurLevel; }

    public int Style() { return StarPlayerInfo.Instance.m_CurStyle; }

    public int Rank() { return StarUtilities.GetPreviousFameRankIndex(StarPlayerInfo.Instance.m_CurFame); }

    public string GetLatestRapTitle()
    {
        // Each latest-rap getter fetches the current song again; with no song, the text getters
        // return an empty string and sales return 0.
        StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();
        return song != null ? song.SongName : string.Empty;
    }

    public string GetLatestRap()
    {
        StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();
        // The genre serves as the rap's text.
        return song != null ? song.Genre : string.Empty;
    }

    public string GetLatestRapUID()
    {
        StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();
        // The album id serves as the rap's unique id.
        return song != null ? song.AlbumID : string.Empty;
    }

    public long GetLatestRapSales()
    {
        StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();
        return song != null ? song.TotalSales : 0;
    }

    public string RelationShipSatus() { return string.Empty; }

    public string AboutMe() { return StarPlayerInfo.Instance.m_CurAboutMe; }

    public string Motto() { return StarPlayerInfo.Instance.m_CurMotto; }

    /// <summary>
    /// The name of the loaded scene serves as the location.
    /// </summary>
    public string CurrentLocation() { return Application.loadedLevelName; }
}
