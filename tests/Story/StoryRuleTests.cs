using System.Collections.Generic;
using pellaNo;
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>The rules the story jobs rest on: conditions, prerequisites, missing strings.</summary>
    [Collection(StartedProgram.Collection)]
    public class StoryRuleTests
    {
        readonly StartedProgram program;

        public StoryRuleTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_trigger_whose_variable_condition_is_false_runs_none_of_its_actions()
        {
            Assert.True(program.Travel("NYC_Studio_Room01"));
            DialogueBoxView dialogue = Screens.Dialogue("Dee");
            gtVariableTable.SetValue("dee_met", 1);
            int tips = gtVariableTable.GetValue("energy_tips");

            StarPlayerInfo.Instance.SpendCost("energy", 1);
            EngineLoop.RunFrames(5);
            Assert.Equal(tips, gtVariableTable.GetValue("energy_tips"));
            Assert.Null(dialogue.CurrentDialogBoxSkinView);
        }

        [Fact]
        public void A_quest_step_whose_prerequisite_step_is_unmet_does_not_complete_and_an_unregistered_quest_does_not_start()
        {
            TelrotecQuestManager quests = TelrotecQuestManager.Instance;
            quests.StartQuest(9902);
            Assert.Null(quests.GetActiveQuest(9902));

            TelrotecQuest quest = new TelrotecQuest { QuestID = 9901, Name = "Rule steps" };
            foreach (string step in new[] { "rule_step_a", "rule_step_b" })
                quest.objectives.Add(new TelrotecQuestObjective { QuestID = 9901, ObjectiveID = quest.objectives.Count + 1, Variable = step, VariableValue = 1 });
            gtVariableTable.SetValue("rule_step_a", 0);
            gtVariableTable.SetValue("rule_step_b", 0);
            quests.RegisterQuest(quest, false, string.Empty, 9901);
            quests.StartQuest(9901);
            List<TelrotecActiveQuestObjective> steps = quests.GetActiveQuest(9901).ActiveObjectives;
            Assert.Equal(TelrotecObjectiveStatus.Hidden, steps[1].Status);

            gtVariableTable.SetValue("rule_step_b", 1);
            Assert.Equal(TelrotecObjectiveStatus.Hidden, steps[1].Status);
            Assert.NotNull(quests.GetActiveQuest(9901));

            gtVariableTable.SetValue("rule_step_a", 1);
            Assert.Equal(TelrotecObjectiveStatus.Complete, steps[0].Status);
            Assert.Equal(TelrotecObjectiveStatus.Incomplete, steps[1].Status);
            gtVariableTable.SetValue("rule_step_b", 1);
            Assert.Null(quests.GetActiveQuest(9901));
            Assert.Equal(1, gtVariableTable.GetValue("quest_9901_completed"));
        }

        [Fact]
        public void A_missing_string_id_looks_up_nothing_and_shows_as_its_id_or_a_marked_gap()
        {
            Assert.Null(gtVariableTable.GetString("story_no_such_string"));
            Assert.Equal("story_no_such_string", gtVariableTable.GetStringWithFailedLoc("story_no_such_string"));
            Assert.Equal("Hi >>story_no_such_string:NULL<<!", "Hi %story_no_such_string%!".FillInString());
            Assert.Equal("Yes or No", "%general_yes% or %general_no%".FillInString());
        }
    }
}
