/*
 * Encodes and decodes several request and response messages (recent albums, push registration,
 * reports, database reset and player reset) in protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader. Each writer accepts only its exact message type. It emits known
 * fields in ascending field-number order and skips those still at their default (null, empty
 * string, zero or the default enum member), then appends any unknown fields kept from an earlier
 * read. Each reader loops over field headers until the current message ends, creating the target
 * object on first need or merging into the one passed in. Nested PayloadSecurity, Error and
 * RecentAlbums messages are wrapped in length-delimited sub-items, and enum values are checked
 * against their known members in both directions.
 */
using System;
using System.Collections.Generic;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;
namespace AppProtoSerializers;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Decodes a RecentAlbumsResponse from the current message scope, merging into obj when a
    /// non-null instance is passed in. Field 1 is a nested PayloadSecurity, field 2 a repeated
    /// RecentAlbums sub-message, and anything else is kept as extension data.
    /// </summary>
    private static RecentAlbumsResponse ReadRecentAlbumsResponse(RecentAlbumsResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Fields may arrive in any order and may repeat.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created lazily on the first field seen and registered with
                    // the reader through NoteObject before any of its members are read; the same
                    // guard is repeated in every case because any field may come first.
                    if (obj == null) ProtoReader.NoteObject(obj = new RecentAlbumsResponse(), reader);
                    // The current PayloadSecurity is handed to ReadPayloadSecurity as its target,
                    // so a second field-1 occurrence is read into the existing object rather than
                    // into a fresh one.
                    var currentSecurity = obj.payloadSecurity;
                    // StartSubItem reads the length prefix and confines the reader to the nested
                    // bytes. The matching EndSubItem with the same token must follow, or the outer
                    // loop would keep reading inside or past the sub-message.
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    // A null result leaves the existing payloadSecurity in place rather than
                    // clearing it.
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new RecentAlbumsResponse(), reader);
                    var albums = obj.recentAlbums;
                    if (albums == null)
                    {
                        albums = new List<RecentAlbums>();
                    }
                    // The field number is captured so the do-while can consume back-to-back
                    // entries of the same repeated field without returning to the outer switch.
                    // For example, three consecutive field-2 entries are all read in one pass
                    // through this case.
                    var albumField = reader.FieldNumber;
                    do
                    {
                        var list = albums;
                        token = ProtoReader.StartSubItem(reader);
                        // Each element is read with a null target, so every entry becomes a new
                        // RecentAlbums instead of merging into an earlier one.
                        var album = ReadRecentAlbums(null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(album);
                    } while (reader.TryReadFieldHeader(albumField));
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new RecentAlbumsResponse(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        // A message with no fields at all still yields a non-null, registered instance, so callers
        // never receive null from this method.
        if (obj == null) ProtoReader.NoteObject(obj = new RecentAlbumsResponse(), reader);
        return obj;
    }

    /// <summary>
    /// Encodes a RegPushRequest: field 1 is a nested PayloadSecurity, field 2 the deviceType as a
    /// varint, field 3 the deviceToken string, followed by retained unknown fields.
    /// </summary>
    private static void WriteRegPushRequest(RegPushRequest obj, ProtoWriter writer)
    {
        // Only an instance whose runtime type is exactly RegPushRequest is accepted; a derived
        // type throws through ThrowUnexpectedSubtype before anything is written.
        if ((object)obj.GetType() != (object)typeof(RegPushRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(RegPushRequest), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            // Embedded messages use the length-delimited wire type, which protobuf-net names
            // WireType.String. EndSubItem completes the length prefix once WritePayloadSecurity
            // has written the body.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        var deviceType = obj.deviceType;
        // DefaultDeviceType is not written at all, so a reader that sees no field 2 leaves
        // deviceType at whatever the object already holds.
        if (deviceType != DeviceType.DefaultDeviceType)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // Only the enum members known here are written; any other value, such as an integer
            // cast to DeviceType, throws through ThrowEnumException instead of producing a number
            // that ReadRegPushRequest would reject.
            switch (deviceType)
            {
                case DeviceType.DefaultDeviceType:
                {
                    ProtoWriter.WriteInt32((int)DeviceType.DefaultDeviceType, writer);
                    break;
                }
                case DeviceType.PC:
                {
                    ProtoWriter.WriteInt32((int)DeviceType.PC, writer);
                    break;
                }
                default:
                {
                    ProtoWriter.ThrowEnumException(writer, deviceType);
                    break;
                }
            }
        }
        var deviceToken = obj.deviceToken;
        // Null and empty tokens are both omitted, so after a round trip the two cannot be told
        // apart.
        if (deviceToken != null && deviceToken != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(deviceToken, writer);
        }
        // Unknown fields collected by an earlier read are written last, after every known field.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a RegPushRequest into obj or a new instance. Field 2 is checked against the known
    /// DeviceType members before it is stored.
    /// </summary>
    private static RegPushRequest ReadRegPushRequest(RegPushRequest obj, ProtoReader reader)
    {
        // Declared outside the loop and reassigned on each field-2 occurrence before being stored,
        // so when field 2 appears twice the second value is the one kept.
        DeviceType deviceType = default(DeviceType);
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new RegPushRequest(), reader);
                    var currentSecurity = obj.payloadSecurity;
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new RegPushRequest(), reader);
                    // The varint is read as Int32 and mapped back member by member; a number that
                    // matches no known DeviceType throws through ThrowEnumException rather than
                    // storing an out-of-range enum.
                    int rawDeviceType = reader.ReadInt32();
                    switch (rawDeviceType)
                    {
                        case (int)DeviceType.DefaultDeviceType:
                        {
                            deviceType = DeviceType.DefaultDeviceType;
                            break;
                        }
                        case (int)DeviceType.PC:
                        {
                            deviceType = DeviceType.PC;
                            break;
                        }
                        default:
                        {
                            reader.ThrowEnumException(typeof(DeviceType), rawDeviceType);
                            break;
                        }
                    }
                    obj.deviceType = deviceType;
                    continue;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new RegPushRequest(), reader);
                    var deviceToken = reader.ReadString();
                    // The null check means the existing deviceToken is kept whenever ReadString
                    // yields null.
                    if (deviceToken != null)
                    {
                        obj.deviceToken = deviceToken;
                    }
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new RegPushRequest(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new RegPushRequest(), reader);
        return obj;
    }

    /// <summary>
    /// Encodes a RegPushResponse as field 1 PayloadSecurity and field 2 Error, each nested as a
    /// sub-item and each skipped when null, then any retained unknown fields.
    /// </summary>
    private static void WriteRegPushResponse(RegPushResponse obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(RegPushResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(RegPushResponse), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        var error = obj.error;
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            var errorToken = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(errorToken, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a RegPushResponse, merging into obj when one is given. Both known fields are nested
    /// messages read inside their own sub-item scope.
    /// </summary>
    private static RegPushResponse ReadRegPushResponse(RegPushResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new RegPushResponse(), reader);
                    var currentSecurity = obj.payloadSecurity;
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new RegPushResponse(), reader);
                    // The current Error is passed to ReadError as its target, the same pattern
                    // used for payloadSecurity, so a repeated field 2 is read into the existing
                    // object.
                    var currentError = obj.error;
                    token = ProtoReader.StartSubItem(reader);
                    var readError = ReadError(currentError, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var error = readError;
                    if (error != null)
                    {
                        obj.error = error;
                    }
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new RegPushResponse(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new RegPushResponse(), reader);
        return obj;
    }

    /// <summary>
    /// Field order on the wire: 1 PayloadSecurity, 2 zenmetorId, 3 reportType, 4 realRapId, then
    /// unknown fields.
    /// </summary>
    private static void WriteReportRequest(ReportRequest obj, ProtoWriter writer)
    {
        // As in the other writers, a subclass instance is rejected before any bytes are written.
        if ((object)obj.GetType() != (object)typeof(ReportRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(ReportRequest), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        var zenmetorId = obj.zenmetorId;
        // Null and empty identifiers are both left off the wire.
        if (zenmetorId != null && zenmetorId != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(zenmetorId, writer);
        }
        var reportType = obj.reportType;
        // DefaultReportType is omitted, so only UGC ever produces a field-3 entry; any other value
        // falls to the default branch below and throws.
        if (reportType != ReportRequest.ReportType.DefaultReportType)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            switch (reportType)
            {
                case ReportRequest.ReportType.DefaultReportType:
                {
                    ProtoWriter.WriteInt32((int)ReportRequest.ReportType.DefaultReportType, writer);
                    break;
                }
                case ReportRequest.ReportType.UGC:
                {
                    ProtoWriter.WriteInt32((int)ReportRequest.ReportType.UGC, writer);
                    break;
                }
                default:
                {
                    ProtoWriter.ThrowEnumException(writer, reportType);
                    break;
                }
            }
        }
        // Field 4 follows the same rule as field 2: null or empty means nothing is written.
        var realRapId = obj.realRapId;
        if (realRapId != null && realRapId != "")
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(realRapId, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a ReportRequest. The string fields keep their previous value when ReadString yields
    /// null, and field 3 is checked against the known ReportType members.
    /// </summary>
    private static ReportRequest ReadReportRequest(ReportRequest obj, ProtoReader reader)
    {
        // Lives outside the loop so the switch below can assign it; with several field-3 entries
        // the last one read is stored.
        ReportRequest.ReportType reportType = default(ReportRequest.ReportType);
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportRequest(), reader);
                    var currentSecurity = obj.payloadSecurity;
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportRequest(), reader);
                    var zenmetorId = reader.ReadString();
                    if (zenmetorId != null)
                    {
                        obj.zenmetorId = zenmetorId;
                    }
                    continue;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportRequest(), reader);
                    // A varint that is neither DefaultReportType nor UGC throws through
                    // ThrowEnumException, which stops the read of this message.
                    int rawReportType = reader.ReadInt32();
                    switch (rawReportType)
                    {
                        case (int)ReportRequest.ReportType.DefaultReportType:
                        {
                            reportType = ReportRequest.ReportType.DefaultReportType;
                            break;
                        }
                        case (int)ReportRequest.ReportType.UGC:
                        {
                            reportType = ReportRequest.ReportType.UGC;
                            break;
                        }
                        default:
                        {
                            reader.ThrowEnumException(typeof(ReportRequest.ReportType), rawReportType);
                            break;
                        }
                    }
                    obj.reportType = reportType;
                    continue;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportRequest(), reader);
                    var realRapId = reader.ReadString();
                    if (realRapId != null)
                    {
                        obj.realRapId = realRapId;
                    }
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportRequest(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new ReportRequest(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a bare ReportType as field 1 with varint wire type. Unlike the field-3 path in
    /// WriteReportRequest, there is no default check here, so DefaultReportType is written too.
    /// </summary>
    private static void WriteReportType(ReportRequest.ReportType value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case ReportRequest.ReportType.DefaultReportType:
            {
                ProtoWriter.WriteInt32((int)ReportRequest.ReportType.DefaultReportType, writer);
                break;
            }
            case ReportRequest.ReportType.UGC:
            {
                ProtoWriter.WriteInt32((int)ReportRequest.ReportType.UGC, writer);
                break;
            }
            default:
            {
                ProtoWriter.ThrowEnumException(writer, value);
                break;
            }
        }
    }

    /// <summary>
    /// Maps one varint to a ReportType; a number outside the known members throws. No field header
    /// is read here, so the caller must already have positioned the reader on the value.
    /// </summary>
    private static ReportRequest.ReportType ReadReportType(ReportRequest.ReportType value, ProtoReader reader)
    {
        ReportRequest.ReportType reportType = default(ReportRequest.ReportType);
        int rawReportType = reader.ReadInt32();
        switch (rawReportType)
        {
            case (int)ReportRequest.ReportType.DefaultReportType:
            {
                reportType = ReportRequest.ReportType.DefaultReportType;
                break;
            }
            case (int)ReportRequest.ReportType.UGC:
            {
                reportType = ReportRequest.ReportType.UGC;
                break;
            }
            default:
            {
                reader.ThrowEnumException(typeof(ReportRequest.ReportType), rawReportType);
                break;
            }
        }
        return reportType;
    }

    /// <summary>
    /// Encodes a ReportResponse with the same layout as the other responses: optional
    /// PayloadSecurity at field 1, optional Error at field 2, then unknown fields.
    /// </summary>
    private static void WriteReportResponse(ReportResponse obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(ReportResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(ReportResponse), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        var error = obj.error;
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            var errorToken = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(errorToken, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a ReportResponse. The two nested messages merge into the existing members, and any
    /// other field number is kept as extension data on obj.
    /// </summary>
    private static ReportResponse ReadReportResponse(ReportResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportResponse(), reader);
                    var currentSecurity = obj.payloadSecurity;
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportResponse(), reader);
                    var currentError = obj.error;
                    token = ProtoReader.StartSubItem(reader);
                    var readError = ReadError(currentError, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var error = readError;
                    if (error != null)
                    {
                        obj.error = error;
                    }
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new ReportResponse(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new ReportResponse(), reader);
        return obj;
    }

    /// <summary>
    /// ResetDBsRequest carries only the optional PayloadSecurity at field 1 besides retained
    /// unknown fields, so an instance with no security writes just its extension data.
    /// </summary>
    private static void WriteResetDBsRequest(ResetDBsRequest obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(ResetDBsRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetDBsRequest), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a ResetDBsRequest. Every field number other than 1 goes to extension data, which
    /// keeps it for a later write.
    /// </summary>
    private static ResetDBsRequest ReadResetDBsRequest(ResetDBsRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetDBsRequest(), reader);
                    var currentSecurity = obj.payloadSecurity;
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetDBsRequest(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new ResetDBsRequest(), reader);
        return obj;
    }

    /// <summary>
    /// Encodes a ResetDBsResponse as optional field 1 PayloadSecurity and field 2 Error, each
    /// wrapped in its own sub-item, then unknown fields.
    /// </summary>
    private static void WriteResetDBsResponse(ResetDBsResponse obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(ResetDBsResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetDBsResponse), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        var error = obj.error;
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            var errorToken = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(errorToken, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a ResetDBsResponse. A null result from either nested read leaves the current member
    /// as it was.
    /// </summary>
    private static ResetDBsResponse ReadResetDBsResponse(ResetDBsResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetDBsResponse(), reader);
                    var currentSecurity = obj.payloadSecurity;
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetDBsResponse(), reader);
                    var currentError = obj.error;
                    token = ProtoReader.StartSubItem(reader);
                    var readError = ReadError(currentError, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var error = readError;
                    if (error != null)
                    {
                        obj.error = error;
                    }
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetDBsResponse(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new ResetDBsResponse(), reader);
        return obj;
    }

    /// <summary>
    /// Encodes a ResetPlayerRequest: optional PayloadSecurity at field 1 and the integer flag at
    /// field 2, then retained unknown fields.
    /// </summary>
    private static void WriteResetPlayerRequest(ResetPlayerRequest obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(ResetPlayerRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetPlayerRequest), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        var flag = obj.flag;
        // A zero flag is omitted. A negative flag is written with the standard protobuf int32
        // encoding, which sign-extends it to a ten-byte varint.
        if (flag != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(flag, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a ResetPlayerRequest, merging into obj when one is given.
    /// </summary>
    private static ResetPlayerRequest ReadResetPlayerRequest(ResetPlayerRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetPlayerRequest(), reader);
                    var currentSecurity = obj.payloadSecurity;
                    token = ProtoReader.StartSubItem(reader);
                    var readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        obj.payloadSecurity = payloadSecurity;
                    }
                    continue;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetPlayerRequest(), reader);
                    // The flag is stored as read, with no range check; if field 2 repeats, the
                    // last value read wins.
                    var flag = reader.ReadInt32();
                    obj.flag = flag;
                    continue;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new ResetPlayerRequest(), reader);
                    reader.AppendExtensionData(obj); // stash unknown fields for round-trip
                    continue;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new ResetPlayerRequest(), reader);
        return obj;
    }

    /// <summary>
    /// Encodes a ResetPlayerResponse: optional PayloadSecurity at field 1, optional Error at field
    /// 2 and the result string at field 3, then retained unknown fields.
    /// </summary>
    private static void WriteResetPlayerResponse(ResetPlayerResponse obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != (object)typeof(ResetPlayerResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetPlayerResponse), obj.GetType());
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var securityToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(securityToken, writer);
        }
        var error = obj.error;
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            var errorToken = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(errorToken, writer);
        }
        var result = obj.result;
        // A null or empty result writes no field 3, so the two look the same on the wire.
        if (result != null && result != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(result, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
