using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>Character creation and naming: the creation screen, the name box, the name on the server.</summary>
    [Collection(StartedProgram.Collection)]
    public class CreationTests
    {
        readonly StartedProgram program;

        public CreationTests(StartedProgram program)
        {
            this.program = program;
        }

        static StarPlayerNameInputBox NameBox()
        {
            return Object.FindObjectOfType<StarPlayerNameInputBox>();
        }

        // the player's shirt and pants, rows of the customization table of the sex (m_ or f_)
        static void AssertWears(string sex)
        {
            Assert.StartsWith(sex + "shirt_", StarPlayerInfo.Instance.m_PlayerCustomizations[gtHelpers.Hash("shirt")].customizationName);
            Assert.StartsWith(sex + "pant_", StarPlayerInfo.Instance.m_PlayerCustomizations[gtHelpers.Hash("pant")].customizationName);
        }

        [Fact]
        public void A_new_player_is_dressed_from_the_rows_of_their_sex_a_restricted_name_is_refused_and_a_good_one_reaches_the_server()
        {
            Scenes.GoTo(program, Scenes.Creation);
            Transform screen = GameObject.Find("CharacterCreation").transform;
            Ui.Click(screen.Find("btn_girl").GetComponent<Button>());
            Ui.Click(screen.Find("btn_random").GetComponent<Button>());
            AssertWears("f_");
            Ui.Click(screen.Find("btn_guy").GetComponent<Button>());
            Ui.Click(screen.Find("btn_random").GetComponent<Button>());
            AssertWears("m_");
            Ui.Click(screen.Find("btn_done").GetComponent<StarButton>());

            Scenes.EnterName("Admin");
            Assert.Equal("That name is taken. Please choose another", StarDialogManager.Instance.GetBodyText());
            Ui.Frames();
            Assert.Null(NameBox());
            Ui.Click(GameObject.Find("Buttons1_0").GetComponent<Button>());

            Scenes.EnterName("Rhymer");
            Assert.True(program.RunUntil(() => Application.loadedLevelName == Scenes.Crib));
            string player = NetworkUserProxy.Instance.ZenmetorId;
            Assert.True(program.RunUntil(() => Saves.Of(program.Server, player).user.username == "Rhymer"));
            Assert.True(Saves.Of(program.Server, player).user.isBoy);
            AssertWears("m_");
        }
    }
}
