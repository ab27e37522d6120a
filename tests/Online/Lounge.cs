using System.Linq;
using AppProtos;
using UnityEngine;
using zenmetor.Gluon;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Ui = ZenroVel.Tests.World.Ui;

namespace ZenroVel.Tests.Online
{
    /// <summary>
    /// "NYC_Lounge", a public chat room (CSV/public_chat_scene_data), as its scene holds it: the
    /// location, the iso scene with its camera, the character container with the player's spawn,
    /// and the chat wrapper with its bubbles and the spawner of the other members' characters.
    /// </summary>
    public static class Lounge
    {
        public const string Scene = "NYC_Lounge";
        public const string Room = "Lounge";

        static bool hooked;

        public static void Hook()
        {
            if (hooked)
                return;
            hooked = true;
            World.Scenes.Hook();
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == Scene)
                    Make();
            };
        }

        /// <summary>
        /// Enters the lounge through the quick chat menu's entry for it, as the player does (unless
        /// the player is in it).
        /// </summary>
        public static void Enter(StartedProgram program)
        {
            Hook();
            if (Application.loadedLevelName == Scene && StarChatManager.Instance.isConnectedToChatRoom)
            {
                return;
            }
            // the menu's entry: a copy of its prefab showing the lounge's row of the public chat rooms
            PublicChatSceneData.PublicChatSceneInfo room = StarPlayerInfo.Instance.publicChatSceneData.chatRoomInfos.First(r => r.chatSceneName == Scene);
            MainMenuQuickChatScrollItem entry = Object.Instantiate(Scenes.Prefab<MainMenuQuickChatScrollItem>("QuickChatEntry"));
            entry.SetData(new MainMenuQuickChatScrollItem.Data(null, room.chatRoomName, room.chatSceneName, room.iconPath, null));
            entry.OnClicked();
            HudManagerView hud = null;
            if (!program.RunUntil(() => Application.loadedLevelName == Scene && StarChatManager.Instance.isConnectedToChatRoom && (hud = Object.FindObjectOfType<HudManagerView>()) != null))
                throw new System.TimeoutException("not in the lounge's chat room");
            // the HUD's chat typing field is hidden until the keyboard comes up; the word game's screen
            hud.chatTypingField.SetActive(false);
            hud.wordDefMiniGameUIPrefab = WordDefPrefab();
        }

        /// <summary>
        /// Another player, signed in to the chat service, joins the room the game is in; its game
        /// wears what this player wears. Runs frames until the game shows its character.
        /// </summary>
        public static OtherPlayer Member(StartedProgram program, string device, string name)
        {
            OtherPlayer other = new OtherPlayer(program.ServerAddress, device, name);
            other.Post<SyncResponse>("sync", new SyncRequest { user = new User { currentClothing = StarPlayerInfo.Instance.getSendableCurrentClothing() }, dirtyIndicator = 1 << (int)UserWebInfo.DirtyFlag.CurrentClothing });
            ChatService.Instance.AddMember(StarChatManager.Instance.roomName, other.ZenmetorId, name + ";" + other.ZenmetorId);
            if (!program.RunUntil(() => ChatWrapper.Instance.GetRemotePlayerFromZenmetorID(other.ZenmetorId) != null))
                throw new System.TimeoutException(name + " did not appear in the room");
            return other;
        }

        /// <summary>The member says a line (or a command) in the room, as its game formats it.</summary>
        public static void Say(OtherPlayer member, string header, string line)
        {
            ChatService.Instance.Say(StarChatManager.Instance.roomName, member.ZenmetorId, header + "[WHISPER,0]|" + line);
        }

        public static void Leave(OtherPlayer member)
        {
            ChatService.Instance.Leave(StarChatManager.Instance.roomName, member.ZenmetorId);
        }

        // TelrotecChatBubble: the text boxes (normal and whisper) with their backgrounds, the
        // pointer and the name headers; the character and wrapper it follows are set when it is used.
        static GameObject Bubble()
        {
            ChatBubble bubble = Ui.Fill(Ui.Prefab("TelrotecChatBubble").AddComponent<ChatBubble>(), 0);
            Object.DestroyImmediate(bubble.characterMover.gameObject);
            Object.DestroyImmediate(bubble.myChatWrapper.gameObject);
            Object.DestroyImmediate(bubble.bubbleParent);
            bubble.characterMover = null;
            bubble.myChatWrapper = null;
            bubble.bubbleParent = null;
            return bubble.gameObject;
        }

        /// <summary>
        /// The word-definition game's screen (the HUD's wordDefMiniGameUIPrefab): the entry of a
        /// definition with its field and OK button, the vote with a button per definition, the
        /// round's results and the final scores.
        /// </summary>
        public static GameObject WordDefPrefab()
        {
            GameObject root = Ui.Prefab("WordDefMiniGameUI");
            WordDefMiniGameUIManager ui = root.AddComponent<WordDefMiniGameUIManager>();
            ui.wordDefEntryUI = Ui.Make("Entry", root.transform);
            ui.wordDefEntryUIManager = ui.wordDefEntryUI.AddComponent<WordDefMiniGameDefEntryManager>();
            ui.wordDefEntryUIManager.inputField = Ui.Make<InputField>("DefinitionField", ui.wordDefEntryUI.transform);
            ui.wordDefEntryUIManager.inputField.characterLimit = 100;
            ui.wordDefEntryUIManager.word = Ui.Text(ui.wordDefEntryUI.transform, "Word");
            Ui.Button(ui.wordDefEntryUI.transform, "OK", ui.wordDefEntryUIManager.ValidateLastEnteredName);
            ui.wordDefVoteUI = Ui.Make("Vote", root.transform);
            ui.wordDefVoteUIManager = ui.wordDefVoteUI.AddComponent<WordDefVoteUIManager>();
            ui.wordDefVoteUIManager.wordText = Ui.Text(ui.wordDefVoteUI.transform, "Word");
            ui.wordDefResultsUI = Ui.Make("Results", root.transform);
            ui.wordDefResultsUIManager = ui.wordDefResultsUI.AddComponent<WordDefResultsUIManager>();
            ui.wordDefResultsUIManager.wordText = Ui.Text(ui.wordDefResultsUI.transform, "Word");
            ui.wordDefResultsUIManager.definitionText = Ui.Text(ui.wordDefResultsUI.transform, "Definition");
            ui.wordDefFinalResultsUI = Ui.Make("FinalResults", root.transform);
            ui.wordDefFinalResultsManager = ui.wordDefFinalResultsUI.AddComponent<WordDefFinalResultsUIManager>();
            for (int i = 0; i < 4; i++)
            {
                GameObject vote = Ui.Make("Definition" + i, ui.wordDefVoteUI.transform);
                Ui.Text(vote.transform, "Definition");
                Ui.Button(vote.transform, "VoteButton");
                ui.wordDefVoteUIManager.definitionObjects.Add(vote);
                GameObject result = Ui.Make("Result" + i, ui.wordDefResultsUI.transform);
                Ui.Text(result.transform, "Definition");
                Ui.Text(result.transform, "VoteCount");
                Ui.Text(result.transform, "PlayerName");
                ui.wordDefResultsUIManager.definitionObjects.Add(result);
                GameObject score = Ui.Make("Score" + i, ui.wordDefFinalResultsUI.transform);
                Ui.Text(score.transform, "PlayerName");
                Ui.Text(score.transform, "Score");
                ui.wordDefFinalResultsManager.finalScoreObjects.Add(score);
            }
            return root;
        }

        static void Make()
        {
            new GameObject("Location", typeof(pellaNo.GameSystems.Location));
            GameObject scene = Ui.Make("IsoScene", null);
            scene.SetActive(false);
            scene.AddComponent<StarIsoScene>().Type = StarIsoScene.LevelType.Interior;
            GameObject camera = Ui.Make("Telrotec Camera", scene.transform, typeof(Camera), typeof(StarSimpleDragGesture));
            camera.tag = "MainCamera";
            camera.GetComponent<Camera>().orthographic = true;

            ChatWrapper wrapper = ChatObjects(scene);
            wrapper.publicChatRoomName = Room;
            wrapper.forceChatToStart = true;
            scene.SetActive(true);
        }

        /// <summary>
        /// A chat room's objects as a scene holds them: the character container with the player's
        /// spawn, and the chat wrapper under the iso scene with its bubbles (on a "UI Canvas") and
        /// the spawner of the other members' characters. The scene sets which room it is.
        /// </summary>
        internal static ChatWrapper ChatObjects(GameObject scene)
        {
            GameObject characters = Ui.Make("Characters", null);
            characters.tag = "CharacterContainer";
            Ui.Make("PlayerSpawn", characters.transform, typeof(TestPlayerSpawn));

            GameObject canvas = Ui.Make("UI Canvas", null, typeof(Canvas));
            ChatWrapper wrapper = Ui.Make<ChatWrapper>("ChatWrapper", scene.transform);
            wrapper.chatBubblePrefab = Bubble();
            wrapper.chatBubblesParentObject = Ui.Make("ChatBubblesParent", canvas.transform);
            TestAISpawner spawner = Ui.Make<TestAISpawner>("Grid", scene.transform);
            Ui.Set(spawner, "spawnArea", Ui.Make("SpawnArea", scene.transform, typeof(MeshCollider)).GetComponent<MeshCollider>());
            Ui.Set(spawner, "SpawnParent", characters);
            wrapper.spawnerObject = spawner;
            return wrapper;
        }
    }
}
