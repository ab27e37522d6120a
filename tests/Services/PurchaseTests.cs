/*
 * Opens the premium store the way the HUD does and buys offers through the purchase plugin,
 * checking that each purchase ends in the failure dialog with the player's premium balance
 * unchanged. OpenStore builds the store's objects while their canvas is inactive and waits until
 * the offer slots show their rewards. Offer then picks a slot by its reward text, and CloseStore
 * hides the dialog and raises the store's close event. Products become purchasable through SetPaid
 * followed by QueryStoreItems, and the server's receipts area records which receipts it refused.
 */
using System.Linq;
using GameServer;
using UnityEngine;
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
        /// <summary>
        /// The product id that the paid-purchase test registers with the plugin and then expects to
        /// find among the server's refused receipts.
        /// </summary>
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
            // A throwaway HUD object that carries the entry point only to start the scene load; it
            // is destroyed once the scene has loaded.
            GameObject hud = Screens.Child(null, "HudCurrency", typeof(StarIAPEntryPoint));
            Screens.Load(program, "iap_store", hud.GetComponent<StarIAPEntryPoint>().OpenPremiumStore);
            Object.Destroy(hud);

            GameObject canvas = Screens.Child(null, "iapStoreCanvas");
            // Kept inactive until every reference is set, so the store components start only when
            // their fields and children exist.
            canvas.SetActive(false);
            Screens.Child(canvas, "CloseButton", typeof(Button));
            GameObject store = Screens.Child(Screens.Child(canvas, "Window"), "Store");
            Screens.Child(store, "RestoreButton");
            GameObject slots = Screens.Child(store, "Options");
            StarIAPController controller = store.AddComponent<StarIAPController>();
            controller.iapOptionContainer = slots.transform;
            // Each of the three slots gets, as child objects, the texts and flags a StarIAPOption
            // references, so the hierarchy matches the scene's.
            for (int i = 0; i < 3; i++)
            {
                StarIAPOption option = Screens.Child(slots, "Option" + i, typeof(StarIAPOption)).GetComponent<StarIAPOption>();
                option.centeredCostText = Screens.Make<Text>(option.gameObject, "CenteredCost");
                option.currencyCostText = Screens.Make<Text>(option.gameObject, "CurrencyCost");
                option.premCostIcon = Screens.Child(option.gameObject, "PremIcon");
                option.rewardText = Screens.Make<Text>(option.gameObject, "Reward");
                option.bonusFlag = Screens.Child(option.gameObject, "BonusFlag");
                option.bonusPctText = Screens.Make<Text>(option.bonusFlag, "Pct");
                option.localizedMoreText = Screens.Make<Text>(option.bonusFlag, "More");
            }
            GameObject tabs = Screens.Child(store, "TypePanel");
            foreach (string table in new[] { "iap_prem", "iap_cash", "iap_energy" })
            {
                StarIAPTab tab = Screens.Child(tabs, table, typeof(StarIAPTab)).GetComponent<StarIAPTab>();
                // Each tab's csvName names the table it loads, and each tab object carries the
                // same name.
                tab.csvName = table;
                tab.selectionIndicator = Screens.Child(tab.gameObject, "Selected");
            }
            tabs.AddComponent<StarIAPTabController>();
            canvas.SetActive(true);
            // Finishes once any slot shows a reward text, meaning offers have been written into
            // the slots; the assert fails if RunUntil gives up first.
            Assert.True(program.RunUntil(() => slots.GetComponentsInChildren<StarIAPOption>().Any(o => !string.IsNullOrEmpty(o.rewardText.text))));
            return controller;
        }

        static StarIAPOption Offer(StarIAPController store, string rewardText)
        {
            // Single throws unless exactly one slot shows the given reward text, so a missing or
            // duplicated offer fails the test here.
            return store.iapOptionContainer.GetComponentsInChildren<StarIAPOption>().Single(o => o.rewardText.text == rewardText);
        }

        static void CloseStore()
        {
            // Hides the result dialog before the close event, so the next test starts without it.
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
                // The baseline count; a receipt that reached the server and was refused would
                // raise it.
                int refused = program.Server.Area<ReceiptsState>("receipts").refused.Count;
                // The processing flag is up right after the click and clears only when the
                // transaction has finished, so the wait below covers the whole purchase.
                Offer(store, "+10").OnClickOption();
                Assert.True(StarIAPValidator.Instance.IAPTransactionProcessing);
                Assert.True(program.RunUntil(() => !StarIAPValidator.Instance.IAPTransactionProcessing));

                // The failure path shows its dialog and leaves the premium balance as it was.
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
                // Registering the pack as a paid consumable and querying the store again puts it
                // into ValidProducts; the wait makes sure the query has come back before the
                // click.
                AInAppPurchase.SetPaid(PaidPack, ItemType.Consumable, 4.99m, "USD");
                AIAPManager.Instance.QueryStoreItems();
                Assert.True(program.RunUntil(() => AIAPManager.Instance.ValidProducts.ContainsKey(PaidPack)));
                ReceiptsState receipts = program.Server.Area<ReceiptsState>("receipts");
                int refused = receipts.refused.Count;
                int prem = StarPlayerInfo.Instance.m_Prem;

                Offer(store, "+60").OnClickOption();
                // Waiting for both conditions means the receipt reached the server and the client
                // has shown the outcome.
                Assert.True(program.RunUntil(() => receipts.refused.Count > refused && StarDialogManager.Instance.GetHeaderText() == "Purchase failed"));

                // The newest refusal is for the pack just bought, and no premium currency was
                // granted.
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
            // The same flow for the validator's subscription product, registered as a Subscription
            // item before the window exists.
            const string sub = StarIAPValidator.subscriptionProductID;
            AInAppPurchase.SetPaid(sub, ItemType.Subscription, 4.99m, "USD");
            AIAPManager.Instance.QueryStoreItems();
            Assert.True(program.RunUntil(() => AIAPManager.Instance.ValidProducts.ContainsKey(sub)));
            ReceiptsState receipts = program.Server.Area<ReceiptsState>("receipts");
            int refused = receipts.refused.Count;

            // the offer window in its popup, as the real raps scene holds it
            GameObject holder = Screens.Child(null, "RapSubscription");
            // The window is built inside the holder, which the finally block destroys.
            RapSubscriptionWindow window = Online.RealRapsScene.SubscriptionWindow(holder);
            try
            {
                Screens.Frames(program, 1);
                window.OnClickSubscribe();
                // Waits until the refusal is recorded and the validator no longer reports a
                // subscriber.
                Assert.True(program.RunUntil(() => receipts.refused.Count > refused && !StarIAPValidator.Instance.isSubscriber()));
                Assert.Equal(sub, receipts.refused.Last().productId);
                // No receipt is kept after a refusal.
                Assert.Equal(string.Empty, PlayerPrefs.GetString("sub_receipt"));

                // a subscriber flag left from before is checked again with the kept receipt, and dropped
                pellaNo.gtVariableTable.SetValue("is_subscriber", 1);
                PlayerPrefs.SetString("sub_receipt", "{\"productId\":\"" + sub + "\"}");
                // RunToEnd runs the ValidateSubscriber coroutine to completion. With the kept
                // receipt refused, the subscriber flag set just before no longer counts.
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
