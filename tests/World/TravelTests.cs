/*
 * Walks a player from the crib to the street through the HUD's exit button, then to the club
 * through the travel window, and checks that the fare leaves the player's cash. Entries are looked
 * up again on each poll by their location name, and the HUD object is checked to be the same one
 * after the scene load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>HUD, navigation and travel: out of the crib by the HUD's exit, across the city by the travel window.</summary>
    [Collection(StartedProgram.Collection)]
    public class TravelTests
    {
        readonly StartedProgram program;

        public TravelTests(StartedProgram program)
        {
            this.program = program;
        }

        static StarTravelListEntry Entry(string scene)
        {
            // Inactive entries are included, so the club's entry is found while its neighbourhood
            // is still collapsed; null when no entry has that name.
            return Object.FindObjectOfType<StarTravelWindow>().travelList.GetComponentsInChildren<StarTravelListEntry>(true).FirstOrDefault(e => e.locationName == scene);
        }

        static void Press(StarTravelListEntry entry)
        {
            // The press goes to the button on the entry's current background, not to the entry
            // itself.
            Ui.Click(entry.currentBackground.GetComponent<Button>());
        }

        [Fact]
        public void The_huds_exit_leads_outside_and_the_travel_window_takes_the_player_across_the_city_for_its_fare()
        {
            HudManagerView hud = Scenes.InCrib(program);
            StarPlayerInfo player = StarPlayerInfo.Instance;
            // past the start of the story, whose first exit leads back to the hub
            if (!player.HasStartedStoryMode())
                player.SetStartedStoryMode();
            player.Reward("cash", 30);
            // Read after the reward, so the final check measures only the fare.
            int cash = player.m_Cash;

            Ui.Click(hud.Location.transform.Find("ExitBtn").GetComponent<Button>());
            Assert.True(program.RunUntil(() => Application.loadedLevelName == Scenes.Street && !StarGameManager.Instance.IsTransitionActive()));
            Assert.Same(hud, Object.FindObjectOfType<HudManagerView>());

            Ui.Click(hud.Location.transform.Find("TravelBtn").GetComponent<Button>());
            // the city opens to its neighbourhoods; the player picks the club
            Assert.True(program.RunUntil(() => Entry(Scenes.Club) != null));
            // Pressed only when not expanded; the wait below lets the club's entry become active
            // and the expand tween end before its cost is read.
            if (!Entry("NYC").isExpanded)
                Press(Entry("NYC"));
            Assert.True(program.RunUntil(() => Entry(Scenes.Club).gameObject.activeInHierarchy && !Entry("NYC").isTweening));
            int fare = Entry(Scenes.Club).cost;
            Assert.True(fare > 0);
            Press(Entry(Scenes.Club));

            Assert.True(program.RunUntil(() => Application.loadedLevelName == Scenes.Club && !StarGameManager.Instance.IsTransitionActive()));
            Assert.Equal(cash - fare, player.m_Cash);
        }
    }
}
