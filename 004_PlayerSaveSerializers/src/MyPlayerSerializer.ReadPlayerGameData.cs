/*
 * Decodes one PlayerGameData message from a protobuf-net ProtoReader into either an instance the
 * caller passes in or a new one. A loop reads field headers until the reader reports the end of
 * the current message, and branches on each field number. Scalars and strings are written straight
 * onto the instance, and repeated fields are appended one element at a time. Nested messages are
 * read between StartSubItem and EndSubItem by the other Read methods this one calls, such as
 * ReadTweetInfo, ReadRapData and ReadWeekendEvents. The target object is created on the first
 * field it needs, and unrecognised field numbers are kept as extension data on it.
 */
using System;
using System.Collections.Generic;
using PlayerSave;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Merges the wire data into instance and returns it; fields that do not appear in the stream
	/// keep whatever value the passed instance already had. The result is never null, because an
	/// empty stream still yields a new object.
	/// </summary>
	private static PlayerSave.PlayerGameData ReadPlayerGameData(PlayerSave.PlayerGameData instance, global::ProtoBuf.ProtoReader source)
	{
		// Holds the field number of the header just read; the wire type stays on the reader and is
		// consulted through source.WireType for the packable lists.
		int num;
		// ReadFieldHeader returns 0 when no further field exists, either at the end of the stream
		// or at the end of the enclosing sub-item's length. The loop therefore stops exactly at
		// the boundary of this message.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Field 1 (firstName) is handled by the final else branch at the bottom, and every
			// other known number is tested in this chain. A number with no matching branch falls
			// through to extension data.
			if (num != 1)
			{
				if (num == 2)
				{
					// Every branch repeats this guard, so the object is built only once, and only
					// when a field actually arrives. A caller-supplied instance is never replaced.
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData = new PlayerSave.PlayerGameData();
						// Registers the new object with the reader before any of its fields are
						// read. This lets the reader's object tracking refer to it while its
						// contents are still being decoded.
						ProtoReader.NoteObject(playerGameData, source);
						instance = playerGameData;
					}
					// A string field is assigned only when ReadString gives a non-null result. A
					// null result leaves the previous lastName in place rather than clearing it.
					string text = source.ReadString();
					if (text != null)
					{
						instance.lastName = text;
					}
				}
				else if (num == 3)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData2 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData2, source);
						instance = playerGameData2;
					}
					// Booleans are read as varints; if field 3 appears twice, the later value
					// overwrites the earlier one, as with every scalar field here.
					bool flag2 = source.ReadBoolean();
					instance.isBoy = flag2;
				}
				else if (num == 4)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData3 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData3, source);
						instance = playerGameData3;
					}
					// Plain Int32 varint read. The same pattern repeats for fields 5 to 12, 15,
					// 16, 18 to 20 and 39, each storing into its own field.
					int num2 = source.ReadInt32();
					instance.curLevel = num2;
				}
				else if (num == 5)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData4 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData4, source);
						instance = playerGameData4;
					}
					int num2 = source.ReadInt32();
					instance.highestRankAchieved = num2;
				}
				else if (num == 6)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData5 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData5, source);
						instance = playerGameData5;
					}
					int num2 = source.ReadInt32();
					instance.curXP = num2;
				}
				else if (num == 7)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData6 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData6, source);
						instance = playerGameData6;
					}
					int num2 = source.ReadInt32();
					instance.cash = num2;
				}
				else if (num == 8)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData7 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData7, source);
						instance = playerGameData7;
					}
					int num2 = source.ReadInt32();
					instance.prem = num2;
				}
				else if (num == 9)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData8 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData8, source);
						instance = playerGameData8;
					}
					int num2 = source.ReadInt32();
					instance.thirdCurrency = num2;
				}
				else if (num == 10)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData9 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData9, source);
						instance = playerGameData9;
					}
					int num2 = source.ReadInt32();
					instance.curEnergy = num2;
				}
				else if (num == 11)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData10 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData10, source);
						instance = playerGameData10;
					}
					int num2 = source.ReadInt32();
					instance.curInsp = num2;
				}
				else if (num == 12)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData11 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData11, source);
						instance = playerGameData11;
					}
					int num2 = source.ReadInt32();
					instance.curStyle = num2;
				}
				else if (num == 13)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData12 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData12, source);
						instance = playerGameData12;
					}
					// ReadSingle reads a 32-bit float for curFame; field 17 (gameTime) uses the
					// same read.
					float num3 = source.ReadSingle();
					instance.curFame = num3;
				}
				else if (num == 14)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData13 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData13, source);
						instance = playerGameData13;
					}
					// Field 14 is the only unsigned 64-bit value in this message, so energyTime
					// must stay a ulong to keep its full range.
					ulong energyTime = source.ReadUInt64();
					instance.energyTime = energyTime;
				}
				else if (num == 15)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData14 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData14, source);
						instance = playerGameData14;
					}
					int num2 = source.ReadInt32();
					instance.timesMonetized = num2;
				}
				else if (num == 16)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData15 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData15, source);
						instance = playerGameData15;
					}
					int num2 = source.ReadInt32();
					instance.totalRevenue = num2;
				}
				else if (num == 17)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData16 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData16, source);
						instance = playerGameData16;
					}
					float num3 = source.ReadSingle();
					instance.gameTime = num3;
				}
				else if (num == 18)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData17 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData17, source);
						instance = playerGameData17;
					}
					int num2 = source.ReadInt32();
					instance.todosClomplete = num2;
				}
				else if (num == 19)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData18 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData18, source);
						instance = playerGameData18;
					}
					int num2 = source.ReadInt32();
					instance.projectsComplete = num2;
				}
				else if (num == 20)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData19 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData19, source);
						instance = playerGameData19;
					}
					int num2 = source.ReadInt32();
					instance.realFriends = num2;
				}
				else if (num == 21)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData20 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData20, source);
						instance = playerGameData20;
					}
					// When the instance already holds a tweeters list, new entries are appended to
					// it, so items present before the read are kept.
					List<PlayerSave.TweetInfo> list = instance.tweeters;
					if (list == null)
					{
						list = new List<PlayerSave.TweetInfo>();
					}
					// Records the current field number so that the do/while below keeps consuming
					// consecutive field-21 entries without returning to the outer loop.
					int fieldNumber = source.FieldNumber;
					// TryReadFieldHeader advances only when the next header has the same field
					// number. A different number is left for the outer ReadFieldHeader call, so no
					// field is skipped.
					do
					{
						List<PlayerSave.TweetInfo> list2 = list;
						// Each TweetInfo is a length-delimited sub-message; the token limits
						// reading to that length so ReadTweetInfo sees only its own fields.
						ProtoBuf.SubItemToken subItemToken = ProtoReader.StartSubItem(source);
						// Passing null makes ReadTweetInfo build a fresh element for every
						// occurrence, instead of merging successive entries into one object.
						PlayerSave.TweetInfo tweetInfo = ReadTweetInfo(null, source);
						// Closes the sub-message and returns the reader to the parent's framing;
						// it must pair with the StartSubItem above before the next header is read.
						ProtoReader.EndSubItem(subItemToken, source);
						list2.Add(tweetInfo);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 22)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData21 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData21, source);
						instance = playerGameData21;
					}
					// numConsumables accepts both encodings of a repeated int: one header per
					// value, or a single packed block.
					List<int> list3 = instance.numConsumables;
					if (list3 == null)
					{
						list3 = new List<int>();
					}
					// A length-delimited wire type here means the packed form. Any other wire type
					// means each value carries its own header. For example, three separate
					// field-22 entries holding 4, 0 and 7 take the first path, while one block of
					// three single-byte varints 4, 0, 7 takes the second; both add 4, 0, 7 in that
					// order.
					if (source.WireType != WireType.String)
					{
						int fieldNumber = source.FieldNumber;
						do
						{
							// Each varint is appended in stream order; duplicates are kept as
							// separate entries, so list length equals the number of values read.
							list3.Add(source.ReadInt32());
						}
						while (source.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						ProtoBuf.SubItemToken subItemToken2 = ProtoReader.StartSubItem(source);
						// HasSubValue reports whether the packed block still has bytes left. The
						// loop reads varints until the block's declared length is used up, and an
						// empty block adds nothing.
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							list3.Add(source.ReadInt32());
						}
						// Ending the sub-item checks that the packed block was consumed to its end
						// before the outer loop reads the next header.
						ProtoReader.EndSubItem(subItemToken2, source);
					}
				}
				else if (num == 23)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData22 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData22, source);
						instance = playerGameData22;
					}
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.homeLocation = text2;
					}
				}
				else if (num == 24)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData23 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData23, source);
						instance = playerGameData23;
					}
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.tipBarText = text2;
					}
				}
				else if (num == 25)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData24 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData24, source);
						instance = playerGameData24;
					}
					bool flag2 = source.ReadBoolean();
					instance.showLevelUpDialog = flag2;
				}
				else if (num == 26)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData25 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData25, source);
						instance = playerGameData25;
					}
					bool flag2 = source.ReadBoolean();
					instance.showRankUpDialog = flag2;
				}
				else if (num == 27)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData26 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData26, source);
						instance = playerGameData26;
					}
					bool flag2 = source.ReadBoolean();
					instance.showNameEntryDialog = flag2;
				}
				else if (num == 28)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData27 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData27, source);
						instance = playerGameData27;
					}
					bool flag2 = source.ReadBoolean();
					instance.showMorningTab = flag2;
				}
				else if (num == 29)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData28 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData28, source);
						instance = playerGameData28;
					}
					bool flag2 = source.ReadBoolean();
					instance.sendPushNotifications = flag2;
				}
				else if (num == 30)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData29 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData29, source);
						instance = playerGameData29;
					}
					// huntAndPecks follows the same append-sub-message pattern as tweeters,
					// reading each IntLongPair through ReadIntLongPair with a fresh target.
					List<PlayerSave.IntLongPair> list4 = instance.huntAndPecks;
					if (list4 == null)
					{
						list4 = new List<PlayerSave.IntLongPair>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						List<PlayerSave.IntLongPair> list5 = list4;
						ProtoBuf.SubItemToken subItemToken3 = ProtoReader.StartSubItem(source);
						PlayerSave.IntLongPair intLongPair = ReadIntLongPair(null, source);
						ProtoReader.EndSubItem(subItemToken3, source);
						list5.Add(intLongPair);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 31)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData30 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData30, source);
						instance = playerGameData30;
					}
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.curMotto = text2;
					}
				}
				else if (num == 32)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData31 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData31, source);
						instance = playerGameData31;
					}
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.curAboutMe = text2;
					}
				}
				else if (num == 33)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData32 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData32, source);
						instance = playerGameData32;
					}
					List<string> list6 = instance.friendZenmetorIDs;
					if (list6 == null)
					{
						list6 = new List<string>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						// Unlike the single string fields, list entries are added exactly as
						// ReadString returns them, with no null check. The same holds for
						// blockedPlayerIDs and blockedRaps.
						list6.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 34)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData33 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData33, source);
						instance = playerGameData33;
					}
					List<string> list7 = instance.blockedPlayerIDs;
					if (list7 == null)
					{
						list7 = new List<string>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						list7.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 35)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData34 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData34, source);
						instance = playerGameData34;
					}
					// GroupStates entries are decoded by ReadHudCanvasGroupState, one fresh object
					// per field-35 occurrence.
					List<PlayerSave.HudCanvasGroupState> list8 = instance.GroupStates;
					if (list8 == null)
					{
						list8 = new List<PlayerSave.HudCanvasGroupState>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						List<PlayerSave.HudCanvasGroupState> list9 = list8;
						ProtoBuf.SubItemToken subItemToken4 = ProtoReader.StartSubItem(source);
						PlayerSave.HudCanvasGroupState hudCanvasGroupState = ReadHudCanvasGroupState(null, source);
						ProtoReader.EndSubItem(subItemToken4, source);
						list9.Add(hudCanvasGroupState);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 36)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData35 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData35, source);
						instance = playerGameData35;
					}
					List<bool> list10 = instance.phoneButtonStates;
					if (list10 == null)
					{
						list10 = new List<bool>();
					}
					// phoneButtonStates takes either the packed or the unpacked bool encoding,
					// decided by the wire type exactly as for numConsumables.
					if (source.WireType != WireType.String)
					{
						int fieldNumber = source.FieldNumber;
						do
						{
							list10.Add(source.ReadBoolean());
						}
						while (source.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						ProtoBuf.SubItemToken subItemToken5 = ProtoReader.StartSubItem(source);
						// Each bool in a packed block is one varint byte, so a block of length 4
						// yields four entries.
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							list10.Add(source.ReadBoolean());
						}
						ProtoReader.EndSubItem(subItemToken5, source);
					}
				}
				else if (num == 37)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData36 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData36, source);
						instance = playerGameData36;
					}
					// storedRaps and the savedAlbumData list below use the same per-element
					// sub-message loop, via ReadRapData and ReadAlbumSave.
					List<PlayerSave.RapData> list11 = instance.storedRaps;
					if (list11 == null)
					{
						list11 = new List<PlayerSave.RapData>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						List<PlayerSave.RapData> list12 = list11;
						ProtoBuf.SubItemToken subItemToken6 = ProtoReader.StartSubItem(source);
						PlayerSave.RapData rapData = ReadRapData(null, source);
						ProtoReader.EndSubItem(subItemToken6, source);
						list12.Add(rapData);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 38)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData37 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData37, source);
						instance = playerGameData37;
					}
					List<PlayerSave.AlbumSave> list13 = instance.savedAlbumData;
					if (list13 == null)
					{
						list13 = new List<PlayerSave.AlbumSave>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						List<PlayerSave.AlbumSave> list14 = list13;
						ProtoBuf.SubItemToken subItemToken7 = ProtoReader.StartSubItem(source);
						PlayerSave.AlbumSave albumSave = ReadAlbumSave(null, source);
						ProtoReader.EndSubItem(subItemToken7, source);
						list14.Add(albumSave);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 39)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData38 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData38, source);
						instance = playerGameData38;
					}
					int num2 = source.ReadInt32();
					instance.totalChatroomsEnteredAnalytics = num2;
				}
				else if (num == 40)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData39 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData39, source);
						instance = playerGameData39;
					}
					// Unlike the list fields, the existing weekendEvents object is passed to
					// ReadWeekendEvents, so data arriving in several field-40 occurrences is
					// merged into one object rather than replacing it.
					PlayerSave.WeekendEvents weekendEvents = instance.weekendEvents;
					ProtoBuf.SubItemToken subItemToken8 = ProtoReader.StartSubItem(source);
					PlayerSave.WeekendEvents weekendEvents2 = ReadWeekendEvents(weekendEvents, source);
					ProtoReader.EndSubItem(subItemToken8, source);
					weekendEvents = weekendEvents2;
					// The result is stored only when non-null, so a null from the nested read
					// keeps the current reference.
					if (weekendEvents != null)
					{
						instance.weekendEvents = weekendEvents;
					}
				}
				else if (num == 41)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData40 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData40, source);
						instance = playerGameData40;
					}
					// oneTimeSales uses the same merge-into-existing pattern as weekendEvents.
					PlayerSave.OneTimeSales oneTimeSales = instance.oneTimeSales;
					ProtoBuf.SubItemToken subItemToken9 = ProtoReader.StartSubItem(source);
					PlayerSave.OneTimeSales oneTimeSales2 = ReadOneTimeSales(oneTimeSales, source);
					ProtoReader.EndSubItem(subItemToken9, source);
					oneTimeSales = oneTimeSales2;
					if (oneTimeSales != null)
					{
						instance.oneTimeSales = oneTimeSales;
					}
				}
				else if (num == 42)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData41 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData41, source);
						instance = playerGameData41;
					}
					// rateMeData is merged the same way: the current object goes in and the result
					// is kept only if non-null.
					PlayerSave.RateMeData rateMeData = instance.rateMeData;
					ProtoBuf.SubItemToken subItemToken10 = ProtoReader.StartSubItem(source);
					PlayerSave.RateMeData rateMeData2 = ReadRateMeData(rateMeData, source);
					ProtoReader.EndSubItem(subItemToken10, source);
					rateMeData = rateMeData2;
					if (rateMeData != null)
					{
						instance.rateMeData = rateMeData;
					}
				}
				else if (num == 43)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData42 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData42, source);
						instance = playerGameData42;
					}
					// The song-title and group-name strings from field 43 onward follow the same
					// non-null assignment rule as lastName.
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.firstSongTitle = text2;
					}
				}
				else if (num == 44)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData43 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData43, source);
						instance = playerGameData43;
					}
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.lastSongTitle = text2;
					}
				}
				else if (num == 45)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData44 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData44, source);
						instance = playerGameData44;
					}
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.pendingSongTitle = text2;
					}
				}
				else if (num == 46)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData45 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData45, source);
						instance = playerGameData45;
					}
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.dariusGroupName = text2;
					}
				}
				else if (num == 47)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData46 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData46, source);
						instance = playerGameData46;
					}
					// storedBrands is merged through ReadBrands using the same pattern as the
					// other single nested objects.
					PlayerSave.Brands brands = instance.storedBrands;
					ProtoBuf.SubItemToken subItemToken11 = ProtoReader.StartSubItem(source);
					PlayerSave.Brands brands2 = ReadBrands(brands, source);
					ProtoReader.EndSubItem(subItemToken11, source);
					brands = brands2;
					if (brands != null)
					{
						instance.storedBrands = brands;
					}
				}
				else if (num == 48)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData47 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData47, source);
						instance = playerGameData47;
					}
					// filterChat and hasChangedName are plain boolean scalars; the last occurrence
					// in the stream wins.
					bool flag2 = source.ReadBoolean();
					instance.filterChat = flag2;
				}
				else if (num == 49)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData48 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData48, source);
						instance = playerGameData48;
					}
					bool flag2 = source.ReadBoolean();
					instance.hasChangedName = flag2;
				}
				else if (num == 50)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData49 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData49, source);
						instance = playerGameData49;
					}
					List<string> list15 = instance.blockedRaps;
					if (list15 == null)
					{
						list15 = new List<string>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						list15.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 51)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData50 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData50, source);
						instance = playerGameData50;
					}
					// giftsToSend entries are each decoded by ReadGiftToSend into a new object and
					// appended after any existing entries.
					List<PlayerSave.GiftToSend> list16 = instance.giftsToSend;
					if (list16 == null)
					{
						list16 = new List<PlayerSave.GiftToSend>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						List<PlayerSave.GiftToSend> list17 = list16;
						ProtoBuf.SubItemToken subItemToken12 = ProtoReader.StartSubItem(source);
						PlayerSave.GiftToSend giftToSend = ReadGiftToSend(null, source);
						ProtoReader.EndSubItem(subItemToken12, source);
						list17.Add(giftToSend);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 52)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData51 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData51, source);
						instance = playerGameData51;
					}
					// sentGiftTimes holds Int64 values and accepts both packed and unpacked
					// encodings, like the other packable lists.
					List<long> list18 = instance.sentGiftTimes;
					if (list18 == null)
					{
						list18 = new List<long>();
					}
					if (source.WireType != WireType.String)
					{
						int fieldNumber = source.FieldNumber;
						do
						{
							list18.Add(source.ReadInt64());
						}
						while (source.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						ProtoBuf.SubItemToken subItemToken13 = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							// Values in the packed block are variable-length varints, so the
							// element count depends on their sizes rather than on the block length
							// alone.
							list18.Add(source.ReadInt64());
						}
						ProtoReader.EndSubItem(subItemToken13, source);
					}
				}
				else if (num == 53)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData52 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData52, source);
						instance = playerGameData52;
					}
					// sentGifts is read one sub-message per field-53 occurrence through
					// ReadSentGifts.
					List<PlayerSave.SentGifts> list19 = instance.sentGifts;
					if (list19 == null)
					{
						list19 = new List<PlayerSave.SentGifts>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						List<PlayerSave.SentGifts> list20 = list19;
						ProtoBuf.SubItemToken subItemToken14 = ProtoReader.StartSubItem(source);
						PlayerSave.SentGifts sentGifts = ReadSentGifts(null, source);
						ProtoReader.EndSubItem(subItemToken14, source);
						list20.Add(sentGifts);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 54)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData53 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData53, source);
						instance = playerGameData53;
					}
					int num2 = source.ReadInt32();
					instance.nickisPicks_lastWeekViewed = num2;
				}
				else if (num == 55)
				{
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData54 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData54, source);
						instance = playerGameData54;
					}
					// Field 55 is a signed 64-bit varint, kept as a long on the instance.
					long nickisPicks_lastQueryForPicksTime = source.ReadInt64();
					instance.nickisPicks_lastQueryForPicksTime = nickisPicks_lastQueryForPicksTime;
				}
				else
				{
					// Any field number not matched above still forces the instance into existence,
					// so the unknown data has somewhere to be kept.
					if (instance == null)
					{
						PlayerSave.PlayerGameData playerGameData55 = new PlayerSave.PlayerGameData();
						ProtoReader.NoteObject(playerGameData55, source);
						instance = playerGameData55;
					}
					// AppendExtensionData stores the unrecognised field on the instance instead of
					// discarding it, so a later write can emit it again.
					source.AppendExtensionData(instance);
				}
			}
			else
			{
				// Field 1 is read here, after all other numbers are tested; the ordering of
				// branches does not affect the result, since exactly one matches.
				if (instance == null)
				{
					PlayerSave.PlayerGameData playerGameData56 = new PlayerSave.PlayerGameData();
					ProtoReader.NoteObject(playerGameData56, source);
					instance = playerGameData56;
				}
				// firstName follows the same rule as the other strings: a null read leaves the
				// existing value untouched.
				string text2 = source.ReadString();
				if (text2 != null)
				{
					instance.firstName = text2;
				}
			}
		}
		// Reached when the stream holds no fields at all and no instance was passed. An empty
		// PlayerGameData is still created and noted, so callers never receive null.
		if (instance == null)
		{
			PlayerSave.PlayerGameData playerGameData57 = new PlayerSave.PlayerGameData();
			ProtoReader.NoteObject(playerGameData57, source);
			instance = playerGameData57;
		}
		// Returns the same reference the caller passed when it was non-null; otherwise it returns
		// the object created above or on the first field.
		return instance;
	}

}
