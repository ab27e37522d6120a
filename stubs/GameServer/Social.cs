// Stands in for the game server's profiles and feeds: /api/getprofile, /api/finduserbase,
// /api/findNewfeeds and /api/findfeedpage. Profiles are the players' saved User (Saves); the feed is
// made from what the players posted: their real raps (RealRaps) and published albums (Albums), each
// with its likes (votes) and whether the asking player liked it.
using System;
using System.Collections.Generic;
using System.Linq;
using AppProtos;

namespace GameServer
{
    public static class Social
    {
        /// <summary>
        /// The saved User of a player the server knows, or null.
        /// </summary>
        static User Known(Server server, string zenmetorId)
        {
            PlayerSave save;
            if (zenmetorId != null && server.Area<SavesState>("saves").players.TryGetValue(zenmetorId, out save))
            {
                return save.user;
            }
            return null;
        }

        [Endpoint("getprofile")]
        static DisplayUserResponse GetProfile(DisplayUserRequest request, Server server)
        {
            DisplayUserResponse response = new DisplayUserResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            response.user = Known(server, request.zenmetorId);
            if (response.user == null)
            {
                response.error = new Error { message = Error.ErrorMessage.UserNotFound };
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        /// <summary>
        /// The base info of each player asked for that the server knows.
        /// </summary>
        [Endpoint("finduserbase")]
        static FindUserBaseInfoResponse FindUserBase(FindUserBaseInfoRequest request, Server server)
        {
            FindUserBaseInfoResponse response = new FindUserBaseInfoResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            foreach (string id in request.zenmetorIds.Distinct())
            {
                User user = Known(server, id);
                if (user != null)
                {
                    UserBaseInfo info = new UserBaseInfo { zenmetorId = id, username = user.username, isBoy = user.isBoy, fame = user.fame, motto = user.motto };
                    info.lockedCribId.AddRange(user.lockedCribId);
                    info.blackList.AddRange(user.blackList);
                    response.userBaseInfos.Add(info);
                }
            }
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        /// <summary>
        /// Every post as the viewer sees it: real raps that are not deleted and published albums.
        /// </summary>
        static List<Feed> Posts(Server server, string viewer)
        {
            List<Feed> feeds = new List<Feed>();
            foreach (KeptRap kept in RealRaps.State(server).raps.Where(r => !r.rap.deleted))
            {
                RealRap rap = kept.rap;
                User author = Known(server, rap.authorId);
                feeds.Add(new Feed
                {
                    id = rap.id, zenmetorId = rap.authorId, username = author == null ? string.Empty : author.username,
                    type = Feed.FeedType.REALRAP, dateCreated = rap.dateCreated, likesCounter = kept.likers.Count,
                    liked = kept.likers.Contains(viewer), name = rap.realRapName, rapAudioURL = rap.rapAudioURL,
                    iconImageURL = rap.iconImageURL, selectedBeat = rap.selectedBeat, realRapLength = rap.realRapLength,
                    dateTelrotecPicked = rap.dateTelrotecPicked, telrotecPickedRank = rap.telrotecPickedRank,
                    telrotecPickedWeek = rap.telrotecPickedWeek,
                });
            }
            List<LeaderboardEntry> ranking = Albums.Ranking(server, string.Empty);
            foreach (LeaderboardEntry entry in ranking)
            {
                KeptAlbum kept = Albums.Find(server, entry.albumId);
                Album album = kept.album;
                Feed feed = new Feed
                {
                    id = album.id, zenmetorId = album.authorId, username = album.creatorName, type = Feed.FeedType.ALBUM,
                    dateCreated = album.dateCreated, likesCounter = kept.voters.Count, liked = kept.voters.Contains(viewer),
                    name = album.songName, rank = entry.rank, actived = album.finalBracketRank == -1,
                    endTime = album.leaderBoardEndTime, salesValue = entry.score,
                };
                feed.content.AddRange(album.content);
                feeds.Add(feed);
            }
            return feeds;
        }

        /// <summary>
        /// PROFILE (the game's PRODUCTION): the player's own posts, newest first. HOTBEATS (USER_FEEDS):
        /// everyone's, by the filter: most liked (MOSTLIKESINTIMEWINDOW, MOSTLIKES), newest first
        /// (MOSTRECENT), picked ones only (NICKIPICKSUP), or the player's friends' (FRIENDSONLY).
        /// Only posts made up to the second of upperTime (when given), one page of pageSize.
        /// </summary>
        [Endpoint("findNewfeeds")]
        static FindFeedsResponse FindFeeds(FindFeedsRequest request, Server server)
        {
            FindFeedsResponse response = new FindFeedsResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }

            // The game sends upperTime in whole seconds (as milliseconds): posts made within that second count.
            IEnumerable<Feed> feeds = Posts(server, player.zenmetorId).Where(f => request.upperTime == 0 || f.dateCreated < request.upperTime + 1000);
            if (request.requestFeedType == FindFeedsRequest.RequestFeedType.PROFILE)
            {
                feeds = feeds.Where(f => f.zenmetorId == request.zenmetorId).OrderByDescending(f => f.dateCreated);
            }
            else
            {
                switch (request.hotBeatsFilterType)
                {
                    case FindFeedsRequest.HotBeatsFilterType.MOSTRECENT:
                        feeds = feeds.OrderByDescending(f => f.dateCreated);
                        break;
                    case FindFeedsRequest.HotBeatsFilterType.NICKIPICKSUP:
                        feeds = feeds.Where(f => f.dateTelrotecPicked != 0).OrderByDescending(f => f.dateTelrotecPicked);
                        break;
                    case FindFeedsRequest.HotBeatsFilterType.FRIENDSONLY:
                        List<string> friends = Saves.Of(server, player.zenmetorId).user.friends;
                        feeds = feeds.Where(f => friends.Contains(f.zenmetorId)).OrderByDescending(f => f.dateCreated);
                        break;
                    default:
                        feeds = feeds.OrderByDescending(f => f.likesCounter).ThenByDescending(f => f.dateCreated);
                        break;
                }
            }
            if (request.pageSize > 0)
            {
                feeds = feeds.Skip(Math.Max(0, request.pageNo) * request.pageSize).Take(request.pageSize);
            }
            response.feeds.AddRange(feeds);
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        /// <summary>
        /// The page (of pageSize, newest first) of the player's posts that holds the post id, with its
        /// number; ItemNotFound when the player has no such post.
        /// </summary>
        [Endpoint("findfeedpage")]
        static FindFeedPageResponse FindFeedPage(FindFeedPageRequest request, Server server)
        {
            FindFeedPageResponse response = new FindFeedPageResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            List<Feed> feeds = Posts(server, player.zenmetorId).Where(f => f.zenmetorId == request.zenmetorId).OrderByDescending(f => f.dateCreated).ToList();
            int index = feeds.FindIndex(f => f.id == request.id);
            if (index < 0)
            {
                response.error = new Error { message = Error.ErrorMessage.ItemNotFound };
                return response;
            }
            int pageSize = Math.Max(1, request.pageSize);
            response.pageNo = index / pageSize;
            response.feeds.AddRange(feeds.Skip(response.pageNo * pageSize).Take(pageSize));
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }
    }
}
