using System.Linq;
using AppProtos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.Online
{
    /// <summary>The Beatbook feed and profiles.</summary>
    [Collection(StartedProgram.Collection)]
    public class SocialTests
    {
        readonly StartedProgram program;

        public SocialTests(StartedProgram program)
        {
            this.program = program;
            Beatbook.Hook();
        }

        internal static BeatBookFeedScrollItem FeedItem(string feedId)
        {
            // Items whose entry is not yet filled are skipped. The result is null until the feed
            // shows the id.
            return Object.FindObjectsOfType<BeatBookFeedScrollItem>().FirstOrDefault(i => i.entryData != null && i.entryData.feed.id == feedId);
        }

        [Fact]
        public void A_post_appears_in_the_feed_and_its_author_profile_opens()
        {
            OtherPlayer author = new OtherPlayer(program.ServerAddress, "feed-author", "Flowmaster");
            RealRap rap = author.PostRap("Night Shift");

            Beatbook.Open(program, BeatBookManager.feedPageID);
            // The recent tab lists a fresh post.
            GameObject.Find("recent").GetComponent<RadioButton>().OnClicked();
            Assert.True(program.RunUntil(() => FeedItem(rap.id) != null));
            Assert.Equal("Flowmaster", FeedItem(rap.id).entryData.feed.username);

            FeedItem(rap.id).OnViewFeedAuthorPressed();
            // The page instance must exist right after the press, while its name only fills in
            // later.
            Text name = BeatbookMyChannelPage.Instance.name;
            Assert.True(program.RunUntil(() => name.text == "Flowmaster"));
            // The profile's songs must include the post seen in the feed.
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<BeatBookSongScrollItem>().Any(i => i.entryData != null && i.entryData.feed.id == rap.id)));
        }
    }
}
