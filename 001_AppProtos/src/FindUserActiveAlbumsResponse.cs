/*
 * The reply to FindUserActiveAlbumsRequest: payload security at tag 1, an optional error at tag 2
 * and the Album entries as repeated tag 3.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindUserActiveAlbumsResponse")]
    public partial class FindUserActiveAlbumsResponse : global::ProtoBuf.IExtensible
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
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.Error))]
        public AppProtos.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// Created with the object and never replaced, so albums is never null; decoded Albums are
        /// appended in wire order, and an empty list adds no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.Album> _albums = new global::System.Collections.Generic.List<AppProtos.Album>();
        [global::ProtoBuf.ProtoMember(3, Name = @"albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.Album> albums
        {
            get { return _albums; }
        }

        /// <summary>
        /// Unknown fields land here and go out again when the message is re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
