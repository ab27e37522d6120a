/*
 * Drives the settings screen, its credits popup and the rate-me controller of one running game
 * that xUnit shares across the collection, so each test puts back the player values it changes in
 * a finally block. The settings tests open the screen through Screens.OpenSettings, act through
 * the menu's click handlers and close it with its close button. The rate-me test works directly on
 * the controller and on the player's rate-me data, and switches the popups on and off through the
 * variable table.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Services
{
    /// <summary>Options, credits and rate-me: the settings screen and the rules behind it.</summary>
    [Collection(StartedProgram.Collection)]
    public class OptionsTests
    {
        /// <summary>
        /// Handed in by xUnit for the collection; every test in the collection sees the same
        /// running game and server.
        /// </summary>
        readonly StartedProgram program;

        public OptionsTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_settings_show_the_configs_about_text_open_their_links_and_a_changed_option_is_kept_after_a_restart()
        {
            TelrotecOptionsMenu menu = Screens.OpenSettings(program);
            // Kept so the finally block can put the flag back after the test flips it and saves
            // it.
            bool filter = StarPlayerInfo.Instance.m_filterChat;
            try
            {
                Assert.Equal("About this game: version 1.2.0 on the stand-in servers of this machine.", menu.aboutText.text);
                string opened = null;
                // Opening a link shows only as a log line. "Application: open URL " is 22
                // characters long, so Substring(22) leaves just the URL.
                Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("Application: open URL ")) opened = text.Substring(22); };
                Application.logMessageReceived += log;
                menu.OnForumClicked();
                Assert.Equal("https://forum.example/", opened);
                menu.OnPrivacyClicked();
                Assert.Equal("https://legal.example/privacy", opened);
                menu.OnLicenseClicked();
                Assert.Equal("https://legal.example/license", opened);
                Application.logMessageReceived -= log;

                // The flip must show at once in the on-marker, and the same flipped value must
                // then survive a save and a full restart, which reads StarPlayerInfo again from
                // the saves.
                menu.OnChatFilterClicked();
                Assert.Equal(!filter, menu.chatFilterOn.activeSelf);
                Screens.CloseSettings(program, menu);
                Screens.SaveAndRestart(program);

                Assert.Equal(!filter, StarPlayerInfo.Instance.m_filterChat);
            }
            finally
            {
                // Puts back only the in-memory flag of the player info read after the restart.
                StarPlayerInfo.Instance.m_filterChat = filter;
            }
        }

        [Fact]
        public void The_credits_list_the_credits_table_under_its_headings()
        {
            TelrotecOptionsMenu menu = Screens.OpenSettings(program);
            try
            {
                // the credits popup of the settings scene: the scrolling group and its three template texts
                GameObject popup = menu.creditsPopup;
                // The popup is switched off before StarCredits is added, so its Unity start-up
                // does not run until the references below are set.
                popup.SetActive(false);
                StarCredits credits = popup.AddComponent<StarCredits>();
                credits.CreditsGroup = Screens.Child(popup, "Group");
                credits.ScrollParent = Screens.Child(credits.CreditsGroup, "Scroll");
                credits.HeadingText = Screens.Make<Text>(credits.CreditsGroup, "Heading");
                credits.JobText = Screens.Make<Text>(credits.CreditsGroup, "Job");
                credits.NameText = Screens.Make<Text>(credits.CreditsGroup, "Name");

                menu.OnCreditsClicked();
                Screens.Frames(program, 1);

                // GetComponentsInChildren skips inactive objects, and the templates sit beside
                // ScrollParent rather than under it. Only the lines put into the scroll are read:
                // two headings, each followed by its job and name pairs, in table order.
                string[] lines = credits.ScrollParent.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
                Assert.Equal(new[] { "Design", "Lead Designer", "Ada Example", "Designer", "Ben Example", "Engineering", "Engineer", "Cy Example" }, lines);
                // The heading template itself stays hidden; only its copies show.
                Assert.False(credits.HeadingText.gameObject.activeSelf);
                menu.OnCreditsCloseClicked();
                Assert.False(popup.activeSelf);
            }
            finally
            {
                Screens.CloseSettings(program, menu);
            }
        }

        [Fact]
        public void Rate_me_asks_when_its_time_has_come_and_never_again_once_rated()
        {
            // the HUD puts the rate-me controller on the game manager when it loads
            RateMeController rateMe = StarGameManager.Instance.GetComponent<RateMeController>() ?? StarGameManager.Instance.gameObject.AddComponent<RateMeController>();
            // The test writes into this data object directly; the finally block resets only its
            // rated flag and its next-ask time.
            PlayerSave.RateMeData data = StarPlayerInfo.Instance.m_rateMeData;
            DateTime now = gtHelpers.GetCurrentTimeDateTime();
            pellaNo.gtVariableTable.SetValue("rate_me_popups_enabled", 1);
            data.didRateMe = false;
            // One minute in the past, so the wait is already over when the first check runs.
            data.nextCanRateMeTime = now.AddMinutes(-1).Ticks;
            try
            {
                Assert.True(rateMe.IsTimeToDoRateMePopup());
                pellaNo.gtVariableTable.SetValue("rate_me_popups_enabled", 0);
                Assert.False(rateMe.IsTimeToDoRateMePopup());
                pellaNo.gtVariableTable.SetValue("rate_me_popups_enabled", 1);

                // "later" puts it off for 120 hours
                rateMe.DoLater();
                Assert.False(rateMe.IsTimeToDoRateMePopup());
                // "Later" moves the next ask to about now plus 120 hours; the tenth of an hour
                // allowed either side absorbs the time the calls take.
                Assert.InRange(new DateTime(data.nextCanRateMeTime) - now, TimeSpan.FromHours(119.9), TimeSpan.FromHours(120.1));

                // an update to a new version puts it off for 48 hours
                data.nextCanRateMeTime = now.AddMinutes(-1).Ticks;
                data.lastKnownVersion = "1.1.0";
                // Destroy takes effect at the end of the frame, so one frame runs before a new
                // controller is added. The new controller sees the stored 1.1.0 differ from 1.2.0,
                // stores the new version and moves the next ask about 48 hours out.
                UnityEngine.Object.Destroy(rateMe);
                Screens.Frames(program, 1);
                rateMe = StarGameManager.Instance.gameObject.AddComponent<RateMeController>();
                Assert.Equal("1.2.0", data.lastKnownVersion);
                Assert.InRange(new DateTime(data.nextCanRateMeTime) - now, TimeSpan.FromHours(47.9), TimeSpan.FromHours(48.1));

                // rating it ends the asking
                data.nextCanRateMeTime = now.AddMinutes(-1).Ticks;
                // The time was set back into the past, so afterwards only the rated flag can keep
                // the popup from being due.
                rateMe.DoRateMe();
                Assert.True(data.didRateMe);
                Assert.False(rateMe.IsTimeToDoRateMePopup());
            }
            finally
            {
                data.didRateMe = false;
                data.nextCanRateMeTime = 0;
            }
        }
    }
}
