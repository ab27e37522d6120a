/*
 * Converts AppProtos contract objects to protobuf wire bytes and back, using a pair of private
 * static methods for each message and enum type in the partial MySerializer type model. A writer
 * first confirms that the object's exact type matches. It then writes each field as a header
 * followed by a value. A nested message is handed to that message's own writer between
 * StartSubItem and EndSubItem, so WriteAckRequest drives WritePayloadSecurity and WriteAckEntry in
 * turn. A reader loops over field headers until its message or sub-message ends, creating the
 * target object only when it is first needed and otherwise merging into the instance it was given.
 * Enum members travel as integer codes that are mapped case by case in both directions, and no
 * state is kept beyond the ProtoWriter or ProtoReader passed in.
 */
#pragma warning disable CS1591, CS0612, CS3021
// The writer and reader of each contract type of keys 0 to 37 that no other piece holds. They follow
// the contract attributes in AppProtos: fields in tag order, a field at its default value left
// off the wire, unknown fields kept through IExtensible and written back last.
namespace AppProtoSerializers
{
    public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes the body of one AckEntry with no length prefix of its own, so a caller that nests
        /// it, as WriteAckRequest does, must open the sub-item first. Worked bytes: notificationId
        /// "ab", type INVITE and ack REJECT give 0A 02 61 62, then 10 08, then 18 02, which is
        /// eight bytes in all. With type message and ack ACCEPT, only the first four bytes remain.
        /// </summary>
        private static void WriteAckEntry(global::AppProtos.AckEntry obj, global::ProtoBuf.ProtoWriter writer)
        {
            // obj must be non-null, because GetType is called on it before anything else. A
            // derived instance is refused through ThrowUnexpectedSubtype rather than being written
            // as the base type, which would drop any fields the subclass adds.
            if (obj.GetType() != typeof(global::AppProtos.AckEntry)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AckEntry), obj.GetType());
            {
                string value = obj.notificationId;
                // Both null and "" are left off the wire. A reader therefore sees no field 1 in
                // either case and leaves notificationId as it was on the target object, so the two
                // cannot be told apart after a round trip.
                if (value != null && value != "")
                {
                    // WireType.String marks a length-delimited value. For field 1 the header is
                    // the single byte 0x0A, that is (1 << 3) | 2. WriteString then writes the
                    // UTF-8 byte count followed by the bytes.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            // The member message is the value that is left out. A reader that finds no field 2
            // keeps whatever type the target already had, so a round trip only restores message if
            // a new AckEntry also starts with message.
            if (obj.type != global::AppProtos.AckEntry.NotificationType.message)
            {
                // The header is 0x10, from (2 << 3) | 0. The codes below are listed per member
                // instead of being cast from the enum, so the wire value does not depend on the
                // numbers the C# enum declares. For example, serverGift goes out as 2 and
                // userDelete as 10.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.type)
                {
                    case global::AppProtos.AckEntry.NotificationType.message:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.serverGift:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.TELROTEC_EVENT:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.userSpecific:
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.userSpecificGift:
                        global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.serverSpecificGems:
                        global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.giftFromUser:
                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.INVITE:
                        global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.PRIVATE_MESSAGE:
                        global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                        break;
                    case global::AppProtos.AckEntry.NotificationType.userDelete:
                        global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                        break;
                    default:
                        // A type value that matches none of the ten listed members, such as a
                        // number cast into the enum, reaches this branch. ThrowEnumException then
                        // raises after the field 2 header has already been written to the writer.
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.type);
                        break;
                }
            }
            // ack follows the same pattern as type: ACCEPT is left out, REJECT is written as 18 02
            // and Delete as 18 03.
            if (obj.ack != global::AppProtos.AckEntry.AckType.ACCEPT)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.ack)
                {
                    case global::AppProtos.AckEntry.AckType.ACCEPT:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.AckEntry.AckType.REJECT:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::AppProtos.AckEntry.AckType.Delete:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.ack);
                        break;
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads fields in whatever order they arrive until ReadFieldHeader yields 0, which happens
        /// at the end of the enclosing sub-item or of the stream. When obj is supplied, values land
        /// on it and any field not present keeps its old value. When obj is null, an AckEntry is
        /// created at the first field, or after the loop if there were no fields, so the result is
        /// never null.
        /// </summary>
        private static global::AppProtos.AckEntry ReadAckEntry(global::AppProtos.AckEntry obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            // A header of 0 means nothing is left to read in the current message; every real field
            // arrives with a number of 1 or more and enters the switch.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // NoteObject registers the fresh instance with the reader as soon as
                            // it exists, before any value is stored on it. The same guard is
                            // repeated in every case, so whichever field arrives first is the one
                            // that creates the object.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckEntry(), reader);
                            // ReadString returns "" for a zero-length value, so the null test only
                            // filters out a null result. A later field 1 overwrites an earlier
                            // one.
                            var value = reader.ReadString();
                            if (value != null) obj.notificationId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckEntry(), reader);
                            // The varint is read as a signed 32-bit key and mapped by hand in the
                            // switch below, so the numeric value each member has in C# plays no
                            // part in decoding.
                            int key = reader.ReadInt32();
                            global::AppProtos.AckEntry.NotificationType value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.AckEntry.NotificationType.message; break;
                                case 2: value = global::AppProtos.AckEntry.NotificationType.serverGift; break;
                                case 3: value = global::AppProtos.AckEntry.NotificationType.TELROTEC_EVENT; break;
                                case 4: value = global::AppProtos.AckEntry.NotificationType.userSpecific; break;
                                case 5: value = global::AppProtos.AckEntry.NotificationType.userSpecificGift; break;
                                case 6: value = global::AppProtos.AckEntry.NotificationType.serverSpecificGems; break;
                                case 7: value = global::AppProtos.AckEntry.NotificationType.giftFromUser; break;
                                case 8: value = global::AppProtos.AckEntry.NotificationType.INVITE; break;
                                case 9: value = global::AppProtos.AckEntry.NotificationType.PRIVATE_MESSAGE; break;
                                case 10: value = global::AppProtos.AckEntry.NotificationType.userDelete; break;
                                // A key of 0, of 11 or above, or a negative key names no member.
                                // ThrowEnumException raises for it, and the assignment of default
                                // only satisfies C# definite assignment, so obj.type below is not
                                // reached.
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.AckEntry.NotificationType), key);
                                    value = default;
                                    break;
                            }
                            // If field 2 appears more than once, each occurrence overwrites the
                            // last and the final one read wins.
                            obj.type = value;
                        }
                        continue;
                    case 3:
                        {
                            // Case 3 uses the same create-then-map steps as case 2, but with the
                            // three-member AckType table.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckEntry(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.AckEntry.AckType value;
                            // Keys map 1 to ACCEPT, 2 to REJECT and 3 to Delete. A key of 4 or 0
                            // goes to ThrowEnumException, and obj.ack is left unchanged.
                            switch (key)
                            {
                                case 1: value = global::AppProtos.AckEntry.AckType.ACCEPT; break;
                                case 2: value = global::AppProtos.AckEntry.AckType.REJECT; break;
                                case 3: value = global::AppProtos.AckEntry.AckType.Delete; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.AckEntry.AckType), key);
                                    value = default;
                                    break;
                            }
                            obj.ack = value;
                        }
                        continue;
                    // Any other field number, for example a field 4, is stored on obj as extension
                    // data rather than being skipped. obj must therefore exist before
                    // AppendExtensionData runs, which is why the creation guard comes first here
                    // as well.
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckEntry(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty body, such as an AckEntry sub-item of length 0, skips the loop entirely.
            // This line still produces a registered instance, so ReadAckRequest always has a
            // non-null entry to add to its list.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckEntry(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a single AckType on its own, as field 1 of a one-field body. Unlike the inline
        /// field in WriteAckEntry, nothing is skipped at the default: ACCEPT is written as 08 01,
        /// REJECT as 08 02 and Delete as 08 03.
        /// </summary>
        private static void WriteAckType(global::AppProtos.AckEntry.AckType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.AckEntry.AckType.ACCEPT:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.AckEntry.AckType.REJECT:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.AckEntry.AckType.Delete:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads the code with ReadInt32 and reads no header of its own, so the reader must already
        /// be positioned on the value, past the field 1 header that WriteAckType emits. A code of 1
        /// yields ACCEPT, 2 yields REJECT and 3 yields Delete.
        /// </summary>
        private static global::AppProtos.AckEntry.AckType ReadAckType(global::AppProtos.AckEntry.AckType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.AckEntry.AckType result = default;
            // fieldNumber holds the enum code taken from the varint on the wire, not a field tag,
            // and result starts at the enum's default so that every path has a value to return.
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.AckEntry.AckType.ACCEPT;
                    break;
                case 2:
                    result = global::AppProtos.AckEntry.AckType.REJECT;
                    break;
                case 3:
                    result = global::AppProtos.AckEntry.AckType.Delete;
                    break;
                default:
                    // An unmapped code, such as 0 or 4, goes to ThrowEnumException, so the return
                    // below is reached only for codes 1 to 3.
                    reader.ThrowEnumException(typeof(global::AppProtos.AckEntry.AckType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Has the same shape as WriteAckType, but for the ten NotificationType members. The header
        /// 08 comes first, then the code, so message is written as 08 01 and userDelete as 08 0A.
        /// Nothing is skipped at the default.
        /// </summary>
        private static void WriteNotificationType(global::AppProtos.AckEntry.NotificationType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.AckEntry.NotificationType.message:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.serverGift:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.TELROTEC_EVENT:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.userSpecific:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.userSpecificGift:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.serverSpecificGems:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.giftFromUser:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.INVITE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.PRIVATE_MESSAGE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case global::AppProtos.AckEntry.NotificationType.userDelete:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads one code with no header and maps codes 1 to 10 onto the members in the same order
        /// WriteNotificationType writes them. The two switches must stay mirror images, or a member
        /// will come back as a different one after a round trip.
        /// </summary>
        private static global::AppProtos.AckEntry.NotificationType ReadNotificationType(global::AppProtos.AckEntry.NotificationType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.AckEntry.NotificationType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.AckEntry.NotificationType.message;
                    break;
                case 2:
                    result = global::AppProtos.AckEntry.NotificationType.serverGift;
                    break;
                case 3:
                    result = global::AppProtos.AckEntry.NotificationType.TELROTEC_EVENT;
                    break;
                case 4:
                    result = global::AppProtos.AckEntry.NotificationType.userSpecific;
                    break;
                case 5:
                    result = global::AppProtos.AckEntry.NotificationType.userSpecificGift;
                    break;
                case 6:
                    result = global::AppProtos.AckEntry.NotificationType.serverSpecificGems;
                    break;
                case 7:
                    result = global::AppProtos.AckEntry.NotificationType.giftFromUser;
                    break;
                case 8:
                    result = global::AppProtos.AckEntry.NotificationType.INVITE;
                    break;
                case 9:
                    result = global::AppProtos.AckEntry.NotificationType.PRIVATE_MESSAGE;
                    break;
                case 10:
                    result = global::AppProtos.AckEntry.NotificationType.userDelete;
                    break;
                default:
                    // A code outside 1 to 10 raises through ThrowEnumException, and result keeps
                    // the enum default only until that point.
                    reader.ThrowEnumException(typeof(global::AppProtos.AckEntry.NotificationType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes payloadSecurity as field 1, then writes each AckEntry as its own field 2, each
        /// wrapped as a length-prefixed sub-message. With two entries the stream is 0A, a length
        /// and the PayloadSecurity body, then 12, a length and an AckEntry body, twice over.
        /// </summary>
        private static void WriteAckRequest(global::AppProtos.AckRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            // As in every writer here, obj must be non-null and of exactly this type.
            if (obj.GetType() != typeof(global::AppProtos.AckRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AckRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                // A null payloadSecurity is left off entirely and no empty placeholder is written,
                // so a reader cannot distinguish null from absent.
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem opens a length-delimited body and returns a token.
                    // WritePayloadSecurity writes the body, and EndSubItem, given that same token,
                    // completes the length prefix. The three calls must stay in this order and be
                    // paired one to one, or the prefix will not match the bytes that follow it.
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WritePayloadSecurity(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // A null list writes nothing, and so does an empty one, so both look the same on
                // the wire and read back as whatever list the target request already holds.
                var repeated = obj.ackEntries;
                if (repeated != null)
                {
                    // count is read once before the loop, so the loop writes exactly the entries
                    // present at that moment. i is advanced inside the indexer expression, which
                    // moves through indexes 0 to count - 1.
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        // Each entry gets its own header instead of sharing one packed block,
                        // because protobuf packing applies only to scalar values and these entries
                        // are messages.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        // Each element must be non-null, because WriteAckEntry calls GetType on
                        // whatever it is given.
                        WriteAckEntry(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads payloadSecurity by merging it into any instance obj already holds, and appends
        /// every field 2 entry to obj.ackEntries. A supplied obj keeps the entries it had, so
        /// reading into an existing request adds to its list instead of replacing it.
        /// </summary>
        private static global::AppProtos.AckRequest ReadAckRequest(global::AppProtos.AckRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // The request itself is created and registered before the nested read,
                            // so it exists by the time its payloadSecurity is assigned.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckRequest(), reader);
                            {
                                // The current payloadSecurity is passed down, so a second field 1
                                // merges into the first instance instead of replacing it.
                                var value = obj.payloadSecurity;
                                // StartSubItem reads the length prefix and limits the reader to
                                // that many bytes. That limit is why ReadPayloadSecurity's own
                                // loop sees a 0 header at the end of the body. EndSubItem then
                                // restores the outer limit for the rest of this message.
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                // Only a non-null result is stored, so the existing reference
                                // stays in place if the nested reader yields nothing.
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        // The do/while reads one entry for the header that has already been
                        // consumed. TryReadFieldHeader(2) then consumes the next header only if it
                        // is field 2 again. Three adjacent entries are read in one pass. A field 1
                        // between entries ends the pass, and the next field 2 re-enters this case
                        // and keeps appending, so list order follows wire order.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry is read with null, so it becomes a fresh AckEntry and is
                            // never merged into an entry already in the list.
                            var __ref = ReadAckEntry(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            // Add is called on obj.ackEntries directly, so that list must already
                            // exist whenever a request object exists.
                            obj.ackEntries.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        // Unknown field numbers are kept as extension data on the request. This
                        // needs obj, so the creation guard runs first here too.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // A request body with no fields at all still yields a new, registered AckRequest with
            // its lists as constructed.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity as field 1 and error as field 2, each as its own sub-message
        /// produced by WritePayloadSecurity or WriteError. An error whose message is None has an
        /// empty body, so the field still appears on the wire as 12 00.
        /// </summary>
        private static void WriteAckResponse(global::AppProtos.AckResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.AckResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AckResponse), obj.GetType());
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
                // Only a null error is left out. An Error that writes no bytes still produces a
                // header and a zero length, so the receiver ends up with a non-null error object.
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
        /// Both nested fields are merged into the instances obj already holds. When obj.error is
        /// null, ReadError creates a new Error and it is stored. When obj.error is set, the wire
        /// values update it in place.
        /// </summary>
        private static global::AppProtos.AckResponse ReadAckResponse(global::AppProtos.AckResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckResponse(), reader);
                            {
                                // ReadError returns the very instance it is given when that
                                // instance is non-null, so in the merge case the assignment below
                                // stores the same reference again.
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    default:
                        // Field numbers other than 1 and 2 are kept as extension data on the
                        // response.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AckResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes up to nineteen fields in tag order, leaving out each string that is null or "",
        /// each number that is 0, and the content list when it is null or empty. Field numbers 16
        /// to 19 need two-byte headers: field 16 as a varint gives (16 &lt;&lt; 3) = 128, written
        /// 80 01, while field 15 still fits in the single byte 78.
        /// </summary>
        private static void WriteAlbum(global::AppProtos.Album obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Album)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Album), obj.GetType());
            {
                // id goes out under header 0A, followed by its UTF-8 length and bytes.
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // authorId uses header 12, and the following string fields 3 to 5 use 1A, 22 and
                // 2A. Each is omitted when null or empty.
                string value = obj.authorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.creatorName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.songName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.genre;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // content holds byte arrays and is written as one field 6 per element, under
                // header 32. Null and empty lists both write nothing.
                var repeated = obj.content;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                        // An element of length 0 is still written, as 32 00, so an empty blob
                        // keeps its place in the list even though an empty list disappears.
                        global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                    }
                }
            }
            {
                // dateCreated is written as a plain varint, not zigzag. A positive value such as
                // 1000 takes two bytes (E8 07), and any negative value takes ten.
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                // A baseSales of 150 is written as 38+... no: 40 96 01, that is header 40 for
                // field 8 and then 96 01 for the value. A value of 0 is omitted, so 0 and absent
                // read back the same way.
                int value = obj.baseSales;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.projectSales;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                // bracketKey goes out under header 52, from (10 << 3) | 2, and is omitted when
                // null or empty.
                string value = obj.bracketKey;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                int value = obj.bracketWeight;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                string value = obj.globalKey;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.guildName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // leaderBoardEndTime uses header 70 for field 14 and is written as a 64-bit
                // varint.
                long value = obj.leaderBoardEndTime;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                // Field 15 has the last single-byte header, 78. Everything after it needs two
                // bytes.
                int value = obj.finalBracketAlbumCount;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.finalBracketRank;
                if (value != default(int))
                {
                    // finalBracketRank is the first field with a two-byte header, 80 01. The
                    // reader decodes the same varint back to field number 16.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.finalGlobalRank;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                // finalScore is a long under header 90 01 for field 18, and values at or above
                // 2^31 still fit because it is written with WriteInt64.
                long value = obj.finalScore;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                // finalVoteCounter is the last declared field, with header 98 01 for field 19.
                // Extension data follows after it.
                int value = obj.finalVoteCounter;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads all nineteen field numbers in any order. Each scalar case overwrites the value
        /// already on obj, and each field 6 appends to obj.content. Reading into an existing Album
        /// therefore keeps its old content entries in front of the new ones.
        /// </summary>
        private static global::AppProtos.Album ReadAlbum(global::AppProtos.Album obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // This guard appears in every case, and only the first field reached
                            // actually creates the Album.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.authorId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.creatorName = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.songName = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.genre = value;
                        }
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                        // Consecutive field 6 values are taken in one pass through
                        // TryReadFieldHeader(6). A different field between them ends the pass, and
                        // the next field 6 appends again.
                        do
                        {
                            // AppendBytes with null yields a fresh array for each element instead
                            // of joining it to the previous one, so two adjacent 3-byte blobs stay
                            // as two list items.
                            obj.content.Add(global::ProtoBuf.ProtoReader.AppendBytes(null, reader));
                        } while (reader.TryReadFieldHeader(6));
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            // The value is stored even when it is 0, so an explicit 0 on the wire
                            // resets dateCreated, while an absent field leaves it untouched.
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 8:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt32();
                            obj.baseSales = value;
                        }
                        continue;
                    case 9:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt32();
                            obj.projectSales = value;
                        }
                        continue;
                    case 10:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.bracketKey = value;
                        }
                        continue;
                    case 11:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt32();
                            obj.bracketWeight = value;
                        }
                        continue;
                    case 12:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.globalKey = value;
                        }
                        continue;
                    case 13:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.guildName = value;
                        }
                        continue;
                    case 14:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt64();
                            obj.leaderBoardEndTime = value;
                        }
                        continue;
                    case 15:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt32();
                            obj.finalBracketAlbumCount = value;
                        }
                        continue;
                    case 16:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt32();
                            obj.finalBracketRank = value;
                        }
                        continue;
                    case 17:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt32();
                            obj.finalGlobalRank = value;
                        }
                        continue;
                    case 18:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt64();
                            obj.finalScore = value;
                        }
                        continue;
                    case 19:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                            var value = reader.ReadInt32();
                            obj.finalVoteCounter = value;
                        }
                        continue;
                    // Any field number above 19, or one that is not listed, is kept as extension
                    // data on the Album.
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty Album body still returns a registered instance, so callers of ReadAlbum get
            // a non-null result.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Album(), reader);
            return obj;
        }

        /// <summary>
        /// AnalyticsDataV2 has no declared fields in this writer, so its body consists only of
        /// extension data kept from an earlier read. An instance with nothing stored writes zero
        /// bytes.
        /// </summary>
        private static void WriteAnalyticsDataV2(global::AppProtos.AnalyticsDataV2 obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.AnalyticsDataV2)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AnalyticsDataV2), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Every field number falls to the default branch, so whatever the sender put in the
        /// message is kept whole as extension data and nothing is decoded into properties. An empty
        /// body still returns a new instance.
        /// </summary>
        private static global::AppProtos.AnalyticsDataV2 ReadAnalyticsDataV2(global::AppProtos.AnalyticsDataV2 obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AnalyticsDataV2(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AnalyticsDataV2(), reader);
            return obj;
        }

        /// <summary>
        /// The only declared field is payloadSecurity, as field 1. When it is null the body
        /// consists of extension data alone, which may be zero bytes.
        /// </summary>
        private static void WriteAppstoreIapValidationRequest(global::AppProtos.AppstoreIapValidationRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.AppstoreIapValidationRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AppstoreIapValidationRequest), obj.GetType());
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
        /// Field 1 merges into the current payloadSecurity. Every other field number goes to
        /// extension data on obj, so a message that carries only unknown fields still produces an
        /// instance.
        /// </summary>
        private static global::AppProtos.AppstoreIapValidationRequest ReadAppstoreIapValidationRequest(global::AppProtos.AppstoreIapValidationRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AppstoreIapValidationRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AppstoreIapValidationRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AppstoreIapValidationRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Shares the single-field layout of WriteAppstoreIapValidationRequest: field 1 is
        /// payloadSecurity, wrapped as 0A, a length and the nested body.
        /// </summary>
        private static void WriteAwardPlayerRequest(global::AppProtos.AwardPlayerRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.AwardPlayerRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AwardPlayerRequest), obj.GetType());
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
        /// Input 0A 00, an empty field 1, creates the request, runs ReadPayloadSecurity over a
        /// zero-length body with the current payloadSecurity, and stores any non-null result. The
        /// loop then ends when ReadFieldHeader reports 0.
        /// </summary>
        private static global::AppProtos.AwardPlayerRequest ReadAwardPlayerRequest(global::AppProtos.AwardPlayerRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardPlayerRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardPlayerRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardPlayerRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Uses the same two-field layout as WriteAckResponse, with payloadSecurity under 0A and
        /// error under 12, each omitted when null.
        /// </summary>
        private static void WriteAwardPlayerResponse(global::AppProtos.AwardPlayerResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.AwardPlayerResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AwardPlayerResponse), obj.GetType());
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
                // The error is written through WriteError inside its own sub-item, so any
                // extension data the Error carries travels inside that sub-item and not at this
                // message's level.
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
        /// Fields 1 and 2 may arrive in either order and more than once. Each later occurrence is
        /// merged into the instance already held, because the current value is passed down.
        /// </summary>
        private static global::AppProtos.AwardPlayerResponse ReadAwardPlayerResponse(global::AppProtos.AwardPlayerResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardPlayerResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardPlayerResponse(), reader);
                            {
                                // Passing obj.error lets a second field 2 update the same Error,
                                // so its message ends up being the value from the last occurrence.
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardPlayerResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardPlayerResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Adds currency as field 2, written by WriteCurrency inside its own sub-item. A Currency
        /// of type Hard with amount 500 becomes 12 05 08 02 10 F4 03: header, length 5, then the
        /// type code and the amount varint.
        /// </summary>
        private static void WriteAwardSubscriberRequest(global::AppProtos.AwardSubscriberRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.AwardSubscriberRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AwardSubscriberRequest), obj.GetType());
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
                // A null currency is omitted, while a Currency of type Soft and amount 0 is still
                // written, as 12 00, because the test here is only for null.
                var value = obj.currency;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteCurrency(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads currency by merging into obj.currency. Because a Soft currency is sent with no
        /// field 1, merging such a body into an existing Hard currency leaves the type as Hard and
        /// only updates the amount.
        /// </summary>
        private static global::AppProtos.AwardSubscriberRequest ReadAwardSubscriberRequest(global::AppProtos.AwardSubscriberRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberRequest(), reader);
                            {
                                // The nested ReadCurrency receives the current currency and
                                // returns it updated, or returns a new one when the request held
                                // none.
                                var value = obj.currency;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadCurrency(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.currency = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes four fields: payloadSecurity, error, success and currency. success is written
        /// only when it is true, as 18 01, and false produces no bytes.
        /// </summary>
        private static void WriteAwardSubscriberResponse(global::AppProtos.AwardSubscriberResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.AwardSubscriberResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AwardSubscriberResponse), obj.GetType());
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
                // success is compared with default(bool), which is false, so only true reaches the
                // wire.
                bool value = obj.success;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                // currency is field 4 here rather than field 2 as in the request, so its header is
                // 22.
                var value = obj.currency;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteCurrency(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// success is stored exactly as read, so an explicit false on the wire clears it, but an
        /// absent field 3 leaves a true value on a supplied obj untouched.
        /// </summary>
        private static global::AppProtos.AwardSubscriberResponse ReadAwardSubscriberResponse(global::AppProtos.AwardSubscriberResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberResponse(), reader);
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
                        {
                            // ReadBoolean decodes the varint written by WriteBoolean, and the
                            // result replaces whatever success held before.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberResponse(), reader);
                            var value = reader.ReadBoolean();
                            obj.success = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberResponse(), reader);
                            {
                                var value = obj.currency;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadCurrency(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.currency = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.AwardSubscriberResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity and zenmetorId as fields 1 and 2. zenmetorId goes out as 12, its
        /// UTF-8 length and its bytes, and is skipped when null or empty.
        /// </summary>
        private static void WriteCheckUserSubscrRequest(global::AppProtos.CheckUserSubscrRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CheckUserSubscrRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CheckUserSubscrRequest), obj.GetType());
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
                // zenmetorId is read once into a local, so the emptiness test and the write use
                // the same string.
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
        /// Reads the nested payloadSecurity by merging, and takes zenmetorId as a plain string
        /// whose last occurrence wins.
        /// </summary>
        private static global::AppProtos.CheckUserSubscrRequest ReadCheckUserSubscrRequest(global::AppProtos.CheckUserSubscrRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrRequest(), reader);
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
                            // A zero-length field 2 sets zenmetorId to "", which is the same value
                            // the writer would have left off.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, error and isSubscriber, in that order. isSubscriber appears on
        /// the wire only when it is true, as 18 01.
        /// </summary>
        private static void WriteCheckUserSubscrResponse(global::AppProtos.CheckUserSubscrResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CheckUserSubscrResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CheckUserSubscrResponse), obj.GetType());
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
                // A false isSubscriber writes nothing, so a receiver reading into a supplied
                // object keeps that object's previous isSubscriber.
                bool value = obj.isSubscriber;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads three field numbers: the two nested messages are merged, and isSubscriber is
        /// overwritten as read. Anything else becomes extension data.
        /// </summary>
        private static global::AppProtos.CheckUserSubscrResponse ReadCheckUserSubscrResponse(global::AppProtos.CheckUserSubscrResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrResponse(), reader);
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
                        {
                            // A duplicated field 3 resolves to the last value read.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrResponse(), reader);
                            var value = reader.ReadBoolean();
                            obj.isSubscriber = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckUserSubscrResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity and then each album id as its own field 2. An empty string inside
        /// the list is still written, as 12 00, unlike single-valued string fields, which drop "".
        /// </summary>
        private static void WriteCheckVotesRequest(global::AppProtos.CheckVotesRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CheckVotesRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CheckVotesRequest), obj.GetType());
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
                // A null list and an empty list both write no field 2 at all.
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
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads payloadSecurity by merging it, and appends consecutive field 2 strings, empty ones
        /// included, in wire order to the list obj already holds.
        /// </summary>
        private static global::AppProtos.CheckVotesRequest ReadCheckVotesRequest(global::AppProtos.CheckVotesRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesRequest(), reader);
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
                        // The do/while takes the value for the header just read, then keeps
                        // consuming while the next header is field 2. A field 1 between ids starts
                        // a new pass that appends to the same list.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesRequest(), reader);
                        do
                        {
                            obj.albumIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, error and the unvotedAlbumIds list. Each list item is written as
        /// a separate field 3 under header 1A.
        /// </summary>
        private static void WriteCheckVotesResponse(global::AppProtos.CheckVotesResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CheckVotesResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CheckVotesResponse), obj.GetType());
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
                // The ids come after error in tag order, so a reader sees the error sub-message
                // before any of the ids.
                var repeated = obj.unvotedAlbumIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the two nested messages by merging them, and appends each run of field 3 strings
        /// to obj.unvotedAlbumIds.
        /// </summary>
        private static global::AppProtos.CheckVotesResponse ReadCheckVotesResponse(global::AppProtos.CheckVotesResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesResponse(), reader);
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
                        // The list must exist on a new CheckVotesResponse, because Add is called
                        // on it without a null test.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesResponse(), reader);
                        do
                        {
                            obj.unvotedAlbumIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CheckVotesResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, name, desc and isPublic as fields 1 to 4. For example, name "x"
        /// with isPublic true and no desc gives 12 01 78 20 01, after any payloadSecurity sub-item.
        /// </summary>
        private static void WriteCreateGuildRequest(global::AppProtos.CreateGuildRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CreateGuildRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CreateGuildRequest), obj.GetType());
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
                string value = obj.name;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.desc;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // isPublic uses header 20, from (4 << 3) | 0, and is sent only when it is true.
                bool value = obj.isPublic;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads name and desc as strings, isPublic as a boolean and payloadSecurity by merging. A
        /// supplied request keeps any of these that the wire does not carry.
        /// </summary>
        private static global::AppProtos.CreateGuildRequest ReadCreateGuildRequest(global::AppProtos.CreateGuildRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.name = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.desc = value;
                        }
                        continue;
                    case 4:
                        {
                            // ReadBoolean replaces isPublic outright, so the last field 4 in the
                            // body decides the value.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildRequest(), reader);
                            var value = reader.ReadBoolean();
                            obj.isPublic = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, the guild body produced by WriteGuild, and retVal as fields 1, 2
        /// and 3. A retVal equal to SUCCESS is left off.
        /// </summary>
        private static void WriteCreateGuildResponse(global::AppProtos.CreateGuildResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CreateGuildResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CreateGuildResponse), obj.GetType());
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
                // A null guild is omitted. Otherwise WriteGuild fills the sub-item that is opened
                // under header 12.
                var value = obj.guild;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteGuild(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            if (obj.retVal != global::AppProtos.GuildCode.SUCCESS)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.retVal)
                {
                    case global::AppProtos.GuildCode.SUCCESS:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.retVal);
                        break;
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Merges payloadSecurity and guild into the instances obj holds, and decodes retVal from
        /// its varint code.
        /// </summary>
        private static global::AppProtos.CreateGuildResponse ReadCreateGuildResponse(global::AppProtos.CreateGuildResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildResponse(), reader);
                            {
                                var value = obj.guild;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadGuild(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.guild = __ref;
                            }
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildResponse(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.GuildCode value;
                            // Only key 0 is mapped, to SUCCESS, and any other key goes to
                            // ThrowEnumException. A field 3 carrying 0 therefore sets SUCCESS
                            // explicitly.
                            switch (key)
                            {
                                case 0: value = global::AppProtos.GuildCode.SUCCESS; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.GuildCode), key);
                                    value = default;
                                    break;
                            }
                            obj.retVal = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateGuildResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes the realRap body, the two raw byte fields and the two format codes. Byte arrays
        /// are tested only for null, so an empty rapAudio still goes out as 1A 00. audioType OGG
        /// and imageType JPEG are left off.
        /// </summary>
        private static void WriteCreateRealRapRequest(global::AppProtos.CreateRealRapRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CreateRealRapRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CreateRealRapRequest), obj.GetType());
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
                var value = obj.realRap;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteRealRap(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            {
                // rapAudio is written whole under header 1A with a length prefix, so its size on
                // the wire is its byte count plus the header and the length varint.
                byte[] value = obj.rapAudio;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            {
                // iconImage follows under header 22, with the same null-only test as rapAudio.
                byte[] value = obj.iconImage;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                }
            }
            // audioType is written under header 28. WAV becomes 28 02 and MPEG becomes 28 03.
            if (obj.audioType != global::AppProtos.CreateRealRapRequest.AudioType.OGG)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.audioType)
                {
                    case global::AppProtos.CreateRealRapRequest.AudioType.OGG:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.CreateRealRapRequest.AudioType.WAV:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::AppProtos.CreateRealRapRequest.AudioType.MPEG:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.audioType);
                        break;
                }
            }
            // imageType is written under header 30. PNG becomes 30 02 and GIF becomes 30 03.
            if (obj.imageType != global::AppProtos.CreateRealRapRequest.ImageType.JPEG)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.imageType)
                {
                    case global::AppProtos.CreateRealRapRequest.ImageType.JPEG:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.CreateRealRapRequest.ImageType.PNG:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::AppProtos.CreateRealRapRequest.ImageType.GIF:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.imageType);
                        break;
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// rapAudio and iconImage are read with AppendBytes on the current array. If field 3
        /// arrives twice, the second chunk is joined to the end of the first, and reading into an
        /// obj that already holds audio extends that audio rather than replacing it.
        /// </summary>
        private static global::AppProtos.CreateRealRapRequest ReadCreateRealRapRequest(global::AppProtos.CreateRealRapRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
                            {
                                var value = obj.realRap;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadRealRap(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.realRap = __ref;
                            }
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
                            // Traced: an existing 3-byte rapAudio plus an incoming 2-byte chunk
                            // gives a 5-byte array, which is then stored back on obj.
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.rapAudio, reader);
                            obj.rapAudio = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
                            // iconImage is accumulated the same way, so a supplied request should
                            // start with a null or empty iconImage if the read is meant to replace
                            // it.
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.iconImage, reader);
                            obj.iconImage = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.CreateRealRapRequest.AudioType value;
                            // Keys map 1 to OGG, 2 to WAV and 3 to MPEG. Any other key raises
                            // through ThrowEnumException before audioType is touched.
                            switch (key)
                            {
                                case 1: value = global::AppProtos.CreateRealRapRequest.AudioType.OGG; break;
                                case 2: value = global::AppProtos.CreateRealRapRequest.AudioType.WAV; break;
                                case 3: value = global::AppProtos.CreateRealRapRequest.AudioType.MPEG; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.CreateRealRapRequest.AudioType), key);
                                    value = default;
                                    break;
                            }
                            obj.audioType = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.CreateRealRapRequest.ImageType value;
                            // Keys map 1 to JPEG, 2 to PNG and 3 to GIF, mirroring the writer's
                            // table. Any other key raises before imageType is touched.
                            switch (key)
                            {
                                case 1: value = global::AppProtos.CreateRealRapRequest.ImageType.JPEG; break;
                                case 2: value = global::AppProtos.CreateRealRapRequest.ImageType.PNG; break;
                                case 3: value = global::AppProtos.CreateRealRapRequest.ImageType.GIF; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.CreateRealRapRequest.ImageType), key);
                                    value = default;
                                    break;
                            }
                            obj.imageType = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a standalone AudioType as header 08 followed by 1 for OGG, 2 for WAV or 3 for
        /// MPEG. OGG is written even though the inline field skips it.
        /// </summary>
        private static void WriteAudioType(global::AppProtos.CreateRealRapRequest.AudioType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.CreateRealRapRequest.AudioType.OGG:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.CreateRealRapRequest.AudioType.WAV:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.CreateRealRapRequest.AudioType.MPEG:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a bare code with no header, so the reader must already be past the field 1 header.
        /// Codes 1 to 3 give OGG, WAV and MPEG.
        /// </summary>
        private static global::AppProtos.CreateRealRapRequest.AudioType ReadAudioType(global::AppProtos.CreateRealRapRequest.AudioType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.CreateRealRapRequest.AudioType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.CreateRealRapRequest.AudioType.OGG;
                    break;
                case 2:
                    result = global::AppProtos.CreateRealRapRequest.AudioType.WAV;
                    break;
                case 3:
                    result = global::AppProtos.CreateRealRapRequest.AudioType.MPEG;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.CreateRealRapRequest.AudioType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes a standalone ImageType as header 08 followed by 1 for JPEG, 2 for PNG or 3 for
        /// GIF, with no default skip.
        /// </summary>
        private static void WriteImageType(global::AppProtos.CreateRealRapRequest.ImageType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.CreateRealRapRequest.ImageType.JPEG:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.CreateRealRapRequest.ImageType.PNG:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.CreateRealRapRequest.ImageType.GIF:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a bare ImageType code. Any code outside 1 to 3 goes to ThrowEnumException, so the
        /// returned default is only a placeholder up to that point.
        /// </summary>
        private static global::AppProtos.CreateRealRapRequest.ImageType ReadImageType(global::AppProtos.CreateRealRapRequest.ImageType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.CreateRealRapRequest.ImageType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.CreateRealRapRequest.ImageType.JPEG;
                    break;
                case 2:
                    result = global::AppProtos.CreateRealRapRequest.ImageType.PNG;
                    break;
                case 3:
                    result = global::AppProtos.CreateRealRapRequest.ImageType.GIF;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.CreateRealRapRequest.ImageType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes payloadSecurity, error and realRap as three sub-messages, under 0A, 12 and 1A
        /// respectively.
        /// </summary>
        private static void WriteCreateRealRapResponse(global::AppProtos.CreateRealRapResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CreateRealRapResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CreateRealRapResponse), obj.GetType());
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
                // In the response, realRap is field 3, while in CreateRealRapRequest it is field
                // 2, so the two bodies are not interchangeable byte for byte.
                var value = obj.realRap;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteRealRap(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the three nested messages. Each is merged into the instance obj already holds, or
        /// created by its reader when the slot is null.
        /// </summary>
        private static global::AppProtos.CreateRealRapResponse ReadCreateRealRapResponse(global::AppProtos.CreateRealRapResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapResponse(), reader);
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
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapResponse(), reader);
                            {
                                // ReadRealRap receives the current realRap, so a second field 3
                                // updates the same object.
                                var value = obj.realRap;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadRealRap(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.realRap = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateRealRapResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity and feed as fields 1 and 2. feed is produced by WriteUserFeed
        /// inside its own sub-item.
        /// </summary>
        private static void WriteCreateUserFeedRequest(global::AppProtos.CreateUserFeedRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CreateUserFeedRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CreateUserFeedRequest), obj.GetType());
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
                // A null feed is omitted, so a request with no feed writes only the
                // payloadSecurity sub-item and any extension data.
                var value = obj.feed;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteUserFeed(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Merges both nested messages into obj's current instances. Unknown fields are stored as
        /// extension data.
        /// </summary>
        private static global::AppProtos.CreateUserFeedRequest ReadCreateUserFeedRequest(global::AppProtos.CreateUserFeedRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedRequest(), reader);
                            {
                                // The feed read is bounded by its own length prefix, so fields
                                // inside it never reach this method's switch.
                                var value = obj.feed;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadUserFeed(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.feed = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, error and feed as fields 1 to 3, the same layout as
        /// CreateRealRapResponse with UserFeed in place of RealRap.
        /// </summary>
        private static void WriteCreateUserFeedResponse(global::AppProtos.CreateUserFeedResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CreateUserFeedResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CreateUserFeedResponse), obj.GetType());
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
                // feed is field 3 here but field 2 in the request, so its header is 1A instead of
                // 12.
                var value = obj.feed;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteUserFeed(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the three nested messages by merging, and unknown field numbers go to extension
        /// data.
        /// </summary>
        private static global::AppProtos.CreateUserFeedResponse ReadCreateUserFeedResponse(global::AppProtos.CreateUserFeedResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedResponse(), reader);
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
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedResponse(), reader);
                            {
                                var value = obj.feed;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadUserFeed(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.feed = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CreateUserFeedResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes itemId, facing, posX and posY. A posX of -1 goes out as 18 followed by ten bytes,
        /// because WriteInt32 sign-extends negatives to 64 bits instead of using zigzag. facing,
        /// posX and posY are omitted when 0.
        /// </summary>
        private static void WriteCribItem(global::AppProtos.CribItem obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CribItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CribItem), obj.GetType());
            {
                string value = obj.itemId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // facing is written under header 10 and only when nonzero. A value such as 3
                // becomes 10 03.
                int value = obj.facing;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                // posX and posY use headers 18 and 20. Coordinates of 0 take no bytes at all.
                int value = obj.posX;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.posY;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads itemId and the three integers. ReadInt32 keeps the low 32 bits of the varint, so
        /// the ten-byte form of -1 reads back as -1.
        /// </summary>
        private static global::AppProtos.CribItem ReadCribItem(global::AppProtos.CribItem obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribItem(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.itemId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribItem(), reader);
                            var value = reader.ReadInt32();
                            obj.facing = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribItem(), reader);
                            // An explicit 0 on the wire overwrites posX, while an absent field
                            // leaves a supplied item's position unchanged.
                            var value = reader.ReadInt32();
                            obj.posX = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribItem(), reader);
                            var value = reader.ReadInt32();
                            obj.posY = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribItem(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribItem(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity and zenmetorId, the same two-field layout as
        /// CheckUserSubscrRequest and DisplayUserRequest.
        /// </summary>
        private static void WriteCribRequest(global::AppProtos.CribRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CribRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CribRequest), obj.GetType());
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
        /// Reads field 1 by merging and field 2 as a string. A zero-length field 2 gives "".
        /// </summary>
        private static global::AppProtos.CribRequest ReadCribRequest(global::AppProtos.CribRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, then the cribId list, then error. cribId values 5 and 7 become
        /// 10 05 10 07, with one header per value rather than a packed block.
        /// </summary>
        private static void WriteCribResponse(global::AppProtos.CribResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.CribResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.CribResponse), obj.GetType());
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
                // Each int is written with its own header, so a list of n small ids costs 2n
                // bytes. A negative id costs 11 bytes.
                var repeated = obj.cribId;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                    }
                }
            }
            {
                // error comes after the list in tag order, under header 1A.
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads runs of field 2 varints into obj.cribId in the unpacked form WriteCribResponse
        /// produces, with a header before each value, and merges the two nested messages.
        /// </summary>
        private static global::AppProtos.CribResponse ReadCribResponse(global::AppProtos.CribResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribResponse(), reader);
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
                        // Each run of field 2 values is appended, so reading into a supplied
                        // response adds to the ids it already holds.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribResponse(), reader);
                        do
                        {
                            obj.cribId.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.CribResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes type and amount. Soft is omitted, so a Soft currency with amount 0 has an empty
        /// body. Guild, for instance, is written as 08 04, and AwardableEvent as 08 0A.
        /// </summary>
        private static void WriteCurrency(global::AppProtos.Currency obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Currency)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Currency), obj.GetType());
            // Soft is the value that is left off, so a reader merging into an existing Currency
            // keeps that object's type when Soft was sent.
            if (obj.type != global::AppProtos.Currency.CurrencyType.Soft)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.type)
                {
                    case global::AppProtos.Currency.CurrencyType.Soft:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.Hard:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.Third:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.Guild:
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.Event:
                        global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.AwardableSoft:
                        global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.AwardableHard:
                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.AwardableThird:
                        global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.AwardableGuild:
                        global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                        break;
                    case global::AppProtos.Currency.CurrencyType.AwardableEvent:
                        global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.type);
                        break;
                }
            }
            {
                // amount is a long written as a varint. An amount of 500 becomes 10 F4 03, and a
                // negative amount takes ten bytes after the header.
                long value = obj.amount;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Decodes type through a ten-entry table and amount as a 64-bit value. Fields not present
        /// keep the values already on a supplied Currency.
        /// </summary>
        private static global::AppProtos.Currency ReadCurrency(global::AppProtos.Currency obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Currency(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.Currency.CurrencyType value;
                            // Codes 1 to 5 map to Soft, Hard, Third, Guild and Event, and codes 6
                            // to 10 map to their Awardable counterparts in the same order. Any
                            // other code raises.
                            switch (key)
                            {
                                case 1: value = global::AppProtos.Currency.CurrencyType.Soft; break;
                                case 2: value = global::AppProtos.Currency.CurrencyType.Hard; break;
                                case 3: value = global::AppProtos.Currency.CurrencyType.Third; break;
                                case 4: value = global::AppProtos.Currency.CurrencyType.Guild; break;
                                case 5: value = global::AppProtos.Currency.CurrencyType.Event; break;
                                case 6: value = global::AppProtos.Currency.CurrencyType.AwardableSoft; break;
                                case 7: value = global::AppProtos.Currency.CurrencyType.AwardableHard; break;
                                case 8: value = global::AppProtos.Currency.CurrencyType.AwardableThird; break;
                                case 9: value = global::AppProtos.Currency.CurrencyType.AwardableGuild; break;
                                case 10: value = global::AppProtos.Currency.CurrencyType.AwardableEvent; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.Currency.CurrencyType), key);
                                    value = default;
                                    break;
                            }
                            obj.type = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Currency(), reader);
                            // ReadInt64 replaces amount outright, and a repeated field 2 leaves
                            // the last value read.
                            var value = reader.ReadInt64();
                            obj.amount = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Currency(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Currency(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a standalone CurrencyType as 08 and its code. Soft is written as 08 01 here,
        /// unlike the inline field, which skips it.
        /// </summary>
        private static void WriteCurrencyType(global::AppProtos.Currency.CurrencyType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.Currency.CurrencyType.Soft:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.Hard:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.Third:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.Guild:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.Event:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.AwardableSoft:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.AwardableHard:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.AwardableThird:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.AwardableGuild:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case global::AppProtos.Currency.CurrencyType.AwardableEvent:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a bare CurrencyType code with no header. The table must match WriteCurrencyType
        /// and the inline tables in WriteCurrency and ReadCurrency, or codes will decode to the
        /// wrong member.
        /// </summary>
        private static global::AppProtos.Currency.CurrencyType ReadCurrencyType(global::AppProtos.Currency.CurrencyType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.Currency.CurrencyType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.Currency.CurrencyType.Soft;
                    break;
                case 2:
                    result = global::AppProtos.Currency.CurrencyType.Hard;
                    break;
                case 3:
                    result = global::AppProtos.Currency.CurrencyType.Third;
                    break;
                case 4:
                    result = global::AppProtos.Currency.CurrencyType.Guild;
                    break;
                case 5:
                    result = global::AppProtos.Currency.CurrencyType.Event;
                    break;
                case 6:
                    result = global::AppProtos.Currency.CurrencyType.AwardableSoft;
                    break;
                case 7:
                    result = global::AppProtos.Currency.CurrencyType.AwardableHard;
                    break;
                case 8:
                    result = global::AppProtos.Currency.CurrencyType.AwardableThird;
                    break;
                case 9:
                    result = global::AppProtos.Currency.CurrencyType.AwardableGuild;
                    break;
                case 10:
                    result = global::AppProtos.Currency.CurrencyType.AwardableEvent;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.Currency.CurrencyType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes each entry as a MapEntry sub-message under field 1, in list order, so two entries
        /// appear as two separate 0A-prefixed bodies.
        /// </summary>
        private static void WriteDataMap(global::AppProtos.DataMap obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.DataMap)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.DataMap), obj.GetType());
            {
                // A null or empty entries list writes nothing, and the body then holds only
                // extension data.
                var repeated = obj.entries;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteMapEntry(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Appends each field 1 body as a new MapEntry, so reading into an existing DataMap adds to
        /// its entries rather than replacing them.
        /// </summary>
        private static global::AppProtos.DataMap ReadDataMap(global::AppProtos.DataMap obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        // The DataMap is created before the first entry is read, because its
                        // entries list receives the results.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DataMap(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Null is passed so that each entry is read into a fresh instance. Two
                            // entries with the same key both stay in the list.
                            var __ref = ReadMapEntry(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.entries.Add(__ref);
                        } while (reader.TryReadFieldHeader(1));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DataMap(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DataMap(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, zenmetorId, the realRapIds list and deleteAwsObject as fields 1
        /// to 4. Each id goes under 1A, and deleteAwsObject true becomes 20 01.
        /// </summary>
        private static void WriteDeleteRealRapRequest(global::AppProtos.DeleteRealRapRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.DeleteRealRapRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.DeleteRealRapRequest), obj.GetType());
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
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                // Ids are written one field 3 each, empty strings included. A null or empty list
                // writes none.
                var repeated = obj.realRapIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                // deleteAwsObject is sent only when it is true, so a false flag cannot override a
                // true one on a supplied request during a merge.
                bool value = obj.deleteAwsObject;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the nested payloadSecurity, the zenmetorId string, each run of field 3 ids into
        /// obj.realRapIds, and the boolean flag. Unknown fields go to extension data.
        /// </summary>
        private static global::AppProtos.DeleteRealRapRequest ReadDeleteRealRapRequest(global::AppProtos.DeleteRealRapRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 3:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapRequest(), reader);
                        do
                        {
                            // Each id is appended in wire order, and runs split by other fields
                            // still end up in one list.
                            obj.realRapIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapRequest(), reader);
                            var value = reader.ReadBoolean();
                            obj.deleteAwsObject = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity and error only, the same two-field layout as AckResponse.
        /// </summary>
        private static void WriteDeleteRealRapResponse(global::AppProtos.DeleteRealRapResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.DeleteRealRapResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.DeleteRealRapResponse), obj.GetType());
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
        /// Merges fields 1 and 2 into obj's current instances and returns obj, which is created if
        /// the body was empty.
        /// </summary>
        private static global::AppProtos.DeleteRealRapResponse ReadDeleteRealRapResponse(global::AppProtos.DeleteRealRapResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DeleteRealRapResponse(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a standalone DeviceType as 08 01 for DefaultDeviceType or 08 02 for PC. Any other
        /// value raises after the header has been written.
        /// </summary>
        private static void WriteDeviceType(global::AppProtos.DeviceType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.DeviceType.DefaultDeviceType:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.DeviceType.PC:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a bare DeviceType code. 1 gives DefaultDeviceType, 2 gives PC, and anything else
        /// goes to ThrowEnumException.
        /// </summary>
        private static global::AppProtos.DeviceType ReadDeviceType(global::AppProtos.DeviceType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.DeviceType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.DeviceType.DefaultDeviceType;
                    break;
                case 2:
                    result = global::AppProtos.DeviceType.PC;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.DeviceType), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes payloadSecurity and zenmetorId, matching the CribRequest layout field for field.
        /// </summary>
        private static void WriteDisplayUserRequest(global::AppProtos.DisplayUserRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.DisplayUserRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.DisplayUserRequest), obj.GetType());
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
        /// Reads field 1 by merging and field 2 as the last string seen. Everything else is kept as
        /// extension data.
        /// </summary>
        private static global::AppProtos.DisplayUserRequest ReadDisplayUserRequest(global::AppProtos.DisplayUserRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity, error and user as three sub-messages. The user body is produced
        /// by WriteUser under header 1A.
        /// </summary>
        private static void WriteDisplayUserResponse(global::AppProtos.DisplayUserResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.DisplayUserResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.DisplayUserResponse), obj.GetType());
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
                // A null user is left off, so a response that only reports an error carries no
                // field 3.
                var value = obj.user;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteUser(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads the three nested messages. user is merged into obj.user when present, or created
        /// by ReadUser when the slot is null.
        /// </summary>
        private static global::AppProtos.DisplayUserResponse ReadDisplayUserResponse(global::AppProtos.DisplayUserResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserResponse(), reader);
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
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserResponse(), reader);
                            {
                                // Passing obj.user means that a second field 3 updates the same
                                // User instead of replacing it.
                                var value = obj.user;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadUser(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.user = __ref;
                            }
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.DisplayUserResponse(), reader);
            return obj;
        }

        private static void WriteEnvironment(global::AppProtos.Environment obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.Environment ReadEnvironment(global::AppProtos.Environment obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.Environment result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.Environment), fieldNumber);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes the error code as field 1. None is left off, so an Error reporting None encodes
        /// to nothing but its extension data. UnderMaintenance goes out as 08 02 and
        /// CORRUPT_CLIENT_APP as 08 19.
        /// </summary>
        private static void WriteError(global::AppProtos.Error obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Error)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Error), obj.GetType());
            // Because None is skipped, whatever message a new Error starts with is what an omitted
            // None turns into on the reading side.
            if (obj.message != global::AppProtos.Error.ErrorMessage.None)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.message)
                {
                    case global::AppProtos.Error.ErrorMessage.None:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.UnderMaintenance:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.BadAuthentication:
                        global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.WrongSyncSeq:
                        global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.UserNotFound:
                        global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.EmptyPayload:
                        global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.UnsupportedGameVersion:
                        global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.UnsupportedLocale:
                        global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.UnsupportedLocaleVersion:
                        global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.OutdatedProtobuf:
                        global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.OutdatedClientVersion:
                        global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.MultipleAccountsToMerge:
                        global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.UnhandledException:
                        global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.InvalidChecksum:
                        global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.TooManyAccountsCreated:
                        global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.NoEnoughBalance:
                        global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.ItemNotFound:
                        global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.InventoryCapExceeded:
                        global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.NotificationsSendCapExceeded:
                        global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.AlreadyAwardedSubscriber:
                        global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.FeatureIsBanned:
                        global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.NO_CHANGE:
                        global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.GRANT_FAILED:
                        global::ProtoBuf.ProtoWriter.WriteInt32(23, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.DUPLICATE_UPSERT:
                        global::ProtoBuf.ProtoWriter.WriteInt32(24, writer);
                        break;
                    case global::AppProtos.Error.ErrorMessage.CORRUPT_CLIENT_APP:
                        global::ProtoBuf.ProtoWriter.WriteInt32(25, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.message);
                        break;
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// An empty body yields a new Error carrying its constructor's starting message. A field 1
        /// replaces that message with the decoded code, and unknown fields are kept as extension
        /// data.
        /// </summary>
        private static global::AppProtos.Error ReadError(global::AppProtos.Error obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Error(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.Error.ErrorMessage value;
                            // Codes 1 to 25 map one to one onto the members, in the same order
                            // WriteError writes them. For example, 16 gives NoEnoughBalance and 22
                            // gives NO_CHANGE.
                            switch (key)
                            {
                                case 1: value = global::AppProtos.Error.ErrorMessage.None; break;
                                case 2: value = global::AppProtos.Error.ErrorMessage.UnderMaintenance; break;
                                case 3: value = global::AppProtos.Error.ErrorMessage.BadAuthentication; break;
                                case 4: value = global::AppProtos.Error.ErrorMessage.WrongSyncSeq; break;
                                case 5: value = global::AppProtos.Error.ErrorMessage.UserNotFound; break;
                                case 6: value = global::AppProtos.Error.ErrorMessage.EmptyPayload; break;
                                case 7: value = global::AppProtos.Error.ErrorMessage.UnsupportedGameVersion; break;
                                case 8: value = global::AppProtos.Error.ErrorMessage.UnsupportedLocale; break;
                                case 9: value = global::AppProtos.Error.ErrorMessage.UnsupportedLocaleVersion; break;
                                case 10: value = global::AppProtos.Error.ErrorMessage.OutdatedProtobuf; break;
                                case 11: value = global::AppProtos.Error.ErrorMessage.OutdatedClientVersion; break;
                                case 12: value = global::AppProtos.Error.ErrorMessage.MultipleAccountsToMerge; break;
                                case 13: value = global::AppProtos.Error.ErrorMessage.UnhandledException; break;
                                case 14: value = global::AppProtos.Error.ErrorMessage.InvalidChecksum; break;
                                case 15: value = global::AppProtos.Error.ErrorMessage.TooManyAccountsCreated; break;
                                case 16: value = global::AppProtos.Error.ErrorMessage.NoEnoughBalance; break;
                                case 17: value = global::AppProtos.Error.ErrorMessage.ItemNotFound; break;
                                case 18: value = global::AppProtos.Error.ErrorMessage.InventoryCapExceeded; break;
                                case 19: value = global::AppProtos.Error.ErrorMessage.NotificationsSendCapExceeded; break;
                                case 20: value = global::AppProtos.Error.ErrorMessage.AlreadyAwardedSubscriber; break;
                                case 21: value = global::AppProtos.Error.ErrorMessage.FeatureIsBanned; break;
                                case 22: value = global::AppProtos.Error.ErrorMessage.NO_CHANGE; break;
                                case 23: value = global::AppProtos.Error.ErrorMessage.GRANT_FAILED; break;
                                case 24: value = global::AppProtos.Error.ErrorMessage.DUPLICATE_UPSERT; break;
                                case 25: value = global::AppProtos.Error.ErrorMessage.CORRUPT_CLIENT_APP; break;
                                // A code of 0, of 26 or above, or a negative code raises through
                                // ThrowEnumException, and message is not changed.
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.Error.ErrorMessage), key);
                                    value = default;
                                    break;
                            }
                            obj.message = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Error(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // Reached both for an empty body and after a body whose fields all went to extension
            // data when obj was null. In each case a registered Error is returned.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Error(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a standalone ErrorMessage as 08 and its code, with no skip for None, so None is
        /// written as 08 01.
        /// </summary>
        private static void WriteErrorMessage(global::AppProtos.Error.ErrorMessage obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.Error.ErrorMessage.None:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.UnderMaintenance:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.BadAuthentication:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.WrongSyncSeq:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.UserNotFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.EmptyPayload:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.UnsupportedGameVersion:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.UnsupportedLocale:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.UnsupportedLocaleVersion:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.OutdatedProtobuf:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.OutdatedClientVersion:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.MultipleAccountsToMerge:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.UnhandledException:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.InvalidChecksum:
                    global::ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.TooManyAccountsCreated:
                    global::ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.NoEnoughBalance:
                    global::ProtoBuf.ProtoWriter.WriteInt32(16, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.ItemNotFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(17, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.InventoryCapExceeded:
                    global::ProtoBuf.ProtoWriter.WriteInt32(18, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.NotificationsSendCapExceeded:
                    global::ProtoBuf.ProtoWriter.WriteInt32(19, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.AlreadyAwardedSubscriber:
                    global::ProtoBuf.ProtoWriter.WriteInt32(20, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.FeatureIsBanned:
                    global::ProtoBuf.ProtoWriter.WriteInt32(21, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.NO_CHANGE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(22, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.GRANT_FAILED:
                    global::ProtoBuf.ProtoWriter.WriteInt32(23, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.DUPLICATE_UPSERT:
                    global::ProtoBuf.ProtoWriter.WriteInt32(24, writer);
                    break;
                case global::AppProtos.Error.ErrorMessage.CORRUPT_CLIENT_APP:
                    global::ProtoBuf.ProtoWriter.WriteInt32(25, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        /// <summary>
        /// Reads a bare ErrorMessage code with no header, so the reader must already be past field
        /// 1. The table must stay identical to the ones in WriteErrorMessage, WriteError and
        /// ReadError.
        /// </summary>
        private static global::AppProtos.Error.ErrorMessage ReadErrorMessage(global::AppProtos.Error.ErrorMessage obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.Error.ErrorMessage result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.Error.ErrorMessage.None;
                    break;
                case 2:
                    result = global::AppProtos.Error.ErrorMessage.UnderMaintenance;
                    break;
                case 3:
                    result = global::AppProtos.Error.ErrorMessage.BadAuthentication;
                    break;
                case 4:
                    result = global::AppProtos.Error.ErrorMessage.WrongSyncSeq;
                    break;
                case 5:
                    result = global::AppProtos.Error.ErrorMessage.UserNotFound;
                    break;
                case 6:
                    result = global::AppProtos.Error.ErrorMessage.EmptyPayload;
                    break;
                case 7:
                    result = global::AppProtos.Error.ErrorMessage.UnsupportedGameVersion;
                    break;
                case 8:
                    result = global::AppProtos.Error.ErrorMessage.UnsupportedLocale;
                    break;
                case 9:
                    result = global::AppProtos.Error.ErrorMessage.UnsupportedLocaleVersion;
                    break;
                case 10:
                    result = global::AppProtos.Error.ErrorMessage.OutdatedProtobuf;
                    break;
                case 11:
                    result = global::AppProtos.Error.ErrorMessage.OutdatedClientVersion;
                    break;
                case 12:
                    result = global::AppProtos.Error.ErrorMessage.MultipleAccountsToMerge;
                    break;
                case 13:
                    result = global::AppProtos.Error.ErrorMessage.UnhandledException;
                    break;
                case 14:
                    result = global::AppProtos.Error.ErrorMessage.InvalidChecksum;
                    break;
                case 15:
                    result = global::AppProtos.Error.ErrorMessage.TooManyAccountsCreated;
                    break;
                case 16:
                    result = global::AppProtos.Error.ErrorMessage.NoEnoughBalance;
                    break;
                case 17:
                    result = global::AppProtos.Error.ErrorMessage.ItemNotFound;
                    break;
                case 18:
                    result = global::AppProtos.Error.ErrorMessage.InventoryCapExceeded;
                    break;
                case 19:
                    result = global::AppProtos.Error.ErrorMessage.NotificationsSendCapExceeded;
                    break;
                case 20:
                    result = global::AppProtos.Error.ErrorMessage.AlreadyAwardedSubscriber;
                    break;
                case 21:
                    result = global::AppProtos.Error.ErrorMessage.FeatureIsBanned;
                    break;
                case 22:
                    result = global::AppProtos.Error.ErrorMessage.NO_CHANGE;
                    break;
                case 23:
                    result = global::AppProtos.Error.ErrorMessage.GRANT_FAILED;
                    break;
                case 24:
                    result = global::AppProtos.Error.ErrorMessage.DUPLICATE_UPSERT;
                    break;
                case 25:
                    result = global::AppProtos.Error.ErrorMessage.CORRUPT_CLIENT_APP;
                    break;
                // Codes outside 1 to 25 go to ThrowEnumException, so the default held in result is
                // returned only when the code has been mapped first.
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.Error.ErrorMessage), fieldNumber);
                    break;
            }
            return result;
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021
