using pellaNo;
using pellaNo.gtDebug;
using pellaNo.Manager;
using pellaNo.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>Debug and QA tools: the time skip and the debug console.</summary>
    [Collection(StartedProgram.Collection)]
    public class DebugTests
    {
        readonly StartedProgram program;

        public DebugTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_time_skip_moves_a_waiting_quests_clock_past_its_wait()
        {
            // a quest that waits an hour, added and started as the game starts its timed quests
            QuestData data = new QuestData { questName = "qa_wait", localizedName = "Wait", fileName = "qa_wait" };
            data.successOutcome = new PlayerSave.QuestOutcome();
            data.failOutcome = new PlayerSave.QuestOutcome();
            data.questGoals.Add(new PlayerSave.QuestGoalData { goalName = "wait", localizedName = "Wait an hour", goalShortHand = "Wait",
                goalTypeName = "time", goalHashValue1 = "3600", goalCompletionRequirement = 1, goalRevealIndex = -1, goalCompletionOutcome = new PlayerSave.QuestOutcome() });
            QuestDataManager.Instance.AddQuestDataToList(data);
            QuestDataManager.Instance.StartQuest("qa_wait".Hash());
            ActiveQuest quest = QuestDataManager.Instance.GetActiveQuestById("qa_wait".Hash());
            Assert.InRange(QuestDataManager.Instance.GetGoalTimeRemaining(quest.activeGoals[0], quest.startTime), 3590u, 3600u);

            // the goals panel of the HUD with its rush button, and the time skip beside it, as the HUD holds them
            GameObject hudGo = Screens.Child(null, "GoalsHud");
            hudGo.SetActive(false);
            StarGoalsHud hud = hudGo.AddComponent<StarGoalsHud>();
            hud.m_GoalCardContainer = Screens.Child(hudGo, "Cards");
            hud.m_TitleBackground = Screens.Child(hudGo, "Title");
            hud.rushButton = Screens.Child(hudGo, "Rush", typeof(Button));
            hud.rushText = Screens.Make<Text>(hud.rushButton, "Text");
            hud.m_CollectButton = Screens.Child(hudGo, "Collect");
            hud.m_FocusQuest = Screens.Child(hudGo, "Focus", typeof(Text), typeof(gtUIText)).GetComponent<gtUIText>();
            hud.m_GoalWindow = Screens.Child(hudGo, "Window", typeof(Image), typeof(gtImage)).GetComponent<gtImage>();
            hudGo.AddComponent<StarTimeSkip>();
            hudGo.SetActive(true);

            DialogPopupsController.GenericDialogData dialog = null;
            gtEventHandler.CallbackFunction popup = e => dialog = (DialogPopupsController.GenericDialogData)e.UserData;
            gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.Generic, popup, null, true);
            try
            {
                Screens.Frames(program, 1);
                Assert.Equal("Wait", hud.m_FocusQuest.text.text);
                uint started = quest.startTime;

                // the rush button asks first; its "okay" skips the wait
                hud.OnClickSkipButton();
                Assert.Equal(2, dialog.buttons.Length);
                dialog.buttons[1].action();

                Assert.InRange(quest.startTime, started - 3600u, started - 3598u);
                Assert.Equal(0u, QuestDataManager.Instance.GetGoalTimeRemaining(quest.activeGoals[0], quest.startTime));
            }
            finally
            {
                gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.Generic, popup);
                StarDialogManager.Instance.Hide();
                QuestDataManager.Instance.CompleteGoal(quest, quest.activeGoals[0]);
                hud.OnEmptyCollect(quest);
                Object.Destroy(hudGo);
            }
        }

        [Fact]
        public void The_debug_console_answers_typed_commands_with_command_not_found_as_registration_is_off()
        {
            // the console panel of the debug canvas: its input field and output text
            GameObject go = Screens.Child(null, "DebugConsole");
            go.SetActive(false);
            DebugHud console = go.AddComponent<DebugHud>();
            console.inputField = Screens.Make<InputField>(go, "Input");
            console.outputText = Screens.Child(go, "Output", typeof(Text), typeof(gtUIText)).GetComponent<gtUIText>();
            go.SetActive(true);
            try
            {
                console.SetActive(true);
                console.inputField.text = "help";
                console.OnSubmit_Click();
                Assert.StartsWith("<b>>></b> Command not found", console.outputText.text.text);
                Assert.Equal("no commands", gtCommandInterpreter.ListCommands());
            }
            finally
            {
                Object.Destroy(go);
            }
        }
    }
}
