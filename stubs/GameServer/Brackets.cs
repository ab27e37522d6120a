// Stands in for the game server's end of a leaderboard week: once a published album's
// leaderBoardEndTime has passed, its final results are set from what the albums area keeps (Albums):
// its rank in its bracket and on the global leaderboard, the number of albums in its bracket, its
// votes and the sales they earned (a vote is one sale, as the leaderboard's score counts them).
// Until then they stay -1. The albums are closed as they are asked for (findalbums, finduseralbums).
using System.Collections.Generic;

namespace GameServer
{
    public static class Brackets
    {
        public static void CloseEnded(Server server)
        {
            bool closed = false;
            foreach (KeptAlbum kept in Albums.State(server).albums)
            {
                if (!kept.published || kept.album.finalVoteCounter != -1 || kept.album.leaderBoardEndTime > Account.Now())
                {
                    continue;
                }
                List<AppProtos.LeaderboardEntry> bracket = Albums.Ranking(server, kept.album.bracketKey);
                kept.album.finalBracketRank = bracket.Find(e => e.albumId == kept.album.id).rank;
                kept.album.finalBracketAlbumCount = bracket.Count;
                kept.album.finalGlobalRank = Albums.Ranking(server, string.Empty).Find(e => e.albumId == kept.album.id).rank;
                kept.album.finalVoteCounter = kept.voters.Count;
                kept.album.finalScore = kept.voters.Count;
                closed = true;
            }
            if (closed)
            {
                server.Keep("albums");
            }
        }
    }
}
