/*
 * Asks for the zenmetorIds behind a set of SocialId values, sent as repeated tag 2 with payload
 * security at tag 1.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindZenmetorIdsRequest")]
    public partial class FindZenmetorIdsRequest : global::ProtoBuf.IExtensible
    {
        private AppProtos.PayloadSecurity _payloadSecurity = default(AppProtos.PayloadSecurity);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.PayloadSecurity))]
        public AppProtos.PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// Each SocialId is its own tag-2 nested message, in list order; an empty list sends none,
        /// and the list is filled with Add, not assigned.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.SocialId> _socialIds = new global::System.Collections.Generic.List<AppProtos.SocialId>();
        [global::ProtoBuf.ProtoMember(2, Name = @"socialIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.SocialId> socialIds
        {
            get { return _socialIds; }
        }

        /// <summary>
        /// Keeps undeclared tags so they survive a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
