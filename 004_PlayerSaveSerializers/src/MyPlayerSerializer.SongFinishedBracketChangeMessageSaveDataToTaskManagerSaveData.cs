/*
 * Converts several player-save records to and from the protobuf wire format through protobuf-net's
 * low-level ProtoReader and ProtoWriter. The records are bracket-change messages, song info, vote
 * messages, stored furniture items, store data, string pairs and task-manager data. Each writer
 * first refuses subclasses, then emits only non-default fields in field-number order, and finally
 * replays any unknown fields it kept. Each reader walks field headers until the message ends and
 * creates its target object lazily on the first field. Unknown field numbers become extension
 * data, so a read followed by a write carries them through. Nested records are written and read
 * inside length-delimited sub-items, using the Write and Read methods of the nested type.
 */
using System;
using PlayerSave;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
    /// <summary>
    /// Fills obj, or a new instance when obj is null, from the current message or sub-item. Numbers
    /// 1 to 6 map to albumID, dateCreated, finalBracketRank, finalGlobalRank, acknowledged and
    /// bracketSongCount. It returns the same instance that received the values, so a caller that
    /// passes an existing object gets that object back.
    /// </summary>
    static global::PlayerSave.SongFinishedBracketChangeMessageSaveData ReadSongFinishedBracketChangeMessageSaveData(global::PlayerSave.SongFinishedBracketChangeMessageSaveData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or current sub-item, which ends the
        // loop. Fields may arrive in any order, and a repeated scalar field is simply overwritten
        // by its later value.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // A field number this reader does not know is kept as extension data on obj rather
                // than skipped. The matching writer's AppendExtensionData puts it back, so newer
                // fields survive a round trip through older code.
                default:
                {
					// The object is created only when the first field arrives, so a caller that
					// passes null still gets an instance even if every field is unknown.
					if(obj == null)
						{
							global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
							// The new instance is registered with the reader before any field is
							// assigned to it, in the same way in every branch of this file.
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						reader.AppendExtensionData(obj); continue;
					}
				case 1:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							// A null read leaves any value already on obj in place; a non-null
							// string, including an empty one, replaces it.
							if (var != null) obj.albumID = var;
							break;
						}
					}
				case 2:
					{
						{
						if(obj == null)
							{
								global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							long var = reader.ReadInt64();
							// Integer and boolean fields are assigned without a check; a header
							// repeated twice, for example 5 then 9, leaves the last value, 9.
							obj.dateCreated = var;
							break;
						}
					}
				case 3:
					{
						{
						if(obj == null)
							{
								global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.finalBracketRank = var;
							break;
						}
					}
				case 4:
					{
						{
						if(obj == null)
							{
								global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.finalGlobalRank = var;
							break;
						}
					}
				case 5:
					{
						{
						if(obj == null)
							{
								global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							bool var = reader.ReadBoolean();
							obj.acknowledged = var;
							break;
						}
					}
				case 6:
					{
						{
						if(obj == null)
							{
								global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.bracketSongCount = var;
							break;
						}
					}
            }
        }
        // An empty message has no headers, so the loop never runs and obj could still be null
        // here. Creating it now means this reader never returns null.
        if(obj == null)
						{
							global::PlayerSave.SongFinishedBracketChangeMessageSaveData typedObj = new global::PlayerSave.SongFinishedBracketChangeMessageSaveData();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						return obj;
    }

    /// <summary>
    /// Writes a SongInfo's fields 1 to 14 into the writer. A field is emitted only when it differs
    /// from its type's default, and the method ends with extension data kept from an earlier read.
    /// </summary>
    static void WriteSongInfo(global::PlayerSave.SongInfo obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact SongInfo type is accepted. A derived instance throws instead of being
        // written without its extra members.
        if(obj.GetType() != typeof(global::PlayerSave.SongInfo))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.SongInfo), obj.GetType());
        }
        // One local is reused for every string member; each block below reloads it before testing.
        string var;
        {
            var = obj.songName;
            if (var != null)
            {
                // Null and empty strings both write nothing. On read, such a field stays as the
                // freshly created or passed-in object holds it, so an empty string may not come
                // back as empty.
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        {
            var = obj.songDescription1;
            if (var != null)
            {
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        {
            var = obj.songDescription2;
            if (var != null)
            {
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        // Zero and false are not written, matching the proto3 convention that absent scalars mean
        // default. For example, songSales of 0 adds no bytes, while 250 adds a field-4 header and
        // a varint.
        if(obj.songSales != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.songSales, writer);
        }
        if(obj.isGeneric != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isGeneric, writer);
        }
        if(obj.isFinished != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isFinished, writer);
        }
        // Each PromoProject is written as its own field-7 entry rather than as one packed block. A
        // null list writes nothing, and an empty list writes nothing too.
        global::System.Collections.Generic.List<global::PlayerSave.PromoProject> list = obj.projectCycle;
        if (list != null)
        {
            
            global::System.Collections.Generic.List<global::PlayerSave.PromoProject>.Enumerator en = list.GetEnumerator();
            while(en.MoveNext())
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens a length-delimited block for the nested project, and
                // EndSubItem closes it after WritePromoProject has written its fields. Writing the
                // nested fields between these two calls is what makes the length prefix correct.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, writer);
                WritePromoProject(en.Current, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // albumID is field 8, written after the repeated field 7, so the on-wire order follows
            // field numbers rather than grouping by type.
            var = obj.albumID;
            if (var != null)
            {
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        if(obj.bracketWeight != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.bracketWeight, writer);
        }
        {
            var = obj.bracketKey;
            if (var != null)
            {
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        // serverSideVoterSales is a 64-bit field written as a varint; ReadSongInfo reads it back
        // with ReadInt64 to match.
        if(obj.serverSideVoterSales != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.serverSideVoterSales, writer);
        }
        {
            var = obj.globalKey;
            if (var != null)
            {
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        // The rap record is written as one field-13 sub-item only when present; a null rap omits
        // the field entirely.
        global::PlayerSave.RapData tbase_ = obj.rap;
        if (tbase_ != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tbase_, writer);
            WriteRapData(tbase_, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        if(obj.startingProject != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.startingProject, writer);
        }
        // Unknown fields collected by ReadSongInfo are appended after the known ones, so data from
        // a newer schema is written back unchanged.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Reads a SongInfo from the current message or sub-item into obj, creating the object lazily.
    /// The field numbers must stay in step with WriteSongInfo.
    /// </summary>
    static global::PlayerSave.SongInfo ReadSongInfo(global::PlayerSave.SongInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                {
					if(obj == null)
						{
							global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						// Unknown SongInfo fields are stored on obj as extension data for the
						// writer to replay.
						reader.AppendExtensionData(obj); continue;
					}
				case 1:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							// Strings follow the same rule in every case below: a null result from
							// ReadString never clears an existing value.
							string var = reader.ReadString();
							if (var != null) obj.songName = var;
							break;
						}
					}
				case 2:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.songDescription1 = var;
							break;
						}
					}
				case 3:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.songDescription2 = var;
							break;
						}
					}
				case 4:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.songSales = var;
							break;
						}
					}
				case 5:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							bool var = reader.ReadBoolean();
							obj.isGeneric = var;
							break;
						}
					}
				case 6:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							bool var = reader.ReadBoolean();
							obj.isFinished = var;
							break;
						}
					}
				case 7:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							// Repeated PromoProject entries are gathered into tmp_list, which
							// starts as obj.projectCycle or, when that is null, as a new list.
							global::System.Collections.Generic.List<global::PlayerSave.PromoProject> tmp_list = obj.projectCycle;
							if (tmp_list == null)
							{
								global::System.Collections.Generic.List<global::PlayerSave.PromoProject> tmp_typed_list = new global::System.Collections.Generic.List<global::PlayerSave.PromoProject>();
								tmp_list = tmp_typed_list;
								
							}
							// The current field number is remembered so the loop can keep
							// consuming entries while the next header repeats it.
							int field = reader.FieldNumber;
							do
							{
								// Each entry is its own length-delimited sub-item, opened here and
								// closed after ReadPromoProject has consumed its bytes.
								var token_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								// Passing null makes ReadPromoProject build a fresh PromoProject
								// for every entry.
								global::PlayerSave.PromoProject item_ = ReadPromoProject(null, reader);
								global::ProtoBuf.ProtoReader.EndSubItem(token_, reader);
								// TryReadFieldHeader consumes the next header only if it repeats
								// field 7. Three adjacent field-7 entries therefore produce three
								// Add calls in one pass, and a different header is left for the
								// outer loop.
								tmp_list.Add(item_);
							} while (reader.TryReadFieldHeader(field));
							break;
						}
					}
				case 8:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.albumID = var;
							break;
						}
					}
				case 9:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.bracketWeight = var;
							break;
						}
					}
				case 10:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.bracketKey = var;
							break;
						}
					}
				case 11:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							long var = reader.ReadInt64();
							obj.serverSideVoterSales = var;
							break;
						}
					}
				case 12:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.globalKey = var;
							break;
						}
					}
				case 13:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							// The existing rap object, if any, is handed to ReadRapData so the
							// incoming fields are merged into it rather than into a new record.
							global::PlayerSave.RapData tbase_ = obj.rap;
							var token_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							global::PlayerSave.RapData tkey_ = ReadRapData(tbase_, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token_, reader);
							// rap is replaced only when ReadRapData returns an object; a null
							// result keeps the current value.
							if (tkey_ != null) obj.rap = tkey_;
							break;
						}
					}
				case 14:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.startingProject = var;
							break;
						}
					}
            }
        }
        // With no fields at all, a new SongInfo is created so callers never receive null.
        if(obj == null)
						{
							global::PlayerSave.SongInfo typedObj = new global::PlayerSave.SongInfo();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						return obj;
    }
        /// <summary>
        /// Writes a SongVoteReceivedMessage as fields 1 to 7, skipping null or empty strings, zero
        /// numbers and false flags. Stored extension data follows the known fields.
        /// </summary>
        static void WriteSongVoteReceivedMessage(global::PlayerSave.SongVoteReceivedMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::PlayerSave.SongVoteReceivedMessage))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.SongVoteReceivedMessage), obj.GetType());
        }
        string var;
        {
            var = obj.albumID;
            if (var != null)
            {
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        // dateCreated and currentServerSalesFromVotes are 64-bit and use WriteInt64; the vote
        // counts are 32-bit. ReadSongVoteReceivedMessage reads each with the same width.
        if(obj.dateCreated != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.dateCreated, writer);
        }
        if(obj.newVotes != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.newVotes, writer);
        }
        if(obj.currentVotes != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.currentVotes, writer);
        }
        if(obj.acknowledged != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.acknowledged, writer);
        }
        if(obj.currentServerSalesFromVotes != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.currentServerSalesFromVotes, writer);
        }
        if(obj.songExpired != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.songExpired, writer);
        }
        // Unknown fields kept on obj by an earlier read are written back after the seven known
        // ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a SongVoteReceivedMessage, creating it lazily and storing unknown fields as extension
    /// data. Scalar fields take the last value seen for their number.
    /// </summary>
    static global::PlayerSave.SongVoteReceivedMessage ReadSongVoteReceivedMessage(global::PlayerSave.SongVoteReceivedMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                {
                    if(obj == null)
						{
							global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						reader.AppendExtensionData(obj); continue;
					}
				case 1:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.albumID = var;
							break;
						}
					}
				case 2:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							long var = reader.ReadInt64();
							obj.dateCreated = var;
							break;
						}
					}
				case 3:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.newVotes = var;
							break;
						}
					}
				case 4:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							int var = reader.ReadInt32();
							obj.currentVotes = var;
							break;
						}
					}
				case 5:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							bool var = reader.ReadBoolean();
							obj.acknowledged = var;
							break;
						}
					}
				case 6:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							long var = reader.ReadInt64();
							obj.currentServerSalesFromVotes = var;
							break;
						}
					}
				case 7:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							bool var = reader.ReadBoolean();
							obj.songExpired = var;
							break;
						}
					}
            }
        }
        // An empty message still yields a new SongVoteReceivedMessage instead of null.
        if(obj == null)
						{
							global::PlayerSave.SongVoteReceivedMessage typedObj = new global::PlayerSave.SongVoteReceivedMessage();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						return obj;
    }
        /// <summary>
        /// Writes a StoredFurnitureItem as two unsigned varints. An id or quantity of 0 is omitted,
        /// so an item with both at zero contributes only its extension data.
        /// </summary>
        static void WriteStoredFurnitureItem(global::PlayerSave.StoredFurnitureItem obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::PlayerSave.StoredFurnitureItem))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.StoredFurnitureItem), obj.GetType());
        }
        // The uint values use WriteUInt32 and are read back with ReadUInt32, so values above
        // int.MaxValue keep their bit pattern.
        if(obj.id != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(obj.id, writer);
        }
        if(obj.quantity != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(obj.quantity, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a StoredFurnitureItem's id and quantity, keeping unknown fields as extension data. A
    /// missing field leaves the member as the object already holds it.
    /// </summary>
    static global::PlayerSave.StoredFurnitureItem ReadStoredFurnitureItem(global::PlayerSave.StoredFurnitureItem obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                {
                    if(obj == null)
						{
							global::PlayerSave.StoredFurnitureItem typedObj = new global::PlayerSave.StoredFurnitureItem();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						reader.AppendExtensionData(obj); continue;
					}
				case 1:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.StoredFurnitureItem typedObj = new global::PlayerSave.StoredFurnitureItem();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							uint var = reader.ReadUInt32();
							obj.id = var;
							break;
						}
					}
				case 2:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.StoredFurnitureItem typedObj = new global::PlayerSave.StoredFurnitureItem();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							uint var = reader.ReadUInt32();
							obj.quantity = var;
							break;
						}
					}
            }
        }
        // Creates the item when the message carried no fields, so the result is never null.
        if(obj == null)
						{
							global::PlayerSave.StoredFurnitureItem typedObj = new global::PlayerSave.StoredFurnitureItem();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						return obj;
    }
        /// <summary>
        /// Writes two integer lists, seenCribItems as field 1 and seenClothingItems as field 2.
        /// Each element gets its own header and varint, in the unpacked form.
        /// </summary>
        static void WriteStoreSaveData(global::PlayerSave.StoreSaveData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::PlayerSave.StoreSaveData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.StoreSaveData), obj.GetType());
        }
        // One list local is reused for both fields; a null list is skipped, and an empty list also
        // writes nothing.
        global::System.Collections.Generic.List<int> list = obj.seenCribItems;
        if (list != null)
        {
            
            global::System.Collections.Generic.List<int>.Enumerator en = list.GetEnumerator();
            while(en.MoveNext())
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(en.Current, writer);
            }
        }
        // The local is reassigned to the second list, and its elements go out under field 2.
        list = obj.seenClothingItems;
        if (list != null)
        {
            
            global::System.Collections.Generic.List<int>.Enumerator en = list.GetEnumerator();
            while(en.MoveNext())
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(en.Current, writer);
            }
        }
        // Extension data kept by ReadStoreSaveData is replayed after both lists.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads StoreSaveData and accepts each list in either packed or unpacked wire form, so data
    /// from a writer that packs its ints is also understood.
    /// </summary>
    static global::PlayerSave.StoreSaveData ReadStoreSaveData(global::PlayerSave.StoreSaveData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                {
                    if(obj == null)
						{
							global::PlayerSave.StoreSaveData typedObj = new global::PlayerSave.StoreSaveData();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						reader.AppendExtensionData(obj); continue;
					}
				case 1:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.StoreSaveData typedObj = new global::PlayerSave.StoreSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							// Values for field 1 are collected into tmp_list, which starts from
							// seenCribItems or from a new list when that member is null.
							global::System.Collections.Generic.List<int> tmp_list = obj.seenCribItems;
							if (tmp_list == null)
							{
								global::System.Collections.Generic.List<int> tmp_typed_list = new global::System.Collections.Generic.List<int>();
								tmp_list = tmp_typed_list;
								
							}
							int field;
							// A non-String wire type means one plain varint per header, the form
							// WriteStoreSaveData emits.
							if (reader.WireType != ProtoBuf.WireType.String)
							{
								// The field number is kept so that adjacent repeats are read in
								// one pass. Headers 1, 1, 1 with values 4, 7, 9 add 4, 7 and 9
								// before returning to the outer loop.
								field = reader.FieldNumber;
								do
								{
									tmp_list.Add(reader.ReadInt32());
								} while (reader.TryReadFieldHeader(field));
							}
							else
							{
								// A String wire type means a packed block: one length prefix
								// followed by back-to-back varints.
								var token_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								// HasSubValue reports whether bytes remain in the packed block. A
								// block holding the varints 4, 7 and 9 runs this loop three times,
								// and EndSubItem then checks that the block was fully consumed.
								while (global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
								{
									tmp_list.Add(reader.ReadInt32());
								}
								global::ProtoBuf.ProtoReader.EndSubItem(token_, reader);
							}
							break;
						}
					}
				case 2:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.StoreSaveData typedObj = new global::PlayerSave.StoreSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							// Field 2 follows the same packed-or-unpacked logic as field 1,
							// starting from seenClothingItems.
							global::System.Collections.Generic.List<int> tmp_list = obj.seenClothingItems;
							if (tmp_list == null)
							{
								global::System.Collections.Generic.List<int> tmp_typed_list = new global::System.Collections.Generic.List<int>();
								tmp_list = tmp_typed_list;
								
							}
							int field;
							if (reader.WireType != ProtoBuf.WireType.String)
							{
								field = reader.FieldNumber;
								do
								{
									tmp_list.Add(reader.ReadInt32());
								} while (reader.TryReadFieldHeader(field));
							}
							else
							{
								var token_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								while (global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
								{
									tmp_list.Add(reader.ReadInt32());
								}
								global::ProtoBuf.ProtoReader.EndSubItem(token_, reader);
							}
							break;
						}
					}
            }
        }
        // A message with neither list still returns a new StoreSaveData, never null.
        if(obj == null)
						{
							global::PlayerSave.StoreSaveData typedObj = new global::PlayerSave.StoreSaveData();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						return obj;
    }
        /// <summary>
        /// Writes a key and value as string fields 1 and 2. A null or empty key or value is left
        /// out of the output.
        /// </summary>
        static void WriteStringStringPair(global::PlayerSave.StringStringPair obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::PlayerSave.StringStringPair))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.StringStringPair), obj.GetType());
        }
        string var;
        {
            var = obj.key;
            if (var != null)
            {
                // Because an empty string writes nothing, a pair with an empty key reads back with
                // its key as the new object holds it, not necessarily as an empty string.
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        {
            var = obj.value;
            if (var != null)
            {
                if (var != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(var, writer);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a StringStringPair's key and value, keeping unknown fields as extension data. A null
    /// string read never overwrites a value already present.
    /// </summary>
    static global::PlayerSave.StringStringPair ReadStringStringPair(global::PlayerSave.StringStringPair obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                {
                    if(obj == null)
						{
							global::PlayerSave.StringStringPair typedObj = new global::PlayerSave.StringStringPair();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						reader.AppendExtensionData(obj); continue;
					}
				case 1:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.StringStringPair typedObj = new global::PlayerSave.StringStringPair();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.key = var;
							break;
						}
					}
				case 2:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.StringStringPair typedObj = new global::PlayerSave.StringStringPair();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							string var = reader.ReadString();
							if (var != null) obj.value = var;
							break;
						}
					}
            }
        }
        // With no fields present, a new pair is created so the result is never null.
        if(obj == null)
						{
							global::PlayerSave.StringStringPair typedObj = new global::PlayerSave.StringStringPair();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						return obj;
    }
        /// <summary>
        /// Writes each ActiveCategory in activeCategories as its own field-1 sub-item, using
        /// WriteActiveCategory for the nested content.
        /// </summary>
        static void WriteTaskManagerSaveData(global::PlayerSave.TaskManagerSaveData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::PlayerSave.TaskManagerSaveData))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.TaskManagerSaveData), obj.GetType());
        }
        // A null list writes no field-1 entries, and the message then holds only extension data,
        // if any.
        global::System.Collections.Generic.List<global::PlayerSave.ActiveCategory> list = obj.activeCategories;
        if (list != null)
        {
            
            global::System.Collections.Generic.List<global::PlayerSave.ActiveCategory>.Enumerator en = list.GetEnumerator();
            while(en.MoveNext())
            {
                // Each category gets a field-1 header with the String wire type, because a nested
                // message is length-delimited.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, writer);
                WriteActiveCategory(en.Current, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads TaskManagerSaveData, collecting adjacent field-1 entries as ActiveCategory records and
    /// keeping unknown fields as extension data.
    /// </summary>
    static global::PlayerSave.TaskManagerSaveData ReadTaskManagerSaveData(global::PlayerSave.TaskManagerSaveData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                default:
                {
                    if(obj == null)
						{
							global::PlayerSave.TaskManagerSaveData typedObj = new global::PlayerSave.TaskManagerSaveData();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						reader.AppendExtensionData(obj); continue;
					}
				case 1:
					{
						{
							if(obj == null)
							{
								global::PlayerSave.TaskManagerSaveData typedObj = new global::PlayerSave.TaskManagerSaveData();
								global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
								obj = typedObj;
							}
							// Entries are added to tmp_list, which starts as activeCategories or,
							// when that is null, as a new list.
							global::System.Collections.Generic.List<global::PlayerSave.ActiveCategory> tmp_list = obj.activeCategories;
							if (tmp_list == null)
							{
								global::System.Collections.Generic.List<global::PlayerSave.ActiveCategory> tmp_typed_list = new global::System.Collections.Generic.List<global::PlayerSave.ActiveCategory>();
								tmp_list = tmp_typed_list;
								
							}
							// The field number is remembered so TryReadFieldHeader can continue
							// through consecutive field-1 entries without leaving this case.
							int field = reader.FieldNumber;
							do
							{
								var token_ = global::ProtoBuf.ProtoReader.StartSubItem(reader);
								// Each category is read from null inside its own sub-item, so
								// every entry becomes a new ActiveCategory.
								global::PlayerSave.ActiveCategory item_ = ReadActiveCategory(null, reader);
								global::ProtoBuf.ProtoReader.EndSubItem(token_, reader);
								tmp_list.Add(item_);
							} while (reader.TryReadFieldHeader(field));
							break;
						}
					}
            }
        }
        // An empty message still produces a TaskManagerSaveData instance, so this reader never
        // returns null.
        if(obj == null)
						{
							global::PlayerSave.TaskManagerSaveData typedObj = new global::PlayerSave.TaskManagerSaveData();
							global::ProtoBuf.ProtoReader.NoteObject(typedObj, reader);
							obj = typedObj;
						}
						return obj;
    }
}
