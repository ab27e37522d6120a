// Stands in for the game server's player-to-player messages: /api/notice (private messages, gifts,
// friend invites sent to players), /api/longpolling and /api/ack. It keeps each player's undelivered
// and unacknowledged notifications in <state>/messages.json. A notice gives every receiver its own
// copy (own id, the sender from the session, the time it came). Private messages go out on the
// receiver's long polls: a poll answers at once with those not yet acknowledged, else holds until one
// comes or HoldSeconds pass (then it answers timeout). Gifts and invites go out on the receiver's
// syncs (Deliver). A notification is gone once acknowledged, on a poll's ackEntries or /api/ack.
using System;
using System.Collections.Generic;
using AppProtos;

namespace GameServer
{
    public class Mailbox
    {
        public List<NotificationUserPrivateMsg> privateMsgs = new List<NotificationUserPrivateMsg>();
        public List<NotificationUserGiftGive> gifts = new List<NotificationUserGiftGive>();
        public List<NotificationUserFriendInvite> friendInvites = new List<NotificationUserFriendInvite>();
    }

    public class MessagesState
    {
        // By the receiver's zenmetorId.
        public Dictionary<string, Mailbox> mailboxes = new Dictionary<string, Mailbox>();
    }

    public static class Messages
    {
        const string Area = "messages";

        // How long a long poll with nothing to deliver is held before it answers timeout.
        public static double HoldSeconds = 20;

        static Mailbox MailboxOf(Server server, string zenmetorId)
        {
            MessagesState state = server.Area<MessagesState>(Area);
            Mailbox mailbox;
            if (!state.mailboxes.TryGetValue(zenmetorId, out mailbox))
            {
                mailbox = new Mailbox();
                state.mailboxes[zenmetorId] = mailbox;
            }
            return mailbox;
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        [Endpoint("notice")]
        static NotificationResponse Notice(NotificationRequest request, Server server)
        {
            NotificationResponse response = new NotificationResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }

            foreach (NotificationUserPrivateMsg sent in request.notificationUserPrivateMsgs)
            {
                foreach (string receiver in sent.receiverIds)
                {
                    NotificationUserPrivateMsg copy = new NotificationUserPrivateMsg { id = NewId(), message = sent.message, dateCreated = Account.Now(), senderId = player.zenmetorId };
                    copy.parameters.AddRange(sent.parameters);
                    copy.receiverIds.Add(receiver);
                    MailboxOf(server, receiver).privateMsgs.Add(copy);
                }
            }
            foreach (NotificationUserGiftGive sent in request.notificationUserGiftGives)
            {
                foreach (string receiver in sent.receiverIds)
                {
                    NotificationUserGiftGive copy = new NotificationUserGiftGive { id = NewId(), title = sent.title, dateCreated = Account.Now(), senderId = player.zenmetorId, senderName = sent.senderName, source = sent.source };
                    copy.giftIds.AddRange(sent.giftIds);
                    copy.receiverIds.Add(receiver);
                    MailboxOf(server, receiver).gifts.Add(copy);
                }
            }
            foreach (NotificationUserFriendInvite sent in request.notificationUserFriendInvites)
            {
                foreach (string receiver in sent.receiverIds)
                {
                    NotificationUserFriendInvite copy = new NotificationUserFriendInvite { id = NewId(), message = sent.message, dateCreated = Account.Now(), senderId = player.zenmetorId, senderName = sent.senderName, source = sent.source, unfriend = sent.unfriend };
                    copy.receiverIds.Add(receiver);
                    MailboxOf(server, receiver).friendInvites.Add(copy);
                }
            }

            server.Keep(Area);
            server.Pulse();
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        static void Acknowledge(Server server, string zenmetorId, IEnumerable<AckEntry> entries)
        {
            Mailbox mailbox = MailboxOf(server, zenmetorId);
            foreach (AckEntry entry in entries)
            {
                mailbox.privateMsgs.RemoveAll(m => m.id == entry.notificationId);
                mailbox.gifts.RemoveAll(m => m.id == entry.notificationId);
                mailbox.friendInvites.RemoveAll(m => m.id == entry.notificationId);
            }
            server.Keep(Area);
        }

        [Endpoint("longpolling")]
        static LongPollingResponse LongPolling(LongPollingRequest request, Server server)
        {
            LongPollingResponse response = new LongPollingResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }

            Acknowledge(server, player.zenmetorId, request.ackEntries);
            Mailbox mailbox = MailboxOf(server, player.zenmetorId);
            DateTime until = DateTime.UtcNow.AddSeconds(HoldSeconds);
            TimeSpan left;
            while (mailbox.privateMsgs.Count == 0 && (left = until - DateTime.UtcNow) > TimeSpan.Zero)
            {
                server.Wait(left);
                mailbox = MailboxOf(server, player.zenmetorId);
            }

            response.notificationUserPrivateMsgs.AddRange(mailbox.privateMsgs);
            response.timeout = mailbox.privateMsgs.Count == 0;
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        [Endpoint("ack")]
        static AckResponse Ack(AckRequest request, Server server)
        {
            AckResponse response = new AckResponse();
            Player player = Account.Session(server, request.payloadSecurity);
            if (player == null)
            {
                response.error = new Error { message = Error.ErrorMessage.INVALID_SESSION };
                return response;
            }
            Acknowledge(server, player.zenmetorId, request.ackEntries);
            response.payloadSecurity = Account.Security(server, player);
            return response;
        }

        /// <summary>
        /// Puts the player's unacknowledged gifts and invites on its sync answer.
        /// </summary>
        public static void Deliver(Server server, string zenmetorId, SyncResponse response)
        {
            Mailbox mailbox = MailboxOf(server, zenmetorId);
            response.notificationUserGiftGives.AddRange(mailbox.gifts);
            response.notificationUserFriendInvites.AddRange(mailbox.friendInvites);
        }
    }
}
