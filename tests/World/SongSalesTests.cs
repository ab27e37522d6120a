using System.Collections.Generic;
using System.Linq;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.World
{
    /// <summary>Song sales and royalties: a rap recorded and promoted sells, and its royalty check pays once its week is over; its bracket shows on the leaderboard from the next start.</summary>
    [Collection(StartedProgram.Collection)]
    public class SongSalesTests
    {
        readonly StartedProgram program;

        public SongSalesTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_player_past_the_last_level_of_the_song_bonus_table_still_gets_song_sales()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            int level = player.m_CurLevel;
            try
            {
                // song_bonus's level_bonus has entries for levels 0 to 7; the player levels up to 8
                Scenes.LevelTo(program, 8);
                Assert.NotEqual(0, player.m_GoalXP);
                Assert.True(TelrotecSongSales.GetSalesForProject(1f, 1f, new List<string>()) > 0);
                Assert.True(StarSongSales.GetPlayerBaseSales() > 0);
            }
            finally
            {
                Scenes.LevelTo(program, level);
            }
        }

        [Fact]
        public void A_recorded_song_sells_through_its_promo_and_its_royalty_check_pays_when_its_week_is_over()
        {
            Scenes.InCrib(program);
            // the lyrics share dialog that loadscene's social util holds
            Ui.Set(StarGameManager.Instance.GetComponent<StarSocialUtil>(), "shareLyricsDialogPrefab", SalesScenes.ShareRapDialog());
            StarPlayerInfo player = StarPlayerInfo.Instance;
            TelrotecProjectManager projects = gtSingleton<TelrotecProjectManager>.Instance;
            Assert.True(program.RunUntil(() => projects.GetProject(502) != null));
            // the royalty check looks the player's albums up three seconds after the crib is entered
            float entered = Time.time;
            Assert.True(program.RunUntil(() => Time.time > entered + 4));

            // the rap the player wrote in the mixtape, as its Publish stores it
            PlayerSave.RapData rap = new PlayerSave.RapData { title = "Block Hustle", mixtapeMode = "Raplibs" };
            rap.lines.AddRange(new[] { "one", "two", "three", "four" });
            player.StoreRap(rap);
            int songs = player.GetSongCount();
            Ui.Click(GameObject.Find("RecordingBooth").GetComponent<StarButton>());
            SalesScenes.Press(program, "Are you ready to record Block Hustle?", "Buttons2_0");
            Assert.True(program.RunUntil(() => player.GetSongCount() == songs + 1 && player.GetCurrentSong().AlbumID != "N/A"));
            StarPlayerInfo.SongInfo song = player.GetCurrentSong();
            Assert.Equal("Block Hustle", song.SongName);
            Assert.True(program.RunUntil(() => GameServer.Albums.Find(program.Server, song.AlbumID).published));

            // the promo's points, as the project doobers a player collects give them: a full
            // promo sells the player's base sales
            int sales = TelrotecSongSales.GetSalesForProject(1f, 1f, new List<string>());
            Assert.True(sales > 0);
            player.Reward(RewardAmountsManager.RewardTypes.project, 40);
            Assert.True(program.RunUntil(() => Object.FindObjectOfType<ProjectCompletePopupView>() != null));
            Assert.Equal(sales, song.TotalSales);
            Ui.Click(Object.FindObjectOfType<ProjectCompletePopupView>().GetComponentsInChildren<Button>().First(b => b.name == "projectComplete_btn_ok"));
            // it offers to share the song's lyrics; the player goes on
            Ui.Click(Object.FindObjectOfType<StarShareRapDialogController>().GetComponentsInChildren<Button>().First(b => b.name == "Btn Continue"));
            TapCashDoobers();
            Assert.True(program.RunUntil(() => GameServer.Albums.Find(program.Server, song.AlbumID).album.projectSales == sales));

            // the song loop ends: the check waits for the song's week to be over
            Assert.True(program.RunUntil(() => Object.FindObjectOfType<RoyaltyCheckPopupview>() != null));
            Assert.True(song.IsFinished);
            RoyaltyCheckPopupview check = Object.FindObjectOfType<RoyaltyCheckPopupview>();
            Assert.True(check.transform.Find("PendingMode").gameObject.activeSelf);
            int cash = player.m_Cash;
            Ui.Click(check.GetComponentsInChildren<Button>().First(b => b.name == "Btn OK"));
            Assert.True(program.RunUntil(() => Object.FindObjectOfType<RoyaltyCheckPopupview>() == null));
            Assert.Equal(cash, player.m_Cash);

            // another player likes the song during its week; the week ends, and the next sync
            // brings the sales of its votes
            Online.OtherPlayer fan = new Online.OtherPlayer(program.ServerAddress, "song-fan");
            AppProtos.VoteAlbumsRequest vote = new AppProtos.VoteAlbumsRequest();
            vote.albumIds.Add(song.AlbumID);
            fan.Post<AppProtos.VoteAlbumsResponse>("votealbums", vote);
            GameServer.Albums.Find(program.Server, song.AlbumID).album.leaderBoardEndTime = GameServer.Account.Now();
            StarGameManager.Instance.DemandSave(true);
            Assert.True(program.RunUntil(() => song.TotalSales == sales + 1));

            // back in the crib, the check is paid: its cash as doobers the player taps
            int royalty = new RoyaltyCheckEventData(song, true, 1).GetCashReward();
            Assert.True(royalty > 0);
            Scenes.Reenter(program);
            Assert.True(program.RunUntil(() => Object.FindObjectOfType<RoyaltyCheckPopupview>() != null));
            check = Object.FindObjectOfType<RoyaltyCheckPopupview>();
            Assert.True(check.transform.Find("ExpiredMode").gameObject.activeSelf);
            Ui.Click(check.GetComponentsInChildren<Button>().First(b => b.name == "Btn OK"));
            TapCashDoobers();
            Assert.True(program.RunUntil(() => player.m_Cash == cash + royalty));
            Assert.Equal(1, pellaNo.gtVariableTable.GetValue("royaltyCollected:" + song.AlbumID));

            // the player leaves the game (it saves and syncs) and starts it again: the server's save,
            // newer than the game's, brings the song's bracket; the leaderboard's Local button shows
            // the bracket and the song's rank in it
            ulong synced = GameServer.Saves.Of(program.Server, NetworkUserProxy.Instance.ZenmetorId).syncSeq;
            StarGameManager.Instance.DemandSave(true);
            Assert.True(program.RunUntil(() => GameServer.Saves.Of(program.Server, NetworkUserProxy.Instance.ZenmetorId).syncSeq > synced && !StarSyncProcess.InProgress));
            StarGameManager before = StarGameManager.Instance;
            StarGameManager.Instance.SoftRestart();
            Assert.True(program.RunUntil(() => StarGameManager.Instance != before && !StarGameManager.Instance.IsLoading && Application.loadedLevelName == "NYC_Studio_Room01"));
            Assert.Equal("bracket_0", StarPlayerInfo.Instance.GetCurrentSong().BracketKey);
            var onLoad = Online.Scenes.OnLoad("leaderboard", Online.AlbumsTests.MakeLeaderboard);
            try
            {
                pellaNo.Manager.gtGameManager.StartSceneTransition("leaderboard");
                Assert.True(program.RunUntil(() => StarLeaderboardHud.Exists && StarLeaderboardHud.Instance.scrollList.gameObject.activeSelf));
                StarLeaderboardHud hud = StarLeaderboardHud.Instance;
                hud.OnPressGlobalBracket();
                Assert.True(program.RunUntil(() => !hud.globalButton.interactable && hud.scrollList.gameObject.activeSelf));
                hud.OnPressLocalBracket();
                Assert.True(program.RunUntil(() => !hud.localButton.interactable && hud.scrollList.gameObject.activeSelf));
                Assert.Equal("Rookie", hud.rewardsPopup.bracketNameText.text);
                Assert.Equal("Rookie Bracket", hud.bracketName.text);
                int rank = GameServer.Albums.Ranking(program.Server, "bracket_0").Single(e => e.albumId == song.AlbumID).rank;
                Assert.Contains(Enumerable.Range(0, hud.scrollList.GetNumDataRecords()).Select(i => (StarLeaderboardListEntry.Data)hud.scrollList.GetDataAt(i)), d => d.album.id == song.AlbumID && d.rank == rank);
            }
            finally
            {
                UnityEngine.SceneManagement.SceneManager.sceneLoaded -= onLoad;
            }
        }

        // The player taps the cash doobers that come, until none are left.
        void TapCashDoobers()
        {
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<DooberElement>().Any(d => d.RewardType == RewardAmountsManager.RewardTypes.cash)));
            foreach (DooberElement doober in Object.FindObjectsOfType<DooberElement>())
                doober.GetComponent<EventTrigger>().OnPointerClick(new PointerEventData(EventSystem.current));
            Assert.True(program.RunUntil(() => !Object.FindObjectsOfType<DooberElement>().Any()));
        }
    }
}
