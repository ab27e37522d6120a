using pellaNo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Story
{
    /// <summary>The first-time tutorial (the Tutorial package's steps on the game's tutorial buttons).</summary>
    [Collection(StartedProgram.Collection)]
    public class TutorialTests
    {
        readonly StartedProgram program;

        public TutorialTests(StartedProgram program)
        {
            this.program = program;
        }

        static int Checkpoint
        {
            get { return gtVariableTable.GetValue("PACKAGE_Tutorial_checkpoint"); }
        }

        [Fact]
        public void A_new_player_at_character_creation_is_led_to_naming_a_refused_name_keeps_the_name_step_and_an_accepted_one_ends_it_in_the_crib()
        {
            // a new player: the settings' restart wipes the game, which starts again at character creation
            World.Scenes.Hook();
            StarGameManager before = StarGameManager.Instance;
            StarGameManager.Instance.WipeSave(true);
            Assert.True(program.RunUntil(() => StarGameManager.Instance != before && Application.loadedLevelName == World.Scenes.Creation && StarButton.TutorialActive));
            Assert.Equal(1, Checkpoint);

            // the creation screen: its done button is the step's, and moves it to naming
            StarButton done = GameObject.Find("CharacterCreation/btn_done").GetComponent<StarButton>();
            Assert.True(done.ButtonIsInSelectableList2());
            World.Ui.Click(done);
            Assert.True(program.RunUntil(() => Checkpoint == 2));
            Assert.False(done.ButtonIsInSelectableList2());

            // a refused name: after the notice the box is open again, its OK still the step's
            World.Scenes.EnterName("Moderator");
            World.Ui.Frames();
            World.Ui.Click(GameObject.Find("Buttons1_0").GetComponent<Button>());
            StarButton ok = Object.FindObjectOfType<StarPlayerNameInputBox>().transform.Find("btn_ok").GetComponent<StarButton>();
            Assert.True(program.RunUntil(() => ok.ButtonIsInSelectableList2()));
            Assert.Equal(2, Checkpoint);
            Assert.True(StarButton.TutorialActive);

            // an accepted name ends it as the player reaches the crib: every button takes taps again
            World.Scenes.EnterName("Rookie");
            Assert.True(program.RunUntil(() => Application.loadedLevelName == World.Scenes.Crib && Checkpoint == 3));
            Assert.False(StarButton.TutorialActive);
        }
    }
}
