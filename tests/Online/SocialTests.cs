/*
 * Drives the social feed through the started program that the collection shares. Another player
 * posts raps to the program's server. The tests open the Beatbook on its feed page, pick the
 * recent tab, and poll frame by frame until feed rows show those posts. FeedItem finds an active
 * row by its feed id. The second test pulls past the end of the list and checks which page the
 * list then holds.
 */
using System.Collections.Generic;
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
        /// <summary>
        /// Comes from the collection fixture, so the server, the posted raps and any open screens
        /// carry over from one test to the next.
        /// </summary>
        readonly StartedProgram program;

        public SocialTests(StartedProgram program)
        {
            this.program = program;
            // Runs once per test instance, before any call to Beatbook.Open.
            Beatbook.Hook();
        }

        internal static BeatBookFeedScrollItem FeedItem(string feedId)
        {
            // FindObjectsOfType returns only active objects, so a row that exists but is inactive
            // counts as missing, and so does a row with no entry data yet; the result is null
            // until the row shows.
            return Object.FindObjectsOfType<BeatBookFeedScrollItem>().FirstOrDefault(i => i.entryData != null && i.entryData.feed.id == feedId);
        }

        [Fact]
        public void A_post_appears_in_the_feed_and_its_author_profile_opens()
        {
            OtherPlayer author = new OtherPlayer(program.ServerAddress, "feed-author", "Flowmaster");
            RealRap rap = author.PostRap("Night Shift");

            Beatbook.Open(program, BeatBookManager.feedPageID);
            // Picks the recent tab; the test expects the post it has just made to show up under
            // it.
            GameObject.Find("recent").GetComponent<RadioButton>().OnClicked();
            // RunUntil reports whether the condition came true, so a post that never shows fails
            // here and not at the next line.
            Assert.True(program.RunUntil(() => FeedItem(rap.id) != null));
            Assert.Equal("Flowmaster", FeedItem(rap.id).entryData.feed.username);

            FeedItem(rap.id).OnViewFeedAuthorPressed();
            // The Text is taken once; the poll then reads its text each frame until the author's
            // profile fills it in.
            Text name = BeatbookMyChannelPage.Instance.name;
            Assert.True(program.RunUntil(() => name.text == "Flowmaster"));
            // The profile lists the same post as a song row with the same feed id.
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<BeatBookSongScrollItem>().Any(i => i.entryData != null && i.entryData.feed.id == rap.id)));
        }

        [Fact]
        public void A_pull_past_the_end_of_the_feed_turns_one_page_while_a_slow_phone_looks_up_its_authors()
        {
            // two full pages of the newest posts
            OtherPlayer author = new OtherPlayer(program.ServerAddress, "paging-author", "Page Turner");
            // Fifty posts, newest last: raps[37] is the thirteenth newest and raps[12] the
            // thirty-eighth, so the test expects them on different pages.
            List<RealRap> raps = new List<RealRap>();
            for (int i = 0; i < 50; i++)
                raps.Add(author.PostRap("Verse " + i));

            // Closing and reopening rebuilds the feed after the fifty posts, so it does not keep
            // rows from an earlier test.
            Beatbook.Close(program);
            Beatbook.Open(program, BeatBookManager.feedPageID);
            DynScrollList list = BeatbookFeed.Instance.scrollList;
            // the list's rows, those scrolled out of view too
            System.Func<List<string>> rows = () => list.content.GetComponentsInChildren<BeatBookFeedScrollItem>(true).Select(i => i.entryData.feed.id).ToList();
            GameObject.Find("recent").GetComponent<RadioButton>().OnClicked();
            // The first page is in once the list is active and holds raps[37].
            Assert.True(program.RunUntil(() => list.gameObject.activeSelf && rows().Contains(raps[37].id)));
            EngineLoop.RunFrames(2);

            // the player pulls past the end of the first page and holds it there until the next one loads
            list.scrollRect.verticalNormalizedPosition = -1f;
            // A normalized position below zero is past the bottom of the ScrollRect; the list then
            // hides while the next page loads.
            Assert.True(program.RunUntil(() => !list.gameObject.activeSelf));
            // Once the page has arrived, either the author lookup is running or the list is
            // already back.
            Assert.True(program.RunUntil(() => StarFindUserBaseInfoProcess.InProgress || list.gameObject.activeSelf));
            // the page came; its authors are looked up over frames of a third of a second
            EngineLoop.RunFrame(1f / 3);
            // Each RunFrame advances a third of a second, so the lookup runs over long frames.
            EngineLoop.RunFrame(1f / 3);
            Assert.True(program.RunUntil(() => list.gameObject.activeSelf && !StarFindUserBaseInfoProcess.InProgress));
            EngineLoop.RunFrames(5);

            // the list holds the second page
            Assert.True(list.gameObject.activeSelf);
            // The second page has replaced the first: the post from the first page is gone, so the
            // list turned exactly one page.
            Assert.Contains(raps[12].id, rows());
            Assert.DoesNotContain(raps[37].id, rows());
        }
    }
}
