/*
 * The reply to GetRoomCribItemRequest: payload security at tag 1, an optional error at tag 2 and
 * RoomCribItem entries as repeated tag 3.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetRoomCribItemResponse")]
    public partial class GetRoomCribItemResponse : global::ProtoBuf.IExtensible
    {
        private AppProtos.PayloadSecurity _payloadSecurity = default(AppProtos.PayloadSecurity);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.PayloadSecurity))]
        public AppProtos.PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private AppProtos.Error _error = default(AppProtos.Error);
        /// <summary>
        /// Omitted while it equals its default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.Error))]
        public AppProtos.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// The list is never null; decoding appends each RoomCribItem in wire order, and nothing
        /// here ties the entries to the room ids that were asked for.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.RoomCribItem> _cribRoomData = new global::System.Collections.Generic.List<AppProtos.RoomCribItem>();
        [global::ProtoBuf.ProtoMember(3, Name = @"cribRoomData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.RoomCribItem> cribRoomData
        {
            get { return _cribRoomData; }
        }

        /// <summary>
        /// Keeps unknown tags so a read-then-write round trip keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
