#pragma warning disable CS1591, CS0612, CS3021
namespace AppProtoSerializers
{
    public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes a standalone ErrorCode as field 1 with Variant wire type, followed by its mapped
        /// number. The numbers are fixed constants in this switch rather than the enum's own
        /// values, so renumbering the enum leaves the wire format unchanged. Adding a member needs
        /// a new case both here and in ReadErrorCode.
        /// </summary>
        private static void WriteErrorCode(global::AppProtos.ErrorCode obj, global::ProtoBuf.ProtoWriter writer)
        {
            // The header is written before the switch, so a value that reaches the default branch
            // throws after the header is already in the output.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.ErrorCode.UnknownCode:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.ErrorCode.DBError:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case global::AppProtos.ErrorCode.UnknownCall:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case global::AppProtos.ErrorCode.NotFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                case global::AppProtos.ErrorCode.PermissionDenied:
                    global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                    break;
                case global::AppProtos.ErrorCode.SecurityUnlocked:
                    global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                    break;
                case global::AppProtos.ErrorCode.InvalidData:
                    global::ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                    break;
                case global::AppProtos.ErrorCode.AlreadyOk:
                    global::ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                    break;
                case global::AppProtos.ErrorCode.FeedBackendInvalidResponse:
                    global::ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                    break;
                case global::AppProtos.ErrorCode.FeedBackendNetworkError:
                    global::ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                    break;
                case global::AppProtos.ErrorCode.FeedDatabaseError:
                    global::ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                    break;
                case global::AppProtos.ErrorCode.FeedFireBaseError:
                    global::ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                    break;
                // FeedBackendInvalidInput is listed last but maps to 9, between AlreadyOk (8) and
                // FeedBackendInvalidResponse (10). For example, writing FeedBackendInvalidInput
                // emits header 1 then 9, and ReadErrorCode turns 9 back into
                // FeedBackendInvalidInput.
                case global::AppProtos.ErrorCode.FeedBackendInvalidInput:
                    global::ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                    break;
                default:
                    // Any value without a case, such as an integer cast to ErrorCode that names no
                    // member, ends here and throws through protobuf-net; no number is written for
                    // it.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }
        /// <summary>
        /// Reads only the Variant value, so the caller must already have consumed the field header.
        /// The local named fieldNumber holds the decoded wire number of the enum member, not a
        /// field number.
        /// </summary>
        private static global::AppProtos.ErrorCode ReadErrorCode(global::AppProtos.ErrorCode obj, global::ProtoBuf.ProtoReader reader)
        {
            // Starts at default so the method has a value to return on the path that reaches
            // ThrowEnumException.
            global::AppProtos.ErrorCode result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.ErrorCode.UnknownCode;
                    break;
                case 2:
                    result = global::AppProtos.ErrorCode.DBError;
                    break;
                case 3:
                    result = global::AppProtos.ErrorCode.UnknownCall;
                    break;
                case 4:
                    result = global::AppProtos.ErrorCode.NotFound;
                    break;
                case 5:
                    result = global::AppProtos.ErrorCode.PermissionDenied;
                    break;
                case 6:
                    result = global::AppProtos.ErrorCode.SecurityUnlocked;
                    break;
                case 7:
                    result = global::AppProtos.ErrorCode.InvalidData;
                    break;
                case 8:
                    result = global::AppProtos.ErrorCode.AlreadyOk;
                    break;
                case 10:
                    result = global::AppProtos.ErrorCode.FeedBackendInvalidResponse;
                    break;
                case 11:
                    result = global::AppProtos.ErrorCode.FeedBackendNetworkError;
                    break;
                case 12:
                    result = global::AppProtos.ErrorCode.FeedDatabaseError;
                    break;
                case 13:
                    result = global::AppProtos.ErrorCode.FeedFireBaseError;
                    break;
                case 9:
                    result = global::AppProtos.ErrorCode.FeedBackendInvalidInput;
                    break;
                default:
                    // Wire numbers outside 1 to 13, including 0 and negatives, throw here. For
                    // example, 14 names no ErrorCode.
                    reader.ThrowEnumException(typeof(global::AppProtos.ErrorCode), fieldNumber);
                    break;
            }
            return result;
        }


        /// <summary>
        /// Writes a Feed's fields 1 to 20 in ascending order. Each scalar equal to its type's
        /// default and each null or empty string is skipped, so a Feed with nothing set produces an
        /// empty message, and a reader sees only the fields that differ from those defaults.
        /// </summary>
        private static void WriteFeed(global::AppProtos.Feed obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only an exact Feed is accepted. A subclass could carry members this layout does not
            // describe, so it is rejected before anything is written.
            if (obj.GetType() != typeof(global::AppProtos.Feed)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Feed), obj.GetType());
            {
                string value = obj.id;
                // Both null and "" are skipped, so the reader cannot tell them apart: ReadFeed
                // leaves id as the Feed constructor sets it.
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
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
                string value = obj.username;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            // ZenmetorPost acts as the unwritten value for field 4. A Feed of that type sends no
            // type field, and ReadFeed then leaves type as the constructor sets it. The round trip
            // therefore yields ZenmetorPost only if a new Feed holds that value.
            if (obj.type != global::AppProtos.Feed.FeedType.ZenmetorPost)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                // This inner ZenmetorPost case is unreachable through the guard above, but it
                // keeps the mapping complete and matches WriteFeedType.
                switch (obj.type)
                {
                    case global::AppProtos.Feed.FeedType.ZenmetorPost:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    // For example, HelderPost writes header 4 then 2, and case 4 of ReadFeed maps
                    // 2 back to HelderPost.
                    case global::AppProtos.Feed.FeedType.HelderPost:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    default:
                        // A value that is neither member throws after the field 4 header has
                        // already been written.
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.type);
                        break;
                }
            }
            {
                long value = obj.dateCreated;
                // A zero timestamp is not sent: dateCreated 0 writes nothing, and the reader keeps
                // whatever value it already has. Variant here is plain int64 rather than zigzag,
                // so a negative long takes a ten-byte varint.
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                int value = obj.likesCounter;
                // A negative int on Variant is sign-extended, so it also costs ten bytes. A
                // likesCounter of 0 is omitted.
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                bool value = obj.liked;
                // false is the default and is omitted, so only true produces field 7.
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                string value = obj.name;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.rapAudioURL;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.iconImageURL;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.rank;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.dateTelrotecPicked;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                bool value = obj.actived;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                int value = obj.selectedBeat;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                long value = obj.realRapLength;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.endTime;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                double value = obj.salesValue;
                // The check uses double equality. -0.0 equals 0.0 and is skipped, while NaN never
                // equals 0.0 and is written. Fixed64 stores the eight IEEE 754 bytes.
                if (value != default(double))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Fixed64, writer);
                    global::ProtoBuf.ProtoWriter.WriteDouble(value, writer);
                }
            }
            {
                var repeated = obj.content;
                // A null or empty list writes nothing. Each element gets its own field 18 header,
                // so three arrays produce three length-delimited entries in a row rather than a
                // packed block.
                if (repeated != null)
                {
                    // Count is read once before the loop, so the list must not change while it is
                    // being written.
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
                    }
                }
            }
            {
                int value = obj.telrotecPickedRank;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.telrotecPickedWeek;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            // Fields this layout does not know, stored on the Feed by the default branch of
            // ReadFeed, are written after the known ones. They therefore survive a read followed
            // by a write.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Reads field headers until ReadFieldHeader returns 0 at the end of the message or
        /// sub-item, and dispatches on the field number. Fields may arrive in any order, and a
        /// scalar field that appears twice keeps the later value. If obj is null, a Feed is created
        /// on the first field; otherwise the fields are merged into the Feed passed in.
        /// </summary>
        private static global::AppProtos.Feed ReadFeed(global::AppProtos.Feed obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            // Each case creates the Feed lazily and registers it with the reader
                            // through NoteObject before reading the value, so the instance exists
                            // before any assignment.
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadString();
                            // A null string does not overwrite the current id. The same guard is
                            // used for the other string fields.
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.username = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            // The wire number is mapped back by this inline switch rather than by
                            // ReadFeedType. For example, 2 gives HelderPost, and 5 throws.
                            int key = reader.ReadInt32();
                            global::AppProtos.Feed.FeedType value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.Feed.FeedType.ZenmetorPost; break;
                                case 2: value = global::AppProtos.Feed.FeedType.HelderPost; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.Feed.FeedType), key);
                                    // value is set after the throw call only to keep it definitely
                                    // assigned for the assignment below.
                                    value = default;
                                    break;
                            }
                            obj.type = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt64();
                            // Numeric fields take whatever was read, including 0, so an explicit
                            // zero on the wire does overwrite a value already held by a passed-in
                            // Feed.
                            obj.dateCreated = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt32();
                            obj.likesCounter = value;
                        }
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadBoolean();
                            obj.liked = value;
                        }
                        continue;
                    case 8:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.name = value;
                        }
                        continue;
                    case 9:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.rapAudioURL = value;
                        }
                        continue;
                    case 10:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.iconImageURL = value;
                        }
                        continue;
                    case 11:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt64();
                            obj.rank = value;
                        }
                        continue;
                    case 12:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt64();
                            obj.dateTelrotecPicked = value;
                        }
                        continue;
                    case 13:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadBoolean();
                            obj.actived = value;
                        }
                        continue;
                    case 14:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt32();
                            obj.selectedBeat = value;
                        }
                        continue;
                    case 15:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt64();
                            obj.realRapLength = value;
                        }
                        continue;
                    case 16:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt64();
                            obj.endTime = value;
                        }
                        continue;
                    case 17:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            // ReadDouble consumes the eight Fixed64 bytes that WriteFeed emits for
                            // field 17.
                            var value = reader.ReadDouble();
                            obj.salesValue = value;
                        }
                        continue;
                    case 18:
                        // The do-while consumes a run of consecutive field 18 entries without
                        // returning to the outer switch, because TryReadFieldHeader advances only
                        // when the next header is 18. A later field 18 that is not adjacent comes
                        // back through this case and keeps appending.
                        do
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            // Add is called on obj.content directly, so a Feed must already hold a
                            // list there. Entries are appended, so reading into a passed-in Feed
                            // adds to its existing content.
                            var list = obj.content;
                            // Passing null to AppendBytes gives a new array for each entry, so
                            // entries do not share a buffer.
                            list.Add(global::ProtoBuf.ProtoReader.AppendBytes(null, reader));
                        } while (reader.TryReadFieldHeader(18));
                        continue;
                    case 19:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt32();
                            obj.telrotecPickedRank = value;
                        }
                        continue;
                    case 20:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                            var value = reader.ReadInt32();
                            obj.telrotecPickedWeek = value;
                        }
                        continue;
                    // Any field number without a case is stored as extension data on the Feed, and
                    // WriteFeed later appends it back.
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty message never enters the loop, so the Feed is created here instead. Because
            // of this, the method never returns null.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Feed(), reader);
            return obj;
        }

        /// <summary>
        /// Writes a standalone FeedType as field 1, using the same wire numbers as the type field
        /// of a Feed: 1 for ZenmetorPost and 2 for HelderPost. Unlike WriteFeed, this method also
        /// writes ZenmetorPost.
        /// </summary>
        private static void WriteFeedType(global::AppProtos.Feed.FeedType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.Feed.FeedType.ZenmetorPost:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.Feed.FeedType.HelderPost:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }
        /// <summary>
        /// Reads the Variant value after a header the caller has already consumed, and maps 1 and 2
        /// back to their members. Any other number throws; that is the only path on which result
        /// stays at default.
        /// </summary>
        private static global::AppProtos.Feed.FeedType ReadFeedType(global::AppProtos.Feed.FeedType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.Feed.FeedType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.Feed.FeedType.ZenmetorPost;
                    break;
                case 2:
                    result = global::AppProtos.Feed.FeedType.HelderPost;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.Feed.FeedType), fieldNumber);
                    break;
            }
            return result;
        }


        /// <summary>
        /// Writes field 1, the payloadSecurity sub-message, when it is present, then each album id
        /// as its own field 2 string. Nothing is written for a null payloadSecurity or for a null
        /// or empty albumIds list.
        /// </summary>
        private static void WriteFindAlbumsRequest(global::AppProtos.FindAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            // The exact-type check rejects subclasses before any output, as in WriteFeed.
            if (obj.GetType() != typeof(global::AppProtos.FindAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindAlbumsRequest), obj.GetType());
            {
                var value = obj.payloadSecurity;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem and EndSubItem frame the nested message as a length-delimited
                    // field. The token from StartSubItem must go to the matching EndSubItem, and
                    // only the nested fields may be written between the two calls.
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
                        // List entries are written even when empty, unlike the scalar strings in
                        // WriteFeed, so an empty id keeps its place in the list.
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Follows the same loop and lazy-creation pattern as ReadFeed. Field 1 merges the nested
        /// payloadSecurity, field 2 appends ids, and unknown fields become extension data.
        /// </summary>
        private static global::AppProtos.FindAlbumsRequest ReadFindAlbumsRequest(global::AppProtos.FindAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsRequest(), reader);
                            {
                                // The current payloadSecurity is handed to ReadPayloadSecurity,
                                // and only a non-null result replaces it. A second field 1, or a
                                // payloadSecurity already held by a passed-in request, is
                                // therefore never cleared to null by the read.
                                var value = obj.payloadSecurity;
                                // StartSubItem limits the reader to the nested message's length,
                                // and EndSubItem must be called with its token before the outer
                                // loop reads the next header.
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        // The instance is created once here, before the do-while, because every
                        // pass of the loop needs obj.albumIds.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsRequest(), reader);
                        do
                        {
                            var list = obj.albumIds;
                            // Add is called on obj.albumIds directly, so the request must already
                            // hold a list. Ids are appended in wire order, so reading into a
                            // passed-in request adds to its existing ids.
                            list.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty message still yields a new instance, so the method never returns null.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsRequest(), reader);
            return obj;
        }

        /// <summary>
        /// Writes payloadSecurity as field 1, error as field 2 and each album as field 3, all as
        /// nested messages framed by sub-items. A null payloadSecurity or error is left out of the
        /// output entirely.
        /// </summary>
        private static void WriteFindAlbumsResponse(global::AppProtos.FindAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindAlbumsResponse), obj.GetType());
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
                // The error sub-message is written only when set, through WriteError and between
                // its own sub-item token pair.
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
                        // Each album is its own field 3 sub-message, written in list order by
                        // WriteAlbum. A null or empty albums list writes nothing.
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
        /// Reads the response with the same header loop. The two single sub-messages merge into the
        /// values already present, while albums are appended one by one.
        /// </summary>
        private static global::AppProtos.FindAlbumsResponse ReadFindAlbumsResponse(global::AppProtos.FindAlbumsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsResponse(), reader);
                            {
                                // As with payloadSecurity, the existing error is passed in, and
                                // only a non-null result is stored.
                                var value = obj.error;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                var __ref = ReadError(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.error = __ref;
                            }
                        }
                        continue;
                    case 3:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsResponse(), reader);
                        // Consecutive field 3 entries are read in one run; each pass opens and
                        // closes its own sub-item before checking for the next field 3 header.
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each album read starts from null, so every field 3 entry produces a
                            // new Album that is appended to the list rather than merged into an
                            // earlier one.
                            var __ref = ReadAlbum(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            // obj.albums must already be a list. Reading into a passed-in response
                            // appends to the albums it already holds.
                            obj.albums.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty message still yields a new response, so the result is never null.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindAlbumsResponse(), reader);
            return obj;
        }


        /// <summary>
        /// Same layout as FindAlbumsRequest: field 1 is the nested payloadSecurity and field 2 is
        /// repeated zenmetorIds strings.
        /// </summary>
        private static void WriteFindClothingInfoRequest(global::AppProtos.FindClothingInfoRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Same exact-type check as the other writers: a subclass throws before any output.
            if (obj.GetType() != typeof(global::AppProtos.FindClothingInfoRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindClothingInfoRequest), obj.GetType());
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
                // A null or empty zenmetorIds list writes nothing. Each id gets its own field 2
                // header, and empty strings are still written as entries.
                var repeated = obj.zenmetorIds;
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
            // Extension data collected by ReadFindClothingInfoRequest is appended after the known
            // fields.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Mirrors ReadFindAlbumsRequest. Field 1 merges into payloadSecurity, field 2 appends to
        /// zenmetorIds, and unknown fields go to extension data.
        /// </summary>
        private static global::AppProtos.FindClothingInfoRequest ReadFindClothingInfoRequest(global::AppProtos.FindClothingInfoRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindClothingInfoRequest(), reader);
                            {
                                var value = obj.payloadSecurity;
                                var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Only a non-null result from ReadPayloadSecurity replaces the
                                // payloadSecurity the request already holds.
                                var __ref = ReadPayloadSecurity(value, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                                if (__ref != null) obj.payloadSecurity = __ref;
                            }
                        }
                        continue;
                    case 2:
                        // The request is created before the do-while because the loop adds to its
                        // zenmetorIds list on every pass.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindClothingInfoRequest(), reader);
                        do
                        {
                            var list = obj.zenmetorIds;
                            // Add is called on obj.zenmetorIds directly, so the request must
                            // already hold a list. Ids are appended in wire order, including
                            // across runs of field 2 that are not adjacent.
                            list.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindClothingInfoRequest(), reader);
                        // Unknown field numbers are kept as extension data so that
                        // WriteFindClothingInfoRequest can write them back.
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty message never enters the loop, so the request is created here and the
            // method never returns null.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindClothingInfoRequest(), reader);
            return obj;
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021
