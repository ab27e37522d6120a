/*
 * Serializes and deserializes a set of player-save types in the protobuf wire format, as partial
 * members of a protobuf-net TypeModel driving ProtoWriter and ProtoReader directly. Each WriteX
 * method first rejects subclasses. It then emits each member under a fixed field number, leaving
 * out default values, and writes nested objects as length-prefixed sub-items through the matching
 * WriteX. It finishes by replaying unknown fields kept from an earlier read. Each ReadX method
 * loops over field headers until the reader returns 0, creating and registering its target object
 * lazily, and reads nested fields through the matching ReadX between StartSubItem and EndSubItem.
 * Each Write and Read pair must agree on field numbers and wire types, or saved data is misread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ProtoBuf;
using ProtoBuf.Meta;
namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
	/// <summary>
	/// Reads an IntLongPair into the passed instance, or into a new one when null is passed, and
	/// never returns null. Field 1 fills key, field 2 fills value, and any other field is kept as
	/// extension data.
	/// </summary>
	private static global::PlayerSave.IntLongPair ReadIntLongPair(global::PlayerSave.IntLongPair instance, ProtoReader reader)
	{
		// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
		// loop. Fields may come in any order, and a scalar field seen twice keeps its last value.
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			switch (field)
			{
			case 1:
			{
				// The object is created on the first field rather than up front, so a
				// caller-supplied instance is reused as is. NoteObject registers the new object
				// with the reader before any of its content is read.
				if (instance == null)
				{
					global::PlayerSave.IntLongPair created = new global::PlayerSave.IntLongPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// ReadInt32 decodes the field by its wire type. For a varint, the bytes 0xAC 0x02
				// give 0x2C + (0x02 << 7) = 44 + 256 = 300.
				int value = reader.ReadInt32();
				instance.key = value;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::PlayerSave.IntLongPair created = new global::PlayerSave.IntLongPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				long value = reader.ReadInt64();
				instance.value = value;
				break;
			}
			default:
				if (instance == null)
				{
					global::PlayerSave.IntLongPair created = new global::PlayerSave.IntLongPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// Unknown field numbers are stored on the object instead of being dropped, so a
				// later write can emit them again through AppendExtensionData.
				reader.AppendExtensionData(instance);
				break;
			}
		}
		// A message with no fields at all still yields a fresh default object here, so callers
		// never receive null.
		if (instance == null)
		{
			global::PlayerSave.IntLongPair created = new global::PlayerSave.IntLongPair();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes an IntStringPair. ThrowUnexpectedSubtype throws for any instance whose runtime type
	/// is a subclass, so only this exact type is serialized.
	/// </summary>
	private static void WriteIntStringPair(global::PlayerSave.IntStringPair instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.IntStringPair))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.IntStringPair), instance.GetType());
		}
		int key = instance.key;
		// Zero is the default and is left out of the stream. On read, a missing field leaves key
		// at whatever the target already holds.
		if (key != 0)
		{
			// The header byte is (field << 3) | wire type, so field 1 as a varint is (1 << 3) | 0
			// = 8.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(key, writer);
		}
		string value = instance.value;
		// Null and empty strings are both left out, so after a round trip the two cannot be told
		// apart.
		if (value != null && !(value == ""))
		{
			// Field 2 as length-delimited gives header (2 << 3) | 2 = 18, followed by the UTF-8
			// byte length and then the bytes.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
		// Replays the unknown fields captured by an earlier read, placing them after all known
		// fields.
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads an IntStringPair with the same lazy creation, last-value-wins and extension-data
	/// handling as ReadIntLongPair.
	/// </summary>
	private static global::PlayerSave.IntStringPair ReadIntStringPair(global::PlayerSave.IntStringPair instance, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					global::PlayerSave.IntStringPair created = new global::PlayerSave.IntStringPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.key = value;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::PlayerSave.IntStringPair created = new global::PlayerSave.IntStringPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				string value = reader.ReadString();
				// A null result leaves the previous value in place instead of clearing it.
				if (value != null)
				{
					instance.value = value;
				}
				break;
			}
			default:
				if (instance == null)
				{
					global::PlayerSave.IntStringPair created = new global::PlayerSave.IntStringPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			global::PlayerSave.IntStringPair created = new global::PlayerSave.IntStringPair();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes an IntTaskSaveDataPair, nesting value as a length-prefixed sub-item under field 2.
	/// </summary>
	private static void WriteIntTaskSaveDataPair(global::PlayerSave.IntTaskSaveDataPair instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.IntTaskSaveDataPair))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.IntTaskSaveDataPair), instance.GetType());
		}
		int key = instance.key;
		if (key != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(key, writer);
		}
		global::PlayerSave.TaskSaveData taskSaveData = instance.value;
		// A null value writes no field at all. A non-null TaskSaveData with only default members
		// still writes field 2, with a zero-length body.
		if (taskSaveData != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// StartSubItem and EndSubItem must bracket exactly the nested write. The token marks
			// where the length prefix belongs, and EndSubItem fills it in once the nested byte
			// count is known.
			SubItemToken token = ProtoWriter.StartSubItem(taskSaveData, writer);
			WriteTaskSaveData(taskSaveData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads an IntTaskSaveDataPair. Field 2 is merged into the existing value instead of replacing
	/// it.
	/// </summary>
	private static global::PlayerSave.IntTaskSaveDataPair ReadIntTaskSaveDataPair(global::PlayerSave.IntTaskSaveDataPair instance, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					global::PlayerSave.IntTaskSaveDataPair created = new global::PlayerSave.IntTaskSaveDataPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.key = value;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::PlayerSave.IntTaskSaveDataPair created = new global::PlayerSave.IntTaskSaveDataPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// Passing the current value lets ReadTaskSaveData update that object. If field 2
				// appears twice, the second sub-item builds on the result of the first, following
				// protobuf merge rules for nested messages.
				global::PlayerSave.TaskSaveData orig = instance.value;
				// StartSubItem limits the reader to the nested length, so the inner header loop
				// gets 0 at its end. EndSubItem then returns the reader to the outer message.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				global::PlayerSave.TaskSaveData taskSaveData = ReadTaskSaveData(orig, reader);
				ProtoReader.EndSubItem(token, reader);
				global::PlayerSave.TaskSaveData taskSaveData2 = taskSaveData;
				// The value is assigned only when non-null, so the existing value is never cleared
				// by this step.
				if (taskSaveData2 != null)
				{
					instance.value = taskSaveData2;
				}
				break;
			}
			default:
				if (instance == null)
				{
					global::PlayerSave.IntTaskSaveDataPair created = new global::PlayerSave.IntTaskSaveDataPair();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			global::PlayerSave.IntTaskSaveDataPair created = new global::PlayerSave.IntTaskSaveDataPair();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes an InvitedGuest under fields 1 to 5. Each member is left out when it holds its
	/// default: null or empty for strings, 0 for ints, false for the flag.
	/// </summary>
	private static void WriteInvitedGuest(global::PlayerSave.InvitedGuest instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.InvitedGuest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.InvitedGuest), instance.GetType());
		}
		string entityName = instance.entityName;
		if (entityName != null && !(entityName == ""))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(entityName, writer);
		}
		int location = instance.location;
		if (location != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(location, writer);
		}
		string anchor = instance.anchor;
		if (anchor != null && !(anchor == ""))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(anchor, writer);
		}
		int projectId = instance.projectId;
		if (projectId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(projectId, writer);
		}
		bool hasTalked = instance.hasTalked;
		// Only true is written, as varint 1 under header (5 << 3) | 0 = 40. Because false is left
		// out, a stream without field 5 leaves hasTalked unchanged on read.
		if (hasTalked)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(hasTalked, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads an InvitedGuest. Each known field overwrites its member, except that strings keep
	/// their old value when ReadString returns null.
	/// </summary>
	private static global::PlayerSave.InvitedGuest ReadInvitedGuest(global::PlayerSave.InvitedGuest instance, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					global::PlayerSave.InvitedGuest created = new global::PlayerSave.InvitedGuest();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				string value = reader.ReadString();
				if (value != null)
				{
					instance.entityName = value;
				}
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::PlayerSave.InvitedGuest created = new global::PlayerSave.InvitedGuest();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.location = value;
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					global::PlayerSave.InvitedGuest created = new global::PlayerSave.InvitedGuest();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				string value = reader.ReadString();
				if (value != null)
				{
					instance.anchor = value;
				}
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					global::PlayerSave.InvitedGuest created = new global::PlayerSave.InvitedGuest();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.projectId = value;
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					global::PlayerSave.InvitedGuest created = new global::PlayerSave.InvitedGuest();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				bool value = reader.ReadBoolean();
				instance.hasTalked = value;
				break;
			}
			default:
				if (instance == null)
				{
					global::PlayerSave.InvitedGuest created = new global::PlayerSave.InvitedGuest();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			global::PlayerSave.InvitedGuest created = new global::PlayerSave.InvitedGuest();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a ListCustomizations as repeated field 1, with one length-prefixed Customization
	/// sub-item per element rather than a packed block.
	/// </summary>
	private static void WriteListCustomizations(global::PlayerSave.ListCustomizations instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.ListCustomizations))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.ListCustomizations), instance.GetType());
		}
		List<global::PlayerSave.Customization> customizations = instance.customizations;
		// A null list and an empty list both write nothing, so the two look the same in the
		// stream.
		if (customizations != null)
		{
			List<global::PlayerSave.Customization> list = customizations;
			foreach (global::PlayerSave.Customization item in list)
			{
				// The header is repeated before every element. A three-item list writes three
				// headers, each (1 << 3) | 2 = 10.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteCustomization(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a ListCustomizations. Field 1 starts a run of Customization sub-items, and every other
	/// field is kept as extension data.
	/// </summary>
	private static global::PlayerSave.ListCustomizations ReadListCustomizations(global::PlayerSave.ListCustomizations instance, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			// There is only one known field, so an if/else takes the place of the switch used by
			// the other readers.
			if (field != 1)
			{
				if (instance == null)
				{
					global::PlayerSave.ListCustomizations created = new global::PlayerSave.ListCustomizations();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					global::PlayerSave.ListCustomizations created = new global::PlayerSave.ListCustomizations();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<global::PlayerSave.Customization> list = instance.customizations;
				if (list == null)
				{
					list = new List<global::PlayerSave.Customization>();
				}
				// The field number is saved so the do-while can keep taking headers for the same
				// repeated field.
				int fieldNumber = reader.FieldNumber;
				// The first element is read unconditionally because the outer loop has already
				// consumed its header. TryReadFieldHeader then consumes the next header only if it
				// matches, and otherwise leaves it for the outer ReadFieldHeader. For example,
				// headers 1, 1, 2 read two elements here and hand the 2 back to the outer loop.
				do
				{
					List<global::PlayerSave.Customization> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed so each element is read into a new Customization rather than
					// merged into an existing object.
					global::PlayerSave.Customization item = ReadCustomization(null, reader);
					ProtoReader.EndSubItem(token, reader);
					list2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (instance == null)
		{
			global::PlayerSave.ListCustomizations created = new global::PlayerSave.ListCustomizations();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a ListListCustomizations. Each inner ListCustomizations becomes its own field-1
	/// sub-item, whose own field-1 Customization sub-items sit one level deeper.
	/// </summary>
	private static void WriteListListCustomizations(global::PlayerSave.ListListCustomizations instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.ListListCustomizations))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.ListListCustomizations), instance.GetType());
		}
		List<global::PlayerSave.ListCustomizations> customizationsLists = instance.customizationsLists;
		if (customizationsLists != null)
		{
			List<global::PlayerSave.ListCustomizations> list = customizationsLists;
			foreach (global::PlayerSave.ListCustomizations item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteListCustomizations(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads the nested list form by handing each field-1 sub-item to ReadListCustomizations,
	/// following the same run-reading pattern as ReadListCustomizations.
	/// </summary>
	private static global::PlayerSave.ListListCustomizations ReadListListCustomizations(global::PlayerSave.ListListCustomizations instance, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (instance == null)
				{
					global::PlayerSave.ListListCustomizations created = new global::PlayerSave.ListListCustomizations();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					global::PlayerSave.ListListCustomizations created = new global::PlayerSave.ListListCustomizations();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<global::PlayerSave.ListCustomizations> list = instance.customizationsLists;
				if (list == null)
				{
					list = new List<global::PlayerSave.ListCustomizations>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::PlayerSave.ListCustomizations> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed so each inner list starts from a new object and does not
					// share state with the previous element.
					global::PlayerSave.ListCustomizations item = ReadListCustomizations(null, reader);
					ProtoReader.EndSubItem(token, reader);
					list2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (instance == null)
		{
			global::PlayerSave.ListListCustomizations created = new global::PlayerSave.ListListCustomizations();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a MiniGamePlayerInfo, leaving out an empty zenmetorID and a zero score.
	/// </summary>
	private static void WriteMiniGamePlayerInfo(global::PlayerSave.MiniGamePlayerInfo instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.MiniGamePlayerInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.MiniGamePlayerInfo), instance.GetType());
		}
		string zenmetorID = instance.zenmetorID;
		if (zenmetorID != null && !(zenmetorID == ""))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(zenmetorID, writer);
		}
		int score = instance.score;
		// Score is written as a plain int32 varint, not zigzag-encoded. A positive score such as
		// 150 takes two bytes, while a negative one such as -1 is sign-extended to ten bytes.
		if (score != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(score, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a MiniGamePlayerInfo. If a field arrives twice, the last value wins, and unknown
	/// fields are kept as extension data.
	/// </summary>
	private static global::PlayerSave.MiniGamePlayerInfo ReadMiniGamePlayerInfo(global::PlayerSave.MiniGamePlayerInfo instance, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					global::PlayerSave.MiniGamePlayerInfo created = new global::PlayerSave.MiniGamePlayerInfo();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				string value = reader.ReadString();
				if (value != null)
				{
					instance.zenmetorID = value;
				}
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::PlayerSave.MiniGamePlayerInfo created = new global::PlayerSave.MiniGamePlayerInfo();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.score = value;
				break;
			}
			default:
				if (instance == null)
				{
					global::PlayerSave.MiniGamePlayerInfo created = new global::PlayerSave.MiniGamePlayerInfo();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			global::PlayerSave.MiniGamePlayerInfo created = new global::PlayerSave.MiniGamePlayerInfo();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a TelrotecProjectInstance using fields 1 to 10. All of these numbers are at most 15,
	/// so every header fits in one byte. For example, field 10 as a varint is (10 &lt;&lt; 3) | 0 =
	/// 80.
	/// </summary>
	private static void WriteTelrotecProjectInstance(global::PlayerSave.TelrotecProjectInstance instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.TelrotecProjectInstance))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.TelrotecProjectInstance), instance.GetType());
		}
		int projectID = instance.projectID;
		if (projectID != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(projectID, writer);
		}
		string scene = instance.scene;
		if (scene != null && !(scene == ""))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(scene, writer);
		}
		// startTime is unsigned and written with WriteUInt32. A value above int.MaxValue, such as
		// 3000000000, therefore stays positive and takes five varint bytes.
		uint startTime = instance.startTime;
		if (startTime != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(startTime, writer);
		}
		int progress = instance.progress;
		if (progress != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(progress, writer);
		}
		int priority = instance.priority;
		if (priority != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(priority, writer);
		}
		List<global::PlayerSave.ProjectTaskMarker> markers = instance.markers;
		// Each marker is written as its own field-6 sub-item through WriteProjectTaskMarker. A
		// null list writes no field-6 entries.
		if (markers != null)
		{
			List<global::PlayerSave.ProjectTaskMarker> list = markers;
			foreach (global::PlayerSave.ProjectTaskMarker item in list)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteProjectTaskMarker(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// trendingStartTime uses the same unsigned varint encoding as startTime, under field 7.
		uint trendingStartTime = instance.trendingStartTime;
		if (trendingStartTime != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(trendingStartTime, writer);
		}
		int energySpent = instance.energySpent;
		if (energySpent != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(energySpent, writer);
		}
		bool styleBonus = instance.styleBonus;
		if (styleBonus)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(styleBonus, writer);
		}
		int songSales = instance.songSales;
		if (songSales != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(songSales, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a TelrotecProjectInstance. Scalar fields overwrite the existing value. Field 6 reads a
	/// run of marker sub-items.
	/// </summary>
	private static global::PlayerSave.TelrotecProjectInstance ReadTelrotecProjectInstance(global::PlayerSave.TelrotecProjectInstance instance, ProtoReader reader)
	{
		// Field 3 and field 7 are read with ReadUInt32 to match their unsigned writes, so large
		// stored times are not turned negative.
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			switch (field)
			{
			case 1:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.projectID = value;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				string value = reader.ReadString();
				if (value != null)
				{
					instance.scene = value;
				}
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				uint value = reader.ReadUInt32();
				instance.startTime = value;
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.progress = value;
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.priority = value;
				break;
			}
			case 6:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// The markers are read as a run, as in ReadListCustomizations: one
				// ProjectTaskMarker per matching field-6 header, stopping when TryReadFieldHeader
				// sees a different field.
				List<global::PlayerSave.ProjectTaskMarker> list = instance.markers;
				if (list == null)
				{
					list = new List<global::PlayerSave.ProjectTaskMarker>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<global::PlayerSave.ProjectTaskMarker> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed so every marker is read into a new object.
					global::PlayerSave.ProjectTaskMarker item = ReadProjectTaskMarker(null, reader);
					ProtoReader.EndSubItem(token, reader);
					list2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// After the run ends, control returns to the outer loop, whose next
				// ReadFieldHeader takes the header that ended the run.
				break;
			}
			case 7:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				uint value = reader.ReadUInt32();
				instance.trendingStartTime = value;
				break;
			}
			case 8:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.energySpent = value;
				break;
			}
			case 9:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				bool value = reader.ReadBoolean();
				instance.styleBonus = value;
				break;
			}
			case 10:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.songSales = value;
				break;
			}
			default:
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			global::PlayerSave.TelrotecProjectInstance created = new global::PlayerSave.TelrotecProjectInstance();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a TelrotecProjectSaveData: the project list as repeated field 1, then activeId as
	/// field 2.
	/// </summary>
	private static void WriteTelrotecProjectSaveData(global::PlayerSave.TelrotecProjectSaveData instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(global::PlayerSave.TelrotecProjectSaveData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.TelrotecProjectSaveData), instance.GetType());
		}
		// The project list is written before activeId, but a reader must accept the fields in
		// either order.
		List<global::PlayerSave.TelrotecProjectInstance> projectList = instance.projectList;
		if (projectList != null)
		{
			List<global::PlayerSave.TelrotecProjectInstance> list = projectList;
			foreach (global::PlayerSave.TelrotecProjectInstance item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteTelrotecProjectInstance(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		int activeId = instance.activeId;
		// An activeId of 0 is left out, so on read it leaves the target's existing activeId in
		// place.
		if (activeId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(activeId, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a TelrotecProjectSaveData. Field 1 reads each project as a new TelrotecProjectInstance
	/// sub-item.
	/// </summary>
	private static global::PlayerSave.TelrotecProjectSaveData ReadTelrotecProjectSaveData(global::PlayerSave.TelrotecProjectSaveData instance, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			// list and fieldNumber are declared outside the switch because case 1 is not wrapped
			// in its own block, unlike the other cases.
			List<global::PlayerSave.TelrotecProjectInstance> list;
			int fieldNumber;
			switch (field)
			{
			case 1:
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectSaveData created = new global::PlayerSave.TelrotecProjectSaveData();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				list = instance.projectList;
				if (list == null)
				{
					list = new List<global::PlayerSave.TelrotecProjectInstance>();
				}
				// The number of the header that entered this case is saved so the loop keeps
				// reading only field-1 projects.
				fieldNumber = reader.FieldNumber;
				do
				{
					List<global::PlayerSave.TelrotecProjectInstance> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed so each project is read into a new TelrotecProjectInstance,
					// with its markers and extension data collected by
					// ReadTelrotecProjectInstance.
					global::PlayerSave.TelrotecProjectInstance item = ReadTelrotecProjectInstance(null, reader);
					ProtoReader.EndSubItem(token, reader);
					list2.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// Ending the run passes any header with a different number back to the outer loop,
				// for example field 2 for activeId.
				break;
			case 2:
			{
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectSaveData created = new global::PlayerSave.TelrotecProjectSaveData();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				int value = reader.ReadInt32();
				instance.activeId = value;
				break;
			}
			default:
				if (instance == null)
				{
					global::PlayerSave.TelrotecProjectSaveData created = new global::PlayerSave.TelrotecProjectSaveData();
					ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// Fields other than 1 and 2 are stored on the object so
				// WriteTelrotecProjectSaveData can replay them after activeId.
				reader.AppendExtensionData(instance);
				break;
			}
		}
		// With no fields at all, a default TelrotecProjectSaveData is still created and
		// registered, so the result is never null.
		if (instance == null)
		{
			global::PlayerSave.TelrotecProjectSaveData created = new global::PlayerSave.TelrotecProjectSaveData();
			ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}
}
