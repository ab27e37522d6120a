/*
 * Pairs one user's zenmetorId (tag 1) with an OnlineStatus (tag 2), with no payload security
 * field, so it travels inside other messages.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendsOnlineStatus")]
    public partial class FriendsOnlineStatus : global::ProtoBuf.IExtensible
    {
        private string _zenmetorId = string.Empty;
        /// <summary>
        /// An empty string matches the DefaultValue and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        /// <summary>
        /// Starts at the enum's zero value, but the serializer omits status only when it equals
        /// ONLINE, so the starting value and the omitted value need not be the same.
        /// </summary>
        private AppProtos.OnlineStatus _status = default(AppProtos.OnlineStatus);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AppProtos.OnlineStatus.ONLINE)]
        public AppProtos.OnlineStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Keeps undeclared tags for a later write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
