/*
 * Tests crib decoration and the crib shop through the HUD that Scenes sets up. The first test buys
 * a couch, places it and checks the price, the room saved on the server and the couch's return
 * after the caches are cleared. The second test records the fans view's hide and show events while
 * the shop opens and closes. Press waits a frame before clicking, so buttons the shop builds are
 * there to find.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>Crib decoration and the crib shop: an item bought and placed is paid for, saved, and back on the next load.</summary>
    [Collection(StartedProgram.Collection)]
    public class CribTests
    {
        readonly StartedProgram program;

        public CribTests(StartedProgram program)
        {
            this.program = program;
        }

        static void Press(Component under, string name)
        {
            // The frame lets newly built buttons appear; First throws if no button has that name.
            Ui.Frames();
            Ui.Click(under.GetComponentsInChildren<Button>().First(b => b.name == name));
        }

        [Fact]
        public void An_item_bought_and_placed_is_paid_for_and_comes_back_on_the_next_load()
        {
            HudManagerView hud = Scenes.InEmptyCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            // The reward covers the couch's price of 120, and cash is read after it.
            player.Reward("cash", 120);
            int cash = player.m_Cash;
            string me = NetworkUserProxy.Instance.ZenmetorId;

            Ui.Click(hud.CustomizeCrib.CustomizeBtn);
            Assert.True(hud.cribShop.IsOpen);
            Press(hud.cribShop, "Seat");
            Ui.Frames();
            Ui.Click(hud.cribShop.GetComponentsInChildren<ShopCardController>().First(c => c.name == "couch_001_2_1_btn").ClickButton);
            // Choosing a card spawns the couch unplaced, waiting for its confirm button.
            GridEntity couch = Object.FindObjectsOfType<GridEntity>().Single(e => e.ItemName == "couch_001_2_1" && !e.IsPlaced);
            Press(couch, "confirmButton");

            // Confirming places the couch and takes its 120 in cash.
            Assert.Equal(cash - 120, player.m_Cash);
            Assert.True(couch.IsPlaced);
            int x = couch.gridPosX, y = couch.gridPosY;
            // Waits for the room save to finish before reading what the server stored.
            Assert.True(program.RunUntil(() => !StarSaveCribRoomProcess.InProgress));
            AppProtos.Room saved = GameServer.Crib.RoomOf(program.Server, me, "1");
            // The server's room "1" holds item "2" at the couch's grid cell.
            Assert.Contains(saved.cribItems, i => i.itemId == "2" && i.posX == x && i.posY == y);

            // a fresh start has no rooms in memory: the room comes from the server
            Scenes.CloseCribShop(program, hud);
            // With the room cache cleared, reentering must load the room from the server.
            StarCribRoomManager.Instance.ClearAllCache();
            Scenes.Reenter(program);
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<GridEntity>().Any(e => e.ItemName == "couch_001_2_1" && e.IsPlaced && e.gridPosX == x && e.gridPosY == y)));
        }

        [Fact]
        public void The_crib_shop_hides_the_fans_view_with_its_hide_event_and_shows_it_again_with_its_show_event()
        {
            HudManagerView hud = Scenes.InCrib(program);
            string last = null;
            // last keeps only the most recent event, so each check sees the event the last step
            // raised.
            UnityAction hidden = () => last = "hide", shown = () => last = "show";
            hud.Fans.OnHide.AddListener(hidden);
            hud.Fans.OnShow.AddListener(shown);
            try
            {
                Ui.Click(hud.CustomizeCrib.CustomizeBtn);
                Assert.True(hud.cribShop.IsOpen);
                Assert.False(hud.Fans.IsVisible);
                Assert.Equal("hide", last);

                Scenes.CloseCribShop(program, hud);
                Assert.True(hud.Fans.IsVisible);
                Assert.Equal("show", last);
            }
            finally
            {
                // The listeners are removed even when a check fails, so the events stay clean for
                // later tests.
                hud.Fans.OnHide.RemoveListener(hidden);
                hud.Fans.OnShow.RemoveListener(shown);
            }
        }
    }
}
