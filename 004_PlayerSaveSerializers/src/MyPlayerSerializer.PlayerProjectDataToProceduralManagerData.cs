/*
 * Converts several player-save classes to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, as members of the MyPlayerSerializer type model. Each Write method
 * checks that the object is exactly the expected class and writes its non-default fields in
 * ascending field-number order. It hands each nested element to the matching Write method inside a
 * length-prefixed sub-item, then replays any preserved unknown fields. Each Read method loops over
 * field headers, creates its object lazily, and reads nested elements with a null target so that
 * every element is a new instance. Private messages nest four levels deep:
 * PrivateMessageHistoryFull holds PrivateMessageHistory entries, which hold
 * PrivateMessagePlayerHistory entries, which hold PrivateMessage entries, and both directions
 * recurse down that chain.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE0079, IDE1006
namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Emits PlayerProjectData as up to seven fields. Lists 1–4, 6 and 7 are written as one
    /// length-delimited entry per element, and bracketWeight as a varint in field 5. Null lists and
    /// a zero bracketWeight produce no bytes, so an object with nothing set serialises to its
    /// extension data alone.
    /// </summary>
    private static void WritePlayerProjectData(global::PlayerSave.PlayerProjectData obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact class is accepted; a derived instance throws instead of being written as
        // its base, because nothing written here would identify a subclass.
        if((object)obj.GetType() != (object)typeof(global::PlayerSave.PlayerProjectData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PlayerProjectData), obj.GetType());
        // A null list writes nothing, just like an empty one, so after a round trip a reader
        // cannot tell the two apart.
        if(obj.guests != null)
        {
            foreach(var tmp in obj.guests)
            {
                // The header is repeated for every element, as an unpacked repeated field; field 1
                // with wire type String encodes as tag byte (1 << 3) | 2 = 10.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem reserves the length prefix and EndSubItem fills it in once
                // WriteInvitedGuest has finished. The two calls must bracket the nested write
                // exactly, and the returned token ties them together.
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteInvitedGuest(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if(obj.completedProjectsWindows != null)
        {
            foreach(var tmp in obj.completedProjectsWindows)
            {
                // Fields 2 and 3 carry the same element type, so only these distinct field numbers
                // keep the windows list and the reviews list apart when read back.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteCompletedProject(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if(obj.completedProjectsReviews != null)
        {
            foreach(var tmp in obj.completedProjectsReviews)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteCompletedProject(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if(obj.songs != null)
        {
            foreach(var tmp in obj.songs)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteSongInfo(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Zero is the protobuf default and is skipped, so a reader that meets no field 5 leaves
        // bracketWeight as the new object holds it. A negative value is still written, taking ten
        // bytes under standard int32 varint encoding.
        if(obj.bracketWeight != default(int))
        {
            // The varint tag for field 5 is (5 << 3) | 0 = 40.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.bracketWeight, writer);
        }
        if(obj.songVoteReceivedMessages != null)
        {
            foreach(var tmp in obj.songVoteReceivedMessages)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteSongVoteReceivedMessage(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if(obj.songFinishedBracketChangeMessages != null)
        {
            foreach(var tmp in obj.songFinishedBracketChangeMessages)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteSongFinishedBracketChangeMessageSaveData(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Writes back the unknown fields captured by ReadPlayerProjectData's default branch, so
        // fields this code does not know survive a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fills obj, or a new PlayerProjectData when obj is null, until ReadFieldHeader returns 0 at
    /// the end of the current message or sub-item. Fields may arrive in any order. A scalar field
    /// that appears twice keeps the later value: two field 5 entries leave the second one.
    /// </summary>
    private static global::PlayerSave.PlayerProjectData ReadPlayerProjectData(global::PlayerSave.PlayerProjectData obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                // The object is created on the first field seen rather than up front, and
                // NoteObject registers it with the reader for protobuf-net's object tracking.
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                var guests = obj.guests ?? new global::System.Collections.Generic.List<global::PlayerSave.InvitedGuest>();
                // The current field number is captured so the do-while can consume consecutive
                // entries of the same field without going back through the switch. The first
                // header with a different number ends the loop and is picked up by the next
                // ReadFieldHeader.
                var field1 = reader.FieldNumber;
                do
                {
                    // StartSubItem confines the reader to the element's length prefix, so
                    // ReadInvitedGuest sees end-of-message at the element boundary; EndSubItem
                    // then restores the outer limit.
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null makes ReadInvitedGuest build a fresh InvitedGuest for every
                    // entry instead of merging entries into one object.
                    guests.Add(ReadInvitedGuest(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field1));
                break;
            case 2:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                var completedProjectsWindows = obj.completedProjectsWindows ?? new global::System.Collections.Generic.List<global::PlayerSave.CompletedProject>();
                var field2 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    completedProjectsWindows.Add(ReadCompletedProject(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field2));
                break;
            case 3:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                var completedProjectsReviews = obj.completedProjectsReviews ?? new global::System.Collections.Generic.List<global::PlayerSave.CompletedProject>();
                var field3 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    completedProjectsReviews.Add(ReadCompletedProject(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field3));
                break;
            case 4:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                var songs = obj.songs ?? new global::System.Collections.Generic.List<global::PlayerSave.SongInfo>();
                var field4 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    songs.Add(ReadSongInfo(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field4));
                break;
            case 5:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                // Reads the varint as a signed 32-bit value, matching the WriteInt32 used for
                // field 5.
                obj.bracketWeight = reader.ReadInt32();
                break;
            case 6:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                var songVoteReceivedMessages = obj.songVoteReceivedMessages ?? new global::System.Collections.Generic.List<global::PlayerSave.SongVoteReceivedMessage>();
                var field5 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    songVoteReceivedMessages.Add(ReadSongVoteReceivedMessage(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field5));
                break;
            case 7:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                var songFinishedBracketChangeMessages = obj.songFinishedBracketChangeMessages ?? new global::System.Collections.Generic.List<global::PlayerSave.SongFinishedBracketChangeMessageSaveData>();
                var field6 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    songFinishedBracketChangeMessages.Add(ReadSongFinishedBracketChangeMessageSaveData(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field6));
                break;
            default:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
                // An unknown field is stored on obj rather than dropped, so AppendExtensionData
                // can emit it again when the object is next written.
                reader.AppendExtensionData(obj);
                break;
        }
        // A message with no fields never enters the switch, so without this line the method would
        // return null; an empty sub-item still yields a new instance.
        if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PlayerProjectData(), reader);
        return obj;
    }

    /// <summary>
    /// Writes up to three fields: message and timeStamp are skipped when null or empty, and
    /// fromRemotePlayer when false. For example, message "hi" with an empty timeStamp and
    /// fromRemotePlayer false produces only field 1, a length-delimited string of two UTF-8 bytes.
    /// </summary>
    private static void WritePrivateMessage(global::PlayerSave.PrivateMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(global::PlayerSave.PrivateMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PrivateMessage), obj.GetType());
        // Null and empty both write nothing, so either one reads back as whatever the receiving
        // object already holds.
        if(!(obj.message is null) && (obj.message != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.message, writer);
        }
        if(!(obj.timeStamp is null) && (obj.timeStamp != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.timeStamp, writer);
        }
        if(obj.fromRemotePlayer != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            // A true flag is written as varint 1 after tag byte (3 << 3) | 0 = 24.
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.fromRemotePlayer, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fills obj field by field. Fields missing from the input, such as a timeStamp that was empty
    /// and so never written, keep whatever the object already holds or its constructor set.
    /// </summary>
    private static global::PlayerSave.PrivateMessage ReadPrivateMessage(global::PlayerSave.PrivateMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessage(), reader);
                var message = reader.ReadString();
                // The null check keeps an existing value if ReadString yields null; an empty
                // string would still be assigned.
                if (message != null) obj.message = message;
                break;
            case 2:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessage(), reader);
                var timeStamp = reader.ReadString();
                if (timeStamp != null) obj.timeStamp = timeStamp;
                break;
            case 3:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessage(), reader);
                obj.fromRemotePlayer = reader.ReadBoolean();
                break;
            default:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessage(), reader);
                reader.AppendExtensionData(obj);
                break;
        }
        if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessage(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the per-player histories as repeated field 1, then ownerZenmetorID as field 2,
    /// leaving the owner out when it is null or empty.
    /// </summary>
    private static void WritePrivateMessageHistory(global::PlayerSave.PrivateMessageHistory obj, global::ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(global::PlayerSave.PrivateMessageHistory)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PrivateMessageHistory), obj.GetType());
        if(obj.privateMessagingHistory != null)
        {
            foreach(var tmp in obj.privateMessagingHistory)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                // Recurses one level down; each PrivateMessagePlayerHistory in turn writes its own
                // PrivateMessage list through WritePrivateMessage.
                WritePrivateMessagePlayerHistory(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if(!(obj.ownerZenmetorID is null) && (obj.ownerZenmetorID != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.ownerZenmetorID, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Rebuilds a history whose list entries are each read by ReadPrivateMessagePlayerHistory
    /// inside their own sub-item, with ownerZenmetorID taken from field 2.
    /// </summary>
    private static global::PlayerSave.PrivateMessageHistory ReadPrivateMessageHistory(global::PlayerSave.PrivateMessageHistory obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistory(), reader);
                var privateMessagingHistory = obj.privateMessagingHistory ?? new global::System.Collections.Generic.List<global::PlayerSave.PrivateMessagePlayerHistory>();
                var field1 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each nested read is bounded by its sub-item, so a malformed inner message
                    // cannot consume bytes that belong to the next entry.
                    privateMessagingHistory.Add(ReadPrivateMessagePlayerHistory(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field1));
                break;
            case 2:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistory(), reader);
                var ownerZenmetorID = reader.ReadString();
                if (ownerZenmetorID != null) obj.ownerZenmetorID = ownerZenmetorID;
                break;
            default:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistory(), reader);
                reader.AppendExtensionData(obj);
                break;
        }
        if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistory(), reader);
        return obj;
    }

    /// <summary>
    /// Top of the private-message chain: field 1 repeats PrivateMessageHistory entries and field 2
    /// repeats UnSentPrivateMessage entries, each written by its own method inside a
    /// length-prefixed sub-item.
    /// </summary>
    private static void WritePrivateMessageHistoryFull(global::PlayerSave.PrivateMessageHistoryFull obj, global::ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(global::PlayerSave.PrivateMessageHistoryFull)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PrivateMessageHistoryFull), obj.GetType());
        if(obj.fullPrivateMessagingHistory != null)
        {
            foreach(var tmp in obj.fullPrivateMessagingHistory)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                // The whole nested subtree, down to individual PrivateMessage entries, is written
                // before EndSubItem settles this entry's length, so the prefix covers everything
                // below it.
                WritePrivateMessageHistory(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if(obj.unsentMessages != null)
        {
            foreach(var tmp in obj.unsentMessages)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteUnSentPrivateMessage(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads both repeated fields back. If entries of fields 1 and 2 interleave on the wire, each
    /// run of consecutive same-numbered entries is consumed by one pass of its do-while, and the
    /// switch is revisited for the next run.
    /// </summary>
    private static global::PlayerSave.PrivateMessageHistoryFull ReadPrivateMessageHistoryFull(global::PlayerSave.PrivateMessageHistoryFull obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistoryFull(), reader);
                var fullPrivateMessagingHistory = obj.fullPrivateMessagingHistory ?? new global::System.Collections.Generic.List<global::PlayerSave.PrivateMessageHistory>();
                var field1 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    fullPrivateMessagingHistory.Add(ReadPrivateMessageHistory(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field1));
                break;
            case 2:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistoryFull(), reader);
                var unsentMessages = obj.unsentMessages ?? new global::System.Collections.Generic.List<global::PlayerSave.UnSentPrivateMessage>();
                var field2 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    unsentMessages.Add(ReadUnSentPrivateMessage(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field2));
                break;
            default:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistoryFull(), reader);
                reader.AppendExtensionData(obj);
                break;
        }
        if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessageHistoryFull(), reader);
        return obj;
    }

    /// <summary>
    /// numUnreadMessages is written only when nonzero, so a count of 0 and an absent field read
    /// back the same way. The message list follows as repeated field 3.
    /// </summary>
    private static void WritePrivateMessagePlayerHistory(global::PlayerSave.PrivateMessagePlayerHistory obj, global::ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(global::PlayerSave.PrivateMessagePlayerHistory)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PrivateMessagePlayerHistory), obj.GetType());
        if(!(obj.zenmetorID is null) && (obj.zenmetorID != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.zenmetorID, writer);
        }
        if(obj.numUnreadMessages != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.numUnreadMessages, writer);
        }
        if(obj.privateMessages != null)
        {
            foreach(var tmp in obj.privateMessages)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WritePrivateMessage(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Restores one player's history: zenmetorID from field 1, the unread count from field 2, and
    /// each PrivateMessage from its own field 3 sub-item.
    /// </summary>
    private static global::PlayerSave.PrivateMessagePlayerHistory ReadPrivateMessagePlayerHistory(global::PlayerSave.PrivateMessagePlayerHistory obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessagePlayerHistory(), reader);
                var zenmetorID = reader.ReadString();
                if (zenmetorID != null) obj.zenmetorID = zenmetorID;
                break;
            case 2:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessagePlayerHistory(), reader);
                // Assigned directly, so a later field 2 in the same message replaces an earlier
                // one.
                obj.numUnreadMessages = reader.ReadInt32();
                break;
            case 3:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessagePlayerHistory(), reader);
                var privateMessages = obj.privateMessages ?? new global::System.Collections.Generic.List<global::PlayerSave.PrivateMessage>();
                // The same batching as the other lists: runs of field 3 headers are read here
                // until a different header appears.
                var field2 = reader.FieldNumber;
                do
                {
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    privateMessages.Add(ReadPrivateMessage(null, reader));
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                } while (reader.TryReadFieldHeader(field2));
                break;
            default:
                if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessagePlayerHistory(), reader);
                reader.AppendExtensionData(obj);
                break;
        }
        if(obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PlayerSave.PrivateMessagePlayerHistory(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the procedural-manager state: proceduralID and mostRecentNonPromoCSV as int32
    /// varints, cooldownTime as an unsigned varint, and three repeated message fields. Fields 3 and
    /// 4 share WriteNonPromoProcedural as their element writer, while field 6 uses
    /// WriteRecentNonPromoCSV.
    /// </summary>
    private static void WriteProceduralManagerData(global::PlayerSave.ProceduralManagerData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if((object)obj.GetType() != (object)typeof(global::PlayerSave.ProceduralManagerData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.ProceduralManagerData), obj.GetType());
        if(obj.proceduralID != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.proceduralID, writer);
        }
        // The uint goes through WriteUInt32, so values above int.MaxValue stay positive varints of
        // at most five bytes; 3000000000, for example, takes five bytes.
        if(obj.cooldownTime != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(obj.cooldownTime, writer);
        }
        if(obj.nonPromos != null)
        {
            foreach(var tmp in obj.nonPromos)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteNonPromoProcedural(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 4 uses the same element layout as field 3, so only the field number tells a reader
        // which list an entry belongs to.
        if(obj.OBSOLETE_recentNonPromos != null)
        {
            foreach(var tmp in obj.OBSOLETE_recentNonPromos)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteNonPromoProcedural(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Zero is skipped like every other default, so a reader sees mostRecentNonPromoCSV 0 and
        // an absent field alike.
        if(obj.mostRecentNonPromoCSV != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.mostRecentNonPromoCSV, writer);
        }
        if(obj.recentNonPromos != null)
        {
            foreach(var tmp in obj.recentNonPromos)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                WriteRecentNonPromoCSV(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields kept from an earlier read are appended after all known fields, in the
        // order they were stored.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE0079, IDE1006
