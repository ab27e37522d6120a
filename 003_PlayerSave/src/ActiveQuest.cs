/*
 * Saves one running quest for protobuf-net: an optional QuestData under tag 1, an int identifier
 * under tag 2, an unsigned start value under tag 3 and the quest's ActiveGoal entries under tag 4.
 * Each goal is written as a nested message, so ActiveGoal's own tags and defaults apply inside
 * each entry.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"ActiveQuest")]
    public class ActiveQuest : IExtensible
    {

        private QuestData _evergreenQuest;
        private int _idHash;
        private uint _startTime;
        private IExtension extensionObject;

        /// <summary>
        /// This read-only list is filled by appending during deserialization, so goals come back in
        /// the order they were written.
        /// </summary>
        private readonly List<ActiveGoal> _activeGoals = new List<ActiveGoal>();
        [ProtoMember(4, Name=@"activeGoals", DataFormat = DataFormat.Default)]
        public List<ActiveGoal> activeGoals
        {
            get { return _activeGoals; }
        }

        [DefaultValue(null), ProtoMember(1, IsRequired = false, Name=@"evergreenQuest", DataFormat = DataFormat.Default)]
        public QuestData evergreenQuest
        {
            get { return _evergreenQuest; }
            set { _evergreenQuest = value; }
        }
        [DefaultValue(0), ProtoMember(2, IsRequired = false, Name=@"idHash", DataFormat = DataFormat.TwosComplement)]
        public int idHash
        {
            get { return _idHash; }
            set { _idHash = value; }
        }
        /// <summary>
        /// The start value is written as an unsigned varint and is skipped when it is 0.
        /// </summary>
        [DefaultValue((long) 0), ProtoMember(3, IsRequired = false, Name=@"startTime", DataFormat = DataFormat.TwosComplement)]
        public uint startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
