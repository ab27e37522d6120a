/*
 * Tests the lounge chat room end to end. Each test enters the lounge through Lounge.Enter and adds
 * other members through the chat service, who send lines or commands with Lounge.Say. Each test
 * then runs frames with RunUntil until the game shows or sends the expected result. The tests
 * share one StartedProgram through the xUnit collection, so members are removed in finally blocks
 * and any changed culture is restored, leaving the next test an empty room.
 */
using System.Linq;
using AppProtos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using zenmetor.Gluon;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.Online
{
    /// <summary>Multiplayer chat rooms and parties.</summary>
    [Collection(StartedProgram.Collection)]
    public class ChatTests
    {
        /// <summary>
        /// One program shared by all tests in the collection; scene, room and Beatbook state carry
        /// over from test to test.
        /// </summary>
        readonly StartedProgram program;

        public ChatTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void The_player_joins_a_room_says_a_line_and_hears_another_members_line()
        {
            Lounge.Enter(program);
            // Checked with StartsWith, so any room name that begins with Lounge.Room passes.
            Assert.StartsWith(Lounge.Room, StarChatManager.Instance.roomName);
            Assert.Contains(ChatService.Instance.Members(StarChatManager.Instance.roomName), p => p.playerId == Gluon.Instance.playerInfo.playerId);

            // Returns only once the game has spawned the member's character.
            OtherPlayer member = Lounge.Member(program, "chat-member", "Flowmaster");

            HudManagerView hud = Object.FindObjectOfType<HudManagerView>();
            // The keyboard is brought up before the text is set, because Lounge.Enter hides the
            // chat typing field.
            hud.BringUpKeyboardForChat();
            hud.chatTypingField.GetComponent<InputField>().text = "hello lounge";
            // A null argument sends what is typed in the field; the next test passes its own text
            // instead.
            hud.SendChatMessage(null);
            // Checked with no frames run: the player's own line is already in the log once
            // SendChatMessage returns.
            Assert.Contains(StarChatManager.Instance.GetChatLogData(), l => l.chatText == "hello lounge" && l.zenmetorID == NetworkUserProxy.Instance.ZenmetorId);
            // The member receives the line after the '|' that closes the header, so only the
            // ending is compared.
            Assert.True(program.RunUntil(() => ChatService.Instance.Received(member.ZenmetorId).Any(m => m.message.EndsWith("|hello lounge"))));

            Lounge.Say(member, "[CMD,0]", "yo, welcome");
            Assert.True(program.RunUntil(() => StarChatManager.Instance.GetChatLogData().Any(l => l.chatText == "yo, welcome" && l.zenmetorID == member.ZenmetorId)));
            Lounge.Leave(member);
            // Leaving makes the wrapper drop the member's character; the test waits until the
            // lookup returns null.
            Assert.True(program.RunUntil(() => ChatWrapper.Instance.GetRemotePlayerFromZenmetorID(member.ZenmetorId) == null));
        }

        [Fact]
        public void A_line_sent_with_its_own_text_reaches_the_room()
        {
            Lounge.Enter(program);
            OtherPlayer member = Lounge.Member(program, "line-member", "Linesman");
            // Leave is in finally so a failed assertion still empties the room for the next test.
            try
            {
                // a button sends its own line, with nothing typed in the chat field
                Object.FindObjectOfType<HudManagerView>().SendChatMessage("see you at the club");
                Assert.Contains(StarChatManager.Instance.GetChatLogData(), l => l.chatText == "see you at the club" && l.zenmetorID == NetworkUserProxy.Instance.ZenmetorId);
                Assert.True(program.RunUntil(() => ChatService.Instance.Received(member.ZenmetorId).Any(m => m.message.EndsWith("|see you at the club"))));
            }
            finally
            {
                Lounge.Leave(member);
            }
        }

        [Fact]
        public void A_word_definition_round_runs_to_its_score()
        {
            Lounge.Enter(program);
            // Closes a Beatbook left open by an earlier test; this does nothing when none is open.
            Beatbook.Close(program);
            OtherPlayer member = Lounge.Member(program, "word-member", "Wordsmith");
            string me = NetworkUserProxy.Instance.ZenmetorId;
            MiniGameManager game = ChatWrapper.Instance.GetComponent<MiniGameManager>();
            try
            {
                // the member's game turns chat games on for the room; this player's game, the
                // room's first member, runs the game
                Lounge.Say(member, "[CMD,ENABLE_MINI_GAMES]", string.Empty);
                // This player entered before the member, so as the room's first member its game is
                // the server of the round.
                Assert.True(program.RunUntil(() => game.IsInMiniGame() && game.GetCurGameState() == MiniGameManager.WordDefMiniGameState.WaitingForDefinitions));
                Assert.True(game.IsServer());
                WordDefMiniGameDefEntryManager entry = Object.FindObjectOfType<WordDefMiniGameDefEntryManager>();
                Assert.Equal("abomasum", entry.word.text);

                World.Ui.Type(entry.inputField, "a pasta shape");
                World.Ui.Click(entry.transform.Find("OK").GetComponent<Button>());
                // The member's definition arrives as a command with the text inside the header,
                // not after the '|'.
                Lounge.Say(member, "[CMD,MG_SET_WORD_DEF,a cow's fourth stomach]", string.Empty);
                Assert.True(program.RunUntil(() => game.GetCurGameState() == MiniGameManager.WordDefMiniGameState.WaitingForPlayerVote));

                // one definition to vote for: the member's
                WordDefVoteUIManager vote = Object.FindObjectOfType<WordDefVoteUIManager>();
                Assert.Equal("a cow's fourth stomach", vote.definitionObjects[0].transform.Find("Definition").GetComponent<Text>().text);
                // Each player votes for the other's definition: this player for the member's, the
                // member for this player's ID.
                World.Ui.Click(vote.definitionObjects[0].GetComponentInChildren<Button>());
                Lounge.Say(member, "[CMD,MG_SET_DEF_VOTE," + me + "]", string.Empty);
                Assert.True(program.RunUntil(() => game.GetCurGameState() == MiniGameManager.WordDefMiniGameState.ShowingChoiceResult));

                // the results: one vote each; then the score: the 10 points shared
                WordDefResultsUIManager results = Object.FindObjectOfType<WordDefResultsUIManager>();
                // Two definitions with one vote each; only the first two of the four result slots
                // are used.
                Assert.All(results.definitionObjects.Take(2), d => Assert.Equal("1", d.transform.Find("VoteCount").GetComponent<Text>().text));
                // After the results the round moves to the next word; by then the 10 points are
                // split, 5 to each player.
                Assert.True(program.RunUntil(() => game.GetCurGameState() == MiniGameManager.WordDefMiniGameState.WaitingForDefinitions));
                Assert.Equal(5, game.GetBaseState().players.Single(p => p.zenmetorID == me).score);
                Assert.Equal(5, game.GetBaseState().players.Single(p => p.zenmetorID == member.ZenmetorId).score);
                Assert.Equal("lablab", entry.word.text);
            }
            finally
            {
                Lounge.Leave(member);
            }
        }

        [Fact]
        public void A_members_move_reaches_its_point_on_a_device_whose_decimal_separator_is_a_comma()
        {
            Lounge.Enter(program);
            OtherPlayer member = Lounge.Member(program, "move-member", "Walker");
            // Kept so finally can restore it; otherwise every later test would run under the comma
            // culture.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                // Under a culture whose decimal separator is a comma, "2.5" is not 2.5 by that
                // culture's rules; the test requires the member's character to reach (2.5, 0, 1.5)
                // all the same.
                System.Globalization.CultureInfo.CurrentCulture = World.Ui.CommaDecimals();
                // the member's game sends its move with points, as every device does
                Lounge.Say(member, "[CMD,MOVE,2.5,0,1.5," + StarChatManager.Instance.CurrentCribRoomID + "]", string.Empty);
                ChatWrapper.RemotePlayer walker = ChatWrapper.Instance.GetRemotePlayerFromZenmetorID(member.ZenmetorId);
                Vector3 point = new Vector3(2.5f, 0f, 1.5f);
                // Accepts either a destination set to the point or a character already standing on
                // it, so a move that finishes within the frames run still passes; Unity's Vector3
                // == compares with a small tolerance.
                Assert.True(program.RunUntil(() => walker.Mover.NavAgentDestination == point || walker.GetPosition() == point));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
                Lounge.Leave(member);
            }
        }

        [Fact]
        public void A_member_follows_the_hosts_word_definition_round()
        {
            // the host is in the lounge when the player comes in: the room's first member, its game runs the round
            Lounge.Enter(program);
            // The host joins first; the player then goes to the crib and comes back, so on
            // re-entry the host is the room's first member and the player's game is not the
            // server.
            OtherPlayer host = Lounge.Member(program, "word-host", "Wordhost");
            World.Scenes.InCrib(program);
            Lounge.Enter(program);
            Beatbook.Close(program);
            // After re-entry the game has to spawn the host's character anew.
            Assert.True(program.RunUntil(() => ChatWrapper.Instance.GetRemotePlayerFromZenmetorID(host.ZenmetorId) != null));
            string me = NetworkUserProxy.Instance.ZenmetorId;
            MiniGameManager game = ChatWrapper.Instance.GetComponent<MiniGameManager>();
            try
            {
                // the host's state, as its game sends it: its protobuf bytes as text in the room
                PlayerSave.WordDefMiniGameState state = new PlayerSave.WordDefMiniGameState { baseMiniGameState = new PlayerSave.BaseMiniGameState { serverID = host.ZenmetorId, state = "WaitingForDefinitions" } };
                state.baseMiniGameState.players.Add(new PlayerSave.MiniGamePlayerInfo { zenmetorID = host.ZenmetorId });
                state.baseMiniGameState.players.Add(new PlayerSave.MiniGamePlayerInfo { zenmetorID = me });
                state.gameWords.AddRange(new[] { "abomasum", "lablab" });
                state.gameWordDefinitions.AddRange(new[] { "The fourth stomach of a ruminant, such as a cow or sheep.", "A tropical Asian plant of the pea family." });
                // Every call serializes the same state object, so each later change to it goes out
                // in full.
                System.Action send = () => Lounge.Say(host, "[CMD,SET_MINIGAME_STATE," + System.Convert.ToBase64String(StarProtoBufSerialization.ProtobufToBytes(state)) + "]", string.Empty);
                send();
                WordDefMiniGameDefEntryManager entry = null;
                // The assignment inside the condition keeps the entry found on the frame the
                // condition turns true.
                Assert.True(program.RunUntil(() => (entry = Object.FindObjectOfType<WordDefMiniGameDefEntryManager>()) != null));
                Assert.False(game.IsServer());
                Assert.Equal("abomasum", entry.word.text);
                World.Ui.Type(entry.inputField, "a pasta shape");
                World.Ui.Click(entry.transform.Find("OK").GetComponent<Button>());
                // The player's definition goes to the host as a command naming the text in its
                // header.
                Assert.True(program.RunUntil(() => ChatService.Instance.Received(host.ZenmetorId).Any(m => m.message.StartsWith("[CMD,MG_SET_WORD_DEF,a pasta shape]"))));

                // the definitions to vote on: the host's, not the player's own
                state.baseMiniGameState.state = "WaitingForPlayerVote";
                state.wordDefPlayersInfo.Add(new PlayerSave.WordDefPlayerInfo { zenmetorID = host.ZenmetorId, wordDef = "a cow's fourth stomach" });
                state.wordDefPlayersInfo.Add(new PlayerSave.WordDefPlayerInfo { zenmetorID = me, wordDef = "a pasta shape" });
                send();
                Assert.True(program.RunUntil(() => game.GetCurGameState() == MiniGameManager.WordDefMiniGameState.WaitingForPlayerVote));
                WordDefVoteUIManager vote = Object.FindObjectOfType<WordDefVoteUIManager>();
                Assert.Equal("a cow's fourth stomach", vote.definitionObjects[0].transform.Find("Definition").GetComponent<Text>().text);
                World.Ui.Click(vote.definitionObjects[0].GetComponentInChildren<Button>());
                // The player's vote names the host's ID, the author of the definition it chose.
                Assert.True(program.RunUntil(() => ChatService.Instance.Received(host.ZenmetorId).Any(m => m.message.StartsWith("[CMD,MG_SET_DEF_VOTE," + host.ZenmetorId + "]"))));

                // the scores
                state.baseMiniGameState.state = "ShowingFinalResult";
                // players[0] is the host: 10 points, and this player keeps 0, so the scores read
                // "10" then "0".
                state.baseMiniGameState.players[0].score = 10;
                send();
                Assert.True(program.RunUntil(() => game.GetCurGameState() == MiniGameManager.WordDefMiniGameState.ShowingFinalResult));
                WordDefFinalResultsUIManager scores = Object.FindObjectOfType<WordDefFinalResultsUIManager>();
                // "Wordhost" is the name the host joined with through Lounge.Member.
                Assert.Equal("Wordhost", scores.finalScoreObjects[0].transform.Find("PlayerName").GetComponent<Text>().text);
                Assert.Equal(new[] { "10", "0" }, scores.finalScoreObjects.Take(2).Select(o => o.transform.Find("Score").GetComponent<Text>().text));
            }
            finally
            {
                // the host gone, the player's game takes the round over: the player leaves the lounge
                Lounge.Leave(host);
                // Going back to the crib takes the player out of the room, so the next test does
                // not start inside this round.
                World.Scenes.InCrib(program);
            }
        }
    }
}
