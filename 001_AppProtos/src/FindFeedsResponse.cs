/*
 * Carries the answer to a feed search: payload security at tag 1, an optional error at tag 2 and
 * the Feed entries as repeated tag 3.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindFeedsResponse")]
    public partial class FindFeedsResponse : global::ProtoBuf.IExtensible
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
        /// The list is read-only and built with the object, so feeds is never null. Decoding adds
        /// each Feed in wire order, merging into a used instance appends, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.Feed> _feeds = new global::System.Collections.Generic.List<AppProtos.Feed>();
        [global::ProtoBuf.ProtoMember(3, Name = @"feeds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.Feed> feeds
        {
            get { return _feeds; }
        }

        /// <summary>
        /// Keeps fields with undeclared tags so that they survive a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
