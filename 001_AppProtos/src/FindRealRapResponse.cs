/*
 * The reply to FindRealRapRequest: payload security at tag 1, an optional error at tag 2 and the
 * RealRap records as repeated tag 3.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindRealRapResponse")]
    public partial class FindRealRapResponse : global::ProtoBuf.IExtensible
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
        /// Omitted while it equals its default; a reply can carry an error and records at the same
        /// time, since nothing here makes them exclusive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.Error))]
        public AppProtos.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// The list always exists and only its contents change; each decoded RealRap is appended,
        /// so merging into an instance that already holds records adds to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.RealRap> _realRaps = new global::System.Collections.Generic.List<AppProtos.RealRap>();
        [global::ProtoBuf.ProtoMember(3, Name = @"realRaps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.RealRap> realRaps
        {
            get { return _realRaps; }
        }

        /// <summary>
        /// Stores fields this class does not declare, creating the store only when asked to.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
