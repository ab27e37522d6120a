using System.Linq;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using zenmetor.Gluon;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;
using Ui = ZenroVel.Tests.World.Ui;

namespace ZenroVel.Tests.Online
{
    /// <summary>Job: a house party in the player's crib, its chat room and a visitor.</summary>
    [Collection(StartedProgram.Collection)]
    public class PartyTests
    {
        readonly StartedProgram program;
        static bool party;

        public PartyTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_player_starts_a_house_party_and_a_visitor_joins_its_room()
        {
            Hook();
            party = true;
            try
            {
                World.Scenes.InCrib(program);
                World.Scenes.Reenter(program);
                World.Scenes.InCrib(program);
                string room = "NYC_Studio_" + NetworkUserProxy.Instance.ZenmetorId;
                Assert.Null(ProjectManager.Instance.CurrActiveProject);

                // the party button fans out its roles; the host's starts the party and the crib reloads
                StarPartyStartButton button = Object.FindObjectOfType<StarPartyStartButton>();
                button.ToggleOptions();
                Ui.Click(button.options[0].GetComponent<Button>());
                Assert.True(program.RunUntil(() => Application.loadedLevelName == "TransitionScene"));
                World.Scenes.InCrib(program);
                Assert.Equal("soc", ProjectManager.Instance.CurrActiveProject.projectDef.genre);
                Assert.Null(Object.FindObjectOfType<StarPartyStartButton>());

                // the crib's chat room: the player is in it, a visitor joins and is shown
                Assert.True(program.RunUntil(() => StarChatManager.Instance.isConnectedToChatRoom && StarChatManager.Instance.roomName == room));
                Assert.Contains(ChatService.Instance.Members(room), p => p.playerId == Gluon.Instance.playerInfo.playerId);
                OtherPlayer visitor = Lounge.Member(program, "party-guest", "Guest");
                Assert.Contains(StarChatManager.Instance.GetChatPlayerData(), p => p.zenmetorID == visitor.ZenmetorId);
                Lounge.Leave(visitor);
            }
            finally
            {
                party = false;
                ProjectManager.Instance.FinishProject(ProjectManager.Instance.CurrActiveProject);
                World.Scenes.Reenter(program);
            }
            Assert.Empty(ChatService.Instance.JoinedRooms(Gluon.Instance.playerInfo.playerId));
        }

        static bool hooked;

        static void Hook()
        {
            if (hooked)
                return;
            hooked = true;
            Lounge.Hook();
            Scenes.OnLoad(World.Scenes.Crib, () =>
            {
                if (party)
                    MakeParty();
            });
        }

        // What the crib holds for its chat and its party: its location's art root, the camera's scene camera, the character
        // container with the player's spawn, the crib's chat wrapper (the player's own room) with the
        // spawner of its visitors, and the party button with its host option.
        static void MakeParty()
        {
            GameObject scene = Object.FindObjectOfType<StarIsoScene>().gameObject;
            Object.FindObjectOfType<pellaNo.GameSystems.Location>().scene = scene;
            Camera.main.gameObject.AddComponent<SceneCamera>();
            GameObject characters = Ui.Make("Characters", null);
            characters.tag = "CharacterContainer";
            Ui.Make("PlayerSpawn", characters.transform, typeof(TestPlayerSpawn));
            GameObject canvas = Ui.Make("UI Canvas", null, typeof(Canvas));
            ChatWrapper wrapper = Ui.Make<ChatWrapper>("ChatWrapper", scene.transform);
            wrapper.isPlayerOwnedChatRoom = true;
            wrapper.privateCribRoomName = "NYC_Studio";
            wrapper.chatBubblePrefab = Lounge.Bubble();
            wrapper.chatBubblesParentObject = Ui.Make("ChatBubblesParent", canvas.transform);
            TestAISpawner spawner = Ui.Make<TestAISpawner>("Grid", scene.transform);
            Ui.Set(spawner, "spawnArea", Ui.Make("SpawnArea", scene.transform, typeof(MeshCollider)).GetComponent<MeshCollider>());
            Ui.Set(spawner, "grid", Object.FindObjectOfType<IsoGrid>());
            Ui.Set(spawner, "SpawnParent", characters);
            wrapper.spawnerObject = spawner;
            StarPartyStartButton button = Ui.Make<StarPartyStartButton>("PartyButton", canvas.transform);
            button.partyType = "house_party";
            Button host = Ui.Make<Button>("HostOption", button.transform);
            host.gameObject.AddComponent<gtUIObject>();
            host.gameObject.SetActive(false);
            UnityEventTools.AddStringPersistentListener(host.onClick, button.StartHouseParty, "party_host");
            button.options.Add(host.GetComponent<gtUIObject>());
        }
    }
}
