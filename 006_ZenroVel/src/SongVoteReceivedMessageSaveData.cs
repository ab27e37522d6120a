/*
 * Saved message about the votes a song has received, convertible to and from its save form. The
 * first constructor stamps the creation time in milliseconds and starts unacknowledged. The second
 * restores every field from the save form, and ToProtoForm writes each one back.
 */
using pellaNo;

public class SongVoteReceivedMessageSaveData
{
    /// <summary>
    /// Stores the given vote and sales values as they are; only the creation time and the
    /// acknowledged state are set here.
    /// </summary>
    public SongVoteReceivedMessageSaveData(string albumID, int currentVotes, int newVotesSinceLastMessage, long currentServerSalesFromVotes, bool songExpired)
    {
        AlbumID = albumID;
        DateCreated = gtHelpers.GetCurrentTimeMilliSeconds();
        NewVotesSinceLastMessage = newVotesSinceLastMessage;
        CurrentVotes = currentVotes;
        Acknowledged = false;
        CurrentServerSalesFromVotes = currentServerSalesFromVotes;
        SongExpired = songExpired;
    }

    public SongVoteReceivedMessageSaveData(PlayerSave.SongVoteReceivedMessage protoSave)
    {
        AlbumID = protoSave.albumID;
        DateCreated = protoSave.dateCreated;
        // The save form names this value newVotes.
        NewVotesSinceLastMessage = protoSave.newVotes;
        CurrentVotes = protoSave.currentVotes;
        Acknowledged = protoSave.acknowledged;
        CurrentServerSalesFromVotes = protoSave.currentServerSalesFromVotes;
        SongExpired = protoSave.songExpired;
    }

    public string AlbumID { get; private set; }
    public int NewVotesSinceLastMessage { get; private set; }
    public int CurrentVotes { get; private set; }
    public long DateCreated { get; private set; }
    public long CurrentServerSalesFromVotes { get; private set; }
    public bool SongExpired { get; private set; }
    /// <summary>
    /// Public and settable so the message can be acknowledged; every other value is fixed at
    /// construction.
    /// </summary>
    public bool Acknowledged;

    public PlayerSave.SongVoteReceivedMessage ToProtoForm()
    {
        var protoSave =
            new PlayerSave.SongVoteReceivedMessage()
            {
                albumID = AlbumID,
                dateCreated = DateCreated,
                newVotes = NewVotesSinceLastMessage,
                currentVotes = CurrentVotes,
                acknowledged = Acknowledged,
                currentServerSalesFromVotes = CurrentServerSalesFromVotes,
                songExpired = SongExpired
            };

        return protoSave;
    }
}
