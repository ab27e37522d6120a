using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>Clothing shop: an item bought is owned, worn and paid for; the server knows what the player wears.</summary>
    [Collection(StartedProgram.Collection)]
    public class ClothingTests
    {
        readonly StartedProgram program;

        public ClothingTests(StartedProgram program)
        {
            this.program = program;
        }

        static ClothingShopController Shop
        {
            get { return Object.FindObjectOfType<HudManagerView>().clothingShop; }
        }

        static void Press(string name)
        {
            Ui.Frames();
            Ui.Click(Shop.transform.GetComponentsInChildren<Button>().First(b => b.name == name));
        }

        static ShopCardController PressCard(string item)
        {
            Ui.Frames();
            ShopCardController card = Object.FindObjectsOfType<ShopCardController>().First(c => c.name == item + "_btn");
            Ui.Click(card.ClickButton);
            return card;
        }

        [Fact]
        public void An_item_bought_is_owned_worn_and_paid_for()
        {
            Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            string sex = player.m_isBoy ? "m" : "f";
            string hoodie = sex + "_shirt_hoodie";
            player.Reward("cash", 150);
            int cash = player.m_Cash;

            Ui.Click(Object.FindObjectOfType<HudManagerView>().Clothing.CustomizeBtn);
            Assert.True(Shop.IsOpen);
            // trying the hoodie on takes the tee off: one shirt at a time
            ShopCardController tee = PressCard(sex + "_shirt_tee");
            Assert.True(tee.SelectedBorder.activeSelf);
            Assert.True(PressCard(hoodie).SelectedBorder.activeSelf);
            Assert.False(tee.SelectedBorder.activeSelf);
            Press("Btn Confirm");
            Press("Btn Buy");
            Assert.Equal(cash - 150, player.m_Cash);
            string me = NetworkUserProxy.Instance.ZenmetorId;
            ulong synced = GameServer.Saves.Of(program.Server, me).syncSeq;
            Press("Btn Confirm");

            Assert.False(Shop.IsOpen);
            StarPlayerInfo.Customization worn = player.m_PlayerCustomizations[gtHelpers.Hash("shirt")];
            Assert.Equal(hoodie, worn.customizationName);
            Assert.True(player.DoesOwnCustomization(false, worn));

            // the save the shop demands reaches the server; a look-up of what the player wears finds it
            Assert.True(program.RunUntil(() => !StarSyncProcess.InProgress && GameServer.Saves.Of(program.Server, me).syncSeq > synced));
            StarClothingFindCurrentProcess.FindCurrentClothing(new System.Collections.Generic.List<string> { me });
            Assert.True(program.RunUntil(() => !StarClothingFindCurrentProcess.InProgress));
            Assert.Equal(hoodie, StarClothingFindCurrentProcess.GetClothesFromZenmetorID(me)[gtHelpers.Hash("shirt")].customizationName);
        }
    }
}
