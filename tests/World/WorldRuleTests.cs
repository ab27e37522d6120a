/*
 * Drives the game's HUD through simulated clicks to check shop rules against the single
 * StarPlayerInfo instance: unaffordable clothing, an occupied crib cell, and items above the
 * player's level. Each test enters a scene through Scenes, opens a shop, and finds buttons and
 * shop cards by object name through Press and Card, so a renamed scene object makes First throw.
 * Each test ends by cancelling or closing the shop it opened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>The rules the world's shops rest on: money, grid cells, levels.</summary>
    [Collection(StartedProgram.Collection)]
    public class WorldRuleTests
    {
        /// <summary>
        /// Shared through the xunit collection fixture, so all tests in the collection run against
        /// one started program and one player state.
        /// </summary>
        readonly StartedProgram program;

        public WorldRuleTests(StartedProgram program)
        {
            this.program = program;
        }

        /// <summary>
        /// Clicks the first button under the component whose object name matches; First throws if
        /// none matches.
        /// </summary>
        static void Press(Component under, string name)
        {
            Ui.Frames();
            Ui.Click(under.GetComponentsInChildren<Button>().First(b => b.name == name));
        }

        static ShopCardController Card(Component shop, string item)
        {
            Ui.Frames();
            return shop.GetComponentsInChildren<ShopCardController>().First(c => c.name == item + "_btn");
        }

        [Fact]
        public void An_item_the_player_cannot_afford_is_neither_bought_nor_paid_for()
        {
            HudManagerView hud = Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            // Leaves premium currency at 10 when it is 25 or more (40 spends 30); the assertions
            // then hold only if the coat costs more than the remaining balance.
            if (player.m_Prem >= 25)
                player.SpendCost("prem", player.m_Prem - 10);
            int prem = player.m_Prem, cash = player.m_Cash;
            string coat = (player.m_isBoy ? "m" : "f") + "_shirt_furcoat";

            Ui.Click(hud.Clothing.CustomizeBtn);
            Ui.Click(Card(hud.clothingShop, coat).ClickButton);
            Press(hud.clothingShop, "Btn Confirm");
            Press(hud.clothingShop, "Btn Buy");

            Assert.Equal(prem, player.m_Prem);
            Assert.Equal(cash, player.m_Cash);
            Assert.False(player.DoesOwnCustomization(false, new StarPlayerInfo.Customization(coat, "shirt") { customizationIndex = 3, colorName = "clothes" }));
            Press(hud.clothingShop, "Btn Cancel");
        }

        [Fact]
        public void A_crib_item_is_not_placed_on_a_cell_already_taken()
        {
            HudManagerView hud = Scenes.InEmptyCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            player.Reward("cash", 80);
            Ui.Click(hud.CustomizeCrib.CustomizeBtn);
            Press(hud.cribShop, "Decor");

            // new items start on the middle cell: the first lamp takes it, the second is refused there
            foreach (bool taken in new[] { false, true })
            {
                // The first pass expects the lamp placed and 40 cash charged; the second expects
                // it refused with no charge.
                int cash = player.m_Cash;
                Ui.Click(Card(hud.cribShop, "lamp_001_1_1").ClickButton);
                // Single throws unless exactly one unplaced lamp exists, which is the one the
                // click just spawned.
                GridEntity lamp = Object.FindObjectsOfType<GridEntity>().Single(e => e.ItemName == "lamp_001_1_1" && !e.IsPlaced);
                Press(lamp, "confirmButton");
                Assert.Equal(!taken, lamp.IsPlaced);
                Assert.Equal(taken ? cash : cash - 40, player.m_Cash);
            }
            // Discards the refused second lamp, the only unplaced entity left.
            Press(Object.FindObjectsOfType<GridEntity>().Single(e => !e.IsPlaced), "cancelButton");
            Scenes.CloseCribShop(program, hud);
        }

        [Fact]
        public void Items_above_the_players_level_are_locked()
        {
            HudManagerView hud = Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            // The lock checks below assume the player is below level 5.
            Assert.True(player.m_CurLevel < 5);

            Ui.Click(hud.Clothing.CustomizeBtn);
            string tour = (player.m_isBoy ? "m" : "f") + "_shirt_tour";
            string selected = hud.clothingShop.currentSelectedAsset;
            Ui.Click(Card(hud.clothingShop, tour).ClickButton);
            // Clicking a locked card leaves the selected asset unchanged.
            Assert.Equal(selected, hud.clothingShop.currentSelectedAsset);
            Press(hud.clothingShop, "Btn Cancel");

            Ui.Click(hud.CustomizeCrib.CustomizeBtn);
            Press(hud.cribShop, "Decor");
            Ui.Click(Card(hud.cribShop, "statue_001_1_1").ClickButton);
            // The locked statue leaves the shop open and outside rearrange mode, with no grid
            // entity spawned for it.
            Assert.True(hud.cribShop.IsOpen && !hud.cribShop.RearrangeModeActive);
            Assert.DoesNotContain(Object.FindObjectsOfType<GridEntity>(), e => e.ItemName == "statue_001_1_1");
            Scenes.CloseCribShop(program, hud);
        }
    }
}
