/*
 * The reply to FindUserBaseInfoRequest: payload security at tag 1, an optional error at tag 2 and
 * UserBaseInfo entries as repeated tag 3.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindUserBaseInfoResponse")]
    public partial class FindUserBaseInfoResponse : global::ProtoBuf.IExtensible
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
        /// The list is created with the object and only grows; decoding appends each UserBaseInfo
        /// in wire order, and nothing here ties its length or order to the requested ids.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AppProtos.UserBaseInfo> _userBaseInfos = new global::System.Collections.Generic.List<AppProtos.UserBaseInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"userBaseInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AppProtos.UserBaseInfo> userBaseInfos
        {
            get { return _userBaseInfos; }
        }

        /// <summary>
        /// Unknown fields are kept here and created on demand when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
