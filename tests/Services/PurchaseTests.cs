using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenmetor.Plugins.AInAppPurchase;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>In-app purchases: the store screen's offers, bought through the billing stand-in.</summary>
    [Collection(StartedProgram.Collection)]
    public class PurchaseTests
    {
        const string PaidPack = "com.example.app.prem.pack2";

        readonly StartedProgram program;

        public PurchaseTests(StartedProgram program)
        {
            this.program = program;
        }

        // The store scene ("iap_store", loaded additively when a HUD currency button is tapped) as
        // it holds its objects: the canvas with its close button; the store (StarIAPController) over
        // its restore button, its tabs (one a currency table) and its offer slots.
        static StarIAPController OpenStore(StartedProgram program)
        {
            GameObject hud = new GameObject("HudCurrency", typeof(StarIAPEntryPoint));
            bool loaded = false;
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> made = (scene, mode) => loaded |= scene.name == "iap_store";
            SceneManager.sceneLoaded += made;
            hud.GetComponent<StarIAPEntryPoint>().OpenPremiumStore();
            Assert.True(program.RunUntil(() => loaded));
            SceneManager.sceneLoaded -= made;
            Object.Destroy(hud);

            GameObject canvas = new GameObject("iapStoreCanvas", typeof(RectTransform));
            canvas.SetActive(false);
            new GameObject("CloseButton", typeof(RectTransform), typeof(Button)).transform.SetParent(canvas.transform);
            GameObject window = Child(canvas, "Window");
            GameObject store = Child(window, "Store");
            Child(store, "RestoreButton");
            GameObject slots = Child(store, "Options");
            StarIAPController controller = store.AddComponent<StarIAPController>();
            controller.iapOptionContainer = slots.transform;
            for (int i = 0; i < 3; i++)
            {
                GameObject slot = Child(slots, "Option" + i);
                StarIAPOption option = slot.AddComponent<StarIAPOption>();
                option.centeredCostText = Child(slot, "CenteredCost").AddComponent<Text>();
                option.currencyCostText = Child(slot, "CurrencyCost").AddComponent<Text>();
                option.premCostIcon = Child(slot, "PremIcon");
                option.rewardText = Child(slot, "Reward").AddComponent<Text>();
                option.bonusFlag = Child(slot, "BonusFlag");
                option.bonusPctText = Child(option.bonusFlag, "Pct").AddComponent<Text>();
                option.localizedMoreText = Child(option.bonusFlag, "More").AddComponent<Text>();
            }
            GameObject tabs = Child(store, "TypePanel");
            foreach (string table in new[] { "iap_prem", "iap_cash", "iap_energy" })
            {
                GameObject tab = Child(tabs, table);
                tab.AddComponent<StarIAPTab>().csvName = table;
                tab.GetComponent<StarIAPTab>().selectionIndicator = Child(tab, "Selected");
            }
            tabs.AddComponent<StarIAPTabController>();
            canvas.SetActive(true);
            Assert.True(program.RunUntil(() => slots.GetComponentsInChildren<StarIAPOption>().Any(o => !string.IsNullOrEmpty(o.rewardText.text))));
            return controller;
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go;
        }

        static StarIAPOption Offer(StarIAPController store, string rewardText)
        {
            return store.iapOptionContainer.GetComponentsInChildren<StarIAPOption>().Single(o => o.rewardText.text == rewardText);
        }

        static void CloseStore()
        {
            StarDialogManager.Instance.Hide();
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(StarIAPEntryPoint.Event.Close, null));
        }

        [Fact]
        public void A_purchase_in_the_store_ends_in_the_failure_path_and_grants_nothing()
        {
            StarIAPController store = OpenStore(program);
            try
            {
                int prem = StarPlayerInfo.Instance.m_Prem;
                int refused = program.Server.Area<ReceiptsState>("receipts").refused.Count;
                Offer(store, "+10").OnClickOption();
                Assert.True(StarIAPValidator.Instance.IAPTransactionProcessing);
                Assert.True(program.RunUntil(() => !StarIAPValidator.Instance.IAPTransactionProcessing));

                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
                Assert.Equal("Purchase failed", StarDialogManager.Instance.GetHeaderText());
                // no receipt came to validate
                Assert.Equal(refused, program.Server.Area<ReceiptsState>("receipts").refused.Count);
            }
            finally
            {
                CloseStore();
            }
        }

        [Fact]
        public void A_purchase_the_store_marks_paid_is_refused_by_the_receipt_host_and_grants_nothing()
        {
            StarIAPController store = OpenStore(program);
            try
            {
                AInAppPurchase.SetPaid(PaidPack, ItemType.Consumable, 4.99m, "USD");
                AIAPManager.Instance.QueryStoreItems();
                Assert.True(program.RunUntil(() => AIAPManager.Instance.ValidProducts.ContainsKey(PaidPack)));
                ReceiptsState receipts = program.Server.Area<ReceiptsState>("receipts");
                int refused = receipts.refused.Count;
                int prem = StarPlayerInfo.Instance.m_Prem;

                Offer(store, "+60").OnClickOption();
                Assert.True(program.RunUntil(() => receipts.refused.Count > refused && StarDialogManager.Instance.GetHeaderText() == "Purchase failed"));

                Assert.Equal(PaidPack, receipts.refused.Last().productId);
                Assert.Equal(prem, StarPlayerInfo.Instance.m_Prem);
            }
            finally
            {
                CloseStore();
            }
        }

        [Fact]
        public void A_subscription_the_store_marks_paid_is_refused_and_the_player_is_no_subscriber()
        {
            const string sub = StarIAPValidator.subscriptionProductID;
            AInAppPurchase.SetPaid(sub, ItemType.Subscription, 4.99m, "USD");
            AIAPManager.Instance.QueryStoreItems();
            Assert.True(program.RunUntil(() => AIAPManager.Instance.ValidProducts.ContainsKey(sub)));
            ReceiptsState receipts = program.Server.Area<ReceiptsState>("receipts");
            int refused = receipts.refused.Count;

            // the offer window, as its prefab holds it: the price text and the "no thanks" button
            GameObject holder = new GameObject("RapSubscription", typeof(RectTransform));
            GameObject go = new GameObject("Window", typeof(RectTransform));
            go.SetActive(false);
            go.transform.SetParent(holder.transform);
            new GameObject("BtnNoThanks", typeof(RectTransform), typeof(Button)).transform.SetParent(go.transform);
            RapSubscriptionWindow window = go.AddComponent<RapSubscriptionWindow>();
            window.costText = new GameObject("Cost", typeof(RectTransform)).AddComponent<Text>();
            go.SetActive(true);
            try
            {
                int frames = 0;
                program.RunUntil(() => frames++ > 0);
                window.OnClickSubscribe();
                Assert.True(program.RunUntil(() => receipts.refused.Count > refused && !StarIAPValidator.Instance.isSubscriber()));
                Assert.Equal(sub, receipts.refused.Last().productId);
                Assert.Equal(string.Empty, PlayerPrefs.GetString("sub_receipt"));

                // a subscriber flag left from before is checked again with the kept receipt, and dropped
                pellaNo.gtVariableTable.SetValue("is_subscriber", 1);
                PlayerPrefs.SetString("sub_receipt", "{\"productId\":\"" + sub + "\"}");
                Assert.True(program.RunToEnd(StarIAPValidator.Instance.ValidateSubscriber()));
                Assert.False(StarIAPValidator.Instance.isSubscriber());
            }
            finally
            {
                StarDialogManager.Instance.Hide();
                Object.Destroy(holder);
            }
        }
    }
}
