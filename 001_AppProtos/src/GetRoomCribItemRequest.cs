/*
 * Asks for crib items in one or more rooms, naming the player at tag 2 and the rooms as repeated
 * tag 3, with payload security at tag 1.
 */
using ProtoBuf;
namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetRoomCribItemRequest")]
    public partial class GetRoomCribItemRequest : global::ProtoBuf.IExtensible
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
        /// This uses playerId rather than zenmetorId. An empty value matches the DefaultValue and
        /// is omitted.
        /// </summary>
        private string _playerId = string.Empty;
        /// <summary>
        /// Tag 2; nothing here requires a value, so an empty player id is sent as no field at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        /// <summary>
        /// Each room id is its own tag-3 string, in list order, and an empty list sends no room
        /// ids. The property is singular in name, but the list can hold any number of them, and it
        /// cannot be replaced.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _roomId = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name = @"roomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> roomId
        {
            get { return _roomId; }
        }

        /// <summary>
        /// Fields with tags not declared here are kept and re-emitted on the next serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
