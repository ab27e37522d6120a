/*
 * Holds the saved result of a song's bracket finish and works out how that result moves the song's
 * bracket weight. One constructor stamps a new message with the current time, the other rebuilds
 * it from its save form, and ToProtoForm writes it back. NewBracketWeight and BracketChange look
 * up the song on the current player each time they are read.
 */
using pellaNo;

public class SongFinishedBracketChangeMessageSaveData
{
    public SongFinishedBracketChangeMessageSaveData(string albumID, int finalbracketRank, int finalGlobalRank, int bracketSongCount)
    {
        AlbumID = albumID;
        DateCreated = gtHelpers.GetCurrentTimeMilliSeconds();
        FinalBracketRank = finalbracketRank;
        FinalGlobalRank = finalGlobalRank;
        BracketSongCount = bracketSongCount;
        Acknowledged = false;
    }

    public SongFinishedBracketChangeMessageSaveData(PlayerSave.SongFinishedBracketChangeMessageSaveData protoSave)
    {
        AlbumID = protoSave.albumID;
        DateCreated = protoSave.dateCreated;
        FinalBracketRank = protoSave.finalBracketRank;
        FinalGlobalRank = protoSave.finalGlobalRank;
        BracketSongCount = protoSave.bracketSongCount;
        Acknowledged = protoSave.acknowledged;
    }

    public string AlbumID { get; private set; }
    public long DateCreated { get; private set; }
    public int FinalBracketRank { get; private set; }
    public int FinalGlobalRank { get; private set; }
    public int BracketSongCount { get; private set; }

    /// <summary>
    /// The only field that stays writable after construction, so the message can be marked as seen.
    /// </summary>
    public bool Acknowledged;

    public int NewBracketWeight
    {
        get
        {
            StarPlayerInfo.SongInfo mySong = StarGameManager.Instance.m_Player.FindSongByAlbumID(AlbumID);
            // A song missing from the player yields -1, which BracketChange reports as Same.
            if (mySong == null) { return -1; }
            
            int oldWeight = mySong.BracketWeight;
            int newWeight = oldWeight;

            // Rank thresholds come from design percentages: with 50 songs and both values at 10,
            // ranks 1 to 5 promote and ranks 46 to 50 demote.
            int promotionBracketRank = UnityEngine.Mathf.CeilToInt(
                BracketSongCount / DesignVariables.GetValue("rankup_percent", 10f));

            int demotionBracketRank = BracketSongCount - UnityEngine.Mathf.CeilToInt(
                BracketSongCount / DesignVariables.GetValue("rankdown_percent", 10f));

            if (FinalBracketRank <= promotionBracketRank)
            {
                newWeight = oldWeight + 1;
            }
            else if (FinalBracketRank > demotionBracketRank)
            {
                newWeight = oldWeight - 1;
            }
  
            // The weight stays within 0 to 8, so a promotion at 8 or a demotion at 0 leaves it
            // unchanged.
            return UnityEngine.Mathf.Clamp(newWeight, 0, 8);
        }
    }

    public enum BracketChangeType
    {
        Promotion,
        Demotion,
        Same
    }

    /// <summary>
    /// Compares the computed weight with the song's current one; for example, weight 3 with rank 2
    /// of 50 gives 4, which is a Promotion.
    /// </summary>
    public BracketChangeType BracketChange
    {
        get
        {
            StarPlayerInfo.SongInfo mySong = StarGameManager.Instance.m_Player.FindSongByAlbumID(AlbumID);
            int oldWeight = mySong != null ? mySong.BracketWeight : -1;

            if (NewBracketWeight == -1)
            {
                return BracketChangeType.Same;
            }

            if (NewBracketWeight > oldWeight)
            {
                return BracketChangeType.Promotion;
            }
            if (NewBracketWeight < oldWeight)
            {
                return BracketChangeType.Demotion;
            }
            else
            {
                return BracketChangeType.Same;
            }
        }
    }

    public PlayerSave.SongFinishedBracketChangeMessageSaveData ToProtoForm()
    {
        var protoSave =
            new PlayerSave.SongFinishedBracketChangeMessageSaveData()
            {
                albumID = AlbumID,
                dateCreated = DateCreated,
                finalBracketRank = FinalBracketRank,
                finalGlobalRank = FinalGlobalRank,
                acknowledged = Acknowledged,
                bracketSongCount = BracketSongCount
            };

        return protoSave;
    }
}
