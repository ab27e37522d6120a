// Stands in for the game server's albums, votes and leaderboards: /api/upsertalbums, publishalbums,
// findalbums, finduseralbums, votealbums, checkvotes, albumrank and leaderboard. It keeps the albums
// (with who voted for each) in <state>/albums.json. An upsert makes an album (a new id, the session's
// player as author) or updates its author's album; publishing puts it in its bracket
// ("bracket_<bracketWeight>"), which goes back to its author in the save (Brackets.ToSave), and on the
// global leaderboard (key "") for BracketDays, until then its final results stay -1 (Brackets sets
// them once its time is up). A player votes once for an
// album or a real rap (RealRaps). A leaderboard
// ranks its published albums by their votes (the earlier album first on a tie); an entry's score is
// the album's project sales and votes.
using System;
using System.Collections.Generic;
using System.Linq;
using AppProtos;

namespace GameServer
{
    public class KeptAlbum
    {
        public Album album;
        public bool published;
        public List<string> voters = new List<string>();
    }

    public class AlbumsState
    {
        public List<KeptAlbum> albums = new List<KeptAlbum>();
    }

    public static class Albums
    {
        const string Area = "albums";

        public static int BracketDays = 7;

        public static AlbumsState State(Server server)
        {
            return server.Area<AlbumsState>(Area);
        }

        public static KeptAlbum Find(Server server, string id)
        {
            return State(server).albums.Find(a => a.album.id == id);
        }

        static Error Fail(Error.ErrorMessage message)
        {
            return new Error { message = message };
        }

        [Endpoint("upsertalbums")]
        static UpsertAlbumsResponse Upsert(UpsertAlbumsRequest request, Server server)
        {
            UpsertAlbumsResponse response = new UpsertAlbumsResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }

            foreach (Album sent in request.albums)
            {
                KeptAlbum kept = string.IsNullOrEmpty(sent.id) ? null : Find(server, sent.id);
                if (kept == null)
                {
                    if (!string.IsNullOrEmpty(sent.id))
                    {
                        response.error = Fail(Error.ErrorMessage.ItemNotFound);
                        return response;
                    }
                    kept = new KeptAlbum { album = sent };
                    sent.id = Guid.NewGuid().ToString("N");
                    sent.authorId = player.zenmetorId;
                    sent.creatorName = Saves.Of(server, player.zenmetorId).user.username;
                    sent.dateCreated = sent.dateCreated == 0 ? Account.Now() : sent.dateCreated;
                    sent.finalBracketAlbumCount = sent.finalBracketRank = sent.finalGlobalRank = sent.finalVoteCounter = -1;
                    sent.finalScore = -1;
                    State(server).albums.Add(kept);
                }
                else if (kept.album.authorId != player.zenmetorId)
                {
                    response.error = Fail(Error.ErrorMessage.ItemNotFound);
                    return response;
                }
                else
                {
                    kept.album.songName = sent.songName;
                    kept.album.genre = sent.genre;
                    kept.album.projectSales = sent.projectSales;
                    if (sent.content.Count > 0)
                    {
                        kept.album.content.Clear();
                        kept.album.content.AddRange(sent.content);
                    }
                }
                response.albums.Add(kept.album);
            }

            server.Keep(Area);
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("publishalbums")]
        static PublishAlbumsResponse Publish(PublishAlbumsRequest request, Server server)
        {
            PublishAlbumsResponse response = new PublishAlbumsResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }

            foreach (Album sent in request.albums)
            {
                KeptAlbum kept = Find(server, sent.id);
                if (kept == null || kept.album.authorId != player.zenmetorId)
                {
                    response.error = Fail(Error.ErrorMessage.ItemNotFound);
                    return response;
                }
                if (!kept.published)
                {
                    kept.published = true;
                    kept.album.bracketKey = "bracket_" + kept.album.bracketWeight;
                    kept.album.globalKey = string.Empty;
                    kept.album.leaderBoardEndTime = Account.Now() + (long)TimeSpan.FromDays(BracketDays).TotalMilliseconds;
                }
            }

            server.Keep(Area);
            Brackets.ToSave(server, Saves.Of(server, player.zenmetorId));
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("findalbums")]
        static FindAlbumsResponse FindAlbums(FindAlbumsRequest request, Server server)
        {
            FindAlbumsResponse response = new FindAlbumsResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }
            Brackets.CloseEnded(server);
            foreach (string id in request.albumIds)
            {
                KeptAlbum kept = Find(server, id);
                if (kept != null)
                {
                    response.albums.Add(kept.album);
                }
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("finduseralbums")]
        static FindUserAlbumsResponse FindUserAlbums(FindUserAlbumsRequest request, Server server)
        {
            FindUserAlbumsResponse response = new FindUserAlbumsResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }
            Brackets.CloseEnded(server);
            response.albums.AddRange(State(server).albums.Where(a => a.album.authorId == request.zenmetorId).Select(a => a.album));
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        /// <summary>
        /// One vote of the player for each album or real rap: NO_CHANGE when it has voted for one
        /// already, ItemNotFound for an id that is neither.
        /// </summary>
        [Endpoint("votealbums")]
        static VoteAlbumsResponse Vote(VoteAlbumsRequest request, Server server)
        {
            VoteAlbumsResponse response = new VoteAlbumsResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }

            foreach (string id in request.albumIds)
            {
                KeptAlbum album = Find(server, id);
                KeptRap rap = album == null ? RealRaps.Find(server, id) : null;
                List<string> voters = album != null && album.published ? album.voters : rap != null ? rap.likers : null;
                if (voters == null)
                {
                    response.error = Fail(Error.ErrorMessage.ItemNotFound);
                    break;
                }
                if (voters.Contains(player.zenmetorId))
                {
                    response.error = Fail(Error.ErrorMessage.NO_CHANGE);
                    break;
                }
                voters.Add(player.zenmetorId);
                if (rap != null)
                {
                    rap.rap.likesCounter = voters.Count;
                    RealRaps.Keep(server);
                }
                else
                {
                    server.Keep(Area);
                }
            }

            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("checkvotes")]
        static CheckVotesResponse CheckVotes(CheckVotesRequest request, Server server)
        {
            CheckVotesResponse response = new CheckVotesResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }
            foreach (string id in request.albumIds)
            {
                KeptAlbum kept = Find(server, id);
                if (kept != null && !kept.voters.Contains(player.zenmetorId))
                {
                    response.unvotedAlbumIds.Add(id);
                }
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        /// <summary>
        /// The published albums of a leaderboard (key "" for the global one, else a bracket key),
        /// best first, each with its rank (from 1), votes and score.
        /// </summary>
        public static List<LeaderboardEntry> Ranking(Server server, string key)
        {
            List<LeaderboardEntry> entries = new List<LeaderboardEntry>();
            IEnumerable<KeptAlbum> albums = State(server).albums
                .Where(a => a.published && (string.IsNullOrEmpty(key) || a.album.bracketKey == key))
                .OrderByDescending(a => a.voters.Count)
                .ThenBy(a => a.album.dateCreated);
            foreach (KeptAlbum kept in albums)
            {
                entries.Add(new LeaderboardEntry
                {
                    albumId = kept.album.id,
                    rank = entries.Count + 1,
                    voteCounter = kept.voters.Count,
                    score = kept.album.projectSales + kept.voters.Count,
                });
            }
            return entries;
        }

        [Endpoint("leaderboard")]
        static LeaderboardResponse Leaderboard(LeaderboardRequest request, Server server)
        {
            LeaderboardResponse response = new LeaderboardResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }
            List<LeaderboardEntry> ranking = Ranking(server, request.key);
            response.leaderboardEntries.AddRange(ranking.Skip(Math.Max(0, request.beginIndex)).Take(request.pageSize));
            List<Album> albums = ranking.Select(e => Find(server, e.albumId).album).ToList();
            if (albums.Count > 0)
            {
                response.dateEnd = albums.Max(a => a.leaderBoardEndTime);
                response.dateReward = response.dateEnd;
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("albumrank")]
        static RankLeaderboardResponse AlbumRank(RankLeaderboardRequest request, Server server)
        {
            RankLeaderboardResponse response = new RankLeaderboardResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = Fail(Error.ErrorMessage.INVALID_SESSION);
                return response;
            }
            foreach (RankLeaderboard asked in request.rankLeaderboard)
            {
                RankLeaderboardList list = new RankLeaderboardList { key = asked.key };
                list.leaderboardEntries.AddRange(Ranking(server, asked.key).Where(e => asked.albumIds.Contains(e.albumId)));
                response.rankLeaderboardList.Add(list);
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }
    }
}
