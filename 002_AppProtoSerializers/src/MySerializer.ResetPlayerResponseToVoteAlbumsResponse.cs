/*
 * Turns AppProtos messages into protocol buffers bytes and back, with one static Write and one
 * Read method per type; the ProtoWriter or ProtoReader passed in is the only state they share. A
 * writer emits each field's header and value, and wraps a nested message in StartSubItem and
 * EndSubItem so it travels as a length-delimited field. A reader loops over field headers, picks a
 * case by tag and calls the nested type's reader inside the same framing. Readers merge into an
 * object passed in, or create one when they first need it. Enums go through explicit switch tables
 * that map members to wire numbers.
 */
#pragma warning disable CS1591, CS0612, CS3021
// The writer and reader of each contract type of keys 141 to 178 that no other piece holds. They follow
// the contract attributes in AppProtos: fields in tag order, a field at its default value left
// off the wire, unknown fields kept through IExtensible and written back last.
namespace AppProtoSerializers
{
    public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills a ResetPlayerResponse from payloadSecurity at tag 1, error at tag 2 and the string
        /// result at tag 3, taking the tags in whatever order they arrive. With a non-null obj the
        /// fields are merged into it. With null, the first field read creates the instance. The
        /// same method serves a top-level message and one nested inside another, because the header
        /// loop stops at whichever boundary is current.
        /// </summary>
        private static global::AppProtos.ResetPlayerResponse ReadResetPlayerResponse(global::AppProtos.ResetPlayerResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the input or at the end of the enclosing
            // sub-item, and that ends the loop. fieldNumber holds the tag of the header just read.
            // The wire type that came with the header stays inside the reader and governs the next
            // Read call, so each case must read exactly one value of the matching kind.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // The instance is created and handed to the reader through NoteObject
                            // before any field value is read, including a nested sub-item. Every
                            // case and the default branch repeat this guard, because the first tag
                            // in the body can be any of them. When an object was passed in, the
                            // guard does nothing and that object is filled.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ResetPlayerResponse(), reader);
                            {
                                // The existing payloadSecurity, which may be null, is handed to
                                // ReadPayloadSecurity. A second tag 1 in the same body is
                                // therefore read into the object already built, which follows the
                                // protobuf rule that a repeated singular message field merges
                                // rather than replaces.
                                var value = obj.payloadSecurity;
                                // StartSubItem reads the length prefix and limits the reader to
                                // that many bytes, so the nested reader's header loop ends exactly
                                // at the boundary. EndSubItem checks that the boundary was reached
                                // and restores the outer limit. The two calls must be paired with
                                // the same token, and nothing may be read between the nested
                                // reader's return and EndSubItem.
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                // A null result leaves the field's previous reference in place
                                // instead of clearing it.
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        // continue goes back to the header loop. Every case ends this way, so no
                        // case falls through into the next and the switch only dispatches.
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ResetPlayerResponse(), reader);
                            {
                                // Tag 2 follows the same merge pattern with ReadError. When
                                // merging into an existing response, its error object is updated
                                // rather than swapped for a new one.
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ResetPlayerResponse(), reader);
                            // The string is taken as read, so when a body repeats tag 3 the last
                            // one wins. The null test only guards the assignment, so an existing
                            // result survives a null read.
                            var value = reader.ReadString();
                            if (value != null) obj.result = value;
                        }
                        continue;
                    // Any tag other than 1, 2 and 3 lands here and is stored on the object by
                    // AppendExtensionData. That is why the instance has to be created first, even
                    // when no known field has been seen yet.
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ResetPlayerResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // obj can still be null here only when no instance was passed in and the body held no
            // fields, as with a zero-length sub-item. Returning a fresh empty instance means this
            // reader never returns null, and every message reader in this class ends the same way.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ResetPlayerResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a Room as a message body: the strings roomId, playerId and id at tags 1 to 3 when
        /// they are non-empty, then every crib item as a nested message at tag 4. The caller writes
        /// the field header and opens the sub-item, as WriteSaveCribItemRequest does. For example,
        /// a Room whose only set field is roomId "r1" becomes 0x0A 0x02 'r' '1', that is the header
        /// byte (1 &lt;&lt; 3) | 2, the length 2 and the UTF-8 bytes.
        /// </summary>
        private static void WriteRoom(global::AppProtos.Room obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only an instance of exactly Room is accepted. A subclass throws here rather than
            // being written with its extra state dropped. A null obj fails on GetType before
            // anything is written, so callers test for null first, as the list loops do by
            // skipping null lists.
            if (obj.GetType() != typeof(global::AppProtos.Room)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Room), obj.GetType());
            {
                string value = obj.roomId;
                // Null and "" are both left off, so a reader cannot tell them apart. A fresh
                // instance read back keeps whatever roomId its constructor gives it.
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.playerId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // Each element gets its own tag 4 header and length, so the list is not packed. A
                // null list and an empty list both write nothing, which makes them look the same
                // after a round trip.
                var repeated = obj.cribItems;
                if (repeated != null)
                {
                    // count is read once before the loop, so the list must not change size while
                    // it is being written. If it shrinks, the indexer throws. Items added during
                    // the write are not written.
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        // WireType.String in the header marks the field as length-delimited. The
                        // writer's StartSubItem holds the place for the length, which is only
                        // known after WriteCribItem returns, and EndSubItem fills it in. Skipping
                        // EndSubItem would leave the length unset and the bytes that follow
                        // misframed.
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteCribItem(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            // Unknown fields captured when this Room was read are written after tag 4. They
            // survive a read and rewrite, but not in their original position among the known
            // fields.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads Room fields from the current body and merges them into obj, creating the Room on
        /// the first tag when obj is null. Strings overwrite, while crib items are appended.
        /// Reading the same bytes twice into one Room therefore keeps the strings the same but
        /// doubles the cribItems list.
        /// </summary>
        private static global::AppProtos.Room ReadRoom(global::AppProtos.Room obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Room(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.roomId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Room(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.playerId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Room(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Room(), reader);
                        // The outer loop has already consumed the first tag 4 header.
                        // TryReadFieldHeader then takes further headers only while they are tag 4,
                        // and leaves any other header for the outer loop. Tag 4 items that other
                        // fields split apart are still all collected, on later passes through this
                        // case.
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null makes each element a new CribItem rather than merging
                            // it into an earlier one, unlike the singular message fields.
                            var __ref = ReadCribItem(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            // Add runs without a null test, so the Room must already hold a
                            // cribItems list. Items are appended in wire order, and items that are
                            // already there are kept in front.
                            obj.cribItems.Add(__ref);
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Room(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Room(), reader);
            return obj;
        }

        /// <summary>
        /// Writes RoomCribItem with the same layout as Room: the same four tags, the same wire
        /// types and the same nested CribItem writer. Bytes written from either type therefore
        /// decode as the other. Changing one layout without the other ends that match.
        /// </summary>
        private static void WriteRoomCribItem(global::AppProtos.RoomCribItem obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RoomCribItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RoomCribItem), obj.GetType());
            {
                string value = obj.roomId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.playerId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // Crib items are written through WriteCribItem exactly as in WriteRoom, one
                // length-delimited tag 4 field per element, with no test on the element itself.
                var repeated = obj.cribItems;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteCribItem(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads RoomCribItem bodies with the same tag table as ReadRoom, so it also accepts bytes
        /// produced by WriteRoom. Merge rules match too: strings overwrite and crib items append. A
        /// body with no fields yields an empty RoomCribItem, never null.
        /// </summary>
        private static global::AppProtos.RoomCribItem ReadRoomCribItem(global::AppProtos.RoomCribItem obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RoomCribItem(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.roomId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RoomCribItem(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.playerId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RoomCribItem(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RoomCribItem(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each crib item is read into a fresh instance inside its own
                            // StartSubItem and EndSubItem pair, so one item's reader cannot read
                            // past its own length into the next tag 4 header.
                            var __ref = ReadCribItem(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            // The list must already exist on the object. Repeated reads into the
                            // same RoomCribItem keep adding to it.
                            obj.cribItems.Add(__ref);
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RoomCribItem(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RoomCribItem(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity at tag 1 and the rooms as nested messages at tag 2. A non-null
        /// payloadSecurity is written even when none of its own fields is set, so it still costs at
        /// least the header byte 0x0A and a length. Only null leaves the field off.
        /// </summary>
        private static void WriteSaveCribItemRequest(global::AppProtos.SaveCribItemRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SaveCribItemRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SaveCribItemRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // Each room nests its crib items in turn, which gives three levels of
                // length-delimited framing. Each level's length is set by its own EndSubItem after
                // everything inside it has been written.
                var repeated = obj.rooms;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteRoom(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads payloadSecurity at tag 1 and appends rooms from tag 2, merging into obj when one
        /// is given. Each room's crib items are read through ReadRoom inside the room's own
        /// sub-item boundary, so a room's tag 4 cannot be confused with a tag of the request.
        /// </summary>
        private static global::AppProtos.SaveCribItemRequest ReadSaveCribItemRequest(global::AppProtos.SaveCribItemRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // ReadRoom gets null, so each room on the wire becomes a new Room
                            // appended to rooms. Rooms already on a request being merged into stay
                            // ahead of the new ones.
                            var __ref = ReadRoom(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.rooms.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity at tag 1, error at tag 2 and rooms at tag 3. Rooms sit at tag 3
        /// here but at tag 2 in SaveCribItemRequest, so a request body read by this type's reader
        /// would send its rooms to the error case. The request and response bodies are not
        /// interchangeable.
        /// </summary>
        private static void WriteSaveCribItemResponse(global::AppProtos.SaveCribItemResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SaveCribItemResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SaveCribItemResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // error is written whenever it is non-null, after payloadSecurity and before any
                // room. A failed response with no rooms is therefore just tags 1 and 2 plus any
                // stored unknown fields.
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var repeated = obj.rooms;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteRoom(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the response's three known fields in any order. It merges the nested
        /// payloadSecurity and error into existing objects and appends rooms, so a response read
        /// twice into one instance holds every room from both reads.
        /// </summary>
        private static global::AppProtos.SaveCribItemResponse ReadSaveCribItemResponse(global::AppProtos.SaveCribItemResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemResponse(), reader);
                            {
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    case 3:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Same element handling as the request's tag 2: a fresh Room for each
                            // element on the wire, appended in order.
                            var __ref = ReadRoom(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.rooms.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SaveCribItemResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes only payloadSecurity at tag 1, plus any stored unknown fields. With
        /// payloadSecurity null and no extension data the body is zero bytes, which
        /// ReadSearchAlbumsRequest turns back into an empty instance.
        /// </summary>
        private static void WriteSearchAlbumsRequest(global::AppProtos.SearchAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SearchAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchAlbumsRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads tag 1 into payloadSecurity and sends every other tag to extension data. Fields
        /// this contract does not list are therefore carried through a read and rewrite rather than
        /// lost.
        /// </summary>
        private static global::AppProtos.SearchAlbumsRequest ReadSearchAlbumsRequest(global::AppProtos.SearchAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchAlbumsRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchAlbumsRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity at tag 1 and error at tag 2. SearchGuildResponse,
        /// SearchInventoryResponse, StrangerMatchResponse and VoteAlbumsResponse use the same
        /// two-field layout, so the known fields of any of these five bodies decode with any of
        /// their readers.
        /// </summary>
        private static void WriteSearchAlbumsResponse(global::AppProtos.SearchAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SearchAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchAlbumsResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // A response carrying only an error starts with the header byte 0x12, that is (2
                // << 3) | 2, followed by the nested error's length and body.
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads tags 1 and 2 in either order. A body with error before payloadSecurity fills both,
        /// since the case depends only on the tag number and not on position.
        /// </summary>
        private static global::AppProtos.SearchAlbumsResponse ReadSearchAlbumsResponse(global::AppProtos.SearchAlbumsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchAlbumsResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchAlbumsResponse(), reader);
                            {
                                // error is merged through ReadError into any existing value, the
                                // same way as payloadSecurity above.
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchAlbumsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchAlbumsResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a one-field request, payloadSecurity at tag 1, laid out the same as
        /// SearchAlbumsRequest, SearchInventoryRequest and StrangerMatchRequest.
        /// </summary>
        private static void WriteSearchGuildRequest(global::AppProtos.SearchGuildRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SearchGuildRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchGuildRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads SearchGuildRequest. With an empty body the loop never runs, and the final guard
        /// returns a new empty request.
        /// </summary>
        private static global::AppProtos.SearchGuildRequest ReadSearchGuildRequest(global::AppProtos.SearchGuildRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchGuildRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchGuildRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchGuildRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes SearchGuildResponse with the shared tag 1 and tag 2 layout. Both fields are left
        /// off when null, so a response with neither set and no extension data is empty.
        /// </summary>
        private static void WriteSearchGuildResponse(global::AppProtos.SearchGuildResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SearchGuildResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchGuildResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads SearchGuildResponse and creates it only when needed. Tags other than 1 and 2 go to
        /// extension data, and WriteSearchGuildResponse writes them back after tag 2.
        /// </summary>
        private static global::AppProtos.SearchGuildResponse ReadSearchGuildResponse(global::AppProtos.SearchGuildResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchGuildResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchGuildResponse(), reader);
                            {
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchGuildResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchGuildResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes SearchInventoryRequest: payloadSecurity at tag 1, framed as a sub-item, then the
        /// stored unknown fields.
        /// </summary>
        private static void WriteSearchInventoryRequest(global::AppProtos.SearchInventoryRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SearchInventoryRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchInventoryRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads SearchInventoryRequest. A repeated tag 1 in the body is merged into the
        /// payloadSecurity read before it, not swapped for a new one.
        /// </summary>
        private static global::AppProtos.SearchInventoryRequest ReadSearchInventoryRequest(global::AppProtos.SearchInventoryRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchInventoryRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchInventoryRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchInventoryRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes SearchInventoryResponse with payloadSecurity, then error. The exact-type check at
        /// the top runs first, so a subclass throws before any byte is written.
        /// </summary>
        private static void WriteSearchInventoryResponse(global::AppProtos.SearchInventoryResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SearchInventoryResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchInventoryResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads SearchInventoryResponse. When an existing response is passed in, a body that holds
        /// only tag 2 updates error and leaves the existing payloadSecurity untouched.
        /// </summary>
        private static global::AppProtos.SearchInventoryResponse ReadSearchInventoryResponse(global::AppProtos.SearchInventoryResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchInventoryResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchInventoryResponse(), reader);
                            {
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchInventoryResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SearchInventoryResponse(), reader);
            return obj;
        }

        private static void WriteSearchType(global::AppProtos.SearchType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.SearchType ReadSearchType(global::AppProtos.SearchType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.SearchType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.SearchType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes id at tag 1 when it is non-empty, and type at tag 2. type is left off when it is
        /// FACEBOOK. Any other value reaches the switch, where FACEBOOK is the only member mapped,
        /// so ThrowEnumException rejects it.
        /// </summary>
        private static void WriteSocialId(global::AppProtos.SocialId obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SocialId)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SocialId), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            if (obj.type != global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.type)
                {
                    case global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.type);
                        break;
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads id at tag 1 and type at tag 2. type is assigned only when tag 2 is present, so an
        /// instance read from a body without it keeps its initial type.
        /// </summary>
        private static global::AppProtos.SocialId ReadSocialId(global::AppProtos.SocialId obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialId(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialId(), reader);
                            // Tag 2 is a varint: 1 becomes FACEBOOK, and any other number throws
                            // through ThrowEnumException rather than being stored as extension
                            // data.
                            int key = reader.ReadInt32();
                            global::AppProtos.SocialId.SocialIdTypeEnum value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.SocialId.SocialIdTypeEnum), key);
                                    // C# definite-assignment rules need value to be set on this
                                    // path, even though the call above throws.
                                    value = default;
                                    break;
                            }
                            obj.type = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialId(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialId(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the enum alone as field 1 with a varint: FACEBOOK becomes 1, giving the bytes
        /// 0x08 0x01. Unlike tag 2 in WriteSocialId, no value is skipped here, and anything other
        /// than FACEBOOK throws.
        /// </summary>
        private static void WriteSocialIdTypeEnum(global::AppProtos.SocialId.SocialIdTypeEnum obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads only the varint. The caller must already have read the field header, because
        /// ReadInt32 decodes according to the wire type that header set. fieldNumber holds the
        /// enum's wire number, and 1 is the only value accepted.
        /// </summary>
        private static global::AppProtos.SocialId.SocialIdTypeEnum ReadSocialIdTypeEnum(global::AppProtos.SocialId.SocialIdTypeEnum obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.SocialId.SocialIdTypeEnum result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.SocialId.SocialIdTypeEnum), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes socialId as a nested SocialId at tag 1 and zenmetorId as a string at tag 2. Since
        /// WriteSocialId throws for any type other than FACEBOOK, a socialId with another type
        /// makes this write throw after the tag 1 header and the sub-item have already been
        /// started.
        /// </summary>
        private static void WriteSocialIdZenmetorId(global::AppProtos.SocialIdZenmetorId obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SocialIdZenmetorId)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SocialIdZenmetorId), obj.GetType());
            {
                var value = obj.socialId;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteSocialId(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads socialId into the existing SocialId when there is one, so a merge keeps its id
        /// when the body's tag 1 carries none. zenmetorId comes from tag 2 and follows the usual
        /// string rule, where the last occurrence wins.
        /// </summary>
        private static global::AppProtos.SocialIdZenmetorId ReadSocialIdZenmetorId(global::AppProtos.SocialIdZenmetorId obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialIdZenmetorId(), reader);
                            {
                                var value = obj.socialId;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadSocialId(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.socialId = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialIdZenmetorId(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialIdZenmetorId(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SocialIdZenmetorId(), reader);
            return obj;
        }

        private static void WriteSortType(global::AppProtos.SortType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.SortType ReadSortType(global::AppProtos.SortType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.SortType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.SortType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps each SourceType member to a fixed wire number through the switch rather than by
        /// casting, so the bytes do not depend on the enum's numeric values. A member without a
        /// case throws. LeaveProfile, for example, becomes 0x08 0x08: the header (1 &lt;&lt; 3) |
        /// 0, then the value 8.
        /// </summary>
        private static void WriteSourceType(global::AppProtos.SourceType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.SourceType.User:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.SourceType.Friend:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.SourceType.FACEBOOK:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::AppProtos.SourceType.FacebookFriendRequest:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case global::AppProtos.SourceType.GAMECENTERID:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case global::AppProtos.SourceType.GLUID:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case global::AppProtos.SourceType.Queue:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case global::AppProtos.SourceType.LeaveProfile:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case global::AppProtos.SourceType.NODE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reverses the table for the numbers 1 to 9. Zero, negative numbers and anything above 9
        /// reach ThrowEnumException. As with the other enum readers, the field header must already
        /// have been consumed, and fieldNumber holds the enum's wire number.
        /// </summary>
        private static global::AppProtos.SourceType ReadSourceType(global::AppProtos.SourceType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.SourceType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.SourceType.User;
                    break;
                case 2:
                    result = global::AppProtos.SourceType.Friend;
                    break;
                case 3:
                    result = global::AppProtos.SourceType.FACEBOOK;
                    break;
                case 4:
                    result = global::AppProtos.SourceType.FacebookFriendRequest;
                    break;
                case 5:
                    result = global::AppProtos.SourceType.GAMECENTERID;
                    break;
                case 6:
                    result = global::AppProtos.SourceType.GLUID;
                    break;
                case 7:
                    result = global::AppProtos.SourceType.Queue;
                    break;
                case 8:
                    result = global::AppProtos.SourceType.LeaveProfile;
                    break;
                case 9:
                    result = global::AppProtos.SourceType.NODE;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.SourceType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes StrangerMatchRequest with its single payloadSecurity field at tag 1. It shares
        /// this layout with the search requests above.
        /// </summary>
        private static void WriteStrangerMatchRequest(global::AppProtos.StrangerMatchRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.StrangerMatchRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.StrangerMatchRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads StrangerMatchRequest. Unknown tags are kept as extension data, and an empty body
        /// gives a new empty instance.
        /// </summary>
        private static global::AppProtos.StrangerMatchRequest ReadStrangerMatchRequest(global::AppProtos.StrangerMatchRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.StrangerMatchRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.StrangerMatchRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.StrangerMatchRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes StrangerMatchResponse: tag 1, then tag 2, each only when non-null, then the
        /// stored unknown fields.
        /// </summary>
        private static void WriteStrangerMatchResponse(global::AppProtos.StrangerMatchResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.StrangerMatchResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.StrangerMatchResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads StrangerMatchResponse. When an instance is passed in, tags 1 and 2 are merged into
        /// the nested objects it already holds.
        /// </summary>
        private static global::AppProtos.StrangerMatchResponse ReadStrangerMatchResponse(global::AppProtos.StrangerMatchResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.StrangerMatchResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.StrangerMatchResponse(), reader);
                            {
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.StrangerMatchResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.StrangerMatchResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a sync request: payloadSecurity at tag 1, the whole User at tag 2, dirtyIndicator
        /// as a varint at tag 3, and zenmetorIds as one string field per id at tag 4. The request's
        /// size is dominated by the User body, which is framed inside tag 2.
        /// </summary>
        private static void WriteSyncRequest(global::AppProtos.SyncRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SyncRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SyncRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // user is written only when non-null. Everything WriteUser emits, byte arrays and
                // lists included, lies inside this one length prefix, which is known only once
                // WriteUser returns.
                var value = obj.user;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteUser(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // A zero dirtyIndicator is left off, so a reader merging into an existing request
                // keeps its old value, and zero looks the same as absent. A value of 5 writes 0x18
                // 0x05. A negative value takes ten bytes, because int32 varints are sign-extended.
                int value = obj.dirtyIndicator;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                // Unlike the singular strings, list elements are written with no emptiness test.
                // An empty id still writes 0x22 0x00, so the list keeps its length and order
                // across a round trip.
                var repeated = obj.zenmetorIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads a sync request. The User at tag 2 is read by ReadUser in this class, which
        /// overwrites the scalars it finds, appends to the user's lists and extends its byte
        /// arrays. A merge therefore updates the existing user in place rather than replacing it.
        /// </summary>
        private static global::AppProtos.SyncRequest ReadSyncRequest(global::AppProtos.SyncRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncRequest(), reader);
                            {
                                var value = obj.user;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadUser(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.user = __ref;
                            }
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncRequest(), reader);
                            // dirtyIndicator is assigned straight from the varint, and the last
                            // tag 3 wins.
                            var value = reader.ReadInt32();
                            obj.dirtyIndicator = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncRequest(), reader);
                        do
                        {
                            // Each id is read with ReadString and appended. TryReadFieldHeader
                            // takes consecutive tag 4 headers, so three adjacent ids need only one
                            // pass through this case.
                            obj.zenmetorIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity at tag 1 and error at tag 2, then ten notification lists at tags
        /// 4 to 11, 14 and 15. Each element is a nested message written by its own writer. This
        /// method writes nothing at tags 3, 12 and 13.
        /// </summary>
        private static void WriteSyncResponse(global::AppProtos.SyncResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.SyncResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SyncResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // Lists are written in tag order, so all notificationServerGenerals come before
                // all notificationServerGifts. Only the order within each list is kept, not how
                // items of different lists were interleaved.
                var repeated = obj.notificationServerGenerals;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationServerGeneral(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationServerGifts;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationServerGift(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationServerEvents;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationServerEvent(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationServerSpecifics;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationServerSpecific(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationServerSpecificGifts;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationServerSpecificGift(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationServerSpecificGemses;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationServerSpecificGems(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationUserGiftGives;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserGiftGive(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationUserFriendInvites;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserFriendInvite(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                // Tag numbering jumps from 11 to 14 here, and each party invite starts with the
                // header byte 0x72.
                var repeated = obj.notificationUserPartyInvites;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserPartyInvite(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationUserAlbumBroadcasts;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserAlbumBroadcast(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            // A body that ReadSyncResponse read with tags 3, 12 or 13 keeps those fields as
            // extension data, and they come out here, after tag 15.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads a sync response. Tags 1 and 2 merge into the nested objects, and each notification
        /// list from tag 4 to tag 15 is appended one fresh element at a time, each inside its own
        /// sub-item.
        /// </summary>
        private static global::AppProtos.SyncResponse ReadSyncResponse(global::AppProtos.SyncResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                            {
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    // Each list case follows the same pattern. The outer loop has consumed the
                    // first header, TryReadFieldHeader picks up adjacent elements with the same
                    // tag, and Add appends to a list the object must already hold.
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerGeneral(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerGenerals.Add(__ref);
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Gifts at tag 5 use the same loop. A gift header that interrupts a
                            // run of tag 4 items ends that run, and the outer loop continues with
                            // this case.
                            var __ref = ReadNotificationServerGift(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerGifts.Add(__ref);
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerEvent(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerEvents.Add(__ref);
                        } while (reader.TryReadFieldHeader(6));
                        continue;
                    case 7:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerSpecific(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerSpecifics.Add(__ref);
                        } while (reader.TryReadFieldHeader(7));
                        continue;
                    case 8:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerSpecificGift(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerSpecificGifts.Add(__ref);
                        } while (reader.TryReadFieldHeader(8));
                        continue;
                    case 9:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerSpecificGems(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerSpecificGemses.Add(__ref);
                        } while (reader.TryReadFieldHeader(9));
                        continue;
                    case 10:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserGiftGive(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserGiftGives.Add(__ref);
                        } while (reader.TryReadFieldHeader(10));
                        continue;
                    case 11:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserFriendInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserFriendInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(11));
                        continue;
                    // Party invites use tag 14. Tags 12 and 13 have no case, so they fall to the
                    // default branch.
                    case 14:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserPartyInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserPartyInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(14));
                        continue;
                    case 15:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Album broadcasts at tag 15 are the last known list. Each one begins
                            // with the header byte 0x7A, that is (15 << 3) | 2, the highest tag
                            // that still fits in a one-byte header.
                            var __ref = ReadNotificationUserAlbumBroadcast(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserAlbumBroadcasts.Add(__ref);
                        } while (reader.TryReadFieldHeader(15));
                        continue;
                    // Unknown tags, including 3, 12 and 13, are stored here and written back by
                    // WriteSyncResponse after tag 15.
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.SyncResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity at tag 1 and each album as a nested message at tag 2, through
        /// WriteAlbum.
        /// </summary>
        private static void WriteUpsertAlbumsRequest(global::AppProtos.UpsertAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.UpsertAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UpsertAlbumsRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var repeated = obj.albums;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteAlbum(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the upsert request. Tag 1 merges into payloadSecurity, and every tag 2 element
        /// becomes a new album appended to albums.
        /// </summary>
        private static global::AppProtos.UpsertAlbumsRequest ReadUpsertAlbumsRequest(global::AppProtos.UpsertAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // ReadAlbum receives null, so each element becomes a new album and is
                            // never merged into the one before it.
                            var __ref = ReadAlbum(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.albums.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the upsert response: payloadSecurity at tag 1, error at tag 2, albums at tag 3.
        /// Albums move to tag 3 here, as rooms do in SaveCribItemResponse, so request and response
        /// bodies are not interchangeable.
        /// </summary>
        private static void WriteUpsertAlbumsResponse(global::AppProtos.UpsertAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.UpsertAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UpsertAlbumsResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var repeated = obj.albums;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteAlbum(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the upsert response. Albums at tag 3 are appended, so reading into a response that
        /// already holds albums adds to them.
        /// </summary>
        private static global::AppProtos.UpsertAlbumsResponse ReadUpsertAlbumsResponse(global::AppProtos.UpsertAlbumsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsResponse(), reader);
                            {
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    case 3:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadAlbum(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.albums.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UpsertAlbumsResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the full user record in tag order from 1 to 29: strings, a bool, int32 and int64
        /// counters, five byte arrays and four repeated lists. Tags 1 to 15 take a one-byte header
        /// and tags from 16 up take two. For example, guildName at tag 15 starts with 0x7A, while
        /// gameVersion at tag 16 starts with 0x82 0x01.
        /// </summary>
        private static void WriteUser(global::AppProtos.User obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.User)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.User), obj.GetType());
            {
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.username;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // false is left off and true becomes 0x18 0x01. A merge-read therefore keeps an
                // existing true when the writer had false.
                bool value = obj.isBoy;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                // Each int32 counter at tags 4 to 12 follows one rule: zero is left off, and any
                // other value is a varint. Level 5 writes 0x20 0x05, and a negative value takes
                // ten bytes.
                int value = obj.level;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.xp;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.energy;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.softCurrency;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.hardCurrency;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.thirdCurrency;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.fame;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.fans;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.style;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                string value = obj.motto;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // motto, description, guildName and gameVersion at tags 13 to 16 are plain
                // strings, left off when null or empty like zenmetorId and username.
                string value = obj.description;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.guildName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.gameVersion;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // dateCreated and dateLastUpdated are int64 varints at tags 17 and 18, left off at
                // zero. The header for tag 17 is 0x88 0x01, and the one for tag 18 is 0x90 0x01.
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.dateLastUpdated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                // banned is written like the other int32 counters, so zero is left off.
                int value = obj.banned;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                // Byte arrays are tested only for null, not for length. An empty gameSave still
                // writes three bytes: the header 0xA2 0x01 and the length 0x00.
                byte[] value = obj.gameSave;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            {
                byte[] value = obj.clothingInfo;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            {
                byte[] value = obj.currentClothing;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            {
                byte[] value = obj.projectData;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            {
                byte[] value = obj.questData;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            {
                byte[] value = obj.npcData;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            {
                // Each friend id is its own tag 26 field, with the header 0xD2 0x01, and is
                // written without an emptiness test.
                var repeated = obj.friends;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                // lockedCribId is a repeated int32 list written unpacked, one header per value.
                // For example, [3, 7] becomes 0xD8 0x01 0x03 0xD8 0x01 0x07. Zeros are written
                // too, unlike the singular counters.
                var repeated = obj.lockedCribId;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, writer);
                        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                    }
                }
            }
            {
                // blackList follows the friends pattern at tag 28, with the header 0xE2 0x01.
                var repeated = obj.blackList;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                // cribId is another unpacked int32 list, at tag 29 with the header 0xE8 0x01.
                var repeated = obj.cribId;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, writer);
                        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads a User body and merges into obj when one is given. Scalars present on the wire
        /// overwrite, absent ones keep their old values, lists are appended to and byte arrays are
        /// extended. A User read twice from the same bytes therefore ends with doubled lists and
        /// doubled byte arrays.
        /// </summary>
        private static global::AppProtos.User ReadUser(global::AppProtos.User obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.username = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            // Booleans and ints are assigned without a null test, and the last
                            // occurrence of a tag wins.
                            var value = reader.ReadBoolean();
                            obj.isBoy = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.level = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.xp = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.energy = value;
                        }
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.softCurrency = value;
                        }
                        continue;
                    case 8:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.hardCurrency = value;
                        }
                        continue;
                    case 9:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.thirdCurrency = value;
                        }
                        continue;
                    case 10:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.fame = value;
                        }
                        continue;
                    case 11:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.fans = value;
                        }
                        continue;
                    case 12:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.style = value;
                        }
                        continue;
                    case 13:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.motto = value;
                        }
                        continue;
                    case 14:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.description = value;
                        }
                        continue;
                    case 15:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.guildName = value;
                        }
                        continue;
                    case 16:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.gameVersion = value;
                        }
                        continue;
                    case 17:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 18:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt64();
                            obj.dateLastUpdated = value;
                        }
                        continue;
                    case 19:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = reader.ReadInt32();
                            obj.banned = value;
                        }
                        continue;
                    case 20:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            // AppendBytes adds the payload to the array the field already holds
                            // instead of replacing it. A repeated tag 20, or a read into a User
                            // that already has a gameSave, concatenates the bytes.
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.gameSave, reader);
                            obj.gameSave = value;
                        }
                        continue;
                    case 21:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            // clothingInfo, currentClothing, projectData, questData and npcData
                            // follow the same append rule at tags 21 to 25.
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.clothingInfo, reader);
                            obj.clothingInfo = value;
                        }
                        continue;
                    case 22:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.currentClothing, reader);
                            obj.currentClothing = value;
                        }
                        continue;
                    case 23:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.projectData, reader);
                            obj.projectData = value;
                        }
                        continue;
                    case 24:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.questData, reader);
                            obj.questData = value;
                        }
                        continue;
                    case 25:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.npcData, reader);
                            obj.npcData = value;
                        }
                        continue;
                    case 26:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                        do
                        {
                            // Friend ids are appended one per tag 26 field, and TryReadFieldHeader
                            // takes adjacent ones in one pass.
                            obj.friends.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(26));
                        continue;
                    case 27:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                        do
                        {
                            // Each lockedCribId value arrives in its own tag 27 field, matching
                            // the unpacked form that WriteUser produces.
                            obj.lockedCribId.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(27));
                        continue;
                    case 28:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                        do
                        {
                            obj.blackList.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(28));
                        continue;
                    case 29:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                        do
                        {
                            // cribId at tag 29 is read the same way and appended after any values
                            // already present.
                            obj.cribId.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(29));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.User(), reader);
            return obj;
        }

        /// <summary>
        /// Writes UserBaseInfo, a smaller record that shares field names with User but not tags.
        /// fame, motto, lockedCribId and blackList sit at tags 4, 5, 6 and 7 here, and at tags 10,
        /// 13, 27 and 28 in User. Only zenmetorId, username and isBoy share tags, so the two bodies
        /// do not decode as each other.
        /// </summary>
        private static void WriteUserBaseInfo(global::AppProtos.UserBaseInfo obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.UserBaseInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UserBaseInfo), obj.GetType());
            {
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.username;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                bool value = obj.isBoy;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                int value = obj.fame;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                string value = obj.motto;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // lockedCribId at tag 6 is unpacked, with the header 0x30 before each value, zeros
                // included.
                var repeated = obj.lockedCribId;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                    }
                }
            }
            {
                var repeated = obj.blackList;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads UserBaseInfo with the same merge rules as ReadUser: scalars overwrite and both
        /// lists append.
        /// </summary>
        private static global::AppProtos.UserBaseInfo ReadUserBaseInfo(global::AppProtos.UserBaseInfo obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.username = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                            var value = reader.ReadBoolean();
                            obj.isBoy = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                            var value = reader.ReadInt32();
                            obj.fame = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.motto = value;
                        }
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                        do
                        {
                            obj.lockedCribId.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(6));
                        continue;
                    case 7:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                        do
                        {
                            obj.blackList.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(7));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserBaseInfo(), reader);
            return obj;
        }

        /// <summary>
        /// UserFeed has no fields known to this writer, so its body is only the stored extension
        /// data. An instance with none writes zero bytes.
        /// </summary>
        private static void WriteUserFeed(global::AppProtos.UserFeed obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.UserFeed)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UserFeed), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Every tag falls to the default branch and is stored as extension data. The returned
        /// UserFeed is never null, even for an empty body.
        /// </summary>
        private static global::AppProtos.UserFeed ReadUserFeed(global::AppProtos.UserFeed obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserFeed(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.UserFeed(), reader);
            return obj;
        }

        private static void WriteFeedType(global::AppProtos.UserFeed.FeedType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.UserFeed.FeedType ReadFeedType(global::AppProtos.UserFeed.FeedType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.UserFeed.FeedType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.UserFeed.FeedType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes payloadSecurity at tag 1, the album ids as one string field each at tag 2, and
        /// voteType at tag 3. voteType is left off when it is RAP, and the switch maps the other
        /// three members to fixed numbers.
        /// </summary>
        private static void WriteVoteAlbumsRequest(global::AppProtos.VoteAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.VoteAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.VoteAlbumsRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var repeated = obj.albumIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            // ALBUM writes 0x18 0x03: the header (3 << 3) | 0, then the mapped number. LYRIC
            // writes 0x18 0x02 and ALBUM_ITEM writes 0x18 0x04.
            if (obj.voteType != global::AppProtos.VoteAlbumsRequest.VoteType.RAP)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.voteType)
                {
                    case global::AppProtos.VoteAlbumsRequest.VoteType.RAP:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.VoteAlbumsRequest.VoteType.LYRIC:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM_ITEM:
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.voteType);
                        break;
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the vote request. Tag 3 is assigned only when present, so a RAP vote, written with
        /// the field left off, reads back as whatever voteType the new instance starts with.
        /// </summary>
        private static global::AppProtos.VoteAlbumsRequest ReadVoteAlbumsRequest(global::AppProtos.VoteAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsRequest(), reader);
                        do
                        {
                            // Album ids are appended one per tag 2 field, so ids already on a
                            // request being merged into are kept.
                            obj.albumIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsRequest(), reader);
                            // The numbers 1 to 4 map back to RAP, LYRIC, ALBUM and ALBUM_ITEM. Any
                            // other number throws instead of going to extension data.
                            int key = reader.ReadInt32();
                            global::AppProtos.VoteAlbumsRequest.VoteType value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.VoteAlbumsRequest.VoteType.RAP; break;
                                case 2: value = global::AppProtos.VoteAlbumsRequest.VoteType.LYRIC; break;
                                case 3: value = global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM; break;
                                case 4: value = global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM_ITEM; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.VoteAlbumsRequest.VoteType), key);
                                    value = default;
                                    break;
                            }
                            // The mapped member is stored directly, and the last tag 3 wins.
                            obj.voteType = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the enum alone as field 1. Unlike tag 3 in WriteVoteAlbumsRequest, RAP is not
        /// skipped here and becomes 0x08 0x01.
        /// </summary>
        private static void WriteVoteType(global::AppProtos.VoteAlbumsRequest.VoteType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.VoteAlbumsRequest.VoteType.RAP:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.VoteAlbumsRequest.VoteType.LYRIC:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM_ITEM:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads the varint after a header the caller has already consumed. The numbers 1 to 4 map
        /// to the four members, and anything else throws.
        /// </summary>
        private static global::AppProtos.VoteAlbumsRequest.VoteType ReadVoteType(global::AppProtos.VoteAlbumsRequest.VoteType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.VoteAlbumsRequest.VoteType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.VoteAlbumsRequest.VoteType.RAP;
                    break;
                case 2:
                    result = global::AppProtos.VoteAlbumsRequest.VoteType.LYRIC;
                    break;
                case 3:
                    result = global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM;
                    break;
                case 4:
                    result = global::AppProtos.VoteAlbumsRequest.VoteType.ALBUM_ITEM;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.VoteAlbumsRequest.VoteType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes the vote response with the shared two-field layout: payloadSecurity at tag 1 and
        /// error at tag 2.
        /// </summary>
        private static void WriteVoteAlbumsResponse(global::AppProtos.VoteAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.VoteAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.VoteAlbumsResponse), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the vote response. When merging into an existing instance, payloadSecurity and
        /// error are updated in place through their nested readers.
        /// </summary>
        private static global::AppProtos.VoteAlbumsResponse ReadVoteAlbumsResponse(global::AppProtos.VoteAlbumsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsResponse(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsResponse(), reader);
                            {
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.VoteAlbumsResponse(), reader);
            return obj;
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021
