using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>String tables and the language they are shown in.</summary>
    [Collection(StartedProgram.Collection)]
    public class LocalizationTests
    {
        readonly StartedProgram program;

        public LocalizationTests(StartedProgram program)
        {
            this.program = program;
        }

        // Changes the language as the game does (it restarts to load its strings again), once the
        // scene open has had a few frames, and runs frames until the game is loaded again.
        bool ChangeLanguage(string code)
        {
            EngineLoop.RunFrames(5);
            StarGameManager before = StarGameManager.Instance;
            gtLocalizationManager.ChangeLanguage(code);
            return program.RunUntil(() => StarGameManager.Instance != null && StarGameManager.Instance != before
                && !StarGameManager.Instance.IsLoading && Application.loadedLevelName != "loadscene" && Application.loadedLevelName != "TransitionScene");
        }

        [Fact]
        public void Switching_to_the_second_language_changes_the_strings_the_game_looks_up()
        {
            Assert.Equal("en", gtLocalizationManager.GetCurrentLanguageCode());
            Assert.Equal("Yes", gtVariableTable.GetString("general_yes"));
            try
            {
                Assert.True(ChangeLanguage("es"));
                Assert.Equal("es", gtLocalizationManager.GetCurrentLanguageCode());
                Assert.Equal("Sí", gtVariableTable.GetString("general_yes"));
                Assert.Equal("¿Ya sin energía? Descansa y escríbeme un rap.", "%dee_greeting%".FillInString());
            }
            finally
            {
                Assert.True(ChangeLanguage("en"));
            }
            Assert.Equal("Yes", gtVariableTable.GetString("general_yes"));
        }
    }
}
