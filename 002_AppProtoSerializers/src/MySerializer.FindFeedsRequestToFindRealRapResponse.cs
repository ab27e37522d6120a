/*
 * Converts the feed, id-lookup and real-rap request and response messages to and from the protobuf
 * wire format, as static members of a protobuf-net TypeModel. Each writer first accepts only the
 * exact message type. It then emits the non-null fields in field-number order, with nested
 * messages length-prefixed between StartSubItem and EndSubItem and repeated fields as one record
 * per element, and finishes with any kept unknown fields. Each reader loops over field headers
 * until ReadFieldHeader returns 0, creating its target lazily and registering it with NoteObject.
 * Sub-messages merge into the current value, list elements are read in runs of the same field
 * number, and unrecognised numbers become extension data. The enum helpers map each declared
 * member to a fixed wire number and throw on any other value, and no state is shared beyond the
 * reader or writer passed in.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using AppProtos;
namespace AppProtoSerializers;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Reads a FindFeedsRequest, merging into obj when one is passed in. Otherwise the instance
    /// is created the first time any field arrives. Fields seen again overwrite scalars and merge
    /// into sub-messages. Field numbers: 1 payloadSecurity, 2 zenmetorId, 3 pageNo, 4 pageSize, 5
    /// requestFeedType, 6 hotBeatsFilterType, 7 upperTime. Any other number is kept as extension
    /// data.
    /// </summary>
    static AppProtos.FindFeedsRequest ReadFindFeedsRequest(AppProtos.FindFeedsRequest obj, ProtoReader reader) {
        int num;
        // These locals hold the last decoded enum value. Each unknown wire value throws before the
        // assignment below, so a bad value never reaches obj.
        FindFeedsRequest.RequestFeedType requestFeedType = default(FindFeedsRequest.RequestFeedType);
        FindFeedsRequest.HotBeatsFilterType hotBeatsFilterType = default(FindFeedsRequest.HotBeatsFilterType);
        // ReadFieldHeader returns the next field number, or 0 once the current message or
        // sub-message has no more bytes, which is what ends this loop; a message with no fields
        // never enters it.
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken subItemToken;
            if (num == 1) {
                // The same lazy-creation block opens every branch, so obj is only created when a
                // field actually arrives. NoteObject registers the new instance with the reader
                // before any nested read, which protobuf-net uses for its reference tracking.
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest2;
                    obj = (findFeedsRequest2 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest2, reader);
                }
                // The current payloadSecurity is handed to ReadPayloadSecurity as the merge
                // target, so a second field-1 record updates the same nested object instead of
                // starting over.
                global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                // StartSubItem limits reading to the length-prefixed bytes of this nested message;
                // EndSubItem must be called with the same token before the outer loop reads its
                // next header, or the outer position would be wrong.
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity securityRead = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.PayloadSecurity payloadSecurity2 = securityRead;
                // Only a non-null result is stored, so a null return from the nested reader leaves
                // whatever payloadSecurity obj already had.
                if (payloadSecurity2 != null) {
                    obj.payloadSecurity = payloadSecurity2;
                }
            }
            else if (num == 2) {
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest3;
                    obj = (findFeedsRequest3 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest3, reader);
                }
                global::System.String zenmetorId = reader.ReadString();
                // A null read leaves any earlier zenmetorId in place. An empty string read from
                // the wire is stored as is.
                if (zenmetorId != null) {
                    obj.zenmetorId = zenmetorId;
                }
            }
            else if (num == 3) {
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest4;
                    obj = (findFeedsRequest4 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest4, reader);
                }
                // pageNo is a plain int32 varint. When field 3 appears more than once the last
                // value wins, and the value is stored as read with no range check, so 0 or a
                // negative number passes through.
                global::System.Int32 pageNo = reader.ReadInt32();
                obj.pageNo = pageNo;
            }
            else if (num == 4) {
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest5;
                    obj = (findFeedsRequest5 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest5, reader);
                }
                // Same handling as pageNo: last occurrence wins and no range check is applied to
                // pageSize.
                global::System.Int32 pageSize = reader.ReadInt32();
                obj.pageSize = pageSize;
            }
            else if (num == 5) {
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest6;
                    obj = (findFeedsRequest6 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest6, reader);
                }
                // Wire 1 maps to FIND_FEEDS_BY_UPPER_TIME and wire 2 to FIND_FEEDS_BY_LATEST_TIME,
                // the same table as ReadRequestFeedType; for example, wire 0 or 3 reaches
                // ThrowEnumException.
                int wireValue = reader.ReadInt32();
                if (wireValue != 1) {
                    if (wireValue != 2) {
                        reader.ThrowEnumException(typeof(FindFeedsRequest.RequestFeedType), wireValue);
                    }
                    else {
                        requestFeedType = FindFeedsRequest.RequestFeedType.FIND_FEEDS_BY_LATEST_TIME;
                    }
                }
                else {
                    requestFeedType = FindFeedsRequest.RequestFeedType.FIND_FEEDS_BY_UPPER_TIME;
                }
                // With two field-5 records, say wire 1 then wire 2, the second assignment wins and
                // obj ends with FIND_FEEDS_BY_LATEST_TIME.
                obj.requestFeedType = requestFeedType;
            }
            else if (num == 6) {
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest7;
                    obj = (findFeedsRequest7 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest7, reader);
                }
                // Wire values 1 to 5 map in order to YESTODAY_HOT_BEATS, ONE_WEEK_HOT_BEATS,
                // ONE_MONTH_HOT_BEATS, THREE_MONTH_HOT_BEATS and SIX_MONTH_HOT_BEATS, matching
                // ReadHotBeatsFilterType and WriteHotBeatsFilterType.
                int wireValue = reader.ReadInt32();
                if (wireValue == 1) {
                    hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.YESTODAY_HOT_BEATS;
                }
                else if (wireValue == 2) {
                    hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.ONE_WEEK_HOT_BEATS;
                }
                else if (wireValue == 3) {
                    hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.ONE_MONTH_HOT_BEATS;
                }
                else if (wireValue == 4) {
                    hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.THREE_MONTH_HOT_BEATS;
                }
                else if (wireValue == 5) {
                    hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.SIX_MONTH_HOT_BEATS;
                }
                else {
                    reader.ThrowEnumException(typeof(FindFeedsRequest.HotBeatsFilterType), wireValue);
                }
                obj.hotBeatsFilterType = hotBeatsFilterType;
            }
            else if (num == 7) {
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest8;
                    obj = (findFeedsRequest8 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest8, reader);
                }
                // upperTime is read as an int64 varint and overwrites any earlier value; the code
                // gives it no unit or range.
                global::System.Int64 upperTime = reader.ReadInt64();
                obj.upperTime = upperTime;
            }
            else {
                if (obj == null) {
                    global::AppProtos.FindFeedsRequest findFeedsRequest9;
                    obj = (findFeedsRequest9 = new global::AppProtos.FindFeedsRequest());
                    ProtoReader.NoteObject(findFeedsRequest9, reader);
                }
                // For any field number other than 1 to 7, AppendExtensionData keeps the raw field
                // on obj. A writer that calls ProtoWriter.AppendExtensionData on the same object
                // can emit it again, so unknown fields survive a read-then-write.
                reader.AppendExtensionData(obj);
            }
        }
        // Reached with a null obj only when no field was read and none was passed in. The caller
        // then gets an empty, registered instance rather than null.
        if (obj == null) {
            global::AppProtos.FindFeedsRequest findFeedsRequest10;
            obj = (findFeedsRequest10 = new global::AppProtos.FindFeedsRequest());
            ProtoReader.NoteObject(findFeedsRequest10, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a standalone HotBeatsFilterType as field 1, varint. The header goes out first, then
    /// the members are compared in turn: YESTODAY_HOT_BEATS is written as 1, ONE_WEEK as 2,
    /// ONE_MONTH as 3, THREE_MONTH as 4 and SIX_MONTH as 5. A value matching none of the five ends
    /// in ProtoWriter.ThrowEnumException. The numbers must stay in step with ReadHotBeatsFilterType
    /// and the field-6 branch of ReadFindFeedsRequest.
    /// </summary>
    static void WriteHotBeatsFilterType(FindFeedsRequest.HotBeatsFilterType obj, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        if (obj == FindFeedsRequest.HotBeatsFilterType.YESTODAY_HOT_BEATS) {
            ProtoWriter.WriteInt32(1, writer);
            return;
        }
        if (obj == FindFeedsRequest.HotBeatsFilterType.ONE_WEEK_HOT_BEATS) {
            ProtoWriter.WriteInt32(2, writer);
            return;
        }
        if (obj == FindFeedsRequest.HotBeatsFilterType.ONE_MONTH_HOT_BEATS) {
            ProtoWriter.WriteInt32(3, writer);
            return;
        }
        if (obj == FindFeedsRequest.HotBeatsFilterType.THREE_MONTH_HOT_BEATS) {
            ProtoWriter.WriteInt32(4, writer);
            return;
        }
        if (obj == FindFeedsRequest.HotBeatsFilterType.SIX_MONTH_HOT_BEATS) {
            ProtoWriter.WriteInt32(5, writer);
            return;
        }
        ProtoWriter.ThrowEnumException(writer, obj);
    }
    
    /// <summary>
    /// The obj argument is not used. The result comes only from the wire value, and 1 to 5 are
    /// the only accepted values.
    /// </summary>
    static FindFeedsRequest.HotBeatsFilterType ReadHotBeatsFilterType(FindFeedsRequest.HotBeatsFilterType obj, ProtoReader reader) {
        FindFeedsRequest.HotBeatsFilterType hotBeatsFilterType = default(FindFeedsRequest.HotBeatsFilterType);
        // For example, wire 3 returns ONE_MONTH_HOT_BEATS, while wire 0 or 6 goes to
        // ThrowEnumException.
        int num = reader.ReadInt32();
        if (num == 1) {
            hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.YESTODAY_HOT_BEATS;
        }
        else if (num == 2) {
            hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.ONE_WEEK_HOT_BEATS;
        }
        else if (num == 3) {
            hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.ONE_MONTH_HOT_BEATS;
        }
        else if (num == 4) {
            hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.THREE_MONTH_HOT_BEATS;
        }
        else if (num == 5) {
            hotBeatsFilterType = FindFeedsRequest.HotBeatsFilterType.SIX_MONTH_HOT_BEATS;
        }
        else {
            reader.ThrowEnumException(typeof(FindFeedsRequest.HotBeatsFilterType), num);
        }
        return hotBeatsFilterType;
    }
    
    /// <summary>
    /// Writes a standalone RequestFeedType as field 1, varint: FIND_FEEDS_BY_UPPER_TIME as 1 and
    /// FIND_FEEDS_BY_LATEST_TIME as 2. Any other value of the enum, such as its default if that is
    /// not one of these members, reaches ProtoWriter.ThrowEnumException after the header has been
    /// written.
    /// </summary>
    static void WriteRequestFeedType(FindFeedsRequest.RequestFeedType obj, ProtoWriter writer) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        if (obj == FindFeedsRequest.RequestFeedType.FIND_FEEDS_BY_UPPER_TIME) {
            ProtoWriter.WriteInt32(1, writer);
            return;
        }
        if (obj == FindFeedsRequest.RequestFeedType.FIND_FEEDS_BY_LATEST_TIME) {
            ProtoWriter.WriteInt32(2, writer);
            return;
        }
        ProtoWriter.ThrowEnumException(writer, obj);
    }
    
    /// <summary>
    /// Accepts only wire values 1 and 2, mirroring WriteRequestFeedType. The obj argument is
    /// ignored.
    /// </summary>
    static FindFeedsRequest.RequestFeedType ReadRequestFeedType(FindFeedsRequest.RequestFeedType obj, ProtoReader reader) {
        FindFeedsRequest.RequestFeedType requestFeedType = default(FindFeedsRequest.RequestFeedType);
        // For example, wire 2 gives FIND_FEEDS_BY_LATEST_TIME, while wire 0 is rejected even
        // though it is the usual protobuf default for an enum.
        int num = reader.ReadInt32();
        if (num == 1) {
            requestFeedType = FindFeedsRequest.RequestFeedType.FIND_FEEDS_BY_UPPER_TIME;
        }
        else if (num == 2) {
            requestFeedType = FindFeedsRequest.RequestFeedType.FIND_FEEDS_BY_LATEST_TIME;
        }
        else {
            reader.ThrowEnumException(typeof(FindFeedsRequest.RequestFeedType), num);
        }
        return requestFeedType;
    }
    
    /// <summary>
    /// Serialises a FindFeedsResponse: payloadSecurity as field 1, error as field 2, each Feed as
    /// its own field-3 record, then kept unknown fields. Null members are left out, so the reader
    /// sees no record for them and keeps its own defaults.
    /// </summary>
    static void WriteFindFeedsResponse(AppProtos.FindFeedsResponse obj, ProtoWriter writer) {
        // Only the exact FindFeedsResponse type is accepted. An instance of a derived type is
        // rejected through ThrowUnexpectedSubtype before any byte is written.
        if (obj.GetType() != typeof(global::AppProtos.FindFeedsResponse)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindFeedsResponse), obj.GetType());
        }
        global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem and EndSubItem wrap WritePayloadSecurity so the nested bytes get a
            // length prefix under field 1; the token from StartSubItem must be passed to the
            // matching EndSubItem.
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        global::AppProtos.Error error = obj.error;
        if (error != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken subItemToken2 = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(subItemToken2, writer);
        }
        List<global::AppProtos.Feed> feeds = obj.feeds;
        if (feeds != null) {
            // Feeds are written as repeated, non-packed field 3: a list of three feeds gives three
            // separate header-plus-length records in list order, and an empty list writes nothing
            // for field 3.
            List<global::AppProtos.Feed>.Enumerator enumerator = feeds.GetEnumerator();
            while (enumerator.MoveNext()) {
                global::AppProtos.Feed feed = enumerator.Current;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken subItemToken3 = ProtoWriter.StartSubItem(feed, writer);
                WriteFeed(feed, writer);
                ProtoWriter.EndSubItem(subItemToken3, writer);
            }
        }
        // Unknown fields kept from an earlier read are written last, after all known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Reads a FindFeedsResponse, merging into obj when one is given. Fields 1 and 2 merge
    /// sub-messages. Field 3 appends feeds.
    /// </summary>
    static AppProtos.FindFeedsResponse ReadFindFeedsResponse(AppProtos.FindFeedsResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken subItemToken;
            if (num == 1) {
                if (obj == null) {
                    global::AppProtos.FindFeedsResponse findFeedsResponse2;
                    obj = (findFeedsResponse2 = new global::AppProtos.FindFeedsResponse());
                    ProtoReader.NoteObject(findFeedsResponse2, reader);
                }
                // As in the request readers, payloadSecurity is merged by passing the current
                // instance into ReadPayloadSecurity, and only a non-null result is assigned back.
                global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity securityRead = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.PayloadSecurity payloadSecurity2 = securityRead;
                if (payloadSecurity2 != null) {
                    obj.payloadSecurity = payloadSecurity2;
                }
            }
            else if (num == 2) {
                if (obj == null) {
                    global::AppProtos.FindFeedsResponse findFeedsResponse3;
                    obj = (findFeedsResponse3 = new global::AppProtos.FindFeedsResponse());
                    ProtoReader.NoteObject(findFeedsResponse3, reader);
                }
                // error merges the same way: the existing Error is passed into ReadError, and a
                // null result leaves obj.error unchanged.
                global::AppProtos.Error error = obj.error;
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.Error errorRead = ReadError(error, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.Error error2 = errorRead;
                if (error2 != null) {
                    obj.error = error2;
                }
            }
            else if (num == 3) {
                if (obj == null) {
                    global::AppProtos.FindFeedsResponse findFeedsResponse4;
                    obj = (findFeedsResponse4 = new global::AppProtos.FindFeedsResponse());
                    ProtoReader.NoteObject(findFeedsResponse4, reader);
                }
                // Feeds already on obj are kept and new ones are appended, so merging two
                // payloads concatenates their lists.
                List<global::AppProtos.Feed> list = obj.feeds ?? new List<global::AppProtos.Feed>();
                // fieldNumber is captured here as 3, so TryReadFieldHeader consumes the next
                // header only when it carries the same number. A run of consecutive field-3
                // records is read in this one do-while and each Feed is added to list.
                int fieldNumber = reader.FieldNumber;
                do {
                    List<global::AppProtos.Feed> list2 = list;
                    subItemToken = ProtoReader.StartSubItem(reader);
                    // ReadFeed gets null as its target, so every record produces a fresh Feed
                    // rather than merging into a previous one.
                    AppProtos.Feed item = ReadFeed(null, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else {
                if (obj == null) {
                    global::AppProtos.FindFeedsResponse findFeedsResponse5;
                    obj = (findFeedsResponse5 = new global::AppProtos.FindFeedsResponse());
                    ProtoReader.NoteObject(findFeedsResponse5, reader);
                }
                // Any field other than 1 to 3 is kept as extension data on obj.
                reader.AppendExtensionData(obj);
            }
        }
        // Same empty-message fallback as the other readers: zero fields and a null obj still
        // produce a new, registered instance.
        if (obj == null) {
            global::AppProtos.FindFeedsResponse findFeedsResponse6;
            obj = (findFeedsResponse6 = new global::AppProtos.FindFeedsResponse());
            ProtoReader.NoteObject(findFeedsResponse6, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Serialises a FindZenmetorIdsRequest: payloadSecurity as field 1 when set, then each SocialId
    /// in socialIds as its own length-prefixed field-2 record in list order, then kept unknown
    /// fields.
    /// </summary>
    static void WriteFindZenmetorIdsRequest(AppProtos.FindZenmetorIdsRequest obj, ProtoWriter writer) {
        // Only the exact FindZenmetorIdsRequest type passes; a derived type is rejected through
        // ThrowUnexpectedSubtype.
        if (obj.GetType() != typeof(global::AppProtos.FindZenmetorIdsRequest)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindZenmetorIdsRequest), obj.GetType());
        }
        global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        List<global::AppProtos.SocialId> socialIds = obj.socialIds;
        if (socialIds != null) {
            // The list's struct enumerator walks the entries in index order, so the wire order
            // matches socialIds and the reader rebuilds them in the same order.
            List<global::AppProtos.SocialId>.Enumerator enumerator = socialIds.GetEnumerator();
            while (enumerator.MoveNext()) {
                global::AppProtos.SocialId socialId = enumerator.Current;
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken subItemToken2 = ProtoWriter.StartSubItem(socialId, writer);
                WriteSocialId(socialId, writer);
                ProtoWriter.EndSubItem(subItemToken2, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Reads a FindZenmetorIdsRequest. Field 1 merges into any existing payloadSecurity, and field
    /// 2 appends SocialId entries to socialIds.
    /// </summary>
    static AppProtos.FindZenmetorIdsRequest ReadFindZenmetorIdsRequest(AppProtos.FindZenmetorIdsRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken subItemToken;
            if (num == 1) {
                if (obj == null) {
                    global::AppProtos.FindZenmetorIdsRequest findZenmetorIdsRequest2;
                    obj = (findZenmetorIdsRequest2 = new global::AppProtos.FindZenmetorIdsRequest());
                    ProtoReader.NoteObject(findZenmetorIdsRequest2, reader);
                }
                // payloadSecurity merges into the current instance and is only replaced by a
                // non-null result, as in the other readers.
                global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity securityRead = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.PayloadSecurity payloadSecurity2 = securityRead;
                if (payloadSecurity2 != null) {
                    obj.payloadSecurity = payloadSecurity2;
                }
            }
            else if (num == 2) {
                if (obj == null) {
                    global::AppProtos.FindZenmetorIdsRequest findZenmetorIdsRequest3;
                    obj = (findZenmetorIdsRequest3 = new global::AppProtos.FindZenmetorIdsRequest());
                    ProtoReader.NoteObject(findZenmetorIdsRequest3, reader);
                }
                // The existing list is reused, so entries read earlier or present on a passed-in
                // obj are kept.
                List<global::AppProtos.SocialId> list = obj.socialIds ?? new List<global::AppProtos.SocialId>();
                // fieldNumber is 2 here; TryReadFieldHeader keeps the do-while going while the
                // following records are also field 2.
                int fieldNumber = reader.FieldNumber;
                do {
                    List<global::AppProtos.SocialId> list2 = list;
                    subItemToken = ProtoReader.StartSubItem(reader);
                    // Each SocialId is read with a null target, so it is always a new object and
                    // not a merge into an earlier entry.
                    AppProtos.SocialId item = ReadSocialId(null, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else {
                if (obj == null) {
                    global::AppProtos.FindZenmetorIdsRequest findZenmetorIdsRequest4;
                    obj = (findZenmetorIdsRequest4 = new global::AppProtos.FindZenmetorIdsRequest());
                    ProtoReader.NoteObject(findZenmetorIdsRequest4, reader);
                }
                // Field numbers other than 1 and 2 are kept as extension data.
                reader.AppendExtensionData(obj);
            }
        }
        // Returns a new, registered instance when the input had no fields and no obj was given.
        if (obj == null) {
            global::AppProtos.FindZenmetorIdsRequest findZenmetorIdsRequest5;
            obj = (findZenmetorIdsRequest5 = new global::AppProtos.FindZenmetorIdsRequest());
            ProtoReader.NoteObject(findZenmetorIdsRequest5, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes field 1 payloadSecurity, field 2 error, then one field-3 record per
    /// SocialIdZenmetorId, then any kept unknown fields.
    /// </summary>
    static void WriteFindZenmetorIdsResponse(AppProtos.FindZenmetorIdsResponse obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::AppProtos.FindZenmetorIdsResponse)) {
            // Rejects any object whose runtime type is not exactly FindZenmetorIdsResponse before
            // writing.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindZenmetorIdsResponse), obj.GetType());
        }
        global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        global::AppProtos.Error error = obj.error;
        if (error != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken subItemToken2 = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(subItemToken2, writer);
        }
        // Each SocialIdZenmetorId becomes its own field-3 record; a null list writes nothing, and
        // so does an empty one.
        List<global::AppProtos.SocialIdZenmetorId> socialIdZenmetorIds = obj.socialIdZenmetorIds;
        if (socialIdZenmetorIds != null) {
            List<global::AppProtos.SocialIdZenmetorId>.Enumerator enumerator = socialIdZenmetorIds.GetEnumerator();
            while (enumerator.MoveNext()) {
                global::AppProtos.SocialIdZenmetorId socialIdZenmetorId = enumerator.Current;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken subItemToken3 = ProtoWriter.StartSubItem(socialIdZenmetorId, writer);
                WriteSocialIdZenmetorId(socialIdZenmetorId, writer);
                ProtoWriter.EndSubItem(subItemToken3, writer);
            }
        }
        // Kept unknown fields follow the known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Reads a FindZenmetorIdsResponse. Fields 1 and 2 merge into existing sub-messages. Field 3
    /// appends to socialIdZenmetorIds.
    /// </summary>
    static AppProtos.FindZenmetorIdsResponse ReadFindZenmetorIdsResponse(AppProtos.FindZenmetorIdsResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken subItemToken;
            if (num == 1) {
                if (obj == null) {
                    global::AppProtos.FindZenmetorIdsResponse findZenmetorIdsResponse2;
                    obj = (findZenmetorIdsResponse2 = new global::AppProtos.FindZenmetorIdsResponse());
                    ProtoReader.NoteObject(findZenmetorIdsResponse2, reader);
                }
                // payloadSecurity merges into the existing instance; a null result leaves it as it
                // was.
                global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity securityRead = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.PayloadSecurity payloadSecurity2 = securityRead;
                if (payloadSecurity2 != null) {
                    obj.payloadSecurity = payloadSecurity2;
                }
            }
            else if (num == 2) {
                if (obj == null) {
                    global::AppProtos.FindZenmetorIdsResponse findZenmetorIdsResponse3;
                    obj = (findZenmetorIdsResponse3 = new global::AppProtos.FindZenmetorIdsResponse());
                    ProtoReader.NoteObject(findZenmetorIdsResponse3, reader);
                }
                // error merges into the existing Error through ReadError; only a non-null result
                // is assigned.
                global::AppProtos.Error error = obj.error;
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.Error errorRead = ReadError(error, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.Error error2 = errorRead;
                if (error2 != null) {
                    obj.error = error2;
                }
            }
            else if (num == 3) {
                if (obj == null) {
                    global::AppProtos.FindZenmetorIdsResponse findZenmetorIdsResponse4;
                    obj = (findZenmetorIdsResponse4 = new global::AppProtos.FindZenmetorIdsResponse());
                    ProtoReader.NoteObject(findZenmetorIdsResponse4, reader);
                }
                List<global::AppProtos.SocialIdZenmetorId> list = obj.socialIdZenmetorIds ?? new List<global::AppProtos.SocialIdZenmetorId>();
                // fieldNumber is 3, so consecutive field-3 records are read in one run by the
                // do-while below.
                int fieldNumber = reader.FieldNumber;
                do {
                    List<global::AppProtos.SocialIdZenmetorId> list2 = list;
                    subItemToken = ProtoReader.StartSubItem(reader);
                    // Every record becomes a fresh SocialIdZenmetorId, since
                    // ReadSocialIdZenmetorId receives null as its target.
                    AppProtos.SocialIdZenmetorId item = ReadSocialIdZenmetorId(null, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else {
                if (obj == null) {
                    global::AppProtos.FindZenmetorIdsResponse findZenmetorIdsResponse5;
                    obj = (findZenmetorIdsResponse5 = new global::AppProtos.FindZenmetorIdsResponse());
                    ProtoReader.NoteObject(findZenmetorIdsResponse5, reader);
                }
                // Any other field number is kept as extension data on obj.
                reader.AppendExtensionData(obj);
            }
        }
        // An input with no fields still yields a registered, empty FindZenmetorIdsResponse.
        if (obj == null) {
            global::AppProtos.FindZenmetorIdsResponse findZenmetorIdsResponse6;
            obj = (findZenmetorIdsResponse6 = new global::AppProtos.FindZenmetorIdsResponse());
            ProtoReader.NoteObject(findZenmetorIdsResponse6, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes field 1 payloadSecurity, field 2 zenmetorId, then one field-3 string per realRapId,
    /// then any kept unknown fields.
    /// </summary>
    static void WriteFindRealRapRequest(AppProtos.FindRealRapRequest obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::AppProtos.FindRealRapRequest)) {
            // Only the exact FindRealRapRequest type is accepted; a derived type is rejected
            // before anything is written.
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindRealRapRequest), obj.GetType());
        }
        global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        global::System.String zenmetorId = obj.zenmetorId;
        // Both null and "" are omitted. A reader then sees no field 2 and leaves zenmetorId as it
        // was, so an empty id does not round-trip as an explicit value.
        if (zenmetorId != null && !(zenmetorId == "")) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(zenmetorId, writer);
        }
        // Unlike zenmetorId, each realRapIds element is written even when it is an empty string,
        // so "" inside the list comes back as an entry on read. Each string is a separate field-3
        // record.
        List<string> realRapIds = obj.realRapIds;
        if (realRapIds != null) {
            List<string>.Enumerator enumerator = realRapIds.GetEnumerator();
            while (enumerator.MoveNext()) {
                string text = enumerator.Current;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Reads a FindRealRapRequest. Field 1 merges payloadSecurity, field 2 overwrites zenmetorId,
    /// and field 3 appends to realRapIds.
    /// </summary>
    static AppProtos.FindRealRapRequest ReadFindRealRapRequest(AppProtos.FindRealRapRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if (obj == null) {
                    global::AppProtos.FindRealRapRequest findRealRapRequest2;
                    obj = (findRealRapRequest2 = new global::AppProtos.FindRealRapRequest());
                    ProtoReader.NoteObject(findRealRapRequest2, reader);
                }
                // payloadSecurity merges into the existing instance and is only replaced by a
                // non-null result.
                global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity securityRead = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.PayloadSecurity payloadSecurity2 = securityRead;
                if (payloadSecurity2 != null) {
                    obj.payloadSecurity = payloadSecurity2;
                }
            }
            else if (num == 2) {
                if (obj == null) {
                    global::AppProtos.FindRealRapRequest findRealRapRequest3;
                    obj = (findRealRapRequest3 = new global::AppProtos.FindRealRapRequest());
                    ProtoReader.NoteObject(findRealRapRequest3, reader);
                }
                // A later field 2 overwrites an earlier zenmetorId, so with two records the last
                // string wins.
                global::System.String zenmetorId = reader.ReadString();
                if (zenmetorId != null) {
                    obj.zenmetorId = zenmetorId;
                }
            }
            else if (num == 3) {
                if (obj == null) {
                    global::AppProtos.FindRealRapRequest findRealRapRequest4;
                    obj = (findRealRapRequest4 = new global::AppProtos.FindRealRapRequest());
                    ProtoReader.NoteObject(findRealRapRequest4, reader);
                }
                List<global::System.String> list = obj.realRapIds ?? new List<global::System.String>();
                // Strings are read straight from the reader with no StartSubItem, since each
                // field-3 record is a plain length-delimited string and not a nested message.
                int fieldNumber = reader.FieldNumber;
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else {
                if (obj == null) {
                    global::AppProtos.FindRealRapRequest findRealRapRequest5;
                    obj = (findRealRapRequest5 = new global::AppProtos.FindRealRapRequest());
                    ProtoReader.NoteObject(findRealRapRequest5, reader);
                }
                // Field numbers other than 1 to 3 are kept as extension data.
                reader.AppendExtensionData(obj);
            }
        }
        // A FindRealRapRequest with no fields on the wire still returns a new, registered
        // instance.
        if (obj == null) {
            global::AppProtos.FindRealRapRequest findRealRapRequest6;
            obj = (findRealRapRequest6 = new global::AppProtos.FindRealRapRequest());
            ProtoReader.NoteObject(findRealRapRequest6, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Serialises a FindRealRapResponse: payloadSecurity as field 1, error as field 2, each RealRap
    /// as its own length-prefixed field-3 record, then kept unknown fields. Null members and a null
    /// list are skipped.
    /// </summary>
    static void WriteFindRealRapResponse(AppProtos.FindRealRapResponse obj, ProtoWriter writer) {
        // Only the exact FindRealRapResponse type is accepted; ThrowUnexpectedSubtype rejects a
        // derived type before output begins.
        if (obj.GetType() != typeof(global::AppProtos.FindRealRapResponse)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindRealRapResponse), obj.GetType());
        }
        global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        global::AppProtos.Error error = obj.error;
        if (error != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken subItemToken2 = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(subItemToken2, writer);
        }
        // Each RealRap is written as a separate field-3 record in list order; an empty list writes
        // no field 3.
        List<global::AppProtos.RealRap> realRaps = obj.realRaps;
        if (realRaps != null) {
            List<global::AppProtos.RealRap>.Enumerator enumerator = realRaps.GetEnumerator();
            while (enumerator.MoveNext()) {
                global::AppProtos.RealRap realRap = enumerator.Current;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken subItemToken3 = ProtoWriter.StartSubItem(realRap, writer);
                WriteRealRap(realRap, writer);
                ProtoWriter.EndSubItem(subItemToken3, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Reads a FindRealRapResponse with the same layout the writer uses. Field 1 payloadSecurity
    /// and field 2 error merge into any existing instances, field 3 reads RealRap records in runs,
    /// and other numbers are kept as extension data. obj may be passed in to merge into, or it is
    /// created on the first field.
    /// </summary>
    static AppProtos.FindRealRapResponse ReadFindRealRapResponse(AppProtos.FindRealRapResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken subItemToken;
            if (num == 1) {
                if (obj == null) {
                    global::AppProtos.FindRealRapResponse findRealRapResponse2;
                    obj = (findRealRapResponse2 = new global::AppProtos.FindRealRapResponse());
                    ProtoReader.NoteObject(findRealRapResponse2, reader);
                }
                global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                // StartSubItem bounds ReadPayloadSecurity to this record's length, and EndSubItem
                // restores the outer position before the next header is read.
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity securityRead = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.PayloadSecurity payloadSecurity2 = securityRead;
                if (payloadSecurity2 != null) {
                    obj.payloadSecurity = payloadSecurity2;
                }
            }
            else if (num == 2) {
                if (obj == null) {
                    global::AppProtos.FindRealRapResponse findRealRapResponse3;
                    obj = (findRealRapResponse3 = new global::AppProtos.FindRealRapResponse());
                    ProtoReader.NoteObject(findRealRapResponse3, reader);
                }
                global::AppProtos.Error error = obj.error;
                // The existing error is the merge target; a null result from ReadError keeps the
                // earlier value.
                subItemToken = ProtoReader.StartSubItem(reader);
                AppProtos.Error errorRead = ReadError(error, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                global::AppProtos.Error error2 = errorRead;
                if (error2 != null) {
                    obj.error = error2;
                }
            }
            else if (num == 3) {
                if (obj == null) {
                    global::AppProtos.FindRealRapResponse findRealRapResponse4;
                    obj = (findRealRapResponse4 = new global::AppProtos.FindRealRapResponse());
                    ProtoReader.NoteObject(findRealRapResponse4, reader);
                }
                // Existing entries are kept, so reading into a populated obj adds to realRaps
                // rather than replacing it.
                List<global::AppProtos.RealRap> list = obj.realRaps ?? new List<global::AppProtos.RealRap>();
                // fieldNumber is 3, so TryReadFieldHeader lets one pass read every consecutive
                // field-3 record.
                int fieldNumber = reader.FieldNumber;
                do {
                    List<global::AppProtos.RealRap> list2 = list;
                    subItemToken = ProtoReader.StartSubItem(reader);
                    // ReadRealRap gets null, so each record becomes a new RealRap added to list.
                    AppProtos.RealRap item = ReadRealRap(null, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else {
                if (obj == null) {
                    global::AppProtos.FindRealRapResponse findRealRapResponse5;
                    obj = (findRealRapResponse5 = new global::AppProtos.FindRealRapResponse());
                    ProtoReader.NoteObject(findRealRapResponse5, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        // With no fields read and no obj given, a new, registered instance is returned, so callers
        // never receive null from this reader.
        if (obj == null) {
            global::AppProtos.FindRealRapResponse findRealRapResponse6;
            obj = (findRealRapResponse6 = new global::AppProtos.FindRealRapResponse());
            ProtoReader.NoteObject(findRealRapResponse6, reader);
        }
        return obj;
    }
}
