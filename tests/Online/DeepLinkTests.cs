using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Online
{
    /// <summary>Job: deep links (push registration: PushTests).</summary>
    [Collection(StartedProgram.Collection)]
    public class DeepLinkTests
    {
        readonly StartedProgram program;

        public DeepLinkTests(StartedProgram program)
        {
            this.program = program;
            Beatbook.Hook();
        }

        [Fact]
        public void A_link_to_an_album_opens_the_beatbook_feed_on_it()
        {
            string album = new OtherPlayer(program.ServerAddress, "linked-author", "Link Maker").PublishAlbum("Linked Song");
            // wherever the player is, in a scene whose location object is there
            if (pellaNo.Manager.gtGameManager.currentLocation == null)
            {
                new UnityEngine.GameObject("Location").AddComponent<pellaNo.GameSystems.Location>();
            }
            Beatbook.Close(program);

            // the platform hands the game the link it was opened from
            StarDeepLinkController.DoDebugFeed(album);
            Assert.True(program.RunUntil(() => SocialTests.FeedItem(album) != null));
            Assert.True(BeatBookManager.Instance.IsCurrentTab(BeatBookManager.feedPageID));
            Assert.False(StarDeepLinkController.appWasOpenedFromDeepLink);
            Beatbook.Close(program);
        }
    }
}
