/*
 * Checks the game's MySerializer against a model that protobuf-net builds at runtime from the same
 * contract attributes. Sample messages must serialize to the same bytes under both models, read
 * back into their own type, and then rewrite to identical bytes. Further tests pin the wire rules
 * one by one: default-valued fields are omitted, repeated entries are written one per item and
 * read across interleaved runs, an undeclared field is kept through a read and write, and a
 * cut-short stream throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AppProtos;
using AppProtoSerializers;
using ProtoBuf;
using ProtoBuf.Meta;
using Xunit;

namespace ZenroVel.Tests.Protos
{
    /// <summary>
    /// The server API model: the game sends and reads its messages through new MySerializer(),
    /// the precompiled model, which must put on the wire what protobuf-net's own model makes of the
    /// same contracts.
    /// </summary>
    public class MySerializerTests
    {
        /// <summary>
        /// One shared instance; Read and the round trips always go through it, while protobuf-net's
        /// model is made fresh wherever it is compared.
        /// </summary>
        static readonly MySerializer Model = new MySerializer();

        /// <summary>
        /// Returns only the bytes written, via ToArray, for byte-for-byte comparison.
        /// </summary>
        static byte[] Write(TypeModel model, object value)
        {
            MemoryStream stream = new MemoryStream();
            model.Serialize(stream, value);
            return stream.ToArray();
        }

        static T Read<T>(byte[] bytes)
        {
            // A null existing value makes the model build a new instance instead of merging into
            // one.
            return (T)Model.Deserialize(new MemoryStream(bytes), null, typeof(T));
        }

        static byte[] Hex(string hex)
        {
            // Spaces are stripped so expected bytes can be written grouped; an empty string gives
            // an empty array, the expected output of a message that writes nothing.
            return hex.Length == 0 ? new byte[0] : Convert.FromHexString(hex.Replace(" ", ""));
        }

        static PayloadSecurity Security()
        {
            return new PayloadSecurity { zenmetorId = "z1", userId = "u1", sessionKey = "k", syncSeq = 42 };
        }

        static User NewUser(string id, int level)
        {
            // Covers a negative number, a timestamp beyond 32 bits, bytes ending in zero and, just
            // below, a zero inside a repeated int list.
            User user = new User { zenmetorId = id, username = "name " + id, isBoy = true, level = level, softCurrency = -3, dateLastUpdated = 1500000000000, gameSave = new byte[] { 1, 2, 0 } };
            user.friends.AddRange(new[] { "f1", "f2" });
            user.cribId.AddRange(new[] { 4, 0, 9 });
            return user;
        }

        public static IEnumerable<object[]> Messages()
        {
            LoginRequest login = new LoginRequest { id = "id", unityId = "unity", timezoneOffset = -300, deviceType = DeviceType.ANDROID, locale = "en", mergeDeviceAccount = true, gameVersion = "1.2" };
            yield return new object[] { login };

            LoginResponse loginReply = new LoginResponse { payloadSecurity = Security(), status = LoginResponse.Status.ExistingUserFound };
            loginReply.users.Add(NewUser("a", 3));
            loginReply.users.Add(NewUser("b", 12));
            yield return new object[] { loginReply };

            LongPollingResponse poll = new LongPollingResponse { payloadSecurity = Security() };
            NotificationServerGift gift = new NotificationServerGift { id = "g", title = "t", dateCreated = 7 };
            gift.giftIds.Add("gift1");
            poll.notificationServerGifts.Add(gift);
            poll.notificationServerEvents.Add(new NotificationServerEvent { id = "e", startDate = 1, endDate = 2 });
            NotificationUserFriendInvite invite = new NotificationUserFriendInvite { id = "i", senderId = "s", source = SourceType.FacebookFriendRequest, unfriend = true };
            invite.receiverIds.Add("r");
            poll.notificationUserFriendInvites.Add(invite);
            NotificationUserPrivateMsg message = new NotificationUserPrivateMsg { id = "m", message = "hi", senderId = "s" };
            message.parameters.Add("123");
            poll.notificationUserPrivateMsgs.Add(message);
            yield return new object[] { poll };

            yield return new object[] { new Error { message = Error.ErrorMessage.WrongSyncSeq } };

            // 1 << 10 is 1024, too large for a single varint byte, so this field takes more than
            // one byte.
            SyncRequest sync = new SyncRequest { payloadSecurity = Security(), user = NewUser("a", 5), dirtyIndicator = 1 << 10 };
            sync.zenmetorIds.Add("friend");
            yield return new object[] { sync };
        }

        [Theory]
        [MemberData(nameof(Messages))]
        public void WritesWhatProtobufNetWritesAndReadsItBack(object message)
        {
            byte[] bytes = Write(Model, message);

            Assert.NotEmpty(bytes);
            // The reference bytes come from a runtime model built from the contract attributes on
            // every run.
            Assert.Equal(Write(RuntimeTypeModel.Create(), message), bytes);
            object back = Model.Deserialize(new MemoryStream(bytes), null, message.GetType());
            Assert.IsType(message.GetType(), back);
            // Rewriting the read-back object and comparing bytes checks that every field survived,
            // without relying on the message types comparing themselves.
            Assert.Equal(bytes, Write(Model, back));
        }

        public static IEnumerable<object[]> DefaultsAndOneNonDefault()
        {
            yield return new object[] { new Error { message = Error.ErrorMessage.None }, "" };
            // The test expects an empty id, a zero offset and this device type all to count as
            // defaults, so nothing is written.
            yield return new object[] { new LoginRequest { id = "", timezoneOffset = 0, deviceType = DeviceType.ios }, "" };
            yield return new object[] { new RecentAlbumsRequest { numberOfAlbums = 5 }, "" };
            yield return new object[] { new FindFeedsRequest { pageNo = 0, requestFeedType = FindFeedsRequest.RequestFeedType.PROFILE }, "" };
            // The one case with a non-default value shows that only that field reaches the wire.
            yield return new object[] { new LoginRequest { deviceType = DeviceType.PC }, "30 02" };
        }

        // A field that holds its default value is left off the wire.
        [Theory]
        [MemberData(nameof(DefaultsAndOneNonDefault))]
        public void DefaultValuesAreNotWritten(object message, string hex)
        {
            Assert.Equal(Hex(hex), Write(Model, message));
        }

        [Fact]
        public void RepeatedFieldWritesOneEntryPerItemAndReadsSplitRunsInOrder()
        {
            SyncRequest sync = new SyncRequest();
            sync.zenmetorIds.AddRange(new[] { "a", "b" });
            // Two items give two tagged entries, each carrying its own header.
            Assert.Equal(Hex("22 01 61 22 01 62"), Write(Model, sync));

            // Entries of field 4 split by another field still append, in wire order.
            SyncRequest back = Read<SyncRequest>(Hex("22 01 61 18 07 22 01 62 22 01 63"));

            Assert.Equal(new[] { "a", "b", "c" }, back.zenmetorIds);
            // The field lying between the runs is read as well, not skipped.
            Assert.Equal(7, back.dirtyIndicator);
        }

        [Fact]
        public void UnknownFieldIsKeptAndWrittenAgain()
        {
            // Field 1 (message = WrongSyncSeq) and a field 15 string "x" that Error does not declare.
            byte[] bytes = Hex("08 04 7A 01 78");

            Error error = Read<Error>(bytes);

            Assert.Equal(Error.ErrorMessage.WrongSyncSeq, error.message);
            // Extensible.GetValue looks up the retained undeclared field by its number.
            Assert.Equal("x", Extensible.GetValue<string>(error, 15));
            // The kept field is written again, so the output matches the input exactly.
            Assert.Equal(bytes, Write(Model, error));
        }

        [Theory]
        [InlineData(1, typeof(EndOfStreamException))] // cut inside the last field
        [InlineData(3, typeof(ProtoException))]       // cut between fields, short of the user's length
        public void TruncatedStreamFails(int cut, Type failure)
        {
            LoginResponse reply = new LoginResponse();
            reply.users.Add(NewUser("a", 3));
            byte[] bytes = Write(Model, reply);
            // Array.Resize drops the last cut bytes, leaving a prefix of a valid message.
            Array.Resize(ref bytes, bytes.Length - cut);

            // Where the cut lands decides the exception, so each case names the one it expects.
            Assert.Throws(failure, () => Read<LoginResponse>(bytes));
        }
    }
}
