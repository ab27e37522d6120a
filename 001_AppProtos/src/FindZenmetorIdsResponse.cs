/*
 * The reply to FindZenmetorIdsRequest: payload security at tag 1, an optional error at tag 2 and
 * SocialIdZenmetorId pairs as repeated tag 3.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindZenmetorIdsResponse")]
    public partial class FindZenmetorIdsResponse : global::ProtoBuf.IExtensible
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
        /// The list is created with the object and never null; decoded pairs are appended in wire
        /// order, and nothing here forces one pair per requested SocialId or keeps the request's
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.SocialIdZenmetorId> _socialIdZenmetorIds = new global::System.Collections.Generic.List<AppProtos.SocialIdZenmetorId>();
        [global::ProtoBuf.ProtoMember(3, Name = @"socialIdZenmetorIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.SocialIdZenmetorId> socialIdZenmetorIds
        {
            get { return _socialIdZenmetorIds; }
        }

        /// <summary>
        /// Unknown fields are stored here, created only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
