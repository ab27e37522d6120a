/*
 * Asks for a user's active albums, naming the user by zenmetorId at tag 2 beside payload security
 * at tag 1.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindUserActiveAlbumsRequest")]
    public partial class FindUserActiveAlbumsRequest : global::ProtoBuf.IExtensible
    {
        private AppProtos.PayloadSecurity _payloadSecurity = default(AppProtos.PayloadSecurity);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AppProtos.PayloadSecurity))]
        public AppProtos.PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private string _zenmetorId = string.Empty;
        /// <summary>
        /// An empty value equals the DefaultValue, so it is not sent, and the receiver reads it
        /// back as an empty string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        /// <summary>
        /// Keeps undeclared tags so they survive a round trip through this type.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
