/*
 * Asks for basic user information for several users at once, sent as a list of zenmetorIds at tag
 * 2 beside payload security at tag 1.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindUserBaseInfoRequest")]
    public partial class FindUserBaseInfoRequest : global::ProtoBuf.IExtensible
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
        /// Each id is its own tag-2 string, in list order, and an empty list sends no ids at all.
        /// The list cannot be replaced, so callers fill it with Add.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _zenmetorIds = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name = @"zenmetorIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> zenmetorIds
        {
            get { return _zenmetorIds; }
        }

        /// <summary>
        /// Keeps unknown tags so they survive a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
