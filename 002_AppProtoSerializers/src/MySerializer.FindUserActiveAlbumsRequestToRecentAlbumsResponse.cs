#pragma warning disable CS1591, CS0612, CS3021
// The writer and reader of each contract type of keys 57 to 140 that no other piece holds. They follow
// the contract attributes in AppProtos: fields in tag order, a field at its default value left
// off the wire, unknown fields kept through IExtensible and written back last.
namespace AppProtoSerializers
{
    public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel
    {
        private static void WriteFindUserActiveAlbumsRequest(global::AppProtos.FindUserActiveAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserActiveAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserActiveAlbumsRequest), obj.GetType());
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

        private static global::AppProtos.FindUserActiveAlbumsRequest ReadFindUserActiveAlbumsRequest(global::AppProtos.FindUserActiveAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsRequest(), reader);
            return obj;
        }

        private static void WriteFindUserActiveAlbumsResponse(global::AppProtos.FindUserActiveAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserActiveAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserActiveAlbumsResponse), obj.GetType());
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

        private static global::AppProtos.FindUserActiveAlbumsResponse ReadFindUserActiveAlbumsResponse(global::AppProtos.FindUserActiveAlbumsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadAlbum(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.albums.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserActiveAlbumsResponse(), reader);
            return obj;
        }

        private static void WriteFindUserAlbumsRequest(global::AppProtos.FindUserAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserAlbumsRequest), obj.GetType());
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

        private static global::AppProtos.FindUserAlbumsRequest ReadFindUserAlbumsRequest(global::AppProtos.FindUserAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsRequest(), reader);
            return obj;
        }

        private static void WriteFindUserAlbumsResponse(global::AppProtos.FindUserAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserAlbumsResponse), obj.GetType());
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

        private static global::AppProtos.FindUserAlbumsResponse ReadFindUserAlbumsResponse(global::AppProtos.FindUserAlbumsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadAlbum(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.albums.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserAlbumsResponse(), reader);
            return obj;
        }

        private static void WriteFindUserBaseInfoRequest(global::AppProtos.FindUserBaseInfoRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserBaseInfoRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserBaseInfoRequest), obj.GetType());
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
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.FindUserBaseInfoRequest ReadFindUserBaseInfoRequest(global::AppProtos.FindUserBaseInfoRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoRequest(), reader);
                        do
                        {
                            obj.zenmetorIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoRequest(), reader);
            return obj;
        }

        private static void WriteFindUserBaseInfoResponse(global::AppProtos.FindUserBaseInfoResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserBaseInfoResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserBaseInfoResponse), obj.GetType());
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
                var repeated = obj.userBaseInfos;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteUserBaseInfo(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.FindUserBaseInfoResponse ReadFindUserBaseInfoResponse(global::AppProtos.FindUserBaseInfoResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadUserBaseInfo(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.userBaseInfos.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserBaseInfoResponse(), reader);
            return obj;
        }

        private static void WriteFindUserFeedsRequest(global::AppProtos.FindUserFeedsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserFeedsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserFeedsRequest), obj.GetType());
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
                int value = obj.pageNo;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.pageSize;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                long value = obj.upperTime;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.FindUserFeedsRequest ReadFindUserFeedsRequest(global::AppProtos.FindUserFeedsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsRequest(), reader);
                            var value = reader.ReadInt32();
                            obj.pageNo = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsRequest(), reader);
                            var value = reader.ReadInt32();
                            obj.pageSize = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsRequest(), reader);
                            var value = reader.ReadInt64();
                            obj.upperTime = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsRequest(), reader);
            return obj;
        }

        private static void WriteFindUserFeedsResponse(global::AppProtos.FindUserFeedsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FindUserFeedsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FindUserFeedsResponse), obj.GetType());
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
                var repeated = obj.feeds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteUserFeed(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.FindUserFeedsResponse ReadFindUserFeedsResponse(global::AppProtos.FindUserFeedsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadUserFeed(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.feeds.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FindUserFeedsResponse(), reader);
            return obj;
        }

        private static void WriteFriendsOnlineStatus(global::AppProtos.FriendsOnlineStatus obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.FriendsOnlineStatus)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.FriendsOnlineStatus), obj.GetType());
            {
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            if (obj.status != global::AppProtos.OnlineStatus.ONLINE)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.status)
                {
                    case global::AppProtos.OnlineStatus.ONLINE:
                        global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.status);
                        break;
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.FriendsOnlineStatus ReadFriendsOnlineStatus(global::AppProtos.FriendsOnlineStatus obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FriendsOnlineStatus(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FriendsOnlineStatus(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.OnlineStatus value;
                            switch (key)
                            {
                                case 0: value = global::AppProtos.OnlineStatus.ONLINE; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.OnlineStatus), key);
                                    value = default;
                                    break;
                            }
                            obj.status = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FriendsOnlineStatus(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.FriendsOnlineStatus(), reader);
            return obj;
        }

        private static void WriteGetRoomCribItemRequest(global::AppProtos.GetRoomCribItemRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.GetRoomCribItemRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GetRoomCribItemRequest), obj.GetType());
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
                string value = obj.playerId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                var repeated = obj.roomId;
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

        private static global::AppProtos.GetRoomCribItemRequest ReadGetRoomCribItemRequest(global::AppProtos.GetRoomCribItemRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.playerId = value;
                        }
                        continue;
                    case 3:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemRequest(), reader);
                        do
                        {
                            obj.roomId.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemRequest(), reader);
            return obj;
        }

        private static void WriteGetRoomCribItemResponse(global::AppProtos.GetRoomCribItemResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.GetRoomCribItemResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GetRoomCribItemResponse), obj.GetType());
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
                var repeated = obj.cribRoomData;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteRoomCribItem(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.GetRoomCribItemResponse ReadGetRoomCribItemResponse(global::AppProtos.GetRoomCribItemResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadRoomCribItem(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.cribRoomData.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GetRoomCribItemResponse(), reader);
            return obj;
        }

        private static void WriteZenmetorIdClothing(global::AppProtos.ZenmetorIdClothing obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.ZenmetorIdClothing)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.ZenmetorIdClothing), obj.GetType());
            {
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                byte[] value = obj.currentClothing;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteBytes(value, writer);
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
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.ZenmetorIdClothing ReadZenmetorIdClothing(global::AppProtos.ZenmetorIdClothing obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ZenmetorIdClothing(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ZenmetorIdClothing(), reader);
                            var value = global::ProtoBuf.ProtoReader.AppendBytes(obj.currentClothing, reader);
                            obj.currentClothing = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ZenmetorIdClothing(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.username = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ZenmetorIdClothing(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ZenmetorIdClothing(), reader);
            return obj;
        }

        private static void WriteGoogleplayIapValidationRequest(global::AppProtos.GoogleplayIapValidationRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.GoogleplayIapValidationRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GoogleplayIapValidationRequest), obj.GetType());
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

        private static global::AppProtos.GoogleplayIapValidationRequest ReadGoogleplayIapValidationRequest(global::AppProtos.GoogleplayIapValidationRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GoogleplayIapValidationRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GoogleplayIapValidationRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GoogleplayIapValidationRequest(), reader);
            return obj;
        }

        private static void WriteGuild(global::AppProtos.Guild obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Guild)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Guild), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.Guild ReadGuild(global::AppProtos.Guild obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Guild(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Guild(), reader);
            return obj;
        }

        private static void WriteGuildCode(global::AppProtos.GuildCode obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.GuildCode.SUCCESS:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.GuildCode ReadGuildCode(global::AppProtos.GuildCode obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.GuildCode result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 0:
                    result = global::AppProtos.GuildCode.SUCCESS;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.GuildCode), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteGuildUtilityRequest(global::AppProtos.GuildUtilityRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.GuildUtilityRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GuildUtilityRequest), obj.GetType());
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

        private static global::AppProtos.GuildUtilityRequest ReadGuildUtilityRequest(global::AppProtos.GuildUtilityRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GuildUtilityRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GuildUtilityRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GuildUtilityRequest(), reader);
            return obj;
        }

        private static void WriteGuildUtilityResponse(global::AppProtos.GuildUtilityResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.GuildUtilityResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GuildUtilityResponse), obj.GetType());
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

        private static global::AppProtos.GuildUtilityResponse ReadGuildUtilityResponse(global::AppProtos.GuildUtilityResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GuildUtilityResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GuildUtilityResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GuildUtilityResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GuildUtilityResponse(), reader);
            return obj;
        }

        private static void WriteGvsValidationRequest(global::AppProtos.GvsValidationRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.GvsValidationRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GvsValidationRequest), obj.GetType());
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

        private static global::AppProtos.GvsValidationRequest ReadGvsValidationRequest(global::AppProtos.GvsValidationRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GvsValidationRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GvsValidationRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GvsValidationRequest(), reader);
            return obj;
        }

        private static void WriteGvsValidationResponse(global::AppProtos.GvsValidationResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.GvsValidationResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.GvsValidationResponse), obj.GetType());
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

        private static global::AppProtos.GvsValidationResponse ReadGvsValidationResponse(global::AppProtos.GvsValidationResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GvsValidationResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GvsValidationResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GvsValidationResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.GvsValidationResponse(), reader);
            return obj;
        }

        private static void WriteIapAttribute(global::AppProtos.IapAttribute obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.IapAttribute)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.IapAttribute), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.IapAttribute ReadIapAttribute(global::AppProtos.IapAttribute obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.IapAttribute(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.IapAttribute(), reader);
            return obj;
        }

        private static void WriteIdentifierV2(global::AppProtos.IdentifierV2 obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.IdentifierV2)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.IdentifierV2), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.IdentifierV2 ReadIdentifierV2(global::AppProtos.IdentifierV2 obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.IdentifierV2(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.IdentifierV2(), reader);
            return obj;
        }

        private static void WriteInitRequest(global::AppProtos.InitRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.InitRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.InitRequest), obj.GetType());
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
                string value = obj.gameVersion;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            if (obj.os != global::AppProtos.OsEnum.GOOGLE)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.os)
                {
                    case global::AppProtos.OsEnum.GOOGLE:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.os);
                        break;
                }
            }
            {
                string value = obj.checksum;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.InitRequest ReadInitRequest(global::AppProtos.InitRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.gameVersion = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitRequest(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.OsEnum value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.OsEnum.GOOGLE; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.OsEnum), key);
                                    value = default;
                                    break;
                            }
                            obj.os = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.checksum = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitRequest(), reader);
            return obj;
        }

        private static void WriteInitResponse(global::AppProtos.InitResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.InitResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.InitResponse), obj.GetType());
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
                string value = obj.appURL;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.gamedataURL;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.serverTime;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.InitResponse ReadInitResponse(global::AppProtos.InitResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitResponse(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.appURL = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitResponse(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.gamedataURL = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitResponse(), reader);
                            var value = reader.ReadInt64();
                            obj.serverTime = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.InitResponse(), reader);
            return obj;
        }

        private static void WriteInventory(global::AppProtos.Inventory obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Inventory)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Inventory), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.Inventory ReadInventory(global::AppProtos.Inventory obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Inventory(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Inventory(), reader);
            return obj;
        }

        private static void WriteItemPurchasesRequest(global::AppProtos.ItemPurchasesRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.ItemPurchasesRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.ItemPurchasesRequest), obj.GetType());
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

        private static global::AppProtos.ItemPurchasesRequest ReadItemPurchasesRequest(global::AppProtos.ItemPurchasesRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemPurchasesRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemPurchasesRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemPurchasesRequest(), reader);
            return obj;
        }

        private static void WriteItemPurchasesResponse(global::AppProtos.ItemPurchasesResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.ItemPurchasesResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.ItemPurchasesResponse), obj.GetType());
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

        private static global::AppProtos.ItemPurchasesResponse ReadItemPurchasesResponse(global::AppProtos.ItemPurchasesResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemPurchasesResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemPurchasesResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemPurchasesResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemPurchasesResponse(), reader);
            return obj;
        }

        private static void WriteItemQuantity(global::AppProtos.ItemQuantity obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.ItemQuantity)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.ItemQuantity), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.ItemQuantity ReadItemQuantity(global::AppProtos.ItemQuantity obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemQuantity(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ItemQuantity(), reader);
            return obj;
        }

        private static void WriteJoinGuildRequest(global::AppProtos.JoinGuildRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.JoinGuildRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.JoinGuildRequest), obj.GetType());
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

        private static global::AppProtos.JoinGuildRequest ReadJoinGuildRequest(global::AppProtos.JoinGuildRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildRequest(), reader);
            return obj;
        }

        private static void WriteJoinGuildResponse(global::AppProtos.JoinGuildResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.JoinGuildResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.JoinGuildResponse), obj.GetType());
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

        private static global::AppProtos.JoinGuildResponse ReadJoinGuildResponse(global::AppProtos.JoinGuildResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildResponse(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.GuildCode value;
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.JoinGuildResponse(), reader);
            return obj;
        }

        private static void WriteLeaderboardEntry(global::AppProtos.LeaderboardEntry obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LeaderboardEntry)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LeaderboardEntry), obj.GetType());
            {
                string value = obj.albumId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                double value = obj.score;
                if (value != default(double))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed64, writer);
                    global::ProtoBuf.ProtoWriter.WriteDouble(value, writer);
                }
            }
            {
                int value = obj.rank;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.voteCounter;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.LeaderboardEntry ReadLeaderboardEntry(global::AppProtos.LeaderboardEntry obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardEntry(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.albumId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardEntry(), reader);
                            var value = reader.ReadDouble();
                            obj.score = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardEntry(), reader);
                            var value = reader.ReadInt32();
                            obj.rank = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardEntry(), reader);
                            var value = reader.ReadInt32();
                            obj.voteCounter = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardEntry(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardEntry(), reader);
            return obj;
        }

        private static void WriteLeaderboardRequest(global::AppProtos.LeaderboardRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LeaderboardRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LeaderboardRequest), obj.GetType());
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
                string value = obj.key;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                int value = obj.beginIndex;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.pageSize;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.LeaderboardRequest ReadLeaderboardRequest(global::AppProtos.LeaderboardRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.key = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardRequest(), reader);
                            var value = reader.ReadInt32();
                            obj.beginIndex = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardRequest(), reader);
                            var value = reader.ReadInt32();
                            obj.pageSize = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardRequest(), reader);
            return obj;
        }

        private static void WriteLeaderboardResponse(global::AppProtos.LeaderboardResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LeaderboardResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LeaderboardResponse), obj.GetType());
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
                var repeated = obj.leaderboardEntries;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteLeaderboardEntry(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.dateEnd;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.dateReward;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.LeaderboardResponse ReadLeaderboardResponse(global::AppProtos.LeaderboardResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadLeaderboardEntry(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.leaderboardEntries.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
                            var value = reader.ReadInt64();
                            obj.dateEnd = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
                            var value = reader.ReadInt64();
                            obj.dateReward = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LeaderboardResponse(), reader);
            return obj;
        }

        private static void WriteLoginRequest(global::AppProtos.LoginRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LoginRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LoginRequest), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.unityId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.facebookId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.facebookAuthToken;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                int value = obj.timezoneOffset;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            if (obj.deviceType != global::AppProtos.DeviceType.DefaultDeviceType)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.deviceType)
                {
                    case global::AppProtos.DeviceType.DefaultDeviceType:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.DeviceType.PC:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.deviceType);
                        break;
                }
            }
            {
                string value = obj.locale;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.qqOpenid;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.qqOpenKey;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                bool value = obj.mergeDeviceAccount;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                string value = obj.gameVersion;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.LoginRequest ReadLoginRequest(global::AppProtos.LoginRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.unityId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.facebookId = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.facebookAuthToken = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadInt32();
                            obj.timezoneOffset = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.DeviceType value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.DeviceType.DefaultDeviceType; break;
                                case 2: value = global::AppProtos.DeviceType.PC; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.DeviceType), key);
                                    value = default;
                                    break;
                            }
                            obj.deviceType = value;
                        }
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.locale = value;
                        }
                        continue;
                    case 8:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.qqOpenid = value;
                        }
                        continue;
                    case 9:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.qqOpenKey = value;
                        }
                        continue;
                    case 10:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadBoolean();
                            obj.mergeDeviceAccount = value;
                        }
                        continue;
                    case 11:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.gameVersion = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginRequest(), reader);
            return obj;
        }

        private static void WriteLoginResponse(global::AppProtos.LoginResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LoginResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LoginResponse), obj.GetType());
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
                var repeated = obj.users;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteUser(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            if (obj.status != global::AppProtos.LoginResponse.Status.NewUserCreated)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.status)
                {
                    case global::AppProtos.LoginResponse.Status.NewUserCreated:
                        global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                        break;
                    case global::AppProtos.LoginResponse.Status.ExistingUserFound:
                        global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                        break;
                    default:
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.status);
                        break;
                }
            }
            {
                var value = obj.error;
                if (value != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    WriteError(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.LoginResponse ReadLoginResponse(global::AppProtos.LoginResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadUser(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.users.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginResponse(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.LoginResponse.Status value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.LoginResponse.Status.NewUserCreated; break;
                                case 2: value = global::AppProtos.LoginResponse.Status.ExistingUserFound; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.LoginResponse.Status), key);
                                    value = default;
                                    break;
                            }
                            obj.status = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LoginResponse(), reader);
            return obj;
        }

        private static void WriteStatus(global::AppProtos.LoginResponse.Status obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.LoginResponse.Status.NewUserCreated:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.LoginResponse.Status.ExistingUserFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.LoginResponse.Status ReadStatus(global::AppProtos.LoginResponse.Status obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.LoginResponse.Status result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.LoginResponse.Status.NewUserCreated;
                    break;
                case 2:
                    result = global::AppProtos.LoginResponse.Status.ExistingUserFound;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.LoginResponse.Status), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteLongPollingRequest(global::AppProtos.LongPollingRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LongPollingRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LongPollingRequest), obj.GetType());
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
                bool value = obj.init;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                bool value = obj.heartbeat;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                var repeated = obj.ackEntries;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteAckEntry(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.LongPollingRequest ReadLongPollingRequest(global::AppProtos.LongPollingRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingRequest(), reader);
                            var value = reader.ReadBoolean();
                            obj.init = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingRequest(), reader);
                            var value = reader.ReadBoolean();
                            obj.heartbeat = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadAckEntry(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.ackEntries.Add(__ref);
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingRequest(), reader);
            return obj;
        }

        private static void WriteLongPollingResponse(global::AppProtos.LongPollingResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LongPollingResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LongPollingResponse), obj.GetType());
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
                bool value = obj.timeout;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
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
                var repeated = obj.notificationUserGuildApplies;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserGuildApply(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationUserGuildInvites;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserGuildInvite(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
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
            {
                var repeated = obj.notificationUserPrivateMsgs;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserPrivateMsg(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.LongPollingResponse ReadLongPollingResponse(global::AppProtos.LongPollingResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                            var value = reader.ReadBoolean();
                            obj.timeout = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerGeneral(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerGenerals.Add(__ref);
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerGift(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerGifts.Add(__ref);
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerEvent(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerEvents.Add(__ref);
                        } while (reader.TryReadFieldHeader(6));
                        continue;
                    case 7:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerSpecific(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerSpecifics.Add(__ref);
                        } while (reader.TryReadFieldHeader(7));
                        continue;
                    case 8:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerSpecificGift(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerSpecificGifts.Add(__ref);
                        } while (reader.TryReadFieldHeader(8));
                        continue;
                    case 9:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationServerSpecificGems(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationServerSpecificGemses.Add(__ref);
                        } while (reader.TryReadFieldHeader(9));
                        continue;
                    case 10:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserGiftGive(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserGiftGives.Add(__ref);
                        } while (reader.TryReadFieldHeader(10));
                        continue;
                    case 11:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserFriendInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserFriendInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(11));
                        continue;
                    case 12:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserGuildApply(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserGuildApplies.Add(__ref);
                        } while (reader.TryReadFieldHeader(12));
                        continue;
                    case 13:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserGuildInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserGuildInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(13));
                        continue;
                    case 14:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserPartyInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserPartyInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(14));
                        continue;
                    case 15:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserAlbumBroadcast(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserAlbumBroadcasts.Add(__ref);
                        } while (reader.TryReadFieldHeader(15));
                        continue;
                    case 16:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserPrivateMsg(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserPrivateMsgs.Add(__ref);
                        } while (reader.TryReadFieldHeader(16));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.LongPollingResponse(), reader);
            return obj;
        }

        private static void WriteMapEntry(global::AppProtos.MapEntry obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.MapEntry)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.MapEntry), obj.GetType());
            {
                string value = obj.key;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.value;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.MapEntry ReadMapEntry(global::AppProtos.MapEntry obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MapEntry(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.key = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MapEntry(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.value = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MapEntry(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MapEntry(), reader);
            return obj;
        }

        private static void WriteMember(global::AppProtos.Member obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Member)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Member), obj.GetType());
            {
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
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
                long value = obj.timeStamp;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.Member ReadMember(global::AppProtos.Member obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Member(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Member(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.name = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Member(), reader);
                            var value = reader.ReadInt64();
                            obj.timeStamp = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Member(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Member(), reader);
            return obj;
        }

        private static void WriteMergeRequest(global::AppProtos.MergeRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.MergeRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.MergeRequest), obj.GetType());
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
                string value = obj.selectedZenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.currentZenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.zenmetorId1;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.zenmetorId2;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.MergeRequest ReadMergeRequest(global::AppProtos.MergeRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeRequest(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.selectedZenmetorId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.currentZenmetorId = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId1 = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeRequest(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId2 = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeRequest(), reader);
            return obj;
        }

        private static void WriteMergeResponse(global::AppProtos.MergeResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.MergeResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.MergeResponse), obj.GetType());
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

        private static global::AppProtos.MergeResponse ReadMergeResponse(global::AppProtos.MergeResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.MergeResponse(), reader);
            return obj;
        }

        private static void WriteNotification(global::AppProtos.Notification obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Notification)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Notification), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.Notification ReadNotification(global::AppProtos.Notification obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Notification(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Notification(), reader);
            return obj;
        }

        private static void WriteNotificationEnum(global::AppProtos.NotificationEnum obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.NotificationEnum ReadNotificationEnum(global::AppProtos.NotificationEnum obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.NotificationEnum result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.NotificationEnum), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteNotificationRequest(global::AppProtos.NotificationRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationRequest), obj.GetType());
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
                var repeated = obj.notificationUserGiftGives;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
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
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserFriendInvite(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationUserGuildInvites;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserGuildInvite(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationUserPartyInvites;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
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
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserAlbumBroadcast(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                var repeated = obj.notificationUserPrivateMsgs;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteNotificationUserPrivateMsg(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationRequest ReadNotificationRequest(global::AppProtos.NotificationRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserGiftGive(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserGiftGives.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    case 3:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserFriendInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserFriendInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserGuildInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserGuildInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserPartyInvite(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserPartyInvites.Add(__ref);
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserAlbumBroadcast(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserAlbumBroadcasts.Add(__ref);
                        } while (reader.TryReadFieldHeader(6));
                        continue;
                    case 7:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadNotificationUserPrivateMsg(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.notificationUserPrivateMsgs.Add(__ref);
                        } while (reader.TryReadFieldHeader(7));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationRequest(), reader);
            return obj;
        }

        private static void WriteNotificationResponse(global::AppProtos.NotificationResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationResponse), obj.GetType());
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

        private static global::AppProtos.NotificationResponse ReadNotificationResponse(global::AppProtos.NotificationResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationResponse(), reader);
            return obj;
        }

        private static void WriteNotificationServerEvent(global::AppProtos.NotificationServerEvent obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationServerEvent)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerEvent), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.startDate;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.endDate;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationServerEvent ReadNotificationServerEvent(global::AppProtos.NotificationServerEvent obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerEvent(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerEvent(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerEvent(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerEvent(), reader);
                            var value = reader.ReadInt64();
                            obj.startDate = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerEvent(), reader);
                            var value = reader.ReadInt64();
                            obj.endDate = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerEvent(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerEvent(), reader);
            return obj;
        }

        private static void WriteNotificationServerGeneral(global::AppProtos.NotificationServerGeneral obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationServerGeneral)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerGeneral), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.parameters;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationServerGeneral ReadNotificationServerGeneral(global::AppProtos.NotificationServerGeneral obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGeneral(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGeneral(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGeneral(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGeneral(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGeneral(), reader);
                        do
                        {
                            obj.parameters.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGeneral(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGeneral(), reader);
            return obj;
        }

        private static void WriteNotificationServerGift(global::AppProtos.NotificationServerGift obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationServerGift)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerGift), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.parameters;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                var repeated = obj.giftIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationServerGift ReadNotificationServerGift(global::AppProtos.NotificationServerGift obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
                        do
                        {
                            obj.parameters.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
                        do
                        {
                            obj.giftIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(6));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerGift(), reader);
            return obj;
        }

        private static void WriteNotificationServerGiftType(global::AppProtos.NotificationServerGift.NotificationServerGiftType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.NotificationServerGift.NotificationServerGiftType ReadNotificationServerGiftType(global::AppProtos.NotificationServerGift.NotificationServerGiftType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.NotificationServerGift.NotificationServerGiftType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.NotificationServerGift.NotificationServerGiftType), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteNotificationServerSpecific(global::AppProtos.NotificationServerSpecific obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationServerSpecific)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerSpecific), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.parameters;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationServerSpecific ReadNotificationServerSpecific(global::AppProtos.NotificationServerSpecific obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecific(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecific(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecific(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecific(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecific(), reader);
                        do
                        {
                            obj.parameters.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecific(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecific(), reader);
            return obj;
        }

        private static void WriteNotificationServerSpecificGems(global::AppProtos.NotificationServerSpecificGems obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationServerSpecificGems)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerSpecificGems), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.parameters;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                string value = obj.currencyName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.currencyAmount;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationServerSpecificGems ReadNotificationServerSpecificGems(global::AppProtos.NotificationServerSpecificGems obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                        do
                        {
                            obj.parameters.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.currencyName = value;
                        }
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                            var value = reader.ReadInt64();
                            obj.currencyAmount = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
            return obj;
        }

        private static void WriteNotificationServerSpecificGift(global::AppProtos.NotificationServerSpecificGift obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationServerSpecificGift)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerSpecificGift), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.parameters;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                var repeated = obj.giftIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationServerSpecificGift ReadNotificationServerSpecificGift(global::AppProtos.NotificationServerSpecificGift obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
                        do
                        {
                            obj.parameters.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
                        do
                        {
                            obj.giftIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(6));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
            return obj;
        }

        private static void WriteNotificationUserAlbumBroadcast(global::AppProtos.NotificationUserAlbumBroadcast obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserAlbumBroadcast)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserAlbumBroadcast), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                string value = obj.senderId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.senderName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            if (obj.source != global::AppProtos.SourceType.User)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.source)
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
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.source);
                        break;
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
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserAlbumBroadcast ReadNotificationUserAlbumBroadcast(global::AppProtos.NotificationUserAlbumBroadcast obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderId = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderName = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.SourceType value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.SourceType.User; break;
                                case 2: value = global::AppProtos.SourceType.Friend; break;
                                case 3: value = global::AppProtos.SourceType.FACEBOOK; break;
                                case 4: value = global::AppProtos.SourceType.FacebookFriendRequest; break;
                                case 5: value = global::AppProtos.SourceType.GAMECENTERID; break;
                                case 6: value = global::AppProtos.SourceType.GLUID; break;
                                case 7: value = global::AppProtos.SourceType.Queue; break;
                                case 8: value = global::AppProtos.SourceType.LeaveProfile; break;
                                case 9: value = global::AppProtos.SourceType.NODE; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.SourceType), key);
                                    value = default;
                                    break;
                            }
                            obj.source = value;
                        }
                        continue;
                    case 7:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                        do
                        {
                            obj.albumIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(7));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
            return obj;
        }

        private static void WriteNotificationUserFriendInvite(global::AppProtos.NotificationUserFriendInvite obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserFriendInvite)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserFriendInvite), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.receiverIds;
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
            {
                string value = obj.senderId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.senderName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            if (obj.source != global::AppProtos.SourceType.User)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.source)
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
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.source);
                        break;
                }
            }
            {
                bool value = obj.unfriend;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserFriendInvite ReadNotificationUserFriendInvite(global::AppProtos.NotificationUserFriendInvite obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                        do
                        {
                            obj.receiverIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderId = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderName = value;
                        }
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.SourceType value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.SourceType.User; break;
                                case 2: value = global::AppProtos.SourceType.Friend; break;
                                case 3: value = global::AppProtos.SourceType.FACEBOOK; break;
                                case 4: value = global::AppProtos.SourceType.FacebookFriendRequest; break;
                                case 5: value = global::AppProtos.SourceType.GAMECENTERID; break;
                                case 6: value = global::AppProtos.SourceType.GLUID; break;
                                case 7: value = global::AppProtos.SourceType.Queue; break;
                                case 8: value = global::AppProtos.SourceType.LeaveProfile; break;
                                case 9: value = global::AppProtos.SourceType.NODE; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.SourceType), key);
                                    value = default;
                                    break;
                            }
                            obj.source = value;
                        }
                        continue;
                    case 8:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                            var value = reader.ReadBoolean();
                            obj.unfriend = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserFriendInvite(), reader);
            return obj;
        }

        private static void WriteNotificationUserGiftGive(global::AppProtos.NotificationUserGiftGive obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserGiftGive)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserGiftGive), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.title;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.receiverIds;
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
            {
                string value = obj.senderId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.senderName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            if (obj.source != global::AppProtos.SourceType.User)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                switch (obj.source)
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
                        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.source);
                        break;
                }
            }
            {
                var repeated = obj.giftIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserGiftGive ReadNotificationUserGiftGive(global::AppProtos.NotificationUserGiftGive obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.title = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                        do
                        {
                            obj.receiverIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderId = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderName = value;
                        }
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                            int key = reader.ReadInt32();
                            global::AppProtos.SourceType value;
                            switch (key)
                            {
                                case 1: value = global::AppProtos.SourceType.User; break;
                                case 2: value = global::AppProtos.SourceType.Friend; break;
                                case 3: value = global::AppProtos.SourceType.FACEBOOK; break;
                                case 4: value = global::AppProtos.SourceType.FacebookFriendRequest; break;
                                case 5: value = global::AppProtos.SourceType.GAMECENTERID; break;
                                case 6: value = global::AppProtos.SourceType.GLUID; break;
                                case 7: value = global::AppProtos.SourceType.Queue; break;
                                case 8: value = global::AppProtos.SourceType.LeaveProfile; break;
                                case 9: value = global::AppProtos.SourceType.NODE; break;
                                default:
                                    reader.ThrowEnumException(typeof(global::AppProtos.SourceType), key);
                                    value = default;
                                    break;
                            }
                            obj.source = value;
                        }
                        continue;
                    case 8:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                        do
                        {
                            obj.giftIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(8));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGiftGive(), reader);
            return obj;
        }

        private static void WriteNotificationUserGuildApply(global::AppProtos.NotificationUserGuildApply obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserGuildApply)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserGuildApply), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserGuildApply ReadNotificationUserGuildApply(global::AppProtos.NotificationUserGuildApply obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildApply(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildApply(), reader);
            return obj;
        }

        private static void WriteNotificationUserGuildInvite(global::AppProtos.NotificationUserGuildInvite obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserGuildInvite)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserGuildInvite), obj.GetType());
            {
                var repeated = obj.receiverIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                string value = obj.senderId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserGuildInvite ReadNotificationUserGuildInvite(global::AppProtos.NotificationUserGuildInvite obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildInvite(), reader);
                        do
                        {
                            obj.receiverIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(1));
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildInvite(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildInvite(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildInvite(), reader);
            return obj;
        }

        private static void WriteNotificationUserGuildJoined(global::AppProtos.NotificationUserGuildJoined obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserGuildJoined)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserGuildJoined), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserGuildJoined ReadNotificationUserGuildJoined(global::AppProtos.NotificationUserGuildJoined obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildJoined(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildJoined(), reader);
            return obj;
        }

        private static void WriteNotificationUserGuildLeft(global::AppProtos.NotificationUserGuildLeft obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserGuildLeft)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserGuildLeft), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserGuildLeft ReadNotificationUserGuildLeft(global::AppProtos.NotificationUserGuildLeft obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildLeft(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildLeft(), reader);
            return obj;
        }

        private static void WriteNotificationUserGuildProject(global::AppProtos.NotificationUserGuildProject obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserGuildProject)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserGuildProject), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserGuildProject ReadNotificationUserGuildProject(global::AppProtos.NotificationUserGuildProject obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildProject(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildProject(), reader);
            return obj;
        }

        private static void WriteNotificationUserGuildUpdate(global::AppProtos.NotificationUserGuildUpdate obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserGuildUpdate)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserGuildUpdate), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserGuildUpdate ReadNotificationUserGuildUpdate(global::AppProtos.NotificationUserGuildUpdate obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildUpdate(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserGuildUpdate(), reader);
            return obj;
        }

        private static void WriteNotificationUserPartyInvite(global::AppProtos.NotificationUserPartyInvite obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserPartyInvite)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserPartyInvite), obj.GetType());
            {
                var repeated = obj.receiverIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                string value = obj.senderId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserPartyInvite ReadNotificationUserPartyInvite(global::AppProtos.NotificationUserPartyInvite obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPartyInvite(), reader);
                        do
                        {
                            obj.receiverIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(1));
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPartyInvite(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPartyInvite(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPartyInvite(), reader);
            return obj;
        }

        private static void WriteMsgType(global::AppProtos.NotificationUserPartyInvite.MsgType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.NotificationUserPartyInvite.MsgType ReadMsgType(global::AppProtos.NotificationUserPartyInvite.MsgType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.NotificationUserPartyInvite.MsgType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.NotificationUserPartyInvite.MsgType), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteNotificationUserPrivateMsg(global::AppProtos.NotificationUserPrivateMsg obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.NotificationUserPrivateMsg)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserPrivateMsg), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.message;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                var repeated = obj.parameters;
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
            {
                var repeated = obj.receiverIds;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                    }
                }
            }
            {
                string value = obj.senderId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.NotificationUserPrivateMsg ReadNotificationUserPrivateMsg(global::AppProtos.NotificationUserPrivateMsg obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.message = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
                        do
                        {
                            obj.parameters.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(4));
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
                        do
                        {
                            obj.receiverIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(5));
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.senderId = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserPrivateMsg(), reader);
            return obj;
        }

        private static void WriteOnlineStatus(global::AppProtos.OnlineStatus obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.OnlineStatus.ONLINE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.OnlineStatus ReadOnlineStatus(global::AppProtos.OnlineStatus obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.OnlineStatus result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 0:
                    result = global::AppProtos.OnlineStatus.ONLINE;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.OnlineStatus), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteOnlineStatusRequest(global::AppProtos.OnlineStatusRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.OnlineStatusRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.OnlineStatusRequest), obj.GetType());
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

        private static global::AppProtos.OnlineStatusRequest ReadOnlineStatusRequest(global::AppProtos.OnlineStatusRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.OnlineStatusRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.OnlineStatusRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.OnlineStatusRequest(), reader);
            return obj;
        }

        private static void WriteOnlineStatusResponse(global::AppProtos.OnlineStatusResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.OnlineStatusResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.OnlineStatusResponse), obj.GetType());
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

        private static global::AppProtos.OnlineStatusResponse ReadOnlineStatusResponse(global::AppProtos.OnlineStatusResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.OnlineStatusResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.OnlineStatusResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.OnlineStatusResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.OnlineStatusResponse(), reader);
            return obj;
        }

        private static void WriteOperateType(global::AppProtos.OperateType obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.OperateType ReadOperateType(global::AppProtos.OperateType obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.OperateType result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.OperateType), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteOsEnum(global::AppProtos.OsEnum obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                case global::AppProtos.OsEnum.GOOGLE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.OsEnum ReadOsEnum(global::AppProtos.OsEnum obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.OsEnum result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                case 1:
                    result = global::AppProtos.OsEnum.GOOGLE;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.OsEnum), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WritePayloadSecurity(global::AppProtos.PayloadSecurity obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.PayloadSecurity)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.PayloadSecurity), obj.GetType());
            {
                string value = obj.zenmetorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.userId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.sessionKey;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                ulong value = obj.syncSeq;
                if (value != default(ulong))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteUInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.PayloadSecurity ReadPayloadSecurity(global::AppProtos.PayloadSecurity obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PayloadSecurity(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.zenmetorId = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PayloadSecurity(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.userId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PayloadSecurity(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.sessionKey = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PayloadSecurity(), reader);
                            var value = reader.ReadUInt64();
                            obj.syncSeq = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PayloadSecurity(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PayloadSecurity(), reader);
            return obj;
        }

        private static void WritePriority(global::AppProtos.Priority obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.Priority ReadPriority(global::AppProtos.Priority obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.Priority result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.Priority), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WriteProject(global::AppProtos.Project obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.Project)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.Project), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.Project ReadProject(global::AppProtos.Project obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Project(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.Project(), reader);
            return obj;
        }

        private static void WriteProjectMember(global::AppProtos.ProjectMember obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.ProjectMember)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.ProjectMember), obj.GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.ProjectMember ReadProjectMember(global::AppProtos.ProjectMember obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ProjectMember(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.ProjectMember(), reader);
            return obj;
        }

        private static void WriteProjectStatus(global::AppProtos.ProjectStatus obj, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            switch (obj)
            {
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
                    break;
            }
        }

        private static global::AppProtos.ProjectStatus ReadProjectStatus(global::AppProtos.ProjectStatus obj, global::ProtoBuf.ProtoReader reader)
        {
            global::AppProtos.ProjectStatus result = default;
            int fieldNumber = reader.ReadInt32();
            switch (fieldNumber)
            {
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.ProjectStatus), fieldNumber);
                    break;
            }
            return result;
        }

        private static void WritePublishAlbumsRequest(global::AppProtos.PublishAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.PublishAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.PublishAlbumsRequest), obj.GetType());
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

        private static global::AppProtos.PublishAlbumsRequest ReadPublishAlbumsRequest(global::AppProtos.PublishAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadAlbum(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.albums.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsRequest(), reader);
            return obj;
        }

        private static void WritePublishAlbumsResponse(global::AppProtos.PublishAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.PublishAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.PublishAlbumsResponse), obj.GetType());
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

        private static global::AppProtos.PublishAlbumsResponse ReadPublishAlbumsResponse(global::AppProtos.PublishAlbumsResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.PublishAlbumsResponse(), reader);
            return obj;
        }

        private static void WriteRankLeaderboard(global::AppProtos.RankLeaderboard obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RankLeaderboard)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RankLeaderboard), obj.GetType());
            {
                string value = obj.key;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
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
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.RankLeaderboard ReadRankLeaderboard(global::AppProtos.RankLeaderboard obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboard(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.key = value;
                        }
                        continue;
                    case 2:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboard(), reader);
                        do
                        {
                            obj.albumIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboard(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboard(), reader);
            return obj;
        }

        private static void WriteRankLeaderboardList(global::AppProtos.RankLeaderboardList obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RankLeaderboardList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RankLeaderboardList), obj.GetType());
            {
                var repeated = obj.leaderboardEntries;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteLeaderboardEntry(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            {
                string value = obj.key;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.dateEnd;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.dateReward;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.RankLeaderboardList ReadRankLeaderboardList(global::AppProtos.RankLeaderboardList obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardList(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadLeaderboardEntry(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.leaderboardEntries.Add(__ref);
                        } while (reader.TryReadFieldHeader(1));
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardList(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.key = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardList(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardList(), reader);
                            var value = reader.ReadInt64();
                            obj.dateEnd = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardList(), reader);
                            var value = reader.ReadInt64();
                            obj.dateReward = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardList(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardList(), reader);
            return obj;
        }

        private static void WriteRankLeaderboardRequest(global::AppProtos.RankLeaderboardRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RankLeaderboardRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RankLeaderboardRequest), obj.GetType());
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
                var repeated = obj.rankLeaderboard;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteRankLeaderboard(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.RankLeaderboardRequest ReadRankLeaderboardRequest(global::AppProtos.RankLeaderboardRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardRequest(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadRankLeaderboard(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.rankLeaderboard.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardRequest(), reader);
            return obj;
        }

        private static void WriteRankLeaderboardResponse(global::AppProtos.RankLeaderboardResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RankLeaderboardResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RankLeaderboardResponse), obj.GetType());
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
                var repeated = obj.rankLeaderboardList;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteRankLeaderboardList(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.RankLeaderboardResponse ReadRankLeaderboardResponse(global::AppProtos.RankLeaderboardResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardResponse(), reader);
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
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardResponse(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardResponse(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadRankLeaderboardList(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.rankLeaderboardList.Add(__ref);
                        } while (reader.TryReadFieldHeader(3));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardResponse(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RankLeaderboardResponse(), reader);
            return obj;
        }

        private static void WriteRealRap(global::AppProtos.RealRap obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RealRap)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RealRap), obj.GetType());
            {
                string value = obj.id;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.authorId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.rapAudioURL;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                string value = obj.iconImageURL;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                bool value = obj.shared;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                long value = obj.dateCreated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                long value = obj.dateLastUpdated;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                string value = obj.realRapName;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
                }
            }
            {
                long value = obj.dateDeleted;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                bool value = obj.deleted;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                int value = obj.likesCounter;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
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
                bool value = obj.telrotecPicked;
                if (value != default(bool))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
                }
            }
            {
                int value = obj.visitCounter;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                int value = obj.selectedBeat;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                long value = obj.realRapLength;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
                }
            }
            {
                int value = obj.reportCounter;
                if (value != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            {
                long value = obj.dateLastReported;
                if (value != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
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
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.RealRap ReadRealRap(global::AppProtos.RealRap obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.id = value;
                        }
                        continue;
                    case 2:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.authorId = value;
                        }
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.rapAudioURL = value;
                        }
                        continue;
                    case 4:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.iconImageURL = value;
                        }
                        continue;
                    case 5:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadBoolean();
                            obj.shared = value;
                        }
                        continue;
                    case 6:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt64();
                            obj.dateCreated = value;
                        }
                        continue;
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt64();
                            obj.dateLastUpdated = value;
                        }
                        continue;
                    case 8:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.realRapName = value;
                        }
                        continue;
                    case 9:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt64();
                            obj.dateDeleted = value;
                        }
                        continue;
                    case 10:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadBoolean();
                            obj.deleted = value;
                        }
                        continue;
                    case 11:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt32();
                            obj.likesCounter = value;
                        }
                        continue;
                    case 12:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt64();
                            obj.dateTelrotecPicked = value;
                        }
                        continue;
                    case 13:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadBoolean();
                            obj.telrotecPicked = value;
                        }
                        continue;
                    case 14:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt32();
                            obj.visitCounter = value;
                        }
                        continue;
                    case 15:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt32();
                            obj.selectedBeat = value;
                        }
                        continue;
                    case 16:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt64();
                            obj.realRapLength = value;
                        }
                        continue;
                    case 17:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt32();
                            obj.reportCounter = value;
                        }
                        continue;
                    case 18:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt64();
                            obj.dateLastReported = value;
                        }
                        continue;
                    case 19:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt32();
                            obj.telrotecPickedRank = value;
                        }
                        continue;
                    case 20:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                            var value = reader.ReadInt32();
                            obj.telrotecPickedWeek = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RealRap(), reader);
            return obj;
        }

        private static void WriteRecentAlbums(global::AppProtos.RecentAlbums obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RecentAlbums)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RecentAlbums), obj.GetType());
            {
                string value = obj.gludId;
                if (value != null && value != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(value, writer);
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

        private static global::AppProtos.RecentAlbums ReadRecentAlbums(global::AppProtos.RecentAlbums obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbums(), reader);
                            var value = reader.ReadString();
                            if (value != null) obj.gludId = value;
                        }
                        continue;
                    case 2:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbums(), reader);
                        do
                        {
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            var __ref = ReadAlbum(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            obj.albums.Add(__ref);
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbums(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbums(), reader);
            return obj;
        }

        private static void WriteRecentAlbumsRequest(global::AppProtos.RecentAlbumsRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RecentAlbumsRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RecentAlbumsRequest), obj.GetType());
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
            {
                int value = obj.numberOfAlbums;
                if (value != 5)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        private static global::AppProtos.RecentAlbumsRequest ReadRecentAlbumsRequest(global::AppProtos.RecentAlbumsRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbumsRequest(), reader);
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
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbumsRequest(), reader);
                        do
                        {
                            obj.zenmetorIds.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(2));
                        continue;
                    case 3:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbumsRequest(), reader);
                            var value = reader.ReadInt32();
                            obj.numberOfAlbums = value;
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbumsRequest(), reader);
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.RecentAlbumsRequest(), reader);
            return obj;
        }

        private static void WriteRecentAlbumsResponse(global::AppProtos.RecentAlbumsResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.RecentAlbumsResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.RecentAlbumsResponse), obj.GetType());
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
                var repeated = obj.recentAlbums;
                if (repeated != null)
                {
                    int i = 0, count = repeated.Count;
                    while (i < count)
                    {
                        var value = repeated[i++];
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                        WriteRecentAlbums(value, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021
