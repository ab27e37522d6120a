/*
 * Drives the mixtape lyric writer, built by Screens.Mixtape, in the shared started program. One
 * test writes a rap through Screens.WriteRap and checks that the four static current lines hold
 * the picked words with no placeholder left. It then watches the lyric video until four lines have
 * appeared and compares them, upper-cased and in order. The other test swaps in a line whose two
 * blanks draw from one list and checks that each blank got its own word. Each test destroys the
 * objects it made, so later tests in the collection start without them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>The mixtape lyric writer and the lyric video that plays what it wrote.</summary>
    [Collection(StartedProgram.Collection)]
    public class MixtapeTests
    {
        readonly StartedProgram program;

        public MixtapeTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_rap_written_from_the_word_lists_plays_as_a_lyric_video_line_by_line()
        {
            mixtape writer = Screens.Mixtape();
            // One frame lets the writer set itself up; only after it has run does the first word
            // button show a word.
            EngineLoop.RunFrame();
            Assert.Equal("Wealth", writer.rapButton1.text);

            List<string> picked = Screens.WriteRap(writer);
            Assert.True(writer.publishButton.gameObject.activeSelf);
            string[] lines = { mixtape.currentRapLine1, mixtape.currentRapLine2, mixtape.currentRapLine3, mixtape.currentRapLine4 };
            for (int i = 0; i < 4; i++)
            {
                // Picked holds two words per line in order, so line i takes picked[2i] and
                // picked[2i+1]; for i = 2 that is picked[4] and picked[5].
                Assert.Contains(picked[2 * i], lines[i]);
                Assert.Contains(picked[2 * i + 1], lines[i]);
                Assert.DoesNotContain("%", lines[i]);
            }

            // the lyric video shows the rap a line at a time, in order
            LyricVideoWord shown = Screens.LyricVideo();
            List<string> seen = new List<string>();
            Assert.True(program.RunUntil(() =>
            {
                string text = shown.text.text;
                // A text is recorded only when it is non-blank and differs from the last one
                // recorded. A line shown over many frames counts once, and blank frames between
                // lines are skipped.
                if (!string.IsNullOrWhiteSpace(text) && (seen.Count == 0 || seen[seen.Count - 1] != text))
                    seen.Add(text);
                return seen.Count == 4;
            }));
            // The video shows each line upper-cased, so the written lines are upper-cased before
            // they are compared.
            Assert.Equal(lines.Select(l => l.ToUpper()), seen);
            Object.Destroy(writer.gameObject);
            Object.Destroy(shown.transform.root.gameObject);
        }

        [Fact]
        public void A_line_whose_two_blanks_share_a_word_list_takes_a_word_in_each()
        {
            mixtape writer = Screens.Mixtape();
            EngineLoop.RunFrame();
            Button first = writer.transform.Find("btn_rap1").GetComponent<Button>();
            first.onClick.Invoke();

            // a line of the lyrics table with both blanks from {money}
            writer.Set("RapLine1", "From %{money}% to %{money}% we go");
            writer.Line1Button();
            string word1 = writer.rapButton1.text;
            // The word read before each click is the one that click puts into the next blank, so
            // word1 and word2 fill the two {money} blanks in turn.
            first.onClick.Invoke();
            string word2 = writer.rapButton1.text;
            first.onClick.Invoke();
            // The regex strips rich-text tags such as colour markup, leaving only the words, so
            // "<b>From</b>" becomes "From".
            Assert.Equal("From " + word1 + " to " + word2 + " we go", Regex.Replace(writer.rapLineText1.text, "<[^>]*>", ""));
            Object.Destroy(writer.gameObject);
        }
    }
}
