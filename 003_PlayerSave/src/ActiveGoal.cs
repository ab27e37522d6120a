/*
 * Stores one goal's progress for protobuf-net: a nested QuestGoalData message under tag 1 and two
 * integers, status and count, under tags 2 and 3. Any value equal to its default is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ActiveGoal")]
    public class ActiveGoal : IExtensible
    {

        private QuestGoalData _evergreenGoal;
        private int _currentStatus;
        private int _progressCount;
        private IExtension extensionObject;

        /// <summary>
        /// A null goal writes nothing. Reading a message without tag 1 leaves it null, so readers
        /// must check for null before use.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired = false, Name=@"evergreenGoal", DataFormat = DataFormat.Default)]
        public QuestGoalData evergreenGoal
        {
            get { return _evergreenGoal; }
            set { _evergreenGoal = value; }
        }
        [DefaultValue(0), ProtoMember(2, IsRequired = false, Name=@"currentStatus", DataFormat = DataFormat.TwosComplement)]
        public int currentStatus
        {
            get { return _currentStatus; }
            set { _currentStatus = value; }
        }
        [DefaultValue(0), ProtoMember(3, IsRequired = false, Name=@"progressCount", DataFormat = DataFormat.TwosComplement)]
        public int progressCount
        {
            get { return _progressCount; }
            set { _progressCount = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
