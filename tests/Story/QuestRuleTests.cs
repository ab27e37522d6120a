using System.Linq;
using pellaNo;
using pellaNo.Manager;
using Xunit;
using ZenroVel.Tests.Start;
using World = ZenroVel.Tests.World;

namespace ZenroVel.Tests.Story
{
    /// <summary>The rules procedural quests and to-dos rest on: when a procedural is drawn, when a to-do fails.</summary>
    [Collection(StartedProgram.Collection)]
    public class QuestRuleTests
    {
        readonly StartedProgram program;

        public QuestRuleTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void No_procedural_is_drawn_while_a_story_quest_waits_on_the_player()
        {
            World.Scenes.GoTo(program, World.Scenes.Crib);
            if (TelrotecQuestManager.Instance.GetActiveQuest(101) == null)
                ProceduralTests.RestartFirstRap();
            gtVariableTable.SetValue("procedurals_active", 1);
            gtVariableTable.SetValue("procedurals_studio", 1);
            try
            {
                World.Scenes.Reenter(program);
                Assert.Equal(new[] { 101 }, TelrotecQuestManager.Instance.GetAllActiveQuests().Select(q => q.QuestID));
                Assert.False(ScriptManager.Instance.IsPackageLoaded("ProceduralRadio"));
                Assert.Contains("(Total: 0)", ProceduralsManager.ListNonPromoQueue(0, null));
            }
            finally
            {
                gtVariableTable.SetValue("procedurals_active", 0);
                gtVariableTable.SetValue("procedurals_studio", 0);
            }
        }

        [Fact]
        public void A_todo_past_its_fail_time_fails_runs_its_fail_outcome_and_leaves_the_goals()
        {
            QuestData todo = new QuestData { questName = "Late Gig", localizedName = "Late Gig", fileName = "late_gig_todo", failTime = 1 };
            todo.successOutcome = new PlayerSave.QuestOutcome();
            todo.failOutcome = new PlayerSave.QuestOutcome();
            todo.failOutcome.outcomeVarChanges.Add(new QuestVarChangeData("late_gig_missed", 1, VarChangeType.Set));
            todo.questGoals.Add(new PlayerSave.QuestGoalData { goalName = "gig", localizedName = "Play the gig", goalShortHand = "Play the gig",
                goalTypeName = "task", goalHashValue1 = "late_gig", goalCompletionRequirement = 1, goalRevealIndex = -1, goalCompletionOutcome = new PlayerSave.QuestOutcome() });
            gtVariableTable.SetValue("late_gig_missed", 0);
            QuestDataManager.Instance.AddQuestDataToList(todo);
            QuestDataManager.Instance.StartQuest("late_gig_todo".Hash());
            Assert.Contains(QuestUIManager.Instance.m_goals, g => g.goalData.idHash == "late_gig_todo".Hash());

            Assert.True(program.RunUntil(() => QuestDataManager.Instance.GetActiveQuestById("late_gig_todo".Hash()) == null));
            Assert.Equal(1, gtVariableTable.GetValue("late_gig_missed"));
            Assert.DoesNotContain(QuestUIManager.Instance.m_goals, g => g.goalData.idHash == "late_gig_todo".Hash());
        }
    }
}
