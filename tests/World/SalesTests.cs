using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.World
{
    /// <summary>The shop's one-time sales: the studio pack, offered on the laptop.</summary>
    [Collection(StartedProgram.Collection)]
    public class SalesTests
    {
        readonly StartedProgram program;

        public SalesTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_one_time_sale_offered_is_refused_without_its_crowns_and_bought_with_them()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            // This keeps crowns below the pack's price of 5. For example, 12 crowns means spending
            // 10, which leaves 2, so the first buy attempt cannot be afforded.
            if (player.m_Prem >= 5)
                player.SpendCost("prem", player.m_Prem - 2);

            // the deals on the laptop: the studio pack pops up on the HUD
            Ui.Click(GameObject.Find("Laptop").GetComponent<StarButton>());
            OfferSalesView offer = null;
            Assert.True(program.RunUntil(() => (offer = Object.FindObjectsOfType<OfferSalesView>().FirstOrDefault(o => o.OfferTitleTxt.text == "Studio Pack")) != null));
            // The baseline is read after the offer shows, so later asserts measure only the buy.
            int prem = player.m_Prem, cash = player.m_Cash;

            // too few crowns: nothing is bought
            Ui.Click(offer.BuyButton);
            Assert.Equal(prem, player.m_Prem);
            Assert.Equal(cash, player.m_Cash);
            // A refused buy leaves the button usable, so the second click below can go through.
            Assert.True(offer.BuyButton.interactable);

            // with the crowns, the pack is bought once confirmed, and pays out
            player.Reward("prem", 10);
            Ui.Click(offer.BuyButton);
            SalesScenes.Press(program, "Buy this pack for 5 crowns?", "Buttons2_0");
            // The crowns are spent once the confirm dialog's first button of the two-button set is
            // pressed.
            Assert.Equal(prem + 10 - 5, player.m_Prem);
            Assert.Equal(cash + 500, player.m_Cash);
            // A destroyed Unity object compares equal to null, so this waits for the offer view to
            // be destroyed after the purchase.
            Assert.True(program.RunUntil(() => offer == null));
            SalesScenes.Press(program, "Your pack has been added.", "Buttons1_0");
            // A bought one-time sale must no longer be listed by the manager.
            Assert.DoesNotContain(TelrotecOneTimeSaleManager.Instance.GetEvents(), s => s.key == "studio_pack");
        }

        [Fact]
        public void The_offer_on_the_tab_switched_to_is_the_one_bought()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            TelrotecOneTimeSaleManager sales = TelrotecOneTimeSaleManager.Instance;
            // the two tab packs run together; they are opened here, not popped up by themselves
            sales.NotifyDidAutoPopup("tab_pack_a");
            sales.NotifyDidAutoPopup("tab_pack_b");
            // The variable is set back to 0 in the finally block so later tests do not see it.
            pellaNo.gtVariableTable.SetValue("tab_pack_offer", 1);
            TelrotecOneTimeSaleManager.SaleEvent packA = null, packB = null;
            try
            {
                // Both packs are assigned in one condition. Because of &&, pack B is looked up
                // only after pack A is found, and both are non-null when the wait succeeds.
                Assert.True(program.RunUntil(() => (packA = sales.GetEvents().FirstOrDefault(s => s.key == "tab_pack_a")) != null && (packB = sales.GetEvents().FirstOrDefault(s => s.key == "tab_pack_b")) != null));
                player.Reward("prem", 10);
                // This baseline is read after the 10-crown reward, so the price is checked as prem
                // - 2.
                int prem = player.m_Prem, cash = player.m_Cash;

                // the dialog opens on pack A; the player switches to pack B's tab and buys it
                pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.EDialogPopups.Offer, packA));
                OfferSalesView offer = null;
                Assert.True(program.RunUntil(() => (offer = Object.FindObjectsOfType<OfferSalesView>().FirstOrDefault(o => o.OfferTitleTxt.text == "Tab Pack A")) != null));
                // ChangeOffer takes the pack's index in the manager's event list, not its key.
                offer.ChangeOffer(sales.GetEvents().IndexOf(packB));
                Assert.Equal("Tab Pack B", offer.OfferTitleTxt.text);
                Ui.Click(offer.BuyButton);
                SalesScenes.Press(program, "Buy this pack for 2 crowns?", "Buttons2_0");
                Assert.Equal(prem - 2, player.m_Prem);
                Assert.Equal(cash + 200, player.m_Cash);
                SalesScenes.Press(program, "Your pack has been added.", "Buttons1_0");
                Assert.DoesNotContain(sales.GetEvents(), s => s.key == "tab_pack_b");
            }
            finally
            {
                // Both sales are removed even when an assert failed, so the packs do not linger
                // for the rest of the collection.
                sales.RemoveOneTimeSale(packA);
                sales.RemoveOneTimeSale(packB);
                pellaNo.gtVariableTable.SetValue("tab_pack_offer", 0);
                // Any offer or confirm popup left open is closed so the next test's popup can
                // show.
                Scenes.ClosePopups(program);
            }
        }
    }
}
