/*
 * Converts several player-save types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, as one part of a TypeModel subclass. Each Write method emits a
 * type's members under fixed field numbers and skips zero, false, null and empty values, then
 * appends any preserved unknown fields. The matching Read method loops over field headers until
 * the current message ends, creates the target instance lazily, and stores unrecognised fields as
 * extension data on it. Nested messages and repeated entries are framed with
 * StartSubItem/EndSubItem and handed to the element type's own Read or Write method, so these
 * methods call one another recursively.
 */
using System;
using PlayerSave;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PlayerSaveSerializers {

	public sealed partial class MyPlayerSerializer : TypeModel {
		
		/// <summary>
		/// Reads a CribPlayerSaveData message whose only known field is 1, a repeated
		/// CribLocationData. When a caller passes an existing obj, entries are appended to its
		/// cribs list rather than replacing it. With null, an instance is created on the first
		/// header or at the end, so an empty message still yields a non-null result.
		/// </summary>
		private static global::PlayerSave.CribPlayerSaveData ReadCribPlayerSaveData(global::PlayerSave.CribPlayerSaveData obj, global::ProtoBuf.ProtoReader source) {
			int num;
			// ReadFieldHeader returns 0 once the current message or sub-item has no more fields,
			// which ends the loop; any positive value is the field number of the next entry.
			while((num = source.ReadFieldHeader()) > 0) {
				if(num != 1) {
					// Unknown field numbers are kept rather than skipped. The object must exist
					// first because the bytes are stored on it as extension data, which the Write
					// methods emit again, so fields this code does not know survive a
					// read-then-write round trip.
					if(obj == null) { obj = new global::PlayerSave.CribPlayerSaveData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
					source.AppendExtensionData(obj);
				} else {
					if(obj == null) { obj = new global::PlayerSave.CribPlayerSaveData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
					global::System.Collections.Generic.List<global::PlayerSave.CribLocationData> list = obj.cribs;
					if(list == null) {
						list = new global::System.Collections.Generic.List<global::PlayerSave.CribLocationData>();
					}
					// The field number is captured so the do-while keeps consuming entries only
					// while the next header repeats the same number. For example, headers 1,1,1,2
					// read three cribs here and leave the 2 for the outer loop.
					int fieldNumber = source.FieldNumber;
					do {
						global::System.Collections.Generic.List<global::PlayerSave.CribLocationData> subObj = list;
						// Each element is length-prefixed. StartSubItem limits reading to that
						// length so the nested ReadCribLocationData stops at the element's end,
						// and EndSubItem must follow to restore the outer limit before the next
						// header is read.
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Passing null makes every element a fresh instance instead of merging
						// into a previous one.
						global::PlayerSave.CribLocationData subValue = ReadCribLocationData(null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						subObj.Add(subValue);
					} while (source.TryReadFieldHeader(fieldNumber));
				}
			}
			// Reached when the message had no fields at all, for example a zero-length sub-item,
			// so callers never receive null.
			if(obj == null) { obj = new global::PlayerSave.CribPlayerSaveData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes a Customization as fields 1 to 6, each only when it differs from its default. A
		/// zero index or color, a null or empty string, or a null list produces no bytes, and a
		/// reader then leaves that member as the new instance has it.
		/// </summary>
		private static void WriteCustomization(global::PlayerSave.Customization obj, global::ProtoBuf.ProtoWriter dest) {
			// Only the exact Customization type is accepted; a derived runtime type goes to
			// ThrowUnexpectedSubtype, since only the members listed here would be written.
			if(obj.GetType() != typeof(global::PlayerSave.Customization)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.Customization), obj.GetType());
			int num = obj.customizationIndex;
			if(num != 0) {
				// Field 1 with the varint wire type gives the tag byte (1 << 3) | 0 = 8, followed
				// by the varint of the index; for example, 300 encodes as the two bytes 0xAC 0x02.
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
			string str = obj.customizationName;
			if(str != null && str != "") {
				// Strings use the length-delimited wire type, so the tag for field 2 is (2 << 3) |
				// 2 = 18, followed by the UTF-8 byte length and then the bytes.
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(str, dest);
			}
			string slotName = obj.slotName;
			if(slotName != null && slotName != "") {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(slotName, dest);
			}
			string colorName = obj.colorName;
			if(colorName != null && colorName != "") {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(colorName, dest);
			}
			// color is unsigned, so a value with high bits set, such as 0xFF000000, is written as
			// a plain five-byte varint rather than as a negative number.
			uint color = obj.color;
			if(color != 0U) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteUInt32(color, dest);
			}
			// Each Vector2 is written as its own field-6 entry rather than as one packed block,
			// which matches the reader's do-while that collects consecutive field-6 entries. An
			// empty list writes nothing, so on the wire it cannot be told apart from a null one.
			if(obj.pivotOverrides != null) {
				System.Collections.Generic.List<global::PlayerSave.Vector2> list = obj.pivotOverrides;
				foreach(global::PlayerSave.Vector2 elem in list) {
					ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
					// StartSubItem and EndSubItem must always be paired around the nested write so
					// the element gets the length prefix that the reader's StartSubItem uses to
					// bound it.
					global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(elem, dest);
					WriteVector2(elem, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			// Extension data captured by ReadCustomization's default branch is written last, after
			// all known fields.
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		/// <summary>
		/// Merges fields into obj when one is given, otherwise builds a new Customization. A scalar
		/// or string field that appears twice keeps the last value read.
		/// </summary>
		private static global::PlayerSave.Customization ReadCustomization(global::PlayerSave.Customization obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				switch(num) {
					case 1:
						if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int customizationIndex = source.ReadInt32();
							obj.customizationIndex = customizationIndex;
						break;
					case 2:
						if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string customizationName = source.ReadString();
						// Because of the null check, only a non-null read can overwrite the
						// current name; an empty string read from the wire still replaces it.
						if(customizationName != null) obj.customizationName = customizationName;
						break;
					case 3:
						if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string slotName = source.ReadString();
						if(slotName != null) obj.slotName = slotName;
						break;
					case 4:
						if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string colorName = source.ReadString();
						if(colorName != null) obj.colorName = colorName;
						break;
					case 5:
						if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						uint color = source.ReadUInt32();
							obj.color = color;
						break;
					case 6:
						if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// An existing pivotOverrides list is extended, so merging concatenates
						// pivots. For example, two entries already stored plus three on the wire
						// give five.
						global::System.Collections.Generic.List<global::PlayerSave.Vector2> list = obj.pivotOverrides;
						if(list == null) {
							list = new global::System.Collections.Generic.List<global::PlayerSave.Vector2>();
						}
						int fieldNumber = source.FieldNumber;
						do {
							global::System.Collections.Generic.List<global::PlayerSave.Vector2> subObj = list;
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							// Each Vector2 element is read into a new instance through
							// ReadVector2, bounded by its own sub-item.
							global::PlayerSave.Vector2 subValue = ReadVector2(null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							subObj.Add(subValue);
						} while (source.TryReadFieldHeader(fieldNumber));
						break;
					// Any field number other than 1 to 6 lands here and is kept as extension data
					// on obj.
					default:
						if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { obj = new global::PlayerSave.Customization(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes the storage list as repeated field 1, one length-prefixed StoredFurnitureItem per
		/// entry in list order, with WriteStoredFurnitureItem supplying each element's body.
		/// </summary>
		private static void WriteFurnitureInventoryData(global::PlayerSave.FurnitureInventoryData obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.FurnitureInventoryData)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.FurnitureInventoryData), obj.GetType());
			if(obj.storage != null) {
				System.Collections.Generic.List<global::PlayerSave.StoredFurnitureItem> list = obj.storage;
				foreach(global::PlayerSave.StoredFurnitureItem elem in list) {
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(elem, dest);
					WriteStoredFurnitureItem(elem, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		/// <summary>
		/// Reads the format written by WriteFurnitureInventoryData. Consecutive field-1 entries are
		/// read with ReadStoredFurnitureItem and appended to the storage list when obj already has
		/// one, and every other field becomes extension data.
		/// </summary>
		private static global::PlayerSave.FurnitureInventoryData ReadFurnitureInventoryData(global::PlayerSave.FurnitureInventoryData obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				if(num != 1) {
					if(obj == null) { obj = new global::PlayerSave.FurnitureInventoryData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
					source.AppendExtensionData(obj);
				} else {
					if(obj == null) { obj = new global::PlayerSave.FurnitureInventoryData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
					global::System.Collections.Generic.List<global::PlayerSave.StoredFurnitureItem> list = obj.storage;
					if(list == null) {
						list = new global::System.Collections.Generic.List<global::PlayerSave.StoredFurnitureItem>();
					}
					// If field-1 entries are split by another field, as in headers 1,2,1, the
					// do-while exits after the first entry and the outer loop handles the 2. The
					// second 1 then enters this branch again and appends to obj.storage when that
					// list existed.
					int fieldNumber = source.FieldNumber;
					do {
						global::System.Collections.Generic.List<global::PlayerSave.StoredFurnitureItem> subObj = list;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::PlayerSave.StoredFurnitureItem subValue = ReadStoredFurnitureItem(null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						subObj.Add(subValue);
					} while (source.TryReadFieldHeader(fieldNumber));
				}
			}
			// An empty message still produces an instance here.
			if(obj == null) { obj = new global::PlayerSave.FurnitureInventoryData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes seven members as fields 1 to 7: five strings as length-delimited entries, and
		/// lastProjectID and lastRunningScriptPriority as varints. Null or empty strings and zero
		/// integers are skipped.
		/// </summary>
		private static void WriteGameManagerSave(global::PlayerSave.GameManagerSave obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.GameManagerSave)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.GameManagerSave), obj.GetType());
			string str = obj.lastLocation;
			if(str != null && str != "") {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(str, dest);
			}
			string previousLocation = obj.previousLocation;
			if(previousLocation != null && previousLocation != "") {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(previousLocation, dest);
			}
			string previousScene = obj.previousScene;
			if(previousScene != null && previousScene != "") {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(previousScene, dest);
			}
			// A lastProjectID of 0 is never written, so a reader cannot tell a stored 0 from a
			// missing field; both leave the value the instance already holds.
			int num = obj.lastProjectID;
			if(num != 0) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
			string quickChatExitLocation = obj.quickChatExitLocation;
			if(quickChatExitLocation != null && quickChatExitLocation != "") {
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(quickChatExitLocation, dest);
			}
			string visitCribChatExitLocation = obj.visitCribChatExitLocation;
			if(visitCribChatExitLocation != null && visitCribChatExitLocation != "") {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(visitCribChatExitLocation, dest);
			}
			int lastRunningScriptPriority = obj.lastRunningScriptPriority;
			if(lastRunningScriptPriority != 0) {
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(lastRunningScriptPriority, dest);
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		/// <summary>
		/// Reads fields 1 to 7 into obj and creates it on the first header. Each case repeats the
		/// lazy creation because any field can come first, and no field order on the wire is
		/// assumed.
		/// </summary>
		private static global::PlayerSave.GameManagerSave ReadGameManagerSave(global::PlayerSave.GameManagerSave obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				switch(num) {
					case 1:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string lastLocation = source.ReadString();
						if(lastLocation != null) obj.lastLocation = lastLocation;
						break;
					case 2:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string previousLocation = source.ReadString();
						if(previousLocation != null) obj.previousLocation = previousLocation;
						break;
					case 3:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string previousScene = source.ReadString();
						if(previousScene != null) obj.previousScene = previousScene;
						break;
					case 4:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int lastProjectID = source.ReadInt32();
							obj.lastProjectID = lastProjectID;
						break;
					case 5:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string quickChatExitLocation = source.ReadString();
						if(quickChatExitLocation != null) obj.quickChatExitLocation = quickChatExitLocation;
						break;
					case 6:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string visitCribChatExitLocation = source.ReadString();
						if(visitCribChatExitLocation != null) obj.visitCribChatExitLocation = visitCribChatExitLocation;
						break;
					case 7:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// Because the writer only emits a non-zero priority, an absent field 7
						// leaves lastRunningScriptPriority untouched. This matters when merging
						// into an existing obj, whose current value then survives.
						int lastRunningScriptPriority = source.ReadInt32();
							obj.lastRunningScriptPriority = lastRunningScriptPriority;
						break;
					default:
						if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { obj = new global::PlayerSave.GameManagerSave(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes the target id as field 1, each customization key as a separate field-2 string,
		/// and stylePoints as field 3.
		/// </summary>
		private static void WriteGiftToSend(global::PlayerSave.GiftToSend obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.GiftToSend)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.GiftToSend), obj.GetType());
			string str = obj.targetZenmetorId;
			if(str != null && str != "") {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(str, dest);
			}
			// Unlike the single strings, list elements are written without an empty check. An
			// empty key still produces a field-2 entry of length 0 and reads back as an element.
			if(obj.customizationKeys != null) {
				System.Collections.Generic.List<string> list = obj.customizationKeys;
				foreach(string elem in list) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					ProtoWriter.WriteString(elem, dest);
				}
			}
			int num = obj.stylePoints;
			if(num != 0) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		/// <summary>
		/// Reads a GiftToSend. Field-2 strings are read inline with ReadString, since they need no
		/// sub-item framing.
		/// </summary>
		private static global::PlayerSave.GiftToSend ReadGiftToSend(global::PlayerSave.GiftToSend obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				switch(num) {
					case 1:
						if(obj == null) { obj = new global::PlayerSave.GiftToSend(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						string targetZenmetorId = source.ReadString();
						if(targetZenmetorId != null) obj.targetZenmetorId = targetZenmetorId;
						break;
					case 2:
						if(obj == null) { obj = new global::PlayerSave.GiftToSend(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						global::System.Collections.Generic.List<string> list = obj.customizationKeys;
						if(list == null) {
							list = new global::System.Collections.Generic.List<string>();
						}
						int fieldNumber = source.FieldNumber;
						do {
							// Strings carry their own length prefix, so each repeated entry is
							// read directly. For example, keys a, b and c sent as three field-2
							// entries add three items in that order.
							list.Add(source.ReadString());
						} while (source.TryReadFieldHeader(fieldNumber));
						break;
					case 3:
						if(obj == null) { obj = new global::PlayerSave.GiftToSend(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int stylePoints = source.ReadInt32();
							obj.stylePoints = stylePoints;
						break;
					default:
						if(obj == null) { obj = new global::PlayerSave.GiftToSend(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { obj = new global::PlayerSave.GiftToSend(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes IsEnabled and IsVisible as fields 1 and 2, each only when true. A state with both
		/// flags false writes nothing but its extension data, if any.
		/// </summary>
		private static void WriteHudCanvasGroupState(global::PlayerSave.HudCanvasGroupState obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.HudCanvasGroupState)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.HudCanvasGroupState), obj.GetType());
			bool isEnabled = obj.IsEnabled;
			if(isEnabled) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(isEnabled, dest);
			}
			bool isVisible = obj.IsVisible;
			if(isVisible) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(isVisible, dest);
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		private static global::PlayerSave.HudCanvasGroupState ReadHudCanvasGroupState(global::PlayerSave.HudCanvasGroupState obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				switch(num) {
					case 1:
						if(obj == null) { obj = new global::PlayerSave.HudCanvasGroupState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// A false value is never written by the method above, so merging into an
						// existing obj cannot turn a true flag false unless the stream holds an
						// explicit false entry.
						bool isEnabled = source.ReadBoolean();
							obj.IsEnabled = isEnabled;
						break;
					case 2:
						if(obj == null) { obj = new global::PlayerSave.HudCanvasGroupState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						bool isVisible = source.ReadBoolean();
							obj.IsVisible = isVisible;
						break;
					default:
						if(obj == null) { obj = new global::PlayerSave.HudCanvasGroupState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { obj = new global::PlayerSave.HudCanvasGroupState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes a key and a single nested Customization. The value goes out as one
		/// length-delimited field 2 built by WriteCustomization and is skipped when null.
		/// </summary>
		private static void WriteIntCustomizationPair(global::PlayerSave.IntCustomizationPair obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.IntCustomizationPair)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.IntCustomizationPair), obj.GetType());
			int num = obj.key;
			if(num != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
			if(obj.value != null) {
				global::PlayerSave.Customization value = obj.value;
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, dest);
				WriteCustomization(value, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		private static global::PlayerSave.IntCustomizationPair ReadIntCustomizationPair(global::PlayerSave.IntCustomizationPair obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				switch(num) {
					case 1:
						if(obj == null) { obj = new global::PlayerSave.IntCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int key = source.ReadInt32();
							obj.key = key;
						break;
					case 2:
						if(obj == null) { obj = new global::PlayerSave.IntCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// The current value is passed to ReadCustomization so a repeated field 2
						// merges into the existing Customization instead of replacing it. For
						// example, a first entry setting slotName and a second setting color leave
						// both set.
						global::PlayerSave.Customization value = obj.value;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::PlayerSave.Customization merged = ReadCustomization(value, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						// ReadCustomization always ends by creating an instance if it has none, so
						// this branch stores the merged instance.
						if(merged != null) obj.value = merged;
						break;
					default:
						if(obj == null) { obj = new global::PlayerSave.IntCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { obj = new global::PlayerSave.IntCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes key and value as varint fields 1 and 2 and omits each when zero, so a pair of 0
		/// and 0 writes no field bytes.
		/// </summary>
		private static void WriteIntIntPair(global::PlayerSave.IntIntPair obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.IntIntPair)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.IntIntPair), obj.GetType());
			int num = obj.key;
			if(num != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
			int value = obj.value;
			if(value != 0) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(value, dest);
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		/// <summary>
		/// Reads both varints back; a missing field leaves that member as the instance already
		/// holds it.
		/// </summary>
		private static global::PlayerSave.IntIntPair ReadIntIntPair(global::PlayerSave.IntIntPair obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				switch(num) {
					case 1:
						if(obj == null) { obj = new global::PlayerSave.IntIntPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int key = source.ReadInt32();
							obj.key = key;
						break;
					case 2:
						if(obj == null) { obj = new global::PlayerSave.IntIntPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int value = source.ReadInt32();
							obj.value = value;
						break;
					default:
						if(obj == null) { obj = new global::PlayerSave.IntIntPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { obj = new global::PlayerSave.IntIntPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes a key plus a list of Customization, each list entry as its own field-2
		/// sub-message, so the list order is the order a reader sees.
		/// </summary>
		private static void WriteIntListCustomizationPair(global::PlayerSave.IntListCustomizationPair obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.IntListCustomizationPair)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.IntListCustomizationPair), obj.GetType());
			int num = obj.key;
			if(num != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
			if(obj.value != null) {
				System.Collections.Generic.List<global::PlayerSave.Customization> list = obj.value;
				foreach(global::PlayerSave.Customization elem in list) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(elem, dest);
					WriteCustomization(elem, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
		
		private static global::PlayerSave.IntListCustomizationPair ReadIntListCustomizationPair(global::PlayerSave.IntListCustomizationPair obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while((num = source.ReadFieldHeader()) > 0) {
				switch(num) {
					case 1:
						if(obj == null) { obj = new global::PlayerSave.IntListCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						int key = source.ReadInt32();
							obj.key = key;
						break;
					case 2:
						if(obj == null) { obj = new global::PlayerSave.IntListCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						// As in the other repeated readers, entries join an existing value list on
						// obj when one is present, and each element is a fresh Customization.
						global::System.Collections.Generic.List<global::PlayerSave.Customization> list = obj.value;
						if(list == null) {
							list = new global::System.Collections.Generic.List<global::PlayerSave.Customization>();
						}
						int fieldNumber = source.FieldNumber;
						do {
							global::System.Collections.Generic.List<global::PlayerSave.Customization> subObj = list;
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::PlayerSave.Customization subValue = ReadCustomization(null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							subObj.Add(subValue);
						} while (source.TryReadFieldHeader(fieldNumber));
						break;
					default:
						if(obj == null) { obj = new global::PlayerSave.IntListCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { obj = new global::PlayerSave.IntListCustomizationPair(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
			return obj;
		}
		
		/// <summary>
		/// Writes the int key as varint field 1 and the long value as varint field 2 through
		/// WriteInt64, omitting each when zero. For example, key 3 and value 5 give the bytes 08 03
		/// 10 05, followed by any extension data.
		/// </summary>
		private static void WriteIntLongPair(global::PlayerSave.IntLongPair obj, global::ProtoBuf.ProtoWriter dest) {
			if(obj.GetType() != typeof(global::PlayerSave.IntLongPair)) ThrowUnexpectedSubtype(typeof(global::PlayerSave.IntLongPair), obj.GetType());
			int num = obj.key;
			if(num != 0) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(num, dest);
			}
			long value = obj.value;
			if(value != 0L) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(value, dest);
			}
			ProtoWriter.AppendExtensionData(obj, dest);
		}
	}
}
