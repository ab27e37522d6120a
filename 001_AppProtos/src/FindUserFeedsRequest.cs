/*
 * Asks for one page of a single user's feed: the user by zenmetorId at tag 2, the page at tags 3
 * and 4, and upperTime at tag 5. Unlike FindFeedsRequest it has no feed type or filter, and
 * upperTime is tag 5 here instead of 7, so the two request types cannot be read as each other.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindUserFeedsRequest")]
    public partial class FindUserFeedsRequest : global::ProtoBuf.IExtensible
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
        /// Tag 2; an empty string equals the DefaultValue and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        private int _pageNo = default(int);
        /// <summary>
        /// Tag 3 is a plain varint: zero is omitted, and a negative value would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pageNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pageNo
        {
            get { return _pageNo; }
            set { _pageNo = value; }
        }
        private int _pageSize = default(int);
        /// <summary>
        /// Tag 4, with the same encoding and zero-omission rule as pageNo.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pageSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }
        private long _upperTime = default(long);
        /// <summary>
        /// Tag 5 is a 64-bit plain varint; a zero value is not written, so unset and zero read back
        /// the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"upperTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long upperTime
        {
            get { return _upperTime; }
            set { _upperTime = value; }
        }

        /// <summary>
        /// Keeps fields with undeclared tags for the next write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
