/*
 * Converts several player-save record types to and from the protocol buffer wire format through
 * hand-written protobuf-net writer and reader routines, one Write/Read pair per type, with the
 * word-definition mini-game state covered only on the write side. Each writer checks the object's
 * exact runtime type and emits only fields that differ from their default (zero, false, null or
 * empty string). Repeated fields are written one header per element, and nested messages are
 * wrapped in length-delimited sub-items whose contents come from the matching nested writer. Each
 * reader loops over field headers until the current message or sub-item ends, creating the target
 * instance on first need and handing unknown fields to the extension store. Writers then append
 * that stored data, so fields this code does not know survive a load and save.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel {
	/// <summary>
	/// Writes the four task fields as varints under field numbers 1 to 4, then any retained
	/// extension data; the caller has already written this message's own header or sub-item prefix.
	/// </summary>
	private static void WriteTaskSaveData(PlayerSave.TaskSaveData obj, ProtoWriter writer) {
		// Only the exact TaskSaveData type passes; an instance of a derived type goes to
		// ThrowUnexpectedSubtype instead of being written as the base shape.
		if(obj.GetType() != typeof(PlayerSave.TaskSaveData)) ThrowUnexpectedSubtype(typeof(PlayerSave.TaskSaveData), obj.GetType());
		int totalClicks = obj.totalClicks;
		// A zero count is left out entirely, and the reader then keeps whatever the target already
		// holds. For example, totalClicks = 5 writes tag byte 0x08 ((1 << 3) | 0) then 0x05, while
		// 0 writes nothing.
		if(totalClicks != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(totalClicks, writer);
		}
		uint cooldownLeft = obj.cooldownLeft;
		if(cooldownLeft != 0u) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(cooldownLeft, writer);
		}
		bool isActive = obj.isActive;
		if(isActive) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isActive, writer);
		}
		bool isDisabled = obj.isDisabled;
		if(isDisabled) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isDisabled, writer);
		}
		// Runs after the known fields so unknown fields kept from an earlier read follow them in
		// the output.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// obj may be an existing instance to merge into; fields absent from the stream keep their
	/// current values, and a null obj is replaced by a new instance registered with the reader.
	/// </summary>
	private static PlayerSave.TaskSaveData ReadTaskSaveData(PlayerSave.TaskSaveData obj, ProtoReader reader) {
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					// The instance is created lazily and passed to NoteObject before any field is
					// assigned, and the same guard repeats in every case.
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TaskSaveData(), reader);
					int totalClicks = reader.ReadInt32();
					obj.totalClicks = totalClicks;
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TaskSaveData(), reader);
					uint cooldownLeft = reader.ReadUInt32();
					obj.cooldownLeft = cooldownLeft;
					break;
				}
				case 3: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TaskSaveData(), reader);
					bool isActive = reader.ReadBoolean();
					obj.isActive = isActive;
					break;
				}
				case 4: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TaskSaveData(), reader);
					bool isDisabled = reader.ReadBoolean();
					obj.isDisabled = isDisabled;
					break;
				}
				// Any field number not handled above is stored in obj's extension data rather than
				// dropped, so WriteTaskSaveData can emit it again.
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TaskSaveData(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		// An all-default message encodes to zero bytes, so the loop may never run; this still
		// yields a fresh instance instead of null.
		if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TaskSaveData(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the tweet record: integer fields as varints, fame as a 4-byte Fixed32 float, and four
	/// text fields as length-delimited strings, each only when non-default.
	/// </summary>
	private static void WriteTweetInfo(PlayerSave.TweetInfo obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.TweetInfo)) ThrowUnexpectedSubtype(typeof(PlayerSave.TweetInfo), obj.GetType());
		ulong startTime = obj.startTime;
		if(startTime != 0UL) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(startTime, writer);
		}
		uint duration = obj.duration;
		if(duration != 0u) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(duration, writer);
		}
		float fame = obj.fame;
		// Both 0f and -0f compare equal to zero here and are omitted, so a negative zero reads
		// back as 0; NaN is not equal to 0f and is written. Field 3 as Fixed32 gives tag byte 0x1D
		// ((3 << 3) | 5).
		if(fame != 0f) {
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(fame, writer);
		}
		int tweetListIndex = obj.tweetListIndex;
		if(tweetListIndex != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tweetListIndex, writer);
		}
		string tweetListFile = obj.tweetListFile;
		// Null and "" are treated alike and both omitted; the reader cannot tell them apart and
		// leaves the target's existing value in place.
		if(tweetListFile != null && tweetListFile != "") {
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(tweetListFile, writer);
		}
		string body = obj.body;
		if(body != null && body != "") {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(body, writer);
		}
		string hashtags = obj.hashtags;
		if(hashtags != null && hashtags != "") {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(hashtags, writer);
		}
		string additionalEvents = obj.additionalEvents;
		if(additionalEvents != null && additionalEvents != "") {
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			ProtoWriter.WriteString(additionalEvents, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	private static PlayerSave.TweetInfo ReadTweetInfo(PlayerSave.TweetInfo obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					ulong startTime = reader.ReadUInt64();
					obj.startTime = startTime;
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					uint duration = reader.ReadUInt32();
					obj.duration = duration;
					break;
				}
				case 3: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					float fame = reader.ReadSingle();
					obj.fame = fame;
					break;
				}
				case 4: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					int tweetListIndex = reader.ReadInt32();
					obj.tweetListIndex = tweetListIndex;
					break;
				}
				case 5: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					string tweetListFile = reader.ReadString();
					// Assignment happens only for a non-null result, so an existing value on a
					// merged target is never overwritten with null.
					if(tweetListFile != null) obj.tweetListFile = tweetListFile;
					break;
				}
				case 6: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					string body = reader.ReadString();
					if(body != null) obj.body = body;
					break;
				}
				case 7: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					string hashtags = reader.ReadString();
					if(hashtags != null) obj.hashtags = hashtags;
					break;
				}
				case 8: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					string additionalEvents = reader.ReadString();
					if(additionalEvents != null) obj.additionalEvents = additionalEvents;
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.TweetInfo(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the unsent message text, its 64-bit timestamp and the recipient id as fields 1, 2 and
	/// 3.
	/// </summary>
	private static void WriteUnSentPrivateMessage(PlayerSave.UnSentPrivateMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.UnSentPrivateMessage)) ThrowUnexpectedSubtype(typeof(PlayerSave.UnSentPrivateMessage), obj.GetType());
		string message = obj.message;
		if(message != null && message != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(message, writer);
		}
		long timeStamp = obj.timeStamp;
		if(timeStamp != 0L) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(timeStamp, writer);
		}
		// Field 3 carries zenmetorIDToSendTo; the reader assigns it back to the same member.
		string recipientId = obj.zenmetorIDToSendTo;
		if(recipientId != null && recipientId != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(recipientId, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	private static PlayerSave.UnSentPrivateMessage ReadUnSentPrivateMessage(PlayerSave.UnSentPrivateMessage obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.UnSentPrivateMessage(), reader);
					string message = reader.ReadString();
					if(message != null) obj.message = message;
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.UnSentPrivateMessage(), reader);
					long timeStamp = reader.ReadInt64();
					obj.timeStamp = timeStamp;
					break;
				}
				case 3: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.UnSentPrivateMessage(), reader);
					string recipientId = reader.ReadString();
					if(recipientId != null) obj.zenmetorIDToSendTo = recipientId;
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.UnSentPrivateMessage(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.UnSentPrivateMessage(), reader);
		return obj;
	}
	/// <summary>
	/// Writes VarTable as a repeated nested message under field 1, one header and one
	/// length-prefixed IntIntPair block per element, in list order; a null list writes nothing.
	/// </summary>
	private static void WriteVariableTable(PlayerSave.VariableTable obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.VariableTable)) ThrowUnexpectedSubtype(typeof(PlayerSave.VariableTable), obj.GetType());
		System.Collections.Generic.List<PlayerSave.IntIntPair> varTable = obj.VarTable;
		if(varTable != null) {
			System.Collections.Generic.List<PlayerSave.IntIntPair>.Enumerator enumerator = varTable.GetEnumerator();
			while(enumerator.MoveNext()) {
				PlayerSave.IntIntPair pair = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem opens the length-delimited block and EndSubItem closes it with the
				// body's size, so WriteIntIntPair must run between exactly these two calls.
				SubItemToken token = ProtoWriter.StartSubItem(pair, writer);
				WriteIntIntPair(pair, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	private static PlayerSave.VariableTable ReadVariableTable(PlayerSave.VariableTable obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.VariableTable(), reader);
					System.Collections.Generic.List<PlayerSave.IntIntPair> list = obj.VarTable;
					if(list == null) list = new System.Collections.Generic.List<PlayerSave.IntIntPair>();
					// The field number is captured so that the following do-while can consume
					// further adjacent entries of the same field without going back through the
					// switch.
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<PlayerSave.IntIntPair> target = list;
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						// Each element is read into a fresh IntIntPair (null target) bounded by
						// its own sub-item, so one pair's fields cannot spill into the next.
						PlayerSave.IntIntPair item = ReadIntIntPair(null, reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						target.Add(item);
					} while(reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.VariableTable(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.VariableTable(), reader);
		return obj;
	}
	/// <summary>
	/// Writes integer x and y as fields 1 and 2; a (0, 0) vector writes no known fields at all, and
	/// reading that back gives a new Vector2 with both coordinates 0.
	/// </summary>
	private static void WriteVector2(PlayerSave.Vector2 obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.Vector2)) ThrowUnexpectedSubtype(typeof(PlayerSave.Vector2), obj.GetType());
		int x = obj.x;
		if(x != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
		}
		int y = obj.y;
		if(y != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(y, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	private static PlayerSave.Vector2 ReadVector2(PlayerSave.Vector2 obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.Vector2(), reader);
					int x = reader.ReadInt32();
					obj.x = x;
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.Vector2(), reader);
					int y = reader.ReadInt32();
					obj.y = y;
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.Vector2(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.Vector2(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the weekend event record; rewardCollected is a repeated bool written unpacked under
	/// field 4, and timeZone goes out as a plain int32 varint.
	/// </summary>
	private static void WriteWeekendEvent(PlayerSave.WeekendEvent obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.WeekendEvent)) ThrowUnexpectedSubtype(typeof(PlayerSave.WeekendEvent), obj.GetType());
		string name = obj.name;
		if(name != null && name != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		float pointsCollectedLast = obj.pointsCollectedLast;
		if(pointsCollectedLast != 0f) {
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(pointsCollectedLast, writer);
		}
		float pointsCollected = obj.pointsCollected;
		if(pointsCollected != 0f) {
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(pointsCollected, writer);
		}
		// Unlike the scalar fields, every list element is written, false included, so the count
		// and positions survive. For example, [true, false, true] produces three field-4 entries:
		// 0x20 0x01, 0x20 0x00, 0x20 0x01.
		System.Collections.Generic.List<bool> rewardCollected = obj.rewardCollected;
		if(rewardCollected != null) {
			System.Collections.Generic.List<bool>.Enumerator enumerator = rewardCollected.GetEnumerator();
			while(enumerator.MoveNext()) {
				bool collected = enumerator.Current;
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(collected, writer);
			}
		}
		bool isEnabled = obj.isEnabled;
		if(isEnabled) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isEnabled, writer);
		}
		long startTime = obj.startTime;
		if(startTime != 0L) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt64(startTime, writer);
		}
		long endTime = obj.endTime;
		if(endTime != 0L) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt64(endTime, writer);
		}
		int timeZone = obj.timeZone;
		// A negative offset such as -5 is not zigzag-encoded, so its varint takes ten bytes; zero
		// is omitted like the other defaults.
		if(timeZone != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(timeZone, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	private static PlayerSave.WeekendEvent ReadWeekendEvent(PlayerSave.WeekendEvent obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					string name = reader.ReadString();
					if(name != null) obj.name = name;
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					float pointsCollectedLast = reader.ReadSingle();
					obj.pointsCollectedLast = pointsCollectedLast;
					break;
				}
				case 3: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					float pointsCollected = reader.ReadSingle();
					obj.pointsCollected = pointsCollected;
					break;
				}
				case 4: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					System.Collections.Generic.List<bool> list = obj.rewardCollected;
					if(list == null) list = new System.Collections.Generic.List<bool>();
					// Field 4 is accepted in both encodings: a run of separate varint entries, as
					// WriteWeekendEvent produces, or a single length-delimited packed block of
					// varints.
					if(reader.WireType != WireType.String) {
						int fieldNumber = reader.FieldNumber;
						do list.Add(reader.ReadBoolean()); while(reader.TryReadFieldHeader(fieldNumber));
					}
					else {
						// In the packed form the values sit inside one sub-item; HasSubValue keeps
						// returning true until that block's bytes are used up, and EndSubItem then
						// closes the block.
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						while(ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadBoolean());
						ProtoReader.EndSubItem(subItemToken, reader);
					}
					break;
				}
				case 5: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					bool isEnabled = reader.ReadBoolean();
					obj.isEnabled = isEnabled;
					break;
				}
				case 6: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					long startTime = reader.ReadInt64();
					obj.startTime = startTime;
					break;
				}
				case 7: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					long endTime = reader.ReadInt64();
					obj.endTime = endTime;
					break;
				}
				case 8: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					int timeZone = reader.ReadInt32();
					obj.timeZone = timeZone;
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvent(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the current event name as field 1 and each WeekendEvent in events as its own
	/// length-delimited field-2 entry, using WriteWeekendEvent for the body.
	/// </summary>
	private static void WriteWeekendEvents(PlayerSave.WeekendEvents obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.WeekendEvents)) ThrowUnexpectedSubtype(typeof(PlayerSave.WeekendEvents), obj.GetType());
		string currentEvent = obj.currentEvent;
		if(currentEvent != null && currentEvent != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(currentEvent, writer);
		}
		System.Collections.Generic.List<PlayerSave.WeekendEvent> events = obj.events;
		if(events != null) {
			System.Collections.Generic.List<PlayerSave.WeekendEvent>.Enumerator enumerator = events.GetEnumerator();
			while(enumerator.MoveNext()) {
				PlayerSave.WeekendEvent weekendEvent = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(weekendEvent, writer);
				WriteWeekendEvent(weekendEvent, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	private static PlayerSave.WeekendEvents ReadWeekendEvents(PlayerSave.WeekendEvents obj, ProtoReader reader) {
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvents(), reader);
					string currentEvent = reader.ReadString();
					if(currentEvent != null) obj.currentEvent = currentEvent;
					break;
				}
				case 2: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvents(), reader);
					System.Collections.Generic.List<PlayerSave.WeekendEvent> list = obj.events;
					if(list == null) list = new System.Collections.Generic.List<PlayerSave.WeekendEvent>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<PlayerSave.WeekendEvent> target = list;
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						// A fresh WeekendEvent is read per entry, so each event's fields start
						// from defaults rather than from the previous element.
						PlayerSave.WeekendEvent item = ReadWeekendEvent(null, reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						target.Add(item);
					} while(reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default: {
					if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvents(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null) ProtoReader.NoteObject(obj = new PlayerSave.WeekendEvents(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the mini-game state: the base state as a nested message, then the word list, the
	/// current index, the per-player info entries and the definition list, in field order 1 to 5.
	/// </summary>
	private static void WriteWordDefMiniGameState(PlayerSave.WordDefMiniGameState obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.WordDefMiniGameState)) ThrowUnexpectedSubtype(typeof(PlayerSave.WordDefMiniGameState), obj.GetType());
		PlayerSave.BaseMiniGameState baseState = obj.baseMiniGameState;
		// A null base state is omitted; otherwise its body is written by WriteBaseMiniGameState
		// inside its own length-delimited block.
		if(baseState != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken baseToken = ProtoWriter.StartSubItem(baseState, writer);
			WriteBaseMiniGameState(baseState, writer);
			ProtoWriter.EndSubItem(baseToken, writer);
		}
		System.Collections.Generic.List<string> gameWords = obj.gameWords;
		if(gameWords != null) {
			System.Collections.Generic.List<string>.Enumerator wordEnumerator = gameWords.GetEnumerator();
			while(wordEnumerator.MoveNext()) {
				string word = wordEnumerator.Current;
				// Every list entry gets its own field-2 header and is written even when empty, so
				// the number of words is kept, unlike the single-string fields that skip "".
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(word, writer);
			}
		}
		int curWordIndex = obj.curWordIndex;
		// Index 0 is omitted like other zero defaults, so a reader that starts from a fresh
		// instance gets 0 for it.
		if(curWordIndex != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(curWordIndex, writer);
		}
		System.Collections.Generic.List<PlayerSave.WordDefPlayerInfo> playersInfo = obj.wordDefPlayersInfo;
		if(playersInfo != null) {
			System.Collections.Generic.List<PlayerSave.WordDefPlayerInfo>.Enumerator playerEnumerator = playersInfo.GetEnumerator();
			while(playerEnumerator.MoveNext()) {
				PlayerSave.WordDefPlayerInfo playerInfo = playerEnumerator.Current;
				// Each player entry is nested the same way as the base state, one field-4 header
				// and one sub-item per element, in list order.
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken playerToken = ProtoWriter.StartSubItem(playerInfo, writer);
				WriteWordDefPlayerInfo(playerInfo, writer);
				ProtoWriter.EndSubItem(playerToken, writer);
			}
		}
		System.Collections.Generic.List<string> definitions = obj.gameWordDefinitions;
		if(definitions != null) {
			System.Collections.Generic.List<string>.Enumerator definitionEnumerator = definitions.GetEnumerator();
			while(definitionEnumerator.MoveNext()) {
				string definition = definitionEnumerator.Current;
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				ProtoWriter.WriteString(definition, writer);
			}
		}
		// Unknown fields kept from an earlier read are appended after field 5.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
