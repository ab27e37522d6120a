/*
 * Plays through contacts and crew in the crib scene by clicking the room's NPCs and HUD buttons in
 * the started program. Meeting an NPC adds it as a contact with a crew occupation, and the
 * player's "contact" currency counts the open slots. The room's crew markers list the occupation
 * they need. The first test follows a contact from meeting to standing at a marker's grid cell;
 * the second deletes one through the contacts window. Entry finds an active row of the window by
 * its NPC key.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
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
            // The number of free contact slots before anyone is met.
            int open = contacts.contactsListSize - contacts.numberOfContacts;

            Ui.Click(GameObject.Find("Dee").GetComponent<StarButton>());
            // Each click waits until the NPC is a contact, since joining may take frames.
            Assert.True(program.RunUntil(() => contacts.IsContact("Dee")));
            Ui.Click(GameObject.Find("Rico").GetComponent<StarButton>());
            Assert.True(program.RunUntil(() => contacts.IsContact("Rico")));
            // a tap on one already met is refused: no second Dee
            Ui.Click(GameObject.Find("Dee").GetComponent<StarButton>());
            Ui.Frames(5);
            // A tap on an NPC already met adds no second entry for it.
            Assert.Single(contacts.contactsList, c => c.npcKey == "Dee");

            // two open contact slots fewer, as the player's "contact" currency counts them
            Assert.True(StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("contact"), open - 2, false));
            Assert.False(StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("contact"), open - 1, false));
            // Dee joins as a DJ and Rico as a hype man.
            Assert.Contains(contacts.GetContactsOfType(StarContactManager.CrewOccupationType.DJ), c => c.npcKey == "Dee");
            Assert.Contains(contacts.GetContactsOfType(StarContactManager.CrewOccupationType.HypeMan), c => c.npcKey == "Rico");
            NPCData dee = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetNPC(contacts.FindContact("Dee").npcKey);
            // The handle comes from the NPC data found through the contact's key.
            Assert.Equal("@DeeOnTheBeat", dee.TwitterHandle);

            // the room's crew markers: the decks want a DJ or a hype man
            MarkerSceneDataModel markers = MarkerSceneDataModel.LoadMarkersForScene(Scenes.Crib);
            // Markers are read from the scene's marker data, grouped by crew marker group id.
            CrewMarkerDataModel decks = markers.GetGroupModelForCrewMarkerGroupId("studio_crew").Markers.Single(m => m.Id == "crew_decks");
            // Checks that the decks' required occupation is one of DJ or hype man.
            Assert.Contains(decks.RequiredOccupation, new[] { StarContactManager.CrewOccupationType.DJ, StarContactManager.CrewOccupationType.HypeMan });

            // the decks' marker opens the contacts of its occupation; Dee invited stands at its grid cell
            Ui.Click(GameObject.Find("crew_decks/Add Crew DJ").GetComponent<Button>());
            // The marker's button opens the contacts window for its occupation.
            StarContactsWindow window = Object.FindObjectOfType<StarContactsWindow>();
            Assert.True(program.RunUntil(() => Entry(window, "Dee") != null));
            // Rico's occupation differs, so the window filtered by the marker leaves him out.
            Assert.Null(Entry(window, "Rico"));
            Ui.Click(Entry(window, "Dee").callButton);
            GameObject invited = null;
            // The assignment inside the lambda keeps the found object for the checks below.
            Assert.True(program.RunUntil(() => (invited = GameObject.Find("crew_decks_Dee")) != null));
            IsoGrid grid = Object.FindObjectOfType<IsoGrid>();
            // 2.5 and 3.5 tile sizes is the centre of the cell at column 2, row 3; the invited NPC
            // must stand within 0.15 units of it.
            Assert.True(Vector3.Distance(grid.transform.TransformPoint(2.5f * grid.TileSize, 3.5f * grid.TileSize, 0f), invited.transform.position) < 0.15f);
            // The invited NPC wears Dee's default outfit.
            Assert.Equal("Dee_default", invited.GetComponentInChildren<StarSpineComponent>().storedCustData.name);

            // the HUD's contacts: Rico's entry shows his character, a guy's
            Ui.Click(GameObject.Find("ContactsBtn").GetComponent<Button>());
            Assert.True(program.RunUntil(() => Entry(window, "Rico") != null));
            Ui.Click(Entry(window, "Rico"));
            Ui.Frames(1);
            // Choosing Rico's entry spawns a clone of the guy character prefab in the window's
            // display.
            Assert.Equal("NPC Guy Character(Clone)", window.spawner.GetComponentInChildren<TelrotecDisplayCharacterController>().name);
            Ui.Click(window.transform.Find("Btn Close").GetComponent<Button>());
        }

        [Fact]
        public void A_contact_chosen_in_the_hud_contacts_and_deleted_leaves_the_contacts()
        {
            Scenes.InCrib(program);
            StarContactManager contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
            Ui.Click(GameObject.Find("Rico").GetComponent<StarButton>());
            Assert.True(program.RunUntil(() => contacts.IsContact("Rico")));

            Ui.Click(GameObject.Find("ContactsBtn").GetComponent<Button>());
            StarContactsWindow window = Object.FindObjectOfType<StarContactsWindow>();
            Assert.True(program.RunUntil(() => Entry(window, "Rico") != null));
            Ui.Click(Entry(window, "Rico"));
            Ui.Click(window.transform.Find("Display/Btn Delete").GetComponent<Button>());
            Ui.Click(window.transform.Find("DeletePopup/Btn Yes").GetComponent<Button>());
            Ui.Frames(1);

            // Confirming the delete removes Rico from the contacts and the window drops his row.
            Assert.False(contacts.IsContact("Rico"));
            Assert.Null(Entry(window, "Rico"));
            Ui.Click(window.transform.Find("Btn Close").GetComponent<Button>());
        }

        static StarHudContactsListEntry Entry(StarContactsWindow window, string npc)
        {
            // Looks only at active entries and returns null when the NPC has no row.
            return window.GetComponentsInChildren<StarHudContactsListEntry>().FirstOrDefault(e => e.npcKey == npc);
        }
    }
}
