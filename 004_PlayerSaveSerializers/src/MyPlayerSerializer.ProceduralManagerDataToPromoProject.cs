/*
 * Reads and writes several save-data types in the protobuf wire format, using one static
 * Write/Read pair per type on a protobuf-net TypeModel. Each writer emits only fields whose value
 * differs from its default, under fixed field numbers. Nested messages are written between
 * StartSubItem and EndSubItem, and any extension data kept from an earlier read is appended last.
 * Each reader loops over field headers until ReadFieldHeader returns 0, creates the target object
 * only when it first needs it, and dispatches on the field number. Unknown field numbers are
 * stored as extension data. Nested readers run only inside a StartSubItem/EndSubItem pair, so an
 * inner loop stops at the end of its sub-message rather than at the end of the outer message.
 */
using PlayerSave;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections;
using System.Collections.Generic;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
	/// <summary>
	/// Fills obj, or a new ProceduralManagerData when obj is null, from the current message. Field
	/// 1 is proceduralID, 2 cooldownTime, 3 nonPromos, 4 OBSOLETE_recentNonPromos, 5
	/// mostRecentNonPromoCSV and 6 recentNonPromos; any other number becomes extension data. Fields
	/// missing from the stream leave obj's existing values as they are, so passing a non-null obj
	/// merges the stream into it.
	/// </summary>
	private static ProceduralManagerData ReadProceduralManagerData(ProceduralManagerData obj, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns the next field number, or 0 at the end of the message or current
		// sub-item, which ends the loop. The tag is the field number shifted left three bits plus
		// the wire type, so tag byte 0x08 gives field 1.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// The nested ifs peel off field numbers from the outside in: 1 is handled in the
			// outermost else and 6 in the innermost, and any other number falls through to the
			// extension-data branch.
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									// The object is created only once a field actually arrives,
									// and NoteObject registers it with the reader before anything
									// is read into it.
									if (obj == null)
									{
										ProceduralManagerData proceduralManagerData = new ProceduralManagerData();
										ProtoReader.NoteObject(proceduralManagerData, reader);
										obj = proceduralManagerData;
									}
									// Unknown fields are stored on obj instead of being dropped,
									// so AppendExtensionData in a writer can emit them again
									// later.
									reader.AppendExtensionData(obj);
								}
								else
								{
									if (obj == null)
									{
										ProceduralManagerData proceduralManagerData2 = new ProceduralManagerData();
										ProtoReader.NoteObject(proceduralManagerData2, reader);
										obj = proceduralManagerData2;
									}
									// Items are appended to the collection currently held in
									// recentNonPromos; when that member is null, a new List is
									// used instead.
									ICollection<RecentNonPromoCSV> recentNonPromos = obj.recentNonPromos;
									bool flag = recentNonPromos == null;
									if (flag)
									{
										recentNonPromos = new List<RecentNonPromoCSV>();
									}
									int fieldNumber;
									// Repeated entries of one field are read in a single loop.
									// TryReadFieldHeader consumes the next header only if it
									// carries the same field number, so three consecutive field-6
									// entries give three items before control returns to the outer
									// loop.
									do
									{
										// Each element is a length-delimited sub-message, and the
										// token from StartSubItem must reach EndSubItem after the
										// element reader so the outer message's bounds are
										// restored.
										SubItemToken token = ProtoReader.StartSubItem(reader);
										// Passing null makes every element a fresh
										// RecentNonPromoCSV, never a merge into an existing entry.
										RecentNonPromoCSV item = ReadRecentNonPromoCSV(null, reader);
										ProtoReader.EndSubItem(token, reader);
										recentNonPromos.Add(item);
										fieldNumber = reader.FieldNumber;
									}
									while (reader.TryReadFieldHeader(fieldNumber));
								}
							}
							else
							{
								if (obj == null)
								{
									ProceduralManagerData proceduralManagerData3 = new ProceduralManagerData();
									ProtoReader.NoteObject(proceduralManagerData3, reader);
									obj = proceduralManagerData3;
								}
								// Field 5 is a varint, so the bytes AC 02 give 300: 0x2C plus 0x02
								// shifted left seven bits.
								obj.mostRecentNonPromoCSV = reader.ReadInt32();
							}
						}
						else
						{
							if (obj == null)
							{
								ProceduralManagerData proceduralManagerData4 = new ProceduralManagerData();
								ProtoReader.NoteObject(proceduralManagerData4, reader);
								obj = proceduralManagerData4;
							}
							// Field 4 uses the same element reader as field 3 but fills
							// OBSOLETE_recentNonPromos, following the same null rule; the two
							// collections are kept apart.
							ICollection<NonPromoProcedural> obsolete_recentNonPromos = obj.OBSOLETE_recentNonPromos;
							bool flag2 = obsolete_recentNonPromos == null;
							if (flag2)
							{
								obsolete_recentNonPromos = new List<NonPromoProcedural>();
							}
							int fieldNumber2;
							do
							{
								SubItemToken token2 = ProtoReader.StartSubItem(reader);
								// Each entry is read with a null target, so every element is a new
								// NonPromoProcedural.
								NonPromoProcedural item2 = ReadNonPromoProcedural(null, reader);
								ProtoReader.EndSubItem(token2, reader);
								obsolete_recentNonPromos.Add(item2);
								fieldNumber2 = reader.FieldNumber;
							}
							while (reader.TryReadFieldHeader(fieldNumber2));
						}
					}
					else
					{
						if (obj == null)
						{
							ProceduralManagerData proceduralManagerData5 = new ProceduralManagerData();
							ProtoReader.NoteObject(proceduralManagerData5, reader);
							obj = proceduralManagerData5;
						}
						// Field 3 fills nonPromos by appending to the existing collection, or to a
						// new List when that member is null.
						ICollection<NonPromoProcedural> nonPromos = obj.nonPromos;
						bool flag3 = nonPromos == null;
						if (flag3)
						{
							nonPromos = new List<NonPromoProcedural>();
						}
						int fieldNumber3;
						do
						{
							SubItemToken token3 = ProtoReader.StartSubItem(reader);
							NonPromoProcedural item3 = ReadNonPromoProcedural(null, reader);
							ProtoReader.EndSubItem(token3, reader);
							nonPromos.Add(item3);
							fieldNumber3 = reader.FieldNumber;
						}
						while (reader.TryReadFieldHeader(fieldNumber3));
					}
				}
				else
				{
					if (obj == null)
					{
						ProceduralManagerData proceduralManagerData6 = new ProceduralManagerData();
						ProtoReader.NoteObject(proceduralManagerData6, reader);
						obj = proceduralManagerData6;
					}
					// cooldownTime is read as an unsigned varint, so a value such as 3000000000,
					// above int.MaxValue, is kept intact.
					obj.cooldownTime = reader.ReadUInt32();
				}
			}
			else
			{
				if (obj == null)
				{
					ProceduralManagerData proceduralManagerData7 = new ProceduralManagerData();
					ProtoReader.NoteObject(proceduralManagerData7, reader);
					obj = proceduralManagerData7;
				}
				obj.proceduralID = reader.ReadInt32();
			}
		}
		// A message with no fields still yields a fresh, registered instance here, so this method
		// never returns null.
		bool flag4 = obj == null;
		if (flag4)
		{
			ProceduralManagerData proceduralManagerData8 = new ProceduralManagerData();
			ProtoReader.NoteObject(proceduralManagerData8, reader);
			obj = proceduralManagerData8;
		}
		return obj;
	}

	/// <summary>
	/// Writes the twelve members of a ProjectInstanceBasicData as fields 1 to 12, in ascending
	/// order. Each member is skipped when it holds its default (0, 0.0, 0f, null or ""), so it
	/// costs no bytes and a reader leaves its own value for that field unchanged.
	/// </summary>
	private static void WriteProjectInstanceBasicData(ProjectInstanceBasicData obj, ProtoWriter writer)
	{
		// Only the exact type is accepted and a derived instance throws, because this writer knows
		// only the base type's field numbers.
		bool flag = obj.GetType() != typeof(ProjectInstanceBasicData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProjectInstanceBasicData), obj.GetType());
		}
		int num = obj.uniqueId;
		bool flag2 = num != 0;
		if (flag2)
		{
			// The header packs field and wire type as (1 << 3) | 0, giving 0x08. A negative
			// uniqueId is still written as a varint and takes ten bytes, because int32 varints are
			// sign-extended to 64 bits.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num2 = obj.stage;
		bool flag3 = num2 != 0;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		int num3 = obj.lastStartedStage;
		bool flag4 = num3 != 0;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		string text = obj.platformType;
		// Null and "" are both omitted, so a field holding "" is not written and reads back as
		// whatever the receiving object already holds.
		bool flag5 = text != null && text != "";
		if (flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		double num4 = obj.stageStartedTime;
		// Doubles go out as Fixed64: eight little-endian bytes after tag 0x29, which is (5 << 3) |
		// 1. Because 0.0 and -0.0 both compare equal to zero, both are skipped.
		bool flag6 = num4 != 0.0;
		if (flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(num4, writer);
		}
		uint num5 = obj.workingStageDuration;
		// The uint takes the unsigned varint path, so 4000000000 costs five bytes and never the
		// ten-byte form used for negative ints.
		bool flag7 = num5 != 0U;
		if (flag7)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num5, writer);
		}
		float num6 = obj.performanceRating;
		// Floats go out as Fixed32: four bytes after tag 0x3D, which is (7 << 3) | 5. NaN compares
		// unequal to 0f and is written, while -0f is skipped.
		bool flag8 = num6 != 0f;
		if (flag8)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(num6, writer);
		}
		float num7 = obj.targetPerformanceRating;
		bool flag9 = num7 != 0f;
		if (flag9)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(num7, writer);
		}
		int num8 = obj.auditionBonusThreshold;
		bool flag10 = num8 != 0;
		if (flag10)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num8, writer);
		}
		string text2 = obj.instantTweeterListInfo;
		bool flag11 = text2 != null && text2 != "";
		if (flag11)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(text2, writer);
		}
		string text3 = obj.aboveStyleIntro;
		bool flag12 = text3 != null && text3 != "";
		if (flag12)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(text3, writer);
		}
		string text4 = obj.belowStyleIntro;
		bool flag13 = text4 != null && text4 != "";
		if (flag13)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(text4, writer);
		}
		// Extension data captured by an earlier read is appended after all known fields, so
		// unknown fields survive a read/write round trip.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads fields 1 to 12 into obj, creating a ProjectInstanceBasicData at the first field when
	/// obj is null; the numbers match WriteProjectInstanceBasicData one for one. If a field appears
	/// twice in the stream, the later value overwrites the earlier one.
	/// </summary>
	private static ProjectInstanceBasicData ReadProjectInstanceBasicData(ProjectInstanceBasicData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// Each case follows the same steps: create obj if it is still null, then read one
			// value into one member. Any unlisted number goes to the default case.
			switch (num)
			{
			case 1:
			{
				bool flag = obj == null;
				if (flag)
				{
					ProjectInstanceBasicData projectInstanceBasicData = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData, reader);
					obj = projectInstanceBasicData;
				}
				obj.uniqueId = reader.ReadInt32();
				break;
			}
			case 2:
			{
				bool flag2 = obj == null;
				if (flag2)
				{
					ProjectInstanceBasicData projectInstanceBasicData2 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData2, reader);
					obj = projectInstanceBasicData2;
				}
				obj.stage = reader.ReadInt32();
				break;
			}
			case 3:
			{
				bool flag3 = obj == null;
				if (flag3)
				{
					ProjectInstanceBasicData projectInstanceBasicData3 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData3, reader);
					obj = projectInstanceBasicData3;
				}
				obj.lastStartedStage = reader.ReadInt32();
				break;
			}
			case 4:
			{
				bool flag4 = obj == null;
				if (flag4)
				{
					ProjectInstanceBasicData projectInstanceBasicData4 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData4, reader);
					obj = projectInstanceBasicData4;
				}
				// A null result from ReadString is not assigned, so platformType keeps its prior
				// value in that case; an empty string is assigned.
				string text = reader.ReadString();
				bool flag5 = text != null;
				if (flag5)
				{
					obj.platformType = text;
				}
				break;
			}
			case 5:
			{
				bool flag6 = obj == null;
				if (flag6)
				{
					ProjectInstanceBasicData projectInstanceBasicData5 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData5, reader);
					obj = projectInstanceBasicData5;
				}
				// stageStartedTime comes from the eight-byte Fixed64 form that the writer uses for
				// field 5.
				obj.stageStartedTime = reader.ReadDouble();
				break;
			}
			case 6:
			{
				bool flag7 = obj == null;
				if (flag7)
				{
					ProjectInstanceBasicData projectInstanceBasicData6 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData6, reader);
					obj = projectInstanceBasicData6;
				}
				obj.workingStageDuration = reader.ReadUInt32();
				break;
			}
			case 7:
			{
				bool flag8 = obj == null;
				if (flag8)
				{
					ProjectInstanceBasicData projectInstanceBasicData7 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData7, reader);
					obj = projectInstanceBasicData7;
				}
				// Fields 7 and 8 are four-byte Fixed32 values, so a NaN written by the writer
				// reads back as NaN.
				obj.performanceRating = reader.ReadSingle();
				break;
			}
			case 8:
			{
				bool flag9 = obj == null;
				if (flag9)
				{
					ProjectInstanceBasicData projectInstanceBasicData8 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData8, reader);
					obj = projectInstanceBasicData8;
				}
				obj.targetPerformanceRating = reader.ReadSingle();
				break;
			}
			case 9:
			{
				bool flag10 = obj == null;
				if (flag10)
				{
					ProjectInstanceBasicData projectInstanceBasicData9 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData9, reader);
					obj = projectInstanceBasicData9;
				}
				obj.auditionBonusThreshold = reader.ReadInt32();
				break;
			}
			case 10:
			{
				bool flag11 = obj == null;
				if (flag11)
				{
					ProjectInstanceBasicData projectInstanceBasicData10 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData10, reader);
					obj = projectInstanceBasicData10;
				}
				string text2 = reader.ReadString();
				bool flag12 = text2 != null;
				if (flag12)
				{
					obj.instantTweeterListInfo = text2;
				}
				break;
			}
			case 11:
			{
				bool flag13 = obj == null;
				if (flag13)
				{
					ProjectInstanceBasicData projectInstanceBasicData11 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData11, reader);
					obj = projectInstanceBasicData11;
				}
				string text3 = reader.ReadString();
				bool flag14 = text3 != null;
				if (flag14)
				{
					obj.aboveStyleIntro = text3;
				}
				break;
			}
			case 12:
			{
				bool flag15 = obj == null;
				if (flag15)
				{
					ProjectInstanceBasicData projectInstanceBasicData12 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData12, reader);
					obj = projectInstanceBasicData12;
				}
				string text4 = reader.ReadString();
				bool flag16 = text4 != null;
				if (flag16)
				{
					obj.belowStyleIntro = text4;
				}
				break;
			}
			default:
			{
				bool flag17 = obj == null;
				if (flag17)
				{
					ProjectInstanceBasicData projectInstanceBasicData13 = new ProjectInstanceBasicData();
					ProtoReader.NoteObject(projectInstanceBasicData13, reader);
					obj = projectInstanceBasicData13;
				}
				reader.AppendExtensionData(obj);
				break;
			}
			}
		}
		// With no fields at all, a default instance is created here, so callers such as
		// ReadProjectInstanceSerializeData never receive null.
		bool flag18 = obj == null;
		if (flag18)
		{
			ProjectInstanceBasicData projectInstanceBasicData14 = new ProjectInstanceBasicData();
			ProtoReader.NoteObject(projectInstanceBasicData14, reader);
			obj = projectInstanceBasicData14;
		}
		return obj;
	}

	/// <summary>
	/// Writes the nested basicData as length-delimited field 1, then four int members as fields 2
	/// to 5, each skipped when 0, and finally any extension data.
	/// </summary>
	private static void WriteProjectInstanceSerializeData(ProjectInstanceSerializeData obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(ProjectInstanceSerializeData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProjectInstanceSerializeData), obj.GetType());
		}
		ProjectInstanceBasicData basicData = obj.basicData;
		bool flag2 = basicData != null;
		// A null basicData writes nothing for field 1, so on read the target's basicData is left
		// as it was.
		if (flag2)
		{
			// WireType.String marks a length-delimited payload. The StartSubItem/EndSubItem pair
			// must enclose exactly the one nested write so that the length prefix covers only that
			// body.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(basicData, writer);
			WriteProjectInstanceBasicData(basicData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int num = obj.projectDefName;
		bool flag3 = num != 0;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		int num2 = obj.roleId;
		bool flag4 = num2 != 0;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		int num3 = obj.prefixId;
		bool flag5 = num3 != 0;
		if (flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num3, writer);
		}
		int num4 = obj.numSerializedTasks;
		bool flag6 = num4 != 0;
		if (flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num4, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads fields 1 to 5 into obj, creating a ProjectInstanceSerializeData at the first field
	/// when obj is null; unknown numbers go to extension data.
	/// </summary>
	private static ProjectInstanceSerializeData ReadProjectInstanceSerializeData(ProjectInstanceSerializeData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				bool flag = obj == null;
				if (flag)
				{
					ProjectInstanceSerializeData projectInstanceSerializeData = new ProjectInstanceSerializeData();
					ProtoReader.NoteObject(projectInstanceSerializeData, reader);
					obj = projectInstanceSerializeData;
				}
				// The existing basicData is passed in, so a pre-filled obj or a second field-1
				// occurrence merges into that object: fields present overwrite, absent ones stay.
				ProjectInstanceBasicData basicData = obj.basicData;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				ProjectInstanceBasicData projectInstanceBasicData = ReadProjectInstanceBasicData(basicData, reader);
				ProtoReader.EndSubItem(token, reader);
				ProjectInstanceBasicData projectInstanceBasicData2 = projectInstanceBasicData;
				// ReadProjectInstanceBasicData never returns null, so this assignment always
				// happens; when basicData was already set, the same object is assigned back.
				bool flag2 = projectInstanceBasicData2 != null;
				if (flag2)
				{
					obj.basicData = projectInstanceBasicData2;
				}
				break;
			}
			case 2:
			{
				bool flag3 = obj == null;
				if (flag3)
				{
					ProjectInstanceSerializeData projectInstanceSerializeData2 = new ProjectInstanceSerializeData();
					ProtoReader.NoteObject(projectInstanceSerializeData2, reader);
					obj = projectInstanceSerializeData2;
				}
				obj.projectDefName = reader.ReadInt32();
				break;
			}
			case 3:
			{
				bool flag4 = obj == null;
				if (flag4)
				{
					ProjectInstanceSerializeData projectInstanceSerializeData3 = new ProjectInstanceSerializeData();
					ProtoReader.NoteObject(projectInstanceSerializeData3, reader);
					obj = projectInstanceSerializeData3;
				}
				obj.roleId = reader.ReadInt32();
				break;
			}
			case 4:
			{
				bool flag5 = obj == null;
				if (flag5)
				{
					ProjectInstanceSerializeData projectInstanceSerializeData4 = new ProjectInstanceSerializeData();
					ProtoReader.NoteObject(projectInstanceSerializeData4, reader);
					obj = projectInstanceSerializeData4;
				}
				obj.prefixId = reader.ReadInt32();
				break;
			}
			case 5:
			{
				bool flag6 = obj == null;
				if (flag6)
				{
					ProjectInstanceSerializeData projectInstanceSerializeData5 = new ProjectInstanceSerializeData();
					ProtoReader.NoteObject(projectInstanceSerializeData5, reader);
					obj = projectInstanceSerializeData5;
				}
				obj.numSerializedTasks = reader.ReadInt32();
				break;
			}
			default:
			{
				bool flag7 = obj == null;
				if (flag7)
				{
					ProjectInstanceSerializeData projectInstanceSerializeData6 = new ProjectInstanceSerializeData();
					ProtoReader.NoteObject(projectInstanceSerializeData6, reader);
					obj = projectInstanceSerializeData6;
				}
				reader.AppendExtensionData(obj);
				break;
			}
			}
		}
		bool flag8 = obj == null;
		if (flag8)
		{
			ProjectInstanceSerializeData projectInstanceSerializeData7 = new ProjectInstanceSerializeData();
			ProtoReader.NoteObject(projectInstanceSerializeData7, reader);
			obj = projectInstanceSerializeData7;
		}
		return obj;
	}

	/// <summary>
	/// Writes each entry of projectTable as its own field-1 sub-message, in list order, followed by
	/// extension data. A null list and an empty list both write no field-1 entries, so they read
	/// back the same way.
	/// </summary>
	private static void WriteProjectSaveData(ProjectSaveData obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(ProjectSaveData);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProjectSaveData), obj.GetType());
		}
		List<ProjectInstanceSerializeData> projectTable = obj.projectTable;
		bool flag2 = projectTable != null;
		if (flag2)
		{
			// Writing one header per element, rather than a packed block, is what lets the
			// do/while in ReadProjectSaveData collect the entries with TryReadFieldHeader.
			foreach (ProjectInstanceSerializeData item in projectTable)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteProjectInstanceSerializeData(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads repeated field 1 by appending to the list found in projectTable, or to a new List when
	/// that member is null. Any other field number is kept as extension data.
	/// </summary>
	private static ProjectSaveData ReadProjectSaveData(ProjectSaveData obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				bool flag = obj == null;
				if (flag)
				{
					ProjectSaveData projectSaveData = new ProjectSaveData();
					ProtoReader.NoteObject(projectSaveData, reader);
					obj = projectSaveData;
				}
				reader.AppendExtensionData(obj);
			}
			else
			{
				bool flag2 = obj == null;
				if (flag2)
				{
					ProjectSaveData projectSaveData2 = new ProjectSaveData();
					ProtoReader.NoteObject(projectSaveData2, reader);
					obj = projectSaveData2;
				}
				List<ProjectInstanceSerializeData> list = obj.projectTable;
				bool flag3 = list == null;
				if (flag3)
				{
					list = new List<ProjectInstanceSerializeData>();
				}
				int fieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null gives each entry a fresh ProjectInstanceSerializeData, so its
					// members start from that type's construction defaults.
					ProjectInstanceSerializeData item = ReadProjectInstanceSerializeData(null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
					// FieldNumber is still 1 here. TryReadFieldHeader(1) advances only if the next
					// header is also field 1; otherwise it leaves that header for the outer
					// ReadFieldHeader.
					fieldNumber = reader.FieldNumber;
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		bool flag4 = obj == null;
		if (flag4)
		{
			ProjectSaveData projectSaveData3 = new ProjectSaveData();
			ProtoReader.NoteObject(projectSaveData3, reader);
			obj = projectSaveData3;
		}
		return obj;
	}

	/// <summary>
	/// Writes location as field 1 and ID as field 2, both strings, and progress as varint field 3.
	/// Each is omitted when null, empty or 0.
	/// </summary>
	private static void WriteProjectTaskMarker(ProjectTaskMarker obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(ProjectTaskMarker);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProjectTaskMarker), obj.GetType());
		}
		string text = obj.location;
		bool flag2 = text != null && text != "";
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		string text2 = obj.ID;
		bool flag3 = text2 != null && text2 != "";
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(text2, writer);
		}
		int num = obj.progress;
		bool flag4 = num != 0;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads field 1 into location, 2 into ID and 3 into progress, and keeps other numbers as
	/// extension data. For example, a stream holding only field 3 with value 50 sets progress to 50
	/// and leaves location and ID unchanged.
	/// </summary>
	private static ProjectTaskMarker ReadProjectTaskMarker(ProjectTaskMarker obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						bool flag = obj == null;
						if (flag)
						{
							ProjectTaskMarker projectTaskMarker = new ProjectTaskMarker();
							ProtoReader.NoteObject(projectTaskMarker, reader);
							obj = projectTaskMarker;
						}
						reader.AppendExtensionData(obj);
					}
					else
					{
						bool flag2 = obj == null;
						if (flag2)
						{
							ProjectTaskMarker projectTaskMarker2 = new ProjectTaskMarker();
							ProtoReader.NoteObject(projectTaskMarker2, reader);
							obj = projectTaskMarker2;
						}
						obj.progress = reader.ReadInt32();
					}
				}
				else
				{
					bool flag3 = obj == null;
					if (flag3)
					{
						ProjectTaskMarker projectTaskMarker3 = new ProjectTaskMarker();
						ProtoReader.NoteObject(projectTaskMarker3, reader);
						obj = projectTaskMarker3;
					}
					// Only a non-null string is assigned, so ID keeps its earlier value otherwise.
					string text = reader.ReadString();
					bool flag4 = text != null;
					if (flag4)
					{
						obj.ID = text;
					}
				}
			}
			else
			{
				bool flag5 = obj == null;
				if (flag5)
				{
					ProjectTaskMarker projectTaskMarker4 = new ProjectTaskMarker();
					ProtoReader.NoteObject(projectTaskMarker4, reader);
					obj = projectTaskMarker4;
				}
				string text2 = reader.ReadString();
				bool flag6 = text2 != null;
				if (flag6)
				{
					obj.location = text2;
				}
			}
		}
		bool flag7 = obj == null;
		if (flag7)
		{
			ProjectTaskMarker projectTaskMarker5 = new ProjectTaskMarker();
			ProtoReader.NoteObject(projectTaskMarker5, reader);
			obj = projectTaskMarker5;
		}
		return obj;
	}

	/// <summary>
	/// Writes type, locationName and role as string fields 1 to 3, weight as Fixed32 field 4 and
	/// projectName as string field 5. Fields go out in ascending number order, though
	/// ReadPromoProject accepts them in any order.
	/// </summary>
	private static void WritePromoProject(PromoProject obj, ProtoWriter writer)
	{
		bool flag = obj.GetType() != typeof(PromoProject);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PromoProject), obj.GetType());
		}
		string text = obj.type;
		bool flag2 = text != null && text != "";
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		string text2 = obj.locationName;
		bool flag3 = text2 != null && text2 != "";
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(text2, writer);
		}
		string text3 = obj.role;
		bool flag4 = text3 != null && text3 != "";
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(text3, writer);
		}
		// A weight of 0f or -0f is omitted. A weight of 1.5 goes out as tag 0x25, which is (4 <<
		// 3) | 5, followed by the bytes 00 00 C0 3F.
		float num = obj.weight;
		bool flag5 = num != 0f;
		if (flag5)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(num, writer);
		}
		string text4 = obj.projectName;
		bool flag6 = text4 != null && text4 != "";
		if (flag6)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(text4, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads fields 1 to 5 of a PromoProject into obj or a new instance, using the same rules as
	/// the other readers. Null strings are not assigned, unknown numbers become extension data, and
	/// an empty message still yields a new object.
	/// </summary>
	private static PromoProject ReadPromoProject(PromoProject obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								bool flag = obj == null;
								if (flag)
								{
									PromoProject promoProject = new PromoProject();
									ProtoReader.NoteObject(promoProject, reader);
									obj = promoProject;
								}
								reader.AppendExtensionData(obj);
							}
							else
							{
								bool flag2 = obj == null;
								if (flag2)
								{
									PromoProject promoProject2 = new PromoProject();
									ProtoReader.NoteObject(promoProject2, reader);
									obj = promoProject2;
								}
								string text = reader.ReadString();
								bool flag3 = text != null;
								if (flag3)
								{
									obj.projectName = text;
								}
							}
						}
						else
						{
							bool flag4 = obj == null;
							if (flag4)
							{
								PromoProject promoProject3 = new PromoProject();
								ProtoReader.NoteObject(promoProject3, reader);
								obj = promoProject3;
							}
							// weight is read from the Fixed32 form written for field 4, so 00 00
							// C0 3F reads back as 1.5.
							obj.weight = reader.ReadSingle();
						}
					}
					else
					{
						bool flag5 = obj == null;
						if (flag5)
						{
							PromoProject promoProject4 = new PromoProject();
							ProtoReader.NoteObject(promoProject4, reader);
							obj = promoProject4;
						}
						string text2 = reader.ReadString();
						bool flag6 = text2 != null;
						if (flag6)
						{
							obj.role = text2;
						}
					}
				}
				else
				{
					bool flag7 = obj == null;
					if (flag7)
					{
						PromoProject promoProject5 = new PromoProject();
						ProtoReader.NoteObject(promoProject5, reader);
						obj = promoProject5;
					}
					string text3 = reader.ReadString();
					bool flag8 = text3 != null;
					if (flag8)
					{
						obj.locationName = text3;
					}
				}
			}
			else
			{
				bool flag9 = obj == null;
				if (flag9)
				{
					PromoProject promoProject6 = new PromoProject();
					ProtoReader.NoteObject(promoProject6, reader);
					obj = promoProject6;
				}
				string text4 = reader.ReadString();
				bool flag10 = text4 != null;
				if (flag10)
				{
					obj.type = text4;
				}
			}
		}
		// When no field was present, a registered default PromoProject is returned instead of
		// null.
		bool flag11 = obj == null;
		if (flag11)
		{
			PromoProject promoProject7 = new PromoProject();
			ProtoReader.NoteObject(promoProject7, reader);
			obj = promoProject7;
		}
		return obj;
	}
}
