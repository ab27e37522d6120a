/*
 * Saves one sticker placed on an album page for protobuf-net. It stores a bundle name and a
 * sticker name for the asset, a layer order, and five floats for position, size delta, Z rotation
 * and X scale, under tags 1 to 9. Same-named properties sit under different tags than in
 * AlbumCharacter, so one class's message cannot be read as the other.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"AlbumSticker")]
    public class AlbumSticker : IExtensible
    {
        /// <summary>
        /// Both names start as empty strings to match their defaults. An unset name is therefore
        /// not written and reads back as empty, not null.
        /// </summary>
        private string _bundleName = string.Empty;
        private string _stickerName = string.Empty;
        /// <summary>
        /// The layer order is tag 3 here, ahead of the floats, unlike AlbumCharacter where it is
        /// tag 9.
        /// </summary>
        private int _orderInLayer;
        private float _anchoredPositionX;
        private float _anchoredPositionY;
        private float _sizeDeltaX;
        private float _sizeDeltaY;
        /// <summary>
        /// Rotation is a single float around Z. Its default of 0 is skipped when writing.
        /// </summary>
        private float _rotationZ;
        /// <summary>
        /// A scaleX of 0 is the default, so it is not written. A sticker read without tag 9 gets 0
        /// rather than 1.
        /// </summary>
        private float _scaleX;
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired = false, Name=@"bundleName", DataFormat = DataFormat.Default)]
        public string bundleName
        {
            get { return _bundleName; }
            set { _bundleName = value; }
        }
        [DefaultValue(""), ProtoMember(2, IsRequired = false, Name=@"stickerName", DataFormat = DataFormat.Default)]
        public string stickerName
        {
            get { return _stickerName; }
            set { _stickerName = value; }
        }
        [DefaultValue(0), ProtoMember(3, IsRequired = false, Name=@"orderInLayer", DataFormat = DataFormat.TwosComplement)]
        public int orderInLayer
        {
            get { return _orderInLayer; }
            set { _orderInLayer = value; }
        }
        [DefaultValue((float) 0), ProtoMember(4, IsRequired = false, Name=@"anchoredPositionX", DataFormat = DataFormat.FixedSize)]
        public float anchoredPositionX
        {
            get { return _anchoredPositionX; }
            set { _anchoredPositionX = value; }
        }
        [DefaultValue((float) 0), ProtoMember(5, IsRequired = false, Name=@"anchoredPositionY", DataFormat = DataFormat.FixedSize)]
        public float anchoredPositionY
        {
            get { return _anchoredPositionY; }
            set { _anchoredPositionY = value; }
        }
        [DefaultValue((float) 0), ProtoMember(6, IsRequired = false, Name=@"sizeDeltaX", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        [DefaultValue((float) 0), ProtoMember(7, IsRequired = false, Name=@"sizeDeltaY", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }
        [DefaultValue((float) 0), ProtoMember(8, IsRequired = false, Name=@"rotationZ", DataFormat = DataFormat.FixedSize)]
        public float rotationZ
        {
            get { return _rotationZ; }
            set { _rotationZ = value; }
        }
        [DefaultValue((float) 0), ProtoMember(9, IsRequired = false, Name=@"scaleX", DataFormat = DataFormat.FixedSize)]
        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
