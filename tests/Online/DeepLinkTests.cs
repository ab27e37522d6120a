using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Online
{
    /// <summary>Deep links (push registration: PushTests).</summary>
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
        public void A_link_to_an_album_opens_the_beatbook_feed_on_it_and_its_entry_shares_it()
        {
            string album = new OtherPlayer(program.ServerAddress, "linked-author", "Link Maker").PublishAlbum("Linked Song");
            // in the crib, whose HUD shows the game's dialogs
            World.Scenes.GoTo(program, World.Scenes.Crib);
            Beatbook.Close(program);

            // a link to an album that is not there: the feed opens and says so in a dialog over it
            StarDeepLinkController.DoDebugFeed("no-such-album");
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<GenericDialogView>().Any(d => d.transform.Find("Body").GetComponent<Text>().text == "Couldn't find that song.")));
            StarDialogManager.Instance.Hide();
            Beatbook.Close(program);

            // the platform hands the game the link it was opened from
            StarDeepLinkController.DoDebugFeed(album);
            Assert.True(program.RunUntil(() => SocialTests.FeedItem(album) != null));
            Assert.True(BeatBookManager.Instance.IsCurrentTab(BeatBookManager.feedPageID));
            Assert.False(StarDeepLinkController.appWasOpenedFromDeepLink);

            // its entry's share opens the share dialog on it, whose Share makes the album's link
            GameObject prefabs = Services.Screens.ShareDialog();
            List<string> errors = new List<string>();
            Application.LogCallback log = (text, stack, type) => { if (type == LogType.Exception) errors.Add(text); };
            Application.logMessageReceived += log;
            try
            {
                SocialTests.FeedItem(album).OnSharePressed();
                StarShareRapDialogController dialog = Object.FindObjectOfType<StarShareRapDialogController>();
                Assert.Equal("Share \"Linked Song\"", dialog.transform.Find("Title").GetComponent<Text>().text);
                Assert.Equal("Share the lyrics of \"Linked Song\" with your friends.", dialog.transform.Find("Info").GetComponent<Text>().text);
                dialog.OnShareClicked();
                Assert.Empty(errors);
            }
            finally
            {
                Application.logMessageReceived -= log;
                Services.Screens.RemoveShareDialog(prefabs);
            }
            Beatbook.Close(program);
        }
    }
}
