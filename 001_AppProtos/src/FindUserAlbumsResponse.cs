/*
 * The reply to FindUserAlbumsRequest, with the same tags as FindUserActiveAlbumsResponse: payload
 * security at 1, an optional error at 2 and Albums repeated at 3.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindUserAlbumsResponse")]
    public partial class FindUserAlbumsResponse : global::ProtoBuf.IExtensible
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
        /// Omitted while it equals its default; check it before relying on albums.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.Error))]
        public AppProtos.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// The list is read-only and never null; each decoded Album is appended, so merging into a
        /// used instance keeps the earlier entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.Album> _albums = new global::System.Collections.Generic.List<AppProtos.Album>();
        [global::ProtoBuf.ProtoMember(3, Name = @"albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.Album> albums
        {
            get { return _albums; }
        }

        /// <summary>
        /// Fields with tags not declared here are kept and written back on the next serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
