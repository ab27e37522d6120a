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

        static void EnterName(string name)
        {
            Ui.Frames();
            StarPlayerNameInputBox box = NameBox();
            Ui.Type(box.inputField, name);
            Ui.Click(box.transform.Find("OK").GetComponent<Button>());
        }

        [Fact]
        public void A_restricted_name_is_refused_and_a_good_one_reaches_the_server()
        {
            Scenes.GoTo(program, Scenes.Creation);
            Ui.Click(GameObject.Find("btn_guy").GetComponent<Button>());
            Ui.Click(GameObject.Find("btn_done").GetComponent<Button>());

            EnterName("Admin");
            Assert.Equal("That name is taken. Please choose another", StarDialogManager.Instance.GetBodyText());
            Ui.Frames();
            Assert.Null(NameBox());
            Ui.Click(GameObject.Find("Buttons1_0").GetComponent<Button>());

            EnterName("Rhymer");
            Assert.True(program.RunUntil(() => Application.loadedLevelName == Scenes.Crib));
            string player = NetworkUserProxy.Instance.ZenmetorId;
            Assert.True(program.RunUntil(() => Saves.Of(program.Server, player).user.username == "Rhymer"));
            Assert.True(Saves.Of(program.Server, player).user.isBoy);
        }
    }
}

