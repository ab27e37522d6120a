using System;
using System.Collections.Generic;
using AppProtos;

/// <summary>
/// Another player's profile for the Beatbook channel page, from the server's base info for that
/// player. It asks the server on creation and calls onReady when the answer (or a failure) comes;
/// until then, and for what the base info doesn't hold, the fields are empty.
/// </summary>
public class FriendBeatbookMyChannelPageDataProvider : IBeatbookMyChannelPageDataProvider
{
    private readonly string zenmetorID;
    private readonly Action onReady;
    private bool isReady = false;

    public FriendBeatbookMyChannelPageDataProvider(string zenmetorID, Action onReady)
    {
        this.zenmetorID = zenmetorID;
        this.onReady = onReady;

        StarFindUserBaseInfoProcess.FindUserBaseInfo(new List<string> { zenmetorID },
            (RestFindUserBaseInfo reply) =>
            {
                StarFindUserBaseInfoProcess.SuccessFindUserInfo(reply);
                Ready();
            },
            (Error error) =>
            {
                StarFindUserBaseInfoProcess.InProgress = false;
                Ready();
            });
    }

    private void Ready()
    {
        isReady = true;
        if (onReady != null)
        {
            onReady();
        }
    }

    private UserBaseInfo Info
    {
        get { return StarFindUserBaseInfoProcess.GetUserBaseInfo(zenmetorID); }
    }

    /// <summary>
    /// Stored fame is a hundred times the fame that is ranked, as in the messages list.
    /// </summary>
    private float Fame
    {
        get { return Info != null ? Info.fame / 100f : 0f; }
    }

    public bool IsReady { get { return isReady; } }

    public bool IsPlayer() { return false; }

    public bool IsOnline() { return false; }

    public bool IsBoy() { return Info != null && Info.isBoy; }

    public string Name() { return Info != null ? Info.username : string.Empty; }

    public string ZenmetorID() { return zenmetorID; }

    public string FacebookName() { return string.Empty; }

    public int NumFans() { return StarUtilities.GetNumFans(Fame); }

    public int StreetCred() { return 0; }

    public int Style() { return 0; }

    public int Rank() { return StarUtilities.GetPreviousFameRankIndex(Fame); }

    public string GetLatestRapTitle() { return string.Empty; }

    public string GetLatestRap() { return string.Empty; }

    public string GetLatestRapUID() { return string.Empty; }

    public long GetLatestRapSales() { return 0; }

    public string RelationShipSatus() { return string.Empty; }

    public string AboutMe() { return string.Empty; }

    public string Motto() { return Info != null ? Info.motto : string.Empty; }

    public string CurrentLocation() { return string.Empty; }
}
