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
    /// <summary>A house party in the player's crib, its chat room and a visitor.</summary>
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
            string room = EnterChatCrib();
            try
            {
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
                ProjectManager.Instance.FinishProject(ProjectManager.Instance.CurrActiveProject);
                LeaveChatCrib();
            }
            Assert.Empty(ChatService.Instance.JoinedRooms(Gluon.Instance.playerInfo.playerId));
        }

        [Fact]
        public void Locking_the_crib_sends_its_visitors_away_and_leaves_its_room_until_unlocked()
        {
            string room = EnterChatCrib();
            OtherPlayer visitor = null;
            try
            {
                visitor = Lounge.Member(program, "lock-guest", "Visitor");
                // the host's lock and unlock buttons on the HUD's chat panel
                HudManagerView hud = Object.FindObjectOfType<HudManagerView>();
                ChatAdminPanelController admin = Ui.Make<ChatAdminPanelController>("ChatAdminPanel", hud.chatPanel.transform);
                Button lockButton = Ui.Button(admin.transform, "BtnLock", admin.ClickedLockButton);
                Ui.Set(Ui.Set(admin, "btnLock", lockButton), "btnUnlock", Ui.Button(admin.transform, "BtnUnlock", admin.ClickedUnlockButton));
                Ui.Click(lockButton);

                // the confirmation: yes locks the crib, tells the visitor to leave and leaves the room
                GenericDialogView dialog = Object.FindObjectsOfType<GenericDialogView>().Single(d => d.GetComponentsInChildren<Text>().Any(t => t.text == "Lock Crib"));
                Ui.Click(dialog.GetComponentsInChildren<Button>().First(b => b.GetComponentInChildren<Text>() != null && b.GetComponentInChildren<Text>().text == "YES"));
                Assert.True(program.RunUntil(() => !StarChatManager.Instance.isConnectedToChatRoom));
                Ui.Frames(10);
                Assert.DoesNotContain(room, ChatService.Instance.JoinedRooms(Gluon.Instance.playerInfo.playerId));
                Assert.Contains(ChatService.Instance.Received(visitor.ZenmetorId), m => m.message.Contains("FORCE_LEAVE_CHAT,Visitor;" + visitor.ZenmetorId));

                // the unlock (its button sits on the chat panel, hidden now): the room is joined again
                admin.ClickedUnlockButton();
                Assert.True(program.RunUntil(() => StarChatManager.Instance.isConnectedToChatRoom && StarChatManager.Instance.roomName == room));
            }
            finally
            {
                if (visitor != null)
                    ChatService.Instance.Leave(room, visitor.ZenmetorId);
                LeaveChatCrib();
            }
            Assert.Empty(ChatService.Instance.JoinedRooms(Gluon.Instance.playerInfo.playerId));
        }

        /// <summary>Enters the player's crib with its chat and party objects; runs frames until its chat room is joined.</summary>
        string EnterChatCrib()
        {
            Hook();
            party = true;
            World.Scenes.InCrib(program);
            World.Scenes.Reenter(program);
            World.Scenes.InCrib(program);
            string room = "NYC_Studio_" + NetworkUserProxy.Instance.ZenmetorId;
            if (!program.RunUntil(() => StarChatManager.Instance.isConnectedToChatRoom && StarChatManager.Instance.roomName == room))
                throw new System.TimeoutException("the crib's chat room was not joined");
            return room;
        }

        /// <summary>Enters the crib again as the other jobs' tests know it: leaving its chat room.</summary>
        void LeaveChatCrib()
        {
            party = false;
            World.Scenes.Reenter(program);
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
            ChatWrapper wrapper = Lounge.ChatObjects(scene);
            wrapper.isPlayerOwnedChatRoom = true;
            wrapper.privateCribRoomName = "NYC_Studio";
            Ui.Set(wrapper.spawnerObject, "grid", Object.FindObjectOfType<IsoGrid>());
            StarPartyStartButton button = Ui.Make<StarPartyStartButton>("PartyButton", wrapper.chatBubblesParentObject.transform.parent);
            button.partyType = "house_party";
            Button host = Ui.Make<Button>("HostOption", button.transform);
            host.gameObject.AddComponent<gtUIObject>();
            host.gameObject.SetActive(false);
            UnityEventTools.AddStringPersistentListener(host.onClick, button.StartHouseParty, "party_host");
            button.options.Add(host.GetComponent<gtUIObject>());
        }
    }
}
