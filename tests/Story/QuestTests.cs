using pellaNo;
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>Quests from GameContent/Quests/_QuestList, their goals, rewards and save.</summary>
    [Collection(StartedProgram.Collection)]
    public class QuestTests
    {
        readonly StartedProgram program;

        public QuestTests(StartedProgram program)
        {
            this.program = program;
        }

        static TelrotecActiveQuest FirstRap
        {
            get { return TelrotecQuestManager.Instance.GetActiveQuest(101); }
        }

        [Fact]
        public void The_first_rap_quest_survives_a_restart_completes_when_a_rap_is_published_and_pays_its_reward()
        {
            // a new player's story package starts the quest
            TelrotecActiveQuest quest = FirstRap;
            Assert.NotNull(quest);
            Assert.Equal(TelrotecObjectiveStatus.Incomplete, quest.ActiveObjectives[0].Status);
            uint started = quest.StartTime;

            // the game saves (on the device and the server) and starts again a second later: the
            // quest is the one saved
            Assert.True(program.RunUntil(() => gtHelpers.GetCurrentTimeSeconds() > started));
            StarProtoBufSerialization.Instance.SaveAll(true);
            Assert.True(program.RunUntil(() => !StarSyncProcess.InProgress));
            StarGameManager before = StarGameManager.Instance;
            before.SoftRestart();
            Assert.True(program.RunUntil(() => StarGameManager.Instance != null && StarGameManager.Instance != before
                && !StarGameManager.Instance.IsLoading && Application.loadedLevelName != "loadscene" && Application.loadedLevelName != "TransitionScene"));
            quest = FirstRap;
            Assert.NotNull(quest);
            Assert.Equal(started, quest.StartTime);
            Assert.Equal("First Rap", quest.LinkedQuest.Name);

            // its goal waits for the player to publish a rap from the mixtape writer
            int cash = StarPlayerInfo.Instance.m_Cash;
            mixtape writer = Screens.Mixtape();
            EngineLoop.RunFrame();
            Screens.WriteRap(writer);
            writer.publishButton.onClick.Invoke();
            Assert.True(program.RunUntil(() => StarPlayerInfo.Instance.m_Cash == cash + 250));
            Assert.Null(FirstRap);
            Assert.Equal(1, gtVariableTable.GetValue("quest_101_completed"));
            Object.Destroy(writer.gameObject);
        }
    }
}
