/*
 * Turns a PlayerSave.PlayerGameData into protocol-buffer output on a ProtoWriter, writing fields
 * in ascending field-number order from 1 to 55. Single strings, numbers and bools are written only
 * when they differ from their default (null or empty, zero, false), so default values add no bytes
 * at all. Lists become repeated, unpacked fields with one header per element, and null or empty
 * lists write nothing. Nested message objects are framed by StartSubItem/EndSubItem around a call
 * to the matching Write method of this partial class, and any retained extension data is appended
 * last.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
// THIS FILE IS AUTO-GENERATED. DO NOT MODIFY!!!

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel {
        /// <summary>
        /// Writes every member of obj to dest; obj must be non-null, because the first GetType call
        /// dereferences it before anything is written.
        /// </summary>
        private static void WritePlayerGameData(PlayerSave.PlayerGameData obj, ProtoWriter dest)
        {
            // Only the exact type is accepted: a subclass would have its own members silently
            // dropped by this field list, so ThrowUnexpectedSubtype raises instead of writing
            // partial data.
            if (obj.GetType() != typeof(PlayerSave.PlayerGameData))
                TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.PlayerGameData), obj.GetType());
            // Each member is read once into a local, so the value that is tested against its
            // default is the same value that gets written.
            string firstName = obj.firstName;
            // Null and empty strings are both skipped, so the two produce identical output and
            // cannot be told apart in the written data.
            if (!object.ReferenceEquals(firstName, null) && firstName != "")
            {
                // WireType.String means length-delimited, so the header is (1 << 3) | 2 = 10, a
                // single byte 0x0A, followed by the UTF-8 byte length and the bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(firstName, dest);
            }
            string lastName = obj.lastName;
            if (!object.ReferenceEquals(lastName, null) && lastName != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(lastName, dest);
            }
            bool isBoy = obj.isBoy;
            // False is the default and is omitted; true writes header (3 << 3) | 0 = 24 (0x18)
            // followed by the single byte 0x01.
            if (isBoy)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(isBoy, dest);
            }
            int curLevel = obj.curLevel;
            // Zero is omitted; for example curLevel = 5 writes 0x20 0x05. A negative int32 written
            // as a varint is sign-extended to 64 bits and takes ten bytes.
            if (curLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(curLevel, dest);
            }
            int highestRankAchieved = obj.highestRankAchieved;
            if (highestRankAchieved != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt32(highestRankAchieved, dest);
            }
            int curXP = obj.curXP;
            if (curXP != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteInt32(curXP, dest);
            }
            int cash = obj.cash;
            if (cash != 0)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteInt32(cash, dest);
            }
            int prem = obj.prem;
            if (prem != 0)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
                ProtoWriter.WriteInt32(prem, dest);
            }
            int thirdCurrency = obj.thirdCurrency;
            if (thirdCurrency != 0)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
                ProtoWriter.WriteInt32(thirdCurrency, dest);
            }
            int curEnergy = obj.curEnergy;
            if (curEnergy != 0)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
                ProtoWriter.WriteInt32(curEnergy, dest);
            }
            int curInsp = obj.curInsp;
            if (curInsp != 0)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
                ProtoWriter.WriteInt32(curInsp, dest);
            }
            int curStyle = obj.curStyle;
            if (curStyle != 0)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
                ProtoWriter.WriteInt32(curStyle, dest);
            }
            float curFame = obj.curFame;
            // Fixed32 always writes four bytes. Because -0f == 0f, negative zero is skipped like
            // zero, while NaN compares unequal to 0f and is written.
            if (curFame != 0f)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(curFame, dest);
            }
            ulong energyTime = obj.energyTime;
            // Unsigned 64-bit values use a plain varint, so large timestamps cost up to ten bytes;
            // the header is 14 << 3 = 112 (0x70).
            if (energyTime != 0UL)
            {
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
                ProtoWriter.WriteUInt64(energyTime, dest);
            }
            int timesMonetized = obj.timesMonetized;
            if (timesMonetized != 0)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
                ProtoWriter.WriteInt32(timesMonetized, dest);
            }
            int totalRevenue = obj.totalRevenue;
            if (totalRevenue != 0)
            {
                // Field numbers from 16 upward need a two-byte header: (16 << 3) | 0 = 128 encodes
                // as 0x80 0x01.
                ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
                ProtoWriter.WriteInt32(totalRevenue, dest);
            }
            float gameTime = obj.gameTime;
            if (gameTime != 0f)
            {
                ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(gameTime, dest);
            }
            int todosComplete = obj.todosClomplete;
            if (todosComplete != 0)
            {
                ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
                ProtoWriter.WriteInt32(todosComplete, dest);
            }
            int projectsComplete = obj.projectsComplete;
            if (projectsComplete != 0)
            {
                ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
                ProtoWriter.WriteInt32(projectsComplete, dest);
            }
            int realFriends = obj.realFriends;
            if (realFriends != 0)
            {
                ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
                ProtoWriter.WriteInt32(realFriends, dest);
            }
            List<PlayerSave.TweetInfo> tweeters = obj.tweeters;
            // A null list and an empty list both emit nothing here. Each element gets its own
            // header (21 << 3) | 2 = 170, encoded as 0xAA 0x01.
            if (!object.ReferenceEquals(tweeters, null))
            {
                foreach (PlayerSave.TweetInfo tweeter in tweeters)
                {
                    ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
                    // StartSubItem opens a length-prefixed block whose length EndSubItem fills in.
                    // The returned token must be passed to EndSubItem after the nested write, so
                    // nesting stays properly paired.
                    SubItemToken token = ProtoWriter.StartSubItem(tweeter, dest);
                    WriteTweetInfo(tweeter, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            List<int> numConsumables = obj.numConsumables;
            if (!object.ReferenceEquals(numConsumables, null))
            {
                // The ints are not packed: each element carries its own header, and zeros are
                // written too. For example, [3, 0, 7] produces three header/value pairs.
                foreach (int consumable in numConsumables)
                {
                    ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(consumable, dest);
                }
            }
            // Same null-or-empty rule as the other single strings: only non-empty text reaches
            // field 23.
            string homeLocation = obj.homeLocation;
            if (!object.ReferenceEquals(homeLocation, null) && homeLocation != "")
            {
                ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
                ProtoWriter.WriteString(homeLocation, dest);
            }
            string tipBarText = obj.tipBarText;
            if (!object.ReferenceEquals(tipBarText, null) && tipBarText != "")
            {
                ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
                ProtoWriter.WriteString(tipBarText, dest);
            }
            // Scalar bools keep the omit-when-false rule; contrast this with the bool list at
            // field 36, where false elements are still written.
            bool showLevelUpDialog = obj.showLevelUpDialog;
            if (showLevelUpDialog)
            {
                ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(showLevelUpDialog, dest);
            }
            bool showRankUpDialog = obj.showRankUpDialog;
            if (showRankUpDialog)
            {
                ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(showRankUpDialog, dest);
            }
            bool showNameEntryDialog = obj.showNameEntryDialog;
            if (showNameEntryDialog)
            {
                ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(showNameEntryDialog, dest);
            }
            bool showMorningTab = obj.showMorningTab;
            if (showMorningTab)
            {
                ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(showMorningTab, dest);
            }
            bool sendPushNotifications = obj.sendPushNotifications;
            if (sendPushNotifications)
            {
                ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(sendPushNotifications, dest);
            }
            // Each pair becomes its own length-delimited sub-message on field 30, written by
            // WriteIntLongPair between the start and end of the sub-item.
            List<PlayerSave.IntLongPair> huntAndPecks = obj.huntAndPecks;
            if (!object.ReferenceEquals(huntAndPecks, null))
            {
                foreach (PlayerSave.IntLongPair huntAndPeck in huntAndPecks)
                {
                    ProtoWriter.WriteFieldHeader(30, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(huntAndPeck, dest);
                    WriteIntLongPair(huntAndPeck, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            string curMotto = obj.curMotto;
            if (!object.ReferenceEquals(curMotto, null) && curMotto != "")
            {
                ProtoWriter.WriteFieldHeader(31, WireType.String, dest);
                ProtoWriter.WriteString(curMotto, dest);
            }
            string curAboutMe = obj.curAboutMe;
            if (!object.ReferenceEquals(curAboutMe, null) && curAboutMe != "")
            {
                ProtoWriter.WriteFieldHeader(32, WireType.String, dest);
                ProtoWriter.WriteString(curAboutMe, dest);
            }
            List<string> friendZenmetorIDs = obj.friendZenmetorIDs;
            if (!object.ReferenceEquals(friendZenmetorIDs, null))
            {
                // List elements are not filtered: an empty string element is still written as
                // header 33 followed by length 0, so list positions and counts are preserved.
                foreach (string friendId in friendZenmetorIDs)
                {
                    ProtoWriter.WriteFieldHeader(33, WireType.String, dest);
                    ProtoWriter.WriteString(friendId, dest);
                }
            }
            List<string> blockedPlayerIDs = obj.blockedPlayerIDs;
            if (!object.ReferenceEquals(blockedPlayerIDs, null))
            {
                // The blocked IDs repeat field 34 once per element in list order, so a reader
                // rebuilds the list in the same order.
                foreach (string blockedPlayerId in blockedPlayerIDs)
                {
                    ProtoWriter.WriteFieldHeader(34, WireType.String, dest);
                    ProtoWriter.WriteString(blockedPlayerId, dest);
                }
            }
            List<PlayerSave.HudCanvasGroupState> groupStates = obj.GroupStates;
            if (!object.ReferenceEquals(groupStates, null))
            {
                // Member access here goes through obj.GroupStates; each element is written as a
                // field-35 sub-message.
                foreach (PlayerSave.HudCanvasGroupState groupState in groupStates)
                {
                    ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(groupState, dest);
                    WriteHudCanvasGroupState(groupState, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            List<bool> phoneButtonStates = obj.phoneButtonStates;
            if (!object.ReferenceEquals(phoneButtonStates, null))
            {
                // Every element is written, including false, as its own header plus one byte 0 or
                // 1; list order is kept.
                foreach (bool phoneButtonState in phoneButtonStates)
                {
                    ProtoWriter.WriteFieldHeader(36, WireType.Variant, dest);
                    ProtoWriter.WriteBoolean(phoneButtonState, dest);
                }
            }
            List<PlayerSave.RapData> storedRaps = obj.storedRaps;
            if (!object.ReferenceEquals(storedRaps, null))
            {
                // Each stored element becomes a nested field-37 message written by WriteRapData,
                // with its length filled in after the nested content is complete.
                foreach (PlayerSave.RapData rap in storedRaps)
                {
                    ProtoWriter.WriteFieldHeader(37, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(rap, dest);
                    WriteRapData(rap, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            List<PlayerSave.AlbumSave> savedAlbumData = obj.savedAlbumData;
            if (!object.ReferenceEquals(savedAlbumData, null))
            {
                // Album entries follow the same per-element sub-message pattern on field 38.
                foreach (PlayerSave.AlbumSave album in savedAlbumData)
                {
                    ProtoWriter.WriteFieldHeader(38, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(album, dest);
                    WriteAlbumSave(album, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            int totalChatroomsEnteredAnalytics = obj.totalChatroomsEnteredAnalytics;
            // Zero is omitted, as with the other int32 counters.
            if (totalChatroomsEnteredAnalytics != 0)
            {
                ProtoWriter.WriteFieldHeader(39, WireType.Variant, dest);
                ProtoWriter.WriteInt32(totalChatroomsEnteredAnalytics, dest);
            }
            PlayerSave.WeekendEvents weekendEvents = obj.weekendEvents;
            // A non-null nested object is always written, even when all of its own fields are
            // defaults; in that case the output is header (40 << 3) | 2 = 322, encoded as 0xC2
            // 0x02, followed by the length byte 0x00.
            if (!object.ReferenceEquals(weekendEvents, null))
            {
                ProtoWriter.WriteFieldHeader(40, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(weekendEvents, dest);
                WriteWeekendEvents(weekendEvents, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            PlayerSave.OneTimeSales oneTimeSales = obj.oneTimeSales;
            // Field 41 follows the same rule: presence depends only on the reference being
            // non-null, not on what the object contains.
            if (!object.ReferenceEquals(oneTimeSales, null))
            {
                ProtoWriter.WriteFieldHeader(41, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(oneTimeSales, dest);
                WriteOneTimeSales(oneTimeSales, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            PlayerSave.RateMeData rateMeData = obj.rateMeData;
            // Field 42 is written as a sub-message only when the reference is non-null.
            if (!object.ReferenceEquals(rateMeData, null))
            {
                ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(rateMeData, dest);
                WriteRateMeData(rateMeData, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            string firstSongTitle = obj.firstSongTitle;
            // The three song-title strings on fields 43 to 45 each apply the null-or-empty skip on
            // their own, so any subset of them may appear.
            if (!object.ReferenceEquals(firstSongTitle, null) && firstSongTitle != "")
            {
                ProtoWriter.WriteFieldHeader(43, WireType.String, dest);
                ProtoWriter.WriteString(firstSongTitle, dest);
            }
            string lastSongTitle = obj.lastSongTitle;
            if (!object.ReferenceEquals(lastSongTitle, null) && lastSongTitle != "")
            {
                ProtoWriter.WriteFieldHeader(44, WireType.String, dest);
                ProtoWriter.WriteString(lastSongTitle, dest);
            }
            string pendingSongTitle = obj.pendingSongTitle;
            if (!object.ReferenceEquals(pendingSongTitle, null) && pendingSongTitle != "")
            {
                ProtoWriter.WriteFieldHeader(45, WireType.String, dest);
                ProtoWriter.WriteString(pendingSongTitle, dest);
            }
            string dariusGroupName = obj.dariusGroupName;
            if (!object.ReferenceEquals(dariusGroupName, null) && dariusGroupName != "")
            {
                ProtoWriter.WriteFieldHeader(46, WireType.String, dest);
                ProtoWriter.WriteString(dariusGroupName, dest);
            }
            PlayerSave.Brands storedBrands = obj.storedBrands;
            // The brands object is written once as field 47 when present; its contents are left to
            // WriteBrands.
            if (!object.ReferenceEquals(storedBrands, null))
            {
                ProtoWriter.WriteFieldHeader(47, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(storedBrands, dest);
                WriteBrands(storedBrands, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            bool filterChat = obj.filterChat;
            // The remaining scalar bools, fields 48 and 49, are also emitted only when true.
            if (filterChat)
            {
                ProtoWriter.WriteFieldHeader(48, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(filterChat, dest);
            }
            bool hasChangedName = obj.hasChangedName;
            if (hasChangedName)
            {
                ProtoWriter.WriteFieldHeader(49, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(hasChangedName, dest);
            }
            List<string> blockedRaps = obj.blockedRaps;
            if (!object.ReferenceEquals(blockedRaps, null))
            {
                // Each blocked entry repeats field 50 in list order, with empty strings included.
                foreach (string blockedRap in blockedRaps)
                {
                    ProtoWriter.WriteFieldHeader(50, WireType.String, dest);
                    ProtoWriter.WriteString(blockedRap, dest);
                }
            }
            List<PlayerSave.GiftToSend> giftsToSend = obj.giftsToSend;
            if (!object.ReferenceEquals(giftsToSend, null))
            {
                // Gifts are written as field-51 sub-messages, one per element, in list order.
                foreach (PlayerSave.GiftToSend gift in giftsToSend)
                {
                    ProtoWriter.WriteFieldHeader(51, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(gift, dest);
                    WriteGiftToSend(gift, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            List<long> sentGiftTimes = obj.sentGiftTimes;
            if (!object.ReferenceEquals(sentGiftTimes, null))
            {
                // Signed 64-bit values are written as plain varints without zigzag encoding, so a
                // negative time takes ten bytes, while a small positive one such as 300 takes two
                // (0xAC 0x02).
                foreach (long sentGiftTime in sentGiftTimes)
                {
                    ProtoWriter.WriteFieldHeader(52, WireType.Variant, dest);
                    ProtoWriter.WriteInt64(sentGiftTime, dest);
                }
            }
            List<PlayerSave.SentGifts> sentGifts = obj.sentGifts;
            if (!object.ReferenceEquals(sentGifts, null))
            {
                // Field 53 repeats once for each sent-gift object, each framed as its own
                // sub-message.
                foreach (PlayerSave.SentGifts sentGift in sentGifts)
                {
                    ProtoWriter.WriteFieldHeader(53, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(sentGift, dest);
                    WriteSentGifts(sentGift, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Reads the member obj.nickisPicks_lastWeekViewed; zero means nothing is written for
            // field 54.
            int lastWeekViewed = obj.nickisPicks_lastWeekViewed;
            if (lastWeekViewed != 0)
            {
                ProtoWriter.WriteFieldHeader(54, WireType.Variant, dest);
                ProtoWriter.WriteInt32(lastWeekViewed, dest);
            }
            long lastQueryForPicksTime = obj.nickisPicks_lastQueryForPicksTime;
            // Zero is the default and is skipped; any other value, including a negative one, is
            // written as a varint on field 55.
            if (lastQueryForPicksTime != 0L)
            {
                ProtoWriter.WriteFieldHeader(55, WireType.Variant, dest);
                ProtoWriter.WriteInt64(lastQueryForPicksTime, dest);
            }
            // Comes after every known field: if obj implements IExtensible, fields that were
            // unrecognized when the object was read are written back unchanged, so data from a
            // newer schema survives a load-and-save round trip.
            ProtoWriter.AppendExtensionData(obj, dest);
        }
}
