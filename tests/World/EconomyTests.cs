using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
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

        [Fact]
        public void Cash_doobers_paid_as_the_game_goes_to_the_background_pay_nothing_more_when_tapped_after()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDooberSpawn.SpawnDoober,
                new DooberParticleManager.DooberSpawnEventData(RewardAmountsManager.RewardTypes.cash, 50, Vector3.zero, null)));
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<DooberElement>().Any(d => d.RewardType == RewardAmountsManager.RewardTypes.cash)));
            int cash = player.m_Cash;
            int owed = Object.FindObjectsOfType<DooberElement>().Where(d => d.RewardType == RewardAmountsManager.RewardTypes.cash && !d.IsAwarded).Sum(d => d.ValueAmount);
            Assert.True(owed >= 50);

            // sent to the background with the doobers on screen, the game pays them
            StarGameManager.Instance.OnApplicationPause(true);
            StarGameManager.Instance.OnApplicationPause(false);
            Assert.Equal(cash + owed, player.m_Cash);

            // back in the game the player taps them: they go, paid once
            foreach (DooberElement doober in Object.FindObjectsOfType<DooberElement>())
                doober.GetComponent<EventTrigger>().OnPointerClick(new PointerEventData(EventSystem.current));
            Assert.True(program.RunUntil(() => !Object.FindObjectsOfType<DooberElement>().Any()));
            Assert.Equal(cash + owed, player.m_Cash);
        }

        [Fact]
        public void Cash_doobers_left_untouched_pay_themselves_out()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            Assert.True(program.RunUntil(() => !Object.FindObjectsOfType<DooberElement>().Any()));
            int cash = player.m_Cash;
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDooberSpawn.SpawnDoober,
                new DooberParticleManager.DooberSpawnEventData(RewardAmountsManager.RewardTypes.cash, 50, Vector3.zero, null)));
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<DooberElement>().Any()));

            // the player leaves them: after their alive time they go, paid
            Assert.True(program.RunUntil(() => !Object.FindObjectsOfType<DooberElement>().Any()));
            Assert.Equal(cash + 50, player.m_Cash);
        }
    }
}
