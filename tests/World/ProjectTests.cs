using System.Linq;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>Projects: a studio session started, advanced and completed pays its reward.</summary>
    [Collection(StartedProgram.Collection)]
    public class ProjectTests
    {
        readonly StartedProgram program;

        public ProjectTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void A_project_started_advanced_and_completed_pays_its_reward()
        {
            Scenes.InCrib(program);
            TelrotecProjectManager projects = gtSingleton<TelrotecProjectManager>.Instance;
            StarPlayerInfo player = StarPlayerInfo.Instance;
            // RunUntil reports whether the condition came true, so wrapping it in Assert.True
            // fails the test if project 501 never loads. Tapping the desk before it loads would
            // leave nothing to start.
            Assert.True(program.RunUntil(() => projects.GetProject(501) != null));

            Ui.Click(GameObject.Find("StudioDesk").GetComponent<StarButton>());
            // Tapping the desk is expected to make 501 the current project. The check reads
            // GetCurrentProject twice because the first read may be null.
            Assert.True(program.RunUntil(() => projects.GetCurrentProject() != null && projects.GetCurrentProject().id == 501));

            // the studio session's points, as the project doobers a player collects give them
            player.Reward(RewardAmountsManager.RewardTypes.project, 30);
            Assert.True(program.RunUntil(() => Object.FindObjectOfType<ProjectCompletePopupView>() != null));
            // Cash is read only once the popup shows, so the later comparison counts only what the
            // doobers pay out after OK.
            int cash = player.m_Cash;
            Ui.Click(Object.FindObjectOfType<ProjectCompletePopupView>().GetComponentsInChildren<Button>().First(b => b.name == "projectComplete_btn_ok"));

            // the reward comes as doobers; the player taps them
            Assert.True(program.RunUntil(() => Object.FindObjectsOfType<DooberElement>().Any(d => d.RewardType == RewardAmountsManager.RewardTypes.cash)));
            // Every doober on screen gets tapped, not just the cash one. The wait below then needs
            // the whole payout to land, which for cash is 300.
            foreach (DooberElement doober in Object.FindObjectsOfType<DooberElement>())
                doober.GetComponent<EventTrigger>().OnPointerClick(new PointerEventData(EventSystem.current));
            Assert.True(program.RunUntil(() => player.m_Cash == cash + 300));
            // The stars are read from the variable table, not from the popup.
            Assert.Equal(5, pellaNo.gtVariableTable.GetValue("project_501_stars"));
        }

        [Fact]
        public void The_project_setup_factors_read_the_same_on_a_comma_decimal_locale()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                // Under a comma-decimal culture, a culture-sensitive parse would read "1.5"
                // wrongly. These asserts only pass if the loader reads the CSV's dot decimals the
                // same way on every locale.
                System.Globalization.CultureInfo.CurrentCulture = Ui.CommaDecimals();
                ProjectSetupData setup = new ProjectSetupData();
                setup.LoadFromCSV("CSV/project_setup");

                // the late night prefix: "1.5,cash=1.5;xp=1.5,2"
                ProjectSetupData.Prefix lateNight = setup.Prefixes["late_night"];
                Assert.Equal(1.5f, lateNight.performanceGoalScale);
                Assert.Equal(1.5f, lateNight.rewardOtherScale["cash"]);
                Assert.Equal(1.5f, lateNight.rewardOtherScale["xp"]);
                Assert.Equal(2f, lateNight.rewardFameScale);
            }
            finally
            {
                // The culture is put back even when an assert throws, because the other tests in
                // the collection run on the same program afterwards.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
