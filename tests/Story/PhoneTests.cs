using pellaNo;
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>The phone's social apps: tweets from the tweet lists.</summary>
    [Collection(StartedProgram.Collection)]
    public class PhoneTests
    {
        readonly StartedProgram program;

        public PhoneTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void Arriving_at_the_studio_in_the_second_chapter_brings_Dees_tweet_and_closing_it_sets_its_variables()
        {
            int chapter = gtVariableTable.GetValue("ftue3");
            gtVariableTable.SetValue("ftue3", 1);
            gtVariableTable.SetValue("dee_tweeted", 0);
            try
            {
                StarHudTweeter tweeter = null;
                Assert.True(program.Travel("NYC_Studio_Room01", () => tweeter = Screens.Tweeter()));
                Assert.True(program.RunUntil(() => tweeter.m_IsTweetOpen));
                Assert.Equal("Dee", tweeter.characterName.text);
                Assert.Equal("@DeeOnTheBeat", tweeter.handle.text);
                Assert.Equal("New face in the studio today. Can't wait to hear what they write!", tweeter.bodyText.text);
                Assert.Equal("#NewTalent #StudioLife", tweeter.hashTags.text);

                tweeter.OnCloseButtonClicked();
                Assert.False(tweeter.m_IsTweetOpen);
                Assert.Equal(1, gtVariableTable.GetValue("dee_tweeted"));
                Assert.True(program.RunUntil(() => StarPlayerInfo.Instance.m_Tweeters.Count == 0));
                Object.Destroy(tweeter.transform.root.gameObject);
            }
            finally
            {
                gtVariableTable.SetValue("ftue3", chapter);
            }
        }
    }
}
