/*
 * Drives the phone in the shared started program. The first test sets the tutorial chapter and
 * zeroes Dee's flags, then travels to the studio and checks the tweet's text. Closing the tweet
 * makes Dee call; the test answers the ring, picks a reply and follows the call until the phone is
 * put away. The second test empties the player's tweet queue, queues one tweet and closes it
 * twice, checking that fame rises by a single step. Each test puts back what it changed, and the
 * last one checks how tweet text is filled in.
 */
using System.Linq;
using pellaNo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>The phone: tweets from the tweet lists, and an NPC calling with a chat the player answers.</summary>
    [Collection(StartedProgram.Collection)]
    public class PhoneTests
    {
        readonly StartedProgram program;

        public PhoneTests(StartedProgram program)
        {
            this.program = program;
        }

        /// <summary>
        /// Phone variables are stored under the hash of their name, so they are read through
        /// gtHelpers.Hash and not by the plain name.
        /// </summary>
        static string Phone(string variable)
        {
            return gtVariableTable.GetString(gtHelpers.Hash(variable));
        }

        [Fact]
        public void Dees_tweet_appears_in_the_studio_then_she_calls_and_her_chat_answers_the_players_choice()
        {
            // The chapter is kept so it can be restored in finally. dee_tweeted and dee_beat are
            // zeroed so the tweet and the call come again even if an earlier test set them.
            int chapter = gtVariableTable.GetValue("ftue3");
            gtVariableTable.SetValue("ftue3", 1);
            gtVariableTable.SetValue("dee_tweeted", 0);
            gtVariableTable.SetValue("dee_beat", 0);
            // The dialogue builds its reply buttons from this prefab; finally clears it again.
            Resources.SetPrefab("Prefabs/Dialog/DialogResponseAutoScale", Screens.DialogResponse());
            World.Scenes.Hook();
            try
            {
                // the tutorial's second chapter brings Dee's tweet on arriving at the studio
                StarHudTweeter tweeter = null;
                DialogueBoxView dialogue = null;
                // The tweeter and Dee's dialogue are made inside the travel callback, so they
                // belong to the studio scene the travel loads.
                Assert.True(program.Travel("NYC_Studio_Room01", () =>
                {
                    tweeter = Screens.Tweeter();
                    dialogue = Screens.Dialogue("Dee");
                }));
                Assert.True(program.RunUntil(() => tweeter.m_IsTweetOpen));
                Assert.Equal("Dee", tweeter.characterName.text);
                Assert.Equal("@DeeOnTheBeat", tweeter.handle.text);
                Assert.Equal("New face in the studio today. Can't wait to hear what they write!", tweeter.bodyText.text);
                Assert.Equal("#NewTalent #StudioLife", tweeter.hashTags.text);
                // The HUD has to be loaded before the phone's objects are built and the tweet is
                // closed, because closing the tweet is what brings the call.
                Assert.True(program.RunUntil(() => StarGameManager.Instance.GetComponent<UISceneManager>().HudLoaded));
                Screens.PhoneHud();
                tweeter.OnCloseButtonClicked();
                Assert.Equal(1, gtVariableTable.GetValue("dee_tweeted"));

                // closing it makes Dee call: the phone rings, the player answers
                Assert.True(program.RunUntil(() => Phone("CurrentPhoneCharacter") == "Dee"));
                HudManagerView hud = Object.FindObjectOfType<HudManagerView>();
                // Sliding the notification out is how the player answers the ringing phone.
                hud.PhoneNotification.OnSlideOut();
                Assert.True(program.RunUntil(() => Phone("PhoneVisible") == "true" && dialogue.CurrentDialogBoxSkinView != null));
                DialogBoxSkinView line = dialogue.CurrentDialogBoxSkinView;
                Assert.Equal("DEE", line.transform.Find("Name").GetComponent<Text>().text);
                Assert.Equal("Yo, it's Dee. I made you a beat. Want it?", line.transform.Find("Body/Text").GetComponent<Text>().text);
                DialogResponseView[] replies = null;
                // Replies is assigned inside the condition, so the array that reached two entries
                // is the one checked below.
                Assert.True(program.RunUntil(() => (replies = Object.FindObjectsOfType<DialogResponseView>()).Length == 2));
                // The labels are sorted, so the check does not depend on the order the buttons
                // were found in.
                Assert.Equal(new[] { "No", "Yes" }, replies.Select(r => r.clickBtn.GetComponentInChildren<Text>().text).OrderBy(t => t));

                // her answer follows the choice; a tap on it ends the call
                replies.Single(r => r.clickBtn.GetComponentInChildren<Text>().text == "Yes").clickBtn.onClick.Invoke();
                // The call waits for a new line that differs from the question, which is Dee's
                // answer to the choice.
                Assert.True(program.RunUntil(() => dialogue.CurrentDialogBoxSkinView != line && dialogue.CurrentDialogBoxSkinView != null));
                Assert.Equal(1, gtVariableTable.GetValue("dee_beat"));
                Assert.Equal("Sending it now. Make it hot!", dialogue.CurrentDialogBoxSkinView.transform.Find("Body/Text").GetComponent<Text>().text);
                // A tap on the line's Container ends the call, and the phone is then put away.
                dialogue.CurrentDialogBoxSkinView.transform.Find("Container").GetComponent<Button>().onClick.Invoke();
                Assert.True(program.RunUntil(() => Phone("PhoneVisible") == "false" && !hud.Phone.IsPhoneOut));
            }
            finally
            {
                Resources.SetPrefab("Prefabs/Dialog/DialogResponseAutoScale", null);
                gtVariableTable.SetValue("ftue3", chapter);
            }
        }

        [Fact]
        public void A_tweet_closed_twice_while_it_slides_away_gives_its_fame_once()
        {
            // away from the studio, whose script calls once Dee's tweet sets dee_tweeted
            World.Scenes.GoTo(program, World.Scenes.Street);
            // The flag, the queue and the fame are kept here and restored in finally.
            int tweeted = gtVariableTable.GetValue("dee_tweeted");
            StarPlayerInfo player = StarPlayerInfo.Instance;
            var queued = player.m_Tweeters.ToList();
            // Emptying the queue means only this test's tweet is handled, and the count falling
            // back to zero shows it was taken.
            player.m_Tweeters.Clear();
            float fame = player.m_CurFame;
            // The gain is worked out from the fame before the tweet, with the same 1 that is
            // passed to QueueTweeter. A second award would push the fame past fame + gain.
            float gain = StarUtilities.FameAddAmount(fame, 1);
            StarHudTweeter tweeter = Screens.Tweeter();
            try
            {
                tweeter.QueueTweeter("tweets_dee:0", 1);
                Assert.True(program.RunUntil(() => tweeter.m_IsTweetOpen));
                tweeter.OnCloseButtonClicked();
                tweeter.OnCloseButtonClicked();
                Assert.True(program.RunUntil(() => player.m_Tweeters.Count == 0));
                // Two more frames give a late second award time to show before the fame is
                // compared.
                UnityEngine.EngineLoop.RunFrames(2);
                Assert.Equal(fame + gain, player.m_CurFame);
            }
            finally
            {
                // AddFame with the difference brings the fame back, so if fame was 50 and is now
                // 53, it adds -3.
                player.AddFame(fame - player.m_CurFame);
                player.m_Tweeters.Clear();
                player.m_Tweeters.AddRange(queued);
                gtVariableTable.SetValue("dee_tweeted", tweeted);
                // The tweeter's parent is destroyed, so the objects built around the tweeter go
                // with it.
                Object.Destroy(tweeter.transform.parent.gameObject);
            }
        }

        [Fact]
        public void A_tweet_with_a_percent_sign_a_list_word_and_a_hashtag_is_filled_in()
        {
            // as the tweeter fills in a tweet's body and hashtags
            Assert.Equal("100% real: Dee #StudioLife", gtVariableTable.FillInString("100%% real: %@tweets_dee:name% #StudioLife"));
        }
    }
}
