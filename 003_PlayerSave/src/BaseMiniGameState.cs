/*
 * Holds a mini game's shared state for protobuf-net: a list of MiniGamePlayerInfo entries under
 * tag 1, a server identifier string under tag 2 and a state string under tag 3. Empty strings and
 * an empty player list add nothing to the written message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"BaseMiniGameState")]
    public class BaseMiniGameState : IExtensible
    {

        /// <summary>
        /// This read-only list is filled in place on deserialization, and players keep the order in
        /// which they were written.
        /// </summary>
        private readonly List<MiniGamePlayerInfo> _players = new List<MiniGamePlayerInfo>();
        private string _serverID = string.Empty;
        private string _state = string.Empty;
        private IExtension extensionObject;

        [ProtoMember(1, Name=@"players", DataFormat = DataFormat.Default)]
        public List<MiniGamePlayerInfo> players
        {
            get { return _players; }
        }

        [DefaultValue(""), ProtoMember(2, IsRequired = false, Name=@"serverID", DataFormat = DataFormat.Default)]
        public string serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }
        [DefaultValue(""), ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = DataFormat.Default)]
        public string state
        {
            get { return _state; }
            set { _state = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
