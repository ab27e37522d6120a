using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.World
{
    /// <summary>Mystery boxes: a box opened pays one of the rewards it lists, drawn by the box.</summary>
    [Collection(StartedProgram.Collection)]
    public class MysteryBoxTests
    {
        readonly StartedProgram program;

        public MysteryBoxTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_box_opened_pays_one_of_its_listed_rewards_and_closes()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            MysteryBoxPreviewUI preview = Object.FindObjectOfType<MysteryBoxPreviewUI>();

            // the HUD's preview shows the studio box at its first cost (as the console's mboxpreview does; this
            // build turns the console's commands off, and nothing else opens a box)
            preview.SetupWindow(MysteryBoxController.GetMysteryBoxData("studio_box"));
            Assert.Equal("100", preview.costText.text);
            Ui.Click(preview.boxObject.GetComponentsInChildren<Button>().First(b => b.name == "Btn Open"));
            MysteryBoxOpenWindow window = preview.boxOpenWindow;
            Assert.True(window.gameObject.activeSelf);
            int cash = player.m_Cash, prem = player.m_Prem;

            // a box picked shows what it held; done, the others show what they might have held
            Ui.Click(window.mysteryBoxCards[3].openButton);
            MysteryBoxItem won = window.mysteryBoxCards[3].selectedItem;
            Assert.Contains(won.name, new[] { "cash:100", "cash:250", "prem:5" });
            Ui.Click(window.DoneBtn.GetComponentInChildren<Button>());
            Assert.All(window.mysteryBoxCards, c => Assert.True(c.rewardImageLoader.gameObject.activeSelf));

            // collected, the reward is paid and the window is gone
            Ui.Click(window.CollectBtn.GetComponentInChildren<Button>());
            Assert.False(window.gameObject.activeSelf);
            Assert.Equal(cash + (won.currencyReward.currencyType == "cash" ? (int)won.currencyReward.amount : 0), player.m_Cash);
            Assert.Equal(prem + (won.currencyReward.currencyType == "prem" ? (int)won.currencyReward.amount : 0), player.m_Prem);
            Ui.Click(preview.boxObject.GetComponentsInChildren<Button>().First(b => b.name == "Btn Close"));
        }
    }
}
