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
            if (player.m_Prem >= 5)
                player.SpendCost("prem", player.m_Prem - 2);

            // the deals on the laptop: the studio pack pops up on the HUD
            Ui.Click(GameObject.Find("Laptop").GetComponent<StarButton>());
            OfferSalesView offer = null;
            Assert.True(program.RunUntil(() => (offer = Object.FindObjectsOfType<OfferSalesView>().FirstOrDefault(o => o.OfferTitleTxt.text == "Studio Pack")) != null));
            int prem = player.m_Prem, cash = player.m_Cash;

            // too few crowns: nothing is bought
            Ui.Click(offer.BuyButton);
            Assert.Equal(prem, player.m_Prem);
            Assert.Equal(cash, player.m_Cash);
            Assert.True(offer.BuyButton.interactable);

            // with the crowns, the pack is bought once confirmed, and pays out
            player.Reward("prem", 10);
            Ui.Click(offer.BuyButton);
            SalesScenes.Press(program, "Buy this pack for 5 crowns?", "Buttons2_0");
            Assert.Equal(prem + 10 - 5, player.m_Prem);
            Assert.Equal(cash + 500, player.m_Cash);
            Assert.True(program.RunUntil(() => offer == null));
            SalesScenes.Press(program, "Your pack has been added.", "Buttons1_0");
            Assert.DoesNotContain(TelrotecOneTimeSaleManager.Instance.GetEvents(), s => s.key == "studio_pack");
        }
    }
}
