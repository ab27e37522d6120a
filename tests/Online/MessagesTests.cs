/*
 * Tests a private message from a second player that arrives by long polling, shows in the
 * Beatbook's messages list, and brings a friend request that shows in the inbox. Send makes the
 * other player post a notice to the server under that player's own session, addressed to this
 * program's player. The fact then runs frames until the message history, the list rows and the
 * inbox entries reflect the notice, reading message counts through the History singleton.
 */
using System.Linq;
using AppProtos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenroVel.Tests.Start;
using Object = UnityEngine.Object;

namespace ZenroVel.Tests.Online
{
    /// <summary>Private messages by long polling, the Beatbook's messages list and its inbox.</summary>
    [Collection(StartedProgram.Collection)]
    public class MessagesTests
    {
        readonly StartedProgram program;

        /// <summary>
        /// xUnit builds a new instance for each fact, so this constructor, and the Beatbook.Hook
        /// call in it, runs before every test in the class.
        /// </summary>
        public MessagesTests(StartedProgram program)
        {
            this.program = program;
            Beatbook.Hook();
        }

        internal static StarPrivateMessagingHistory History
        {
            // The singleton is looked up on every read, not cached, so each RunUntil check sees
            // the current history.
            get { return pellaNo.Objects.gtSingleton<StarPrivateMessagingHistory>.Instance; }
        }

        /// <summary>The other player's game sends a private message to this player.</summary>
        internal static void Send(OtherPlayer sender, string text)
        {
            NotificationRequest notice = new NotificationRequest();
            NotificationUserPrivateMsg pm = new NotificationUserPrivateMsg { message = text };
            // The message is addressed to this program's own player id, so it reaches the game
            // under test rather than the sender.
            pm.receiverIds.Add(NetworkUserProxy.Instance.ZenmetorId);
            // The only parameter is the current time in milliseconds, written as a decimal string.
            pm.parameters.Add(gtHelpers.GetCurrentTimeMilliSeconds().ToString());
            notice.notificationUserPrivateMsgs.Add(pm);
            // OtherPlayer.Post stamps the sender's login session on the request before posting it
            // to the notice endpoint.
            sender.Post<NotificationResponse>("notice", notice);
        }

        [Fact]
        public void A_private_message_from_another_player_arrives_by_long_polling_and_shows_in_the_messages_list_and_its_friend_request_in_the_inbox()
        {
            // The display name chosen here is what the messages list row is matched on below.
            OtherPlayer sender = new OtherPlayer(program.ServerAddress, "pm-sender", "Rhyme Fan");
            Send(sender, "yo, nice rhymes");
            // This waits for exactly one unread message from this sender, so a second delivery of
            // the same message would keep the condition false.
            Assert.True(program.RunUntil(() => History.GetNumUnreadMessages(sender.ZenmetorId) == 1));

            Beatbook.Open(program, BeatBookManager.messagesPageID);
            StarScrollListUI list = Object.FindObjectOfType<BeatbookMessagesPage>().messagePlayersScrollList;
            // Each data record is cast to the players row type, and the wait ends once any row
            // carries the sender's name.
            Assert.True(program.RunUntil(() => Enumerable.Range(0, list.GetNumDataRecords()).Any(i => ((PrivateMessagePlayersScrollItem.Data)list.GetDataAt(i)).name == "Rhyme Fan")));
            // The row is picked by the sender's id rather than its name, so a different player who
            // shares the name cannot be chosen.
            PrivateMessagePlayersScrollItem.Data row = Enumerable.Range(0, list.GetNumDataRecords()).Select(i => (PrivateMessagePlayersScrollItem.Data)list.GetDataAt(i)).First(d => d.zenmetorID == sender.ZenmetorId);
            Assert.Equal("yo, nice rhymes", row.lastMessage);
            Assert.Equal(1, row.numUnreadMessages);
            // the next poll acknowledges it: the server keeps it no more
            Assert.True(program.RunUntil(() => !Scenes.Kept(program, "messages").Contains("yo, nice rhymes")));

            // its friend request comes with the next sync and shows in the inbox
            NotificationRequest notice = new NotificationRequest();
            NotificationUserFriendInvite invite = new NotificationUserFriendInvite { senderName = "Rhyme Fan", source = SourceType.User };
            invite.receiverIds.Add(NetworkUserProxy.Instance.ZenmetorId);
            notice.notificationUserFriendInvites.Add(invite);
            sender.Post<NotificationResponse>("notice", notice);
            StarGameManager.Instance.DemandSave(true);
            Beatbook.Open(program, BeatBookManager.inboxPageID);
            StarHudInboxMessageListEntry entry = null;
            // The entry is assigned inside the condition, so the match found on the last frame can
            // be used after RunUntil returns.
            Assert.True(program.RunUntil(() => (entry = Object.FindObjectsOfType<StarHudInboxMessageListEntry>().FirstOrDefault(e => e.bodyText.text == "Rhyme Fan wants to be your friend.")) != null));
            Assert.Equal("Friend request", entry.headerText.text);
            // Only the first button of the first button group is checked.
            Assert.Equal("OK", entry.buttonGroups[0].buttons[0].GetComponentInChildren<Text>().text);
        }
    }
}
