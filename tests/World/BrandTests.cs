using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.World
{
    /// <summary>Brands: the magazine's brand popup takes the player to the brand's clothes, and is shown once a while.</summary>
    [Collection(StartedProgram.Collection)]
    public class BrandTests
    {
        readonly StartedProgram program;

        public BrandTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_magazines_brand_popup_opens_the_store_on_its_clothes_and_is_not_shown_again_soon()
        {
            HudManagerView hud = Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            string brand = player.m_isBoy ? "studio_m" : "studio";

            // the magazine on the laptop's desk turns the brands on: the offers button shows them
            Ui.Click(GameObject.Find("Magazine").GetComponent<StarButton>());
            Assert.True(program.RunUntil(() => hud.EventButtons.OffersButton.gameObject.activeSelf));
            Ui.Click(hud.EventButtons.OffersButton);
            BrandPopupView popup = null;
            Assert.True(program.RunUntil(() => (popup = Object.FindObjectOfType<BrandPopupView>()) != null));
            Assert.Equal("Fresh looks from the studio.", popup.Description.text);

            // its store button opens the clothing shop on the brand's tees
            Ui.Click(popup.GetComponentsInChildren<Button>().First(b => b.name == "Btn Store"));
            Assert.True(hud.clothingShop.IsOpen);
            Ui.Frames();
            Assert.Contains(Object.FindObjectsOfType<ShopCardController>(), c => c.name == (player.m_isBoy ? "m" : "f") + "_shirt_tour_btn");
            Assert.True(program.RunUntil(() => popup == null));
            Ui.Click(hud.clothingShop.GetComponentsInChildren<Button>().First(b => b.name == "Btn Cancel"));

            // shown now, it waits its repeat hours before it pops up again
            Assert.Contains(player.m_Brands.brands, b => b.brandId == brand);
            Assert.DoesNotContain(player.brandData.GetValidBrands(), b => b.brandID == brand);
        }
    }
}
