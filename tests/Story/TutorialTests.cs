using pellaNo;
using UnityEngine;
using UnityEngine.EventSystems;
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

        static StarButton Button(string path)
        {
            Transform parent = null;
            string[] names = path.Split('/');
            for (int i = 0; i < names.Length - 1; i++)
            {
                GameObject found = parent == null ? GameObject.Find(names[i]) : parent.Find(names[i])?.gameObject;
                parent = (found ?? Screens.Make(names[i], parent)).transform;
            }
            return Screens.Make(names[names.Length - 1], parent, typeof(StarButton)).GetComponent<StarButton>();
        }

        static int Checkpoint
        {
            get { return gtVariableTable.GetValue("PACKAGE_Tutorial_checkpoint"); }
        }

        [Fact]
        public void A_new_player_at_character_creation_gets_the_first_step_and_the_buttons_it_asks_for_move_it_to_the_next_and_the_end()
        {
            Assert.True(program.Travel("character_creation"));
            Assert.True(program.RunUntil(() => StarButton.TutorialActive));
            Assert.Equal(1, Checkpoint);

            // the creation screen: only the button the step names takes a tap
            StarButton random = Button("CharacterCreation/btn_random");
            StarButton done = Button("CharacterCreation/btn_done");
            bool randomized = false;
            random.onClick.AddListener(() => randomized = true);
            random.OnPointerClick(new PointerEventData(EventSystem.current));
            EngineLoop.RunFrames(3);
            Assert.False(randomized);
            Assert.Equal(1, Checkpoint);

            done.OnPointerClick(new PointerEventData(EventSystem.current));
            Assert.True(program.RunUntil(() => Checkpoint == 2));
            Assert.True(StarButton.TutorialActive);
            StarButton ok = Button("PlayerNameInputBox/Box/btn_ok");
            Assert.True(ok.ButtonIsInSelectableList2());
            Assert.False(done.ButtonIsInSelectableList2());

            // the last step ends the tutorial: every button takes taps again
            ok.OnPointerClick(new PointerEventData(EventSystem.current));
            Assert.True(program.RunUntil(() => Checkpoint == 3));
            Assert.False(StarButton.TutorialActive);
        }
    }
}
