/*
 * Pairs a zenmetorId (tag 1) and a username (tag 3) with an opaque block of clothing bytes (tag
 * 2), and carries no payload security.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ZenmetorIdClothing")]
    public partial class ZenmetorIdClothing : global::ProtoBuf.IExtensible
    {
        private string _zenmetorId = string.Empty;
        /// <summary>
        /// An empty string equals the DefaultValue and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        /// <summary>
        /// Starts null, and null matches the DefaultValue, so no tag 2 is sent until bytes are
        /// assigned. The array is held by reference, so the caller's later changes show up in the
        /// next serialization.
        /// </summary>
        private byte[] _currentClothing = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"currentClothing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] currentClothing
        {
            get { return _currentClothing; }
            set { _currentClothing = value; }
        }
        private string _username = string.Empty;
        /// <summary>
        /// Tag 3; an empty username is omitted and reads back as empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// Stores undeclared tags, created only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
