using System.Linq;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.Online
{
    /// <summary>The rules the online jobs rest on.</summary>
    [Collection(StartedProgram.Collection)]
    public class RulesTests
    {
        readonly StartedProgram program;

        public RulesTests(StartedProgram program)
        {
            this.program = program;
            Beatbook.Hook();
        }

        [Fact]
        public void A_long_poll_with_nothing_new_answers_empty_and_the_game_polls_again()
        {
            StarPrivateMessagingHistory history = MessagesTests.History;
            OtherPlayer sender = new OtherPlayer(program.ServerAddress, "pm-later", "Late Writer");
            GameServer.Messages.HoldSeconds = 0.2;
            try
            {
                // the poll under way answers with the message; the polls after it have nothing new
                MessagesTests.Send(sender, "still there?");
                Assert.True(program.RunUntil(() => history.GetNumUnreadMessages(sender.ZenmetorId) == 1));
                int count = history.GetHistory().Values.Sum(h => h.privateMessages.Count);
                for (int i = 0; i < 2; i++)
                {
                    Assert.True(program.RunUntil(() => StarLongPollingProcess.InProgress));
                    Assert.True(program.RunUntil(() => !StarLongPollingProcess.InProgress));
                }
                Assert.Equal(count, history.GetHistory().Values.Sum(h => h.privateMessages.Count));
                Assert.Equal(1, history.GetNumUnreadMessages(sender.ZenmetorId));
            }
            finally
            {
                GameServer.Messages.HoldSeconds = 20;
            }
        }

        [Fact]
        public void A_profile_opened_on_a_post_the_server_does_not_have_ends_loading_with_no_songs()
        {
            OtherPlayer author = new OtherPlayer(program.ServerAddress, "gone-author", "Ghost Writer");
            author.PostRap("Still Here");
            if (BeatBookManager.Instance != null)
            {
                BeatBookManager.Instance.CloseBeatbook();
                Assert.True(program.RunUntil(() => BeatBookManager.Instance == null));
            }

            // a link to one of the author's posts that is gone (findfeedpage answers ItemNotFound)
            StarGameManager.Instance.GetComponent<StarSocialUtil>().OpenBeatbook(BeatBookManager.profilePageID, author.ZenmetorId, false, null, false, false, "gone-post");
            Assert.True(program.RunUntil(() => BeatbookMyChannelPage.Instance != null && BeatbookMyChannelPage.Instance.name.text == "Ghost Writer"));
            BeatbookMyChannelPage page = BeatbookMyChannelPage.Instance;
            Assert.True(program.RunUntil(() => page.SongsComponent.IsDonePulling));
            Assert.Empty(page.SongsComponent.songDatas);
        }
    }
}
