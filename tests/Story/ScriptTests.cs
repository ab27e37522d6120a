using pellaNo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>The scripting engine: triggers on game events, variable actions and dialogue.</summary>
    [Collection(StartedProgram.Collection)]
    public class ScriptTests
    {
        readonly StartedProgram program;

        public ScriptTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void Spending_energy_in_the_studio_fires_Dees_script_which_sets_variables_and_talks_until_tapped()
        {
            Assert.True(program.Travel("NYC_Studio_Room01"));
            DialogueBoxView dialogue = Screens.Dialogue("Dee");
            RuntimeScriptConsole console = Screens.Make("ScriptConsole", null).AddComponent<RuntimeScriptConsole>();
            console.logText = Screens.Text("Log", console.transform);
            gtVariableTable.SetValue("dee_met", 0);
            int tips = gtVariableTable.GetValue("energy_tips");

            StarPlayerInfo.Instance.SpendCost("energy", 1);
            Assert.True(program.RunUntil(() => dialogue.CurrentDialogBoxSkinView != null));
            Assert.Equal(1, gtVariableTable.GetValue("dee_met"));
            Assert.Equal(tips + 1, gtVariableTable.GetValue("energy_tips"));
            Assert.Contains("Script: Universal, Trigger: (1) OnEnergySpent", console.logText.text);
            DialogBoxSkinView bubble = dialogue.CurrentDialogBoxSkinView;
            Assert.Equal("DEE", bubble.transform.Find("Name").GetComponent<Text>().text);
            Assert.Equal("Out of energy already? Take five and write me a rap.", bubble.transform.Find("Body/Text").GetComponent<Text>().text);

            // the script waits on the bubble; a tap lets it run its last action
            gtVariableTable.SetValue("dee_talked", 0);
            EngineLoop.RunFrames(3);
            Assert.Equal(0, gtVariableTable.GetValue("dee_talked"));
            bubble.transform.Find("Container").GetComponent<Button>().onClick.Invoke();
            Assert.True(program.RunUntil(() => gtVariableTable.GetValue("dee_talked") == 1));
        }
    }
}
