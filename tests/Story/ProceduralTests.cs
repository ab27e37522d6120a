using System.Linq;
using pellaNo;
using Xunit;
using ZenroVel.Tests.Start;
using World = ZenroVel.Tests.World;

namespace ZenroVel.Tests.Story
{
    /// <summary>Procedural quests: the non-promo tables offer a side quest once the story leaves room for one.</summary>
    [Collection(StartedProgram.Collection)]
    public class ProceduralTests
    {
        readonly StartedProgram program;

        public ProceduralTests(StartedProgram program)
        {
            this.program = program;
        }

        /// <summary>
        /// Finishes the story's first quest as the player does (a rap published from the mixtape
        /// writer), which opens the studio to procedurals; returns whether it was still open.
        /// </summary>
        public static bool FinishFirstRap(StartedProgram program)
        {
            if (TelrotecQuestManager.Instance.GetActiveQuest(101) == null)
                return false;
            mixtape writer = Screens.Mixtape();
            UnityEngine.EngineLoop.RunFrame();
            Screens.WriteRap(writer);
            writer.publishButton.onClick.Invoke();
            Assert.True(program.RunUntil(() => TelrotecQuestManager.Instance.GetActiveQuest(101) == null && gtVariableTable.GetValue("procedurals_active") == 1));
            UnityEngine.Object.Destroy(writer.gameObject);
            return true;
        }

        /// <summary>Puts the story's first quest back as a new player has it, the procedurals and pro calls off.</summary>
        public static void RestartFirstRap()
        {
            foreach (string variable in new[] { "t_ftue_rap_complete", "quest_101_completed", "procedurals_active", "procedurals_studio", "evergreen_pro_enabled" })
                gtVariableTable.SetValue(variable, 0);
            TelrotecQuestManager.Instance.StartQuest(101);
        }

        [Fact]
        public void After_the_first_rap_the_studio_offers_the_radio_side_quest_which_pays_and_closes_when_done()
        {
            World.Scenes.GoTo(program, World.Scenes.Crib);
            bool finished = FinishFirstRap(program);
            try
            {
                // entering the studio with no story quest waiting on the player draws the radio row
                World.Scenes.Reenter(program);
                TelrotecActiveQuest quest = TelrotecQuestManager.Instance.GetAllActiveQuests().Single();
                Assert.True(quest.QuestID < 0);
                Assert.Equal("Radio Interview", quest.LinkedQuest.Name);
                Assert.Equal("Call in to WAVE 99.1", quest.LinkedQuest.objectives[0].Text);
                Assert.Contains("nonpromo_radio - Row:1 - Package: ProceduralRadio", ProceduralsManager.ListNonPromoQueue(0, null));

                // the player calls in on the studio's radio: the quest pays and the procedural closes
                int cash = StarPlayerInfo.Instance.m_Cash;
                World.Ui.Click(World.Ui.Make<StarButton>("Radio", null));
                Assert.True(program.RunUntil(() => StarPlayerInfo.Instance.m_Cash == cash + 100));
                Assert.Empty(TelrotecQuestManager.Instance.GetAllActiveQuests());
                Assert.True(program.RunUntil(() => !ScriptManager.Instance.IsPackageLoaded("ProceduralRadio")));
                Assert.Contains("(Total: 0)", ProceduralsManager.ListNonPromoQueue(0, null));
            }
            finally
            {
                if (finished)
                    RestartFirstRap();
            }
        }
    }
}
