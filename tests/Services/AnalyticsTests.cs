/*
 * Checks what reaches the analytics and crash-reporting bridges, which record locally on this
 * machine. A HUD cash tap adds one event with its fields, and the DisableAnalytics preference
 * stops events while it exists. A scene change logs a crash-reporter breadcrumb.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Zenmetor.Plugins.ZenmetorAnalytics;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>Analytics and crash reporting: what the game hands the bridges, as they keep it on this machine.</summary>
    [Collection(StartedProgram.Collection)]
    public class AnalyticsTests
    {
        readonly StartedProgram program;

        public AnalyticsTests(StartedProgram program)
        {
            this.program = program;
        }

        static System.Collections.Generic.List<AnalyticsEvent> Events
        {
            // The local bridge keeps every event in one growing list, so tests count from a
            // snapshot rather than from zero.
            get { return ((LocalAnalytics)AStatsManager.analytics).Events; }
        }

        [Fact]
        public void Tapping_the_huds_cash_button_raises_an_event_that_reaches_the_analytics_bridge()
        {
            int before = Events.Count;
            GameObject hud = Screens.Child(null, "HudCash", typeof(StarIAPEntryPoint));
            try
            {
                Screens.Load(program, "iap_store", hud.GetComponent<StarIAPEntryPoint>().OpenCashStore);
            }
            finally
            {
                Object.Destroy(hud);
            }

            // Skip limits the search to events raised during this test, and Single fails on none
            // or on more than one.
            AnalyticsEvent e = Events.Skip(before).Single(x => x.Name == "main_ui_cash");
            Assert.Equal("IAP", e.St1);
            Assert.Equal("IAP_ADD_CURRENCY_CLICKED", e.St2);
            // The sc entry carries the current cash, as a string.
            Assert.Equal(StarPlayerInfo.Instance.m_Cash.ToString(), e.Data["sc"]);
        }

        [Fact]
        public void While_the_DisableAnalytics_setting_is_there_no_event_is_sent()
        {
            GameObject button = Screens.Child(null, "OfferWall", typeof(FreeGemsTriggers));
            try
            {
                PlayerPrefs.SetInt("DisableAnalytics", 1);
                int before = Events.Count;
                button.GetComponent<FreeGemsTriggers>().OnShowOfferwall();
                // With the preference set, the offerwall call adds nothing.
                Assert.Equal(before, Events.Count);

                PlayerPrefs.DeleteKey("DisableAnalytics");
                button.GetComponent<FreeGemsTriggers>().OnShowOfferwall();
                // Once the key is gone, the same call adds exactly one event.
                Assert.Equal(before + 1, Events.Count);
            }
            finally
            {
                // Deleted again here so that a failed assertion cannot leave analytics off for
                // later tests in the shared program.
                PlayerPrefs.DeleteKey("DisableAnalytics");
                Object.Destroy(button);
            }
        }
    
        [Fact]
        public void A_scene_change_leaves_a_breadcrumb_with_the_crash_reporter()
        {
            // Chooses a scene other than the current one so that a transition actually happens.
            string target = Application.loadedLevelName == "NYC_Studio_Room01" ? "character_creation" : "NYC_Studio_Room01";
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
            // Every log line is captured; the handler is removed in finally.
            Application.LogCallback log = (text, stack, type) => lines.Add(text);
            Application.logMessageReceived += log;
            try
            {
                TransitionSceneLoader.LoadScene(target);
                Assert.True(program.RunUntil(() => Application.loadedLevelName == target && !StarGameManager.Instance.IsLoading));
                // The crash reporter's breadcrumb for the transition, naming the target scene,
                // must show up among the logged lines.
                Assert.Contains("Crittercism: breadcrumb Scene Transition: " + target, lines);
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
        }
    }
}
