/*
 * Describes one character placed on an album page for protobuf-net. It stores the placement
 * (position, size delta, Z rotation, X scale, layer order), the prefab and pose to show, and a
 * nested ListCustomizations message for its appearance. Tags 1 to 10 fix each field's identity on
 * the wire, so renaming a property is harmless but renumbering a tag stops earlier saves from
 * reading correctly. Values equal to 0, the empty string or null are skipped on write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"AlbumCharacter")]
    public class AlbumCharacter : IExtensible
    {
        private float _anchoredPositionX;
        private float _anchoredPositionY;
        private float _sizeDeltaX;
        private float _sizeDeltaY;
        private float _rotationZ;
        private string _prefabCharacterName = string.Empty;
        /// <summary>
        /// This nested message under tag 7 stays null when absent, so code that applies
        /// customizations must handle a character with none saved.
        /// </summary>
        private ListCustomizations _characterCustomizations;
        /// <summary>
        /// The default is 0, so this value is not written when it is 0. A character read without
        /// tag 8 therefore gets scale 0, not 1.
        /// </summary>
        private float _scaleX;
        /// <summary>
        /// The value is written as a plain varint: a layer order like 3 takes one byte, while -1
        /// takes ten.
        /// </summary>
        private int _orderInLayer;
        /// <summary>
        /// The pose name starts empty, so an empty pose and one that was never saved look the same
        /// after reading.
        /// </summary>
        private string _poseName = string.Empty;
        private IExtension extensionObject;

        [DefaultValue((float) 0), ProtoMember(1, IsRequired = false, Name=@"anchoredPositionX", DataFormat = DataFormat.FixedSize)]
        public float anchoredPositionX
        {
            get { return _anchoredPositionX; }
            set { _anchoredPositionX = value; }
        }
        [DefaultValue((float) 0), ProtoMember(2, IsRequired = false, Name=@"anchoredPositionY", DataFormat = DataFormat.FixedSize)]
        public float anchoredPositionY
        {
            get { return _anchoredPositionY; }
            set { _anchoredPositionY = value; }
        }
        [DefaultValue((float) 0), ProtoMember(3, IsRequired = false, Name=@"sizeDeltaX", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        [DefaultValue((float) 0), ProtoMember(4, IsRequired = false, Name=@"sizeDeltaY", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }
        [DefaultValue((float) 0), ProtoMember(5, IsRequired = false, Name=@"rotationZ", DataFormat = DataFormat.FixedSize)]
        public float rotationZ
        {
            get { return _rotationZ; }
            set { _rotationZ = value; }
        }
        [DefaultValue(""), ProtoMember(6, IsRequired = false, Name=@"prefabCharacterName", DataFormat = DataFormat.Default)]
        public string prefabCharacterName
        {
            get { return _prefabCharacterName; }
            set { _prefabCharacterName = value; }
        }
        [DefaultValue(null), ProtoMember(7, IsRequired = false, Name=@"characterCustomizations", DataFormat = DataFormat.Default)]
        public ListCustomizations characterCustomizations
        {
            get { return _characterCustomizations; }
            set { _characterCustomizations = value; }
        }
        [DefaultValue((float) 0), ProtoMember(8, IsRequired = false, Name=@"scaleX", DataFormat = DataFormat.FixedSize)]
        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }
        [DefaultValue(0), ProtoMember(9, IsRequired = false, Name=@"orderInLayer", DataFormat = DataFormat.TwosComplement)]
        public int orderInLayer
        {
            get { return _orderInLayer; }
            set { _orderInLayer = value; }
        }
        [DefaultValue(""), ProtoMember(10, IsRequired = false, Name=@"poseName", DataFormat = DataFormat.Default)]
        public string poseName
        {
            get { return _poseName; }
            set { _poseName = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
