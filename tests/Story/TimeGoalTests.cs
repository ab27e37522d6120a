using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;
using World = ZenroVel.Tests.World;

namespace ZenroVel.Tests.Story
{
    /// <summary>Time goals of the quest data manager's to-dos, on the HUD's goals panel.</summary>
    [Collection(StartedProgram.Collection)]
    public class TimeGoalTests
    {
        readonly StartedProgram program;

        public TimeGoalTests(StartedProgram program)
        {
            this.program = program;
        }

        static string Focus(StarGoalsHud hud)
        {
            return hud.m_FocusQuest.text == null ? null : hud.m_FocusQuest.text.text;
        }

        [Fact]
        public void A_todo_waiting_on_time_moves_on_in_the_goals_hud_once_its_time_has_passed()
        {
            World.Scenes.GoTo(program, World.Scenes.Crib);
            StarGoalsHud hud = Screens.GoalsHud(Object.FindObjectOfType<HudManagerView>().transform);

            // a to-do as the game's timed ones are: wait a second, then the next goal shows
            QuestData todo = new QuestData { questName = "Studio Break", localizedName = "Studio Break", fileName = "studio_break_todo" };
            todo.successOutcome = new PlayerSave.QuestOutcome();
            todo.failOutcome = new PlayerSave.QuestOutcome();
            todo.questGoals.Add(new PlayerSave.QuestGoalData { goalName = "wait", localizedName = "Wait for the mix", goalShortHand = "Wait for the mix",
                goalTypeName = "time", goalHashValue1 = "1", goalCompletionRequirement = 1, goalRevealIndex = -1, goalCompletionOutcome = new PlayerSave.QuestOutcome() });
            todo.questGoals.Add(new PlayerSave.QuestGoalData { goalName = "session", localizedName = "Record a session", goalShortHand = "Record a session",
                goalTypeName = "task", goalHashValue1 = "studio_session", goalCompletionRequirement = 1, goalRevealIndex = 0, goalCompletionOutcome = new PlayerSave.QuestOutcome() });
            QuestDataManager.Instance.AddQuestDataToList(todo);
            QuestDataManager.Instance.StartQuest("studio_break_todo".Hash());
            ActiveQuest quest = QuestDataManager.Instance.GetActiveQuestById("studio_break_todo".Hash());
            try
            {
                Assert.True(program.RunUntil(() => Focus(hud) == "Wait for the mix"));
                Assert.Equal(GoalStatus.Hidden, quest.activeGoals[1].currentStatus);

                // its time passes as the game runs: the wait is done and the session shows
                Assert.True(program.RunUntil(() => Focus(hud) == "Record a session"));
                Assert.Equal(GoalStatus.Complete, quest.activeGoals[0].currentStatus);
                Assert.Equal(GoalStatus.Incomplete, quest.activeGoals[1].currentStatus);
            }
            finally
            {
                if (quest.activeGoals[1].currentStatus != GoalStatus.Complete)
                    QuestDataManager.Instance.CompleteGoal(quest, quest.activeGoals[1]);
                Object.Destroy(hud.gameObject);
            }
            Assert.Null(QuestDataManager.Instance.GetActiveQuestById("studio_break_todo".Hash()));
        }
    }
}
