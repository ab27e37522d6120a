/*
 * Runs album features against the started program and its server. Another player publishes albums,
 * and the feed is opened and one album liked. The leaderboard scene, whose objects MakeLeaderboard
 * creates on load, must then rank that album first. A second test syncs after each publish until
 * the album appears in the player's album feed, and checks that the first album is listed only
 * once. Both tests use the shared StartedProgram from the xunit collection and poll it with
 * RunUntil.
 */
using System.Linq;
using AppProtos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.Online
{
    /// <summary>Albums, votes and leaderboards.</summary>
    [Collection(StartedProgram.Collection)]
    public class AlbumsTests
    {
        readonly StartedProgram program;

        public AlbumsTests(StartedProgram program)
        {
            this.program = program;
            // xunit makes a new instance for every test, so the hook is installed before each one.
            Beatbook.Hook();
        }

        // The "leaderboard" scene: the leaderboard screen with its bracket buttons, the bracket's name,
        // its rewards popup and the list.
        internal static void MakeLeaderboard()
        {
            new GameObject("Location").AddComponent<pellaNo.GameSystems.Location>();
            GameObject screen = new GameObject("Leaderboard", typeof(RectTransform), typeof(Canvas));
            // The screen stays inactive while the hud is added and its fields are set. Unity then
            // defers the hud's Awake and OnEnable to SetActive(true), when every field is filled.
            screen.SetActive(false);
            StarLeaderboardHud hud = screen.AddComponent<StarLeaderboardHud>();
            hud.globalButton = Scenes.Add<Button>(screen, "Global");
            hud.localButton = Scenes.Add<Button>(screen, "Local");
            hud.bracketName = Scenes.Add<Text>(screen, "BracketName");
            hud.rewardsPopup = Scenes.Add<LeaderboardRewardsPopup>(screen, "Rewards");
            hud.rewardsPopup.bracketNameText = Scenes.Add<Text>(hud.rewardsPopup.gameObject, "BracketName");
            hud.rewardsPopup.coloredImage = Scenes.Add<Image>(hud.rewardsPopup.gameObject, "Banner");
            hud.scrollList = Beatbook.List<StarLeaderboardListEntry>(screen, "Entries");
            hud.mySinglesScrollList = Beatbook.List<StarLeaderboardListEntry>(screen, "MySingles");
            screen.SetActive(true);
        }

        [Fact]
        public void A_published_album_liked_in_the_feed_ranks_first_on_the_leaderboard()
        {
            OtherPlayer author = new OtherPlayer(program.ServerAddress, "album-author", "Goldie");
            string older = author.PublishAlbum("B-Side");
            string album = author.PublishAlbum("Gold Rush");

            Beatbook.Open(program, BeatBookManager.feedPageID);
            GameObject.Find("liked").GetComponent<RadioButton>().OnClicked();
            Assert.True(program.RunUntil(() => SocialTests.FeedItem(album) != null));
            BeatBookFeedScrollItem item = SocialTests.FeedItem(album);
            Assert.Equal(Feed.FeedType.ALBUM, item.entryData.feed.type);
            // The album starts with no likes, so its rank and totals below come from the single
            // like clicked next.
            Assert.Equal(0, item.entryData.feed.likesCounter);
            item.OnLikeClicked();
            // Waits until the program's kept "albums" data holds this player's id, so the like has
            // come back before the leaderboard is opened.
            Assert.True(program.RunUntil(() => Scenes.Kept(program, "albums").Contains(NetworkUserProxy.Instance.ZenmetorId)));

            // The sceneLoaded handler builds the leaderboard objects. It is removed in finally so
            // later scene loads do not build them again.
            var onLoad = Scenes.OnLoad("leaderboard", MakeLeaderboard);
            try
            {
                pellaNo.Manager.gtGameManager.StartSceneTransition("leaderboard");
                StarScrollListUI list = null;
                // Polls until the hud exists and its list has at least one record; the lambda also
                // stores the list for the checks below.
                Assert.True(program.RunUntil(() => StarLeaderboardHud.Exists && (list = StarLeaderboardHud.Instance.scrollList).GetNumDataRecords() > 0));
                StarLeaderboardListEntry.Data first = (StarLeaderboardListEntry.Data)list.GetDataAt(0);
                Assert.Equal(album, first.album.id);
                Assert.Equal(1, first.rank);
                Assert.Equal(1, first.totalSales);
                // The older album, which got no like, must still be listed, only lower than the
                // liked one.
                Assert.Contains(Enumerable.Range(0, list.GetNumDataRecords()), i => ((StarLeaderboardListEntry.Data)list.GetDataAt(i)).album.id == older);
                Assert.Equal("Goldie", first.album.creatorName);
            }
            finally
            {
                UnityEngine.SceneManagement.SceneManager.sceneLoaded -= onLoad;
            }
        }

        [Fact]
        public void Syncs_with_no_album_broadcasts_list_each_leaderboard_album_in_the_feed_once()
        {
            OtherPlayer author = new OtherPlayer(program.ServerAddress, "feed-author", "Topline");
            var feed = NetworkManager.Instance.userInfo.albumMsgs;
            string first = null;
            // a sync that brings no album broadcast fills the feed from the leaderboard's top albums:
            // an album published before it shows once its lookup is done
            foreach (string song in new[] { "Top Line", "Next Line" })
            {
                string album = author.PublishAlbum(song);
                first = first ?? album;
                // Waits for any running sync to finish, so the next Sync call starts its own run.
                Assert.True(program.RunUntil(() => !StarSyncProcess.InProgress));
                StarSyncProcess.Sync(0);
                Assert.True(program.RunUntil(() => feed.Any(m => m.albumID == album)));
            }
            // The second pass repeats the sync, yet the first album must not be added to the feed
            // a second time.
            Assert.Equal(1, feed.Count(m => m.albumID == first));
        }
    }
}
