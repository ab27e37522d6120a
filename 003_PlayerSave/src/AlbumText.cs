/*
 * Saves one text box placed on an album page for protobuf-net, under tags 1 to 13. It stores the
 * text and font name, layer order, position, Z rotation, an RGBA font color split into four
 * floats, size delta and X scale. Every float uses FixedSize, so each non-zero float takes four
 * bytes plus a one-byte tag. Fields equal to 0 or the empty string are skipped.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"AlbumText")]
    public class AlbumText : IExtensible
    {
        /// <summary>
        /// The text and font name start as string.Empty to match DefaultValue(""). An empty text is
        /// not written, and a missing tag 1 reads back as empty.
        /// </summary>
        private string _textString = string.Empty;
        private string _fontName = string.Empty;
        /// <summary>
        /// The layer order is a varint under tag 3, and a negative value takes ten bytes.
        /// </summary>
        private int _orderInLayer;
        private float _anchoredPositionX;
        private float _anchoredPositionY;
        private float _rotationZ;
        /// <summary>
        /// The color components are separate floats under tags 7 to 10, in R, G, B, A order.
        /// </summary>
        private float _fontColorR;
        private float _fontColorG;
        private float _fontColorB;
        /// <summary>
        /// Alpha defaults to 0 like the other components, so a fully transparent color writes no
        /// tag 10 and a message lacking it reads back with alpha 0. For example, opaque white
        /// (1,1,1,1) is written as four fixed32 fields of five bytes each, 20 bytes in all.
        /// </summary>
        private float _fontColorA;
        private float _sizeDeltaX;
        private float _sizeDeltaY;
        /// <summary>
        /// Only an X scale is stored. Its default of 0 is omitted on write and is what a missing
        /// tag 13 reads back as.
        /// </summary>
        private float _scaleX;
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired = false, Name=@"textString", DataFormat = DataFormat.Default)]
        public string textString
        {
            get { return _textString; }
            set { _textString = value; }
        }
        [DefaultValue(""), ProtoMember(2, IsRequired = false, Name=@"fontName", DataFormat = DataFormat.Default)]
        public string fontName
        {
            get { return _fontName; }
            set { _fontName = value; }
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
        [DefaultValue((float) 0), ProtoMember(6, IsRequired = false, Name=@"rotationZ", DataFormat = DataFormat.FixedSize)]
        public float rotationZ
        {
            get { return _rotationZ; }
            set { _rotationZ = value; }
        }
        [DefaultValue((float) 0), ProtoMember(7, IsRequired = false, Name=@"fontColorR", DataFormat = DataFormat.FixedSize)]
        public float fontColorR
        {
            get { return _fontColorR; }
            set { _fontColorR = value; }
        }
        [DefaultValue((float) 0), ProtoMember(8, IsRequired = false, Name=@"fontColorG", DataFormat = DataFormat.FixedSize)]
        public float fontColorG
        {
            get { return _fontColorG; }
            set { _fontColorG = value; }
        }
        [DefaultValue((float) 0), ProtoMember(9, IsRequired = false, Name=@"fontColorB", DataFormat = DataFormat.FixedSize)]
        public float fontColorB
        {
            get { return _fontColorB; }
            set { _fontColorB = value; }
        }
        [DefaultValue((float) 0), ProtoMember(10, IsRequired = false, Name=@"fontColorA", DataFormat = DataFormat.FixedSize)]
        public float fontColorA
        {
            get { return _fontColorA; }
            set { _fontColorA = value; }
        }
        [DefaultValue((float) 0), ProtoMember(11, IsRequired = false, Name=@"sizeDeltaX", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        [DefaultValue((float) 0), ProtoMember(12, IsRequired = false, Name=@"sizeDeltaY", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }
        [DefaultValue((float) 0), ProtoMember(13, IsRequired = false, Name=@"scaleX", DataFormat = DataFormat.FixedSize)]
        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
