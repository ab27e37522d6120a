/*
 * Tests three debug tools by building their UI by hand in the started program's scene. Each test
 * creates a GameObject tree with the Screens and Ui helpers and keeps it inactive while it wires
 * the fields, so the components start with their references set. It then activates the tree and
 * calls the handlers or clicks the buttons directly. The finally blocks undo what leaks: the popup
 * callback, the added cash, the quest and the created objects.
 */
using pellaNo;
using pellaNo.gtDebug;
using pellaNo.Manager;
using pellaNo.UI;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using ZenroVel.Tests.World;

namespace ZenroVel.Tests.Services
{
    /// <summary>Debug and QA tools: the time skip, the debug console and the debug canvas with its screens.</summary>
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
            // The goal is of type "time" and goalHashValue1 holds its wait in seconds, so the
            // quest waits one hour after it starts.
            data.successOutcome = new PlayerSave.QuestOutcome();
            data.failOutcome = new PlayerSave.QuestOutcome();
            data.questGoals.Add(new PlayerSave.QuestGoalData { goalName = "wait", localizedName = "Wait an hour", goalShortHand = "Wait",
                goalTypeName = "time", goalHashValue1 = "3600", goalCompletionRequirement = 1, goalRevealIndex = -1, goalCompletionOutcome = new PlayerSave.QuestOutcome() });
            QuestDataManager.Instance.AddQuestDataToList(data);
            QuestDataManager.Instance.StartQuest("qa_wait".Hash());
            ActiveQuest quest = QuestDataManager.Instance.GetActiveQuestById("qa_wait".Hash());
            // The range 3590 to 3600 leaves room for the seconds that pass between starting the
            // quest and reading its remaining time.
            Assert.InRange(QuestDataManager.Instance.GetGoalTimeRemaining(quest.activeGoals[0], quest.startTime), 3590u, 3600u);

            // the goals panel of the HUD with its rush button, and the time skip beside it, as the HUD holds them
            GameObject hudGo = Screens.Child(null, "GoalsHud");
            // The object stays inactive until every field below is set, so the HUD's Awake and
            // OnEnable see the wiring complete.
            hudGo.SetActive(false);
            StarGoalsHud hud = hudGo.AddComponent<StarGoalsHud>();
            hud.m_GoalCardContainer = Screens.Child(hudGo, "Cards");
            hud.m_TitleBackground = Screens.Child(hudGo, "Title");
            hud.rushButton = Screens.Child(hudGo, "Rush", typeof(Button));
            hud.rushText = Screens.Make<Text>(hud.rushButton, "Text");
            hud.m_CollectButton = Screens.Child(hudGo, "Collect");
            hud.m_FocusQuest = Screens.Child(hudGo, "Focus", typeof(Text), typeof(gtUIText)).GetComponent<gtUIText>();
            hud.m_GoalWindow = Screens.Child(hudGo, "Window", typeof(Image), typeof(gtImage)).GetComponent<gtImage>();
            // The time skip is added last, beside a HUD that is already wired.
            hudGo.AddComponent<StarTimeSkip>();
            hudGo.SetActive(true);

            DialogPopupsController.GenericDialogData dialog = null;
            // Captures the data of the generic popup event, so the test can read the dialog's
            // buttons and press one without a real tap.
            gtEventHandler.CallbackFunction popup = e => dialog = (DialogPopupsController.GenericDialogData)e.UserData;
            gtGameManager.instance.EventHandler.AddCallback(EDialogPopups.Generic, popup, null, true);
            try
            {
                // One frame lets the HUD fill its focus quest text.
                Screens.Frames(program, 1);
                Assert.Equal("Wait", hud.m_FocusQuest.text.text);
                uint started = quest.startTime;

                // the rush button asks first; its "okay" skips the wait
                hud.OnClickSkipButton();
                // Two buttons: Cancel comes first, so index 1 is the one that confirms the skip.
                Assert.Equal(2, dialog.buttons.Length);
                Assert.Equal("Skip the wait?", dialog.messageHeader);
                Assert.Equal("Cancel", dialog.buttons[0].text);
                dialog.buttons[1].action();

                // The skip moves the quest's start time back and leaves the clock alone; 3598 to
                // 3600 seconds earlier allows for time that has already passed, e.g. after 1
                // second the start moves back 3599.
                Assert.InRange(quest.startTime, started - 3600u, started - 3598u);
                // With the start moved back, no time is left on the goal.
                Assert.Equal(0u, QuestDataManager.Instance.GetGoalTimeRemaining(quest.activeGoals[0], quest.startTime));
            }
            finally
            {
                // Removes the capture, so later popups in the collection behave as usual.
                gtGameManager.instance.EventHandler.RemoveCallbacks(EDialogPopups.Generic, popup);
                StarDialogManager.Instance.Hide();
                // Completing and collecting the quest clears it, so it does not stay active in
                // later tests.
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
            // Stays inactive while the input field and the output text are wired.
            go.SetActive(false);
            DebugHud console = go.AddComponent<DebugHud>();
            console.inputField = Screens.Make<InputField>(go, "Input");
            console.outputText = Screens.Child(go, "Output", typeof(Text), typeof(gtUIText)).GetComponent<gtUIText>();
            go.SetActive(true);
            try
            {
                // Calls DebugHud.SetActive, not the GameObject's, to turn the console on before
                // input is accepted.
                console.SetActive(true);
                console.inputField.text = "help";
                console.OnSubmit_Click();
                // The reply starts with the bold prompt mark and then the not-found message, since
                // no command is registered.
                Assert.StartsWith("<b>>></b> Command not found", console.outputText.text.text);
                Assert.Equal("no commands", gtCommandInterpreter.ListCommands());
            }
            finally
            {
                Object.Destroy(go);
            }
        }

        [Fact]
        public void The_debug_canvas_opens_its_panel_from_the_menu_button_whose_action_adds_cash_and_closes()
        {
            // the debug canvas as its prefab holds it: the menu list with its entry template, the display
            // panel with three panels, the second making the misc buttons' content, one wired to add cash,
            // the third the console's
            GameObject go = Screens.Child(null, "DebugCanvas", typeof(Canvas));
            // Inactive, with its canvas off, until the menu, the panels and their content are
            // wired, as the debug canvas starts hidden.
            go.SetActive(false);
            Canvas canvas = go.GetComponent<Canvas>();
            canvas.enabled = false;
            DebugMenuListPopulator menu = Screens.Make<DebugMenuListPopulator>(go, "MenuList");
            GameObject template = Screens.Child(menu.gameObject, "EntryTemplate", typeof(Button));
            Screens.Make<Text>(template, "Text");
            GameObject display = Screens.Child(go, "DisplayPanel");
            Screens.Make<DebugDisplayPanelController>(display, "Scenes");
            DebugDisplayPanelController misc = Screens.Make<DebugDisplayPanelController>(display, "Misc");
            // A content template that the misc panel creates when it opens; it sits outside the
            // canvas and is destroyed separately.
            GameObject content = Ui.Prefab("MiscContent", typeof(DebugButtonsMisc));
            // Adds a persistent listener with the argument 250, as a serialized prefab holds one,
            // so each AddCash click calls AddSoftCurrency(250).
            UnityEventTools.AddIntPersistentListener(Ui.Button(content.transform, "AddCash").onClick, content.GetComponent<DebugButtonsMisc>().AddSoftCurrency, 250);
            Screens.SetField(misc, "ContentPrefab", content);
            DebugConsolePanelController console = Screens.Make<DebugConsolePanelController>(display, "Console");
            GameObject consoleContent = Ui.Prefab("ConsoleContent", typeof(DebugHud));
            consoleContent.GetComponent<DebugHud>().inputField = Screens.Make<InputField>(consoleContent, "Input");
            consoleContent.GetComponent<DebugHud>().outputText = Screens.Child(consoleContent, "Output", typeof(Text), typeof(gtUIText)).GetComponent<gtUIText>();
            Ui.Set(console, "ContentPrefab", consoleContent);
            Screens.SetField(menu, "DebugDispayPanel", display);
            Screens.SetField(menu, "EntryTemplate", template);
            Screens.SetField(go.AddComponent<DebugCanvasController>(), "MenuSelector", menu);
            go.SetActive(true);
            try
            {
                // One frame lets the menu build its entries from the display panel's children.
                Screens.Frames(program, 1);
                int cash = StarPlayerInfo.Instance.m_Cash;
                // Enable turns the canvas on.
                DebugCanvasController.Enable();
                Assert.True(canvas.enabled);

                // Each menu entry is named after its panel plus "Button" and labelled with the
                // panel's name.
                Button pick = menu.transform.Find("MiscButton").GetComponent<Button>();
                Assert.Equal("Misc", pick.GetComponentInChildren<Text>().text);
                Ui.Click(pick);
                // The chosen entry stops being interactable while its panel is shown.
                Assert.False(pick.interactable);
                // The panel made its content from the template, so AddCash is found under the misc
                // panel.
                Ui.Click(misc.GetComponentInChildren<DebugButtonsMisc>().transform.Find("AddCash").GetComponent<Button>());
                Assert.Equal(cash + 250, StarPlayerInfo.Instance.m_Cash);
                // Takes the 250 back, so later tests see the cash they had before.
                StarPlayerInfo.Instance.SpendCost("cash", 250);

                // the console's panel turns its console on; closing the canvas closes the panel
                Ui.Click(menu.transform.Find("ConsoleButton").GetComponent<Button>());
                // Opening the console's panel turns on the DebugHud made from its content.
                Assert.True(console.GetComponentInChildren<DebugHud>().isActive);
                DebugCanvasController.Disable();
                // Disable turns off the canvas, deactivates each panel and removes the content it
                // created.
                Assert.False(canvas.enabled);
                Assert.False(misc.gameObject.activeSelf);
                Assert.Equal(0, misc.transform.childCount);
                Assert.False(console.gameObject.activeSelf);
                Assert.Equal(0, console.transform.childCount);
            }
            finally
            {
                // The two content templates were made outside this tree and are destroyed on their
                // own.
                Object.Destroy(go);
                Object.Destroy(content);
                Object.Destroy(consoleContent);
            }
        }
    }
}
