/*
 * The reply to FindUserFeedsRequest: payload security at tag 1, an optional error at tag 2 and
 * UserFeed entries as repeated tag 3, a different element type from FindFeedsResponse.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindUserFeedsResponse")]
    public partial class FindUserFeedsResponse : global::ProtoBuf.IExtensible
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
        /// The list is never null and cannot be replaced; decoding appends each UserFeed in wire
        /// order, and merging into a used instance keeps the entries already there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.UserFeed> _feeds = new global::System.Collections.Generic.List<AppProtos.UserFeed>();
        [global::ProtoBuf.ProtoMember(3, Name = @"feeds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.UserFeed> feeds
        {
            get { return _feeds; }
        }

        /// <summary>
        /// Unknown tags land here and are written back out when the message is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
