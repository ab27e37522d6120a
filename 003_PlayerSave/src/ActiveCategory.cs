/*
 * Holds the protobuf-net contract for one category's saved state: four integer settings under tags
 * 1 to 4 and a list of IntTaskSaveDataPair entries under tag 5. Integers still at their default of
 * 0 are left out of the written message. Fields this contract does not know are kept in the
 * extension object, so they survive a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"ActiveCategory")]
    public class ActiveCategory : IExtensible
    {

        private int _maxActiveTasks;
        private int _activeCategoryId;
        private int _activeProjectId;
        private int _activeCategoryType;
        private IExtension extensionObject;

        /// <summary>
        /// The list is created once and has no setter. protobuf-net therefore fills it by adding to
        /// this instance while reading, and callers change it in place rather than replacing it. An
        /// empty list adds nothing to the output.
        /// </summary>
        private readonly List<IntTaskSaveDataPair> _taskSaveData = new List<IntTaskSaveDataPair>();
        [ProtoMember(5, Name=@"taskSaveData", DataFormat = DataFormat.Default)]
        public List<IntTaskSaveDataPair> taskSaveData
        {
            get { return _taskSaveData; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint: a small positive count such as 5 takes one byte,
        /// while a negative value takes ten.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired = false, Name=@"maxActiveTasks", DataFormat = DataFormat.TwosComplement)]
        public int maxActiveTasks
        {
            get { return _maxActiveTasks; }
            set { _maxActiveTasks = value; }
        }
        [DefaultValue(0), ProtoMember(2, IsRequired = false, Name=@"activeCategoryId", DataFormat = DataFormat.TwosComplement)]
        public int activeCategoryId
        {
            get { return _activeCategoryId; }
            set { _activeCategoryId = value; }
        }
        [DefaultValue(0), ProtoMember(3, IsRequired = false, Name=@"activeProjectId", DataFormat = DataFormat.TwosComplement)]
        public int activeProjectId
        {
            get { return _activeProjectId; }
            set { _activeProjectId = value; }
        }
        [DefaultValue(0), ProtoMember(4, IsRequired = false, Name=@"activeCategoryType", DataFormat = DataFormat.TwosComplement)]
        public int activeCategoryType
        {
            get { return _activeCategoryType; }
            set { _activeCategoryType = value; }
        }
        /// <summary>
        /// The extension store is created lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
