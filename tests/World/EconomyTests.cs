using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>Player stats and economy: XP, levels and their rewards, currencies.</summary>
    [Collection(StartedProgram.Collection)]
    public class EconomyTests
    {
        readonly StartedProgram program;

        public EconomyTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void Xp_past_the_threshold_levels_up_and_collecting_pays_the_levels_reward()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            int level = player.m_CurLevel;
            int cash = player.m_Cash, prem = player.m_Prem;
            LevelData.LevelInfo next = player.levelData.levels[level];

            player.Reward("xp", player.m_GoalXP - player.m_CurXP + 5);

            Assert.Equal(level + 1, player.m_CurLevel);
            Assert.Equal(5, player.m_CurXP);
            Assert.Equal(next.energyCap, player.m_MaxEnergy);
            // the popup shows once any popup before it is closed
            Assert.True(program.RunUntil(() => Object.FindObjectOfType<LevelupPopupView>() != null));
            LevelupPopupView popup = Object.FindObjectOfType<LevelupPopupView>();
            Ui.Click(popup.transform.Find("LevelUp Panel/bg_popup/footer/collect_rewards_btn").GetComponent<Button>());
            Assert.Equal(cash + next.cashReward, player.m_Cash);
            Assert.Equal(prem + next.premiumReward, player.m_Prem);
        }
    }
}
