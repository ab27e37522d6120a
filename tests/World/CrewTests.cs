using System.Linq;
using UnityEngine;
using Xunit;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.World
{
    /// <summary>NPCs, contacts and crew markers.</summary>
    [Collection(StartedProgram.Collection)]
    public class CrewTests
    {
        readonly StartedProgram program;

        public CrewTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_npcs_met_in_the_crib_join_the_contacts_as_crew_for_the_rooms_crew_markers()
        {
            Scenes.InCrib(program);
            StarContactManager contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            int open = contacts.contactsListSize - contacts.numberOfContacts;

            Ui.Click(GameObject.Find("Dee").GetComponent<StarButton>());
            Assert.True(program.RunUntil(() => contacts.IsContact("Dee")));
            Ui.Click(GameObject.Find("Rico").GetComponent<StarButton>());
            Assert.True(program.RunUntil(() => contacts.IsContact("Rico")));
            // a tap on one already met is refused: no second Dee
            Ui.Click(GameObject.Find("Dee").GetComponent<StarButton>());
            Ui.Frames(5);
            Assert.Single(contacts.contactsList, c => c.npcKey == "Dee");

            // two open contact slots fewer, as the player's "contact" currency counts them
            Assert.True(StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("contact"), open - 2, false));
            Assert.False(StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("contact"), open - 1, false));
            Assert.Contains(contacts.GetContactsOfType(StarContactManager.CrewOccupationType.DJ), c => c.npcKey == "Dee");
            Assert.Contains(contacts.GetContactsOfType(StarContactManager.CrewOccupationType.HypeMan), c => c.npcKey == "Rico");
            NPCData dee = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPC(contacts.FindContact("Dee").npcKey);
            Assert.Equal("@DeeOnTheBeat", dee.TwitterHandle);

            // the room's crew markers: the decks want a DJ or a hype man
            MarkerSceneDataModel markers = MarkerSceneDataModel.LoadMarkersForScene(Scenes.Crib);
            CrewMarkerDataModel decks = markers.GetGroupModelForCrewMarkerGroupId("studio_crew").Markers.Single(m => m.Id == "crew_decks");
            Assert.Contains(decks.RequiredOccupation, new[] { StarContactManager.CrewOccupationType.DJ, StarContactManager.CrewOccupationType.HypeMan });
        }
    }
}
