using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using World = ZenroVel.Tests.World;

namespace ZenroVel.Tests.Story
{
    /// <summary>The HUD's quest list (MainHud's objectives: HudQuest*) following the active quest.</summary>
    [Collection(StartedProgram.Collection)]
    public class HudQuestTests
    {
        readonly StartedProgram program;

        public HudQuestTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_hud_lists_the_active_quests_objective_and_marks_it_done_when_it_completes()
        {
            World.Scenes.GoTo(program, World.Scenes.Crib);
            if (TelrotecQuestManager.Instance.GetActiveQuest(101) == null)
                ProceduralTests.RestartFirstRap();
            World.Scenes.Reenter(program);
            try
            {
                // the first rap is the current quest, its objective listed and in the active panel
                HudQuestView quest = Object.FindObjectsOfType<HudQuestView>().Single(q => q.QuestID == 101);
                Assert.True(quest.IsCurrentQuest);
                HudQuestObjectiveView row = quest.GetComponentsInChildren<HudQuestObjectiveView>().Single();
                Assert.Equal("Write your first rap", row.transform.Find("descriptionTxt").GetComponent<Text>().text);
                Assert.False(row.IsCompleted);
                HudQuestActiveView active = Object.FindObjectOfType<HudQuestActiveView>();
                Assert.Equal(101, active.QuestID);
                Assert.Equal(1, active.ObjectiveID);
                HudQuestObjectiveView panel = Object.FindObjectsOfType<HudQuestObjectiveView>().Single(o => o.GetComponentInParent<HudQuestView>() == null);
                Assert.False(panel.IsCompleted);

                // the rap published, the objective is done: the active panel marks it, the list drops the quest
                Assert.True(ProceduralTests.FinishFirstRap(program));
                Assert.True(program.RunUntil(() => panel.IsCompleted));
                Assert.DoesNotContain(Object.FindObjectsOfType<HudQuestView>(), q => q.QuestID == 101);
            }
            finally
            {
                ProceduralTests.RestartFirstRap();
            }
        }
    }
}
