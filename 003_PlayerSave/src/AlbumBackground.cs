/*
 * Records an album page's background for protobuf-net: a background name and four floats for its
 * anchored position and size delta. The floats use FixedSize, so each non-default value takes
 * exactly four bytes plus a one-byte tag. Any value still equal to its default of 0 or the empty
 * string is omitted.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"AlbumBackground")]
    public class AlbumBackground : IExtensible
    {

        /// <summary>
        /// The name starts as string.Empty to match DefaultValue(""), so a new instance writes no
        /// name. A message without tag 1 leaves the name empty rather than null.
        /// </summary>
        private string _backgroundName = string.Empty;
        private float _anchoredPositionX;
        private float _anchoredPositionY;
        private float _sizeDeltaX;
        private float _sizeDeltaY;
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired = false, Name=@"backgroundName", DataFormat = DataFormat.Default)]
        public string backgroundName
        {
            get { return _backgroundName; }
            set { _backgroundName = value; }
        }
        /// <summary>
        /// A coordinate of exactly 0 is not written and reads back as 0, so leaving it out loses
        /// nothing.
        /// </summary>
        [DefaultValue((float) 0), ProtoMember(2, IsRequired = false, Name=@"anchoredPositionX", DataFormat = DataFormat.FixedSize)]
        public float anchoredPositionX
        {
            get { return _anchoredPositionX; }
            set { _anchoredPositionX = value; }
        }
        [DefaultValue((float) 0), ProtoMember(3, IsRequired = false, Name=@"anchoredPositionY", DataFormat = DataFormat.FixedSize)]
        public float anchoredPositionY
        {
            get { return _anchoredPositionY; }
            set { _anchoredPositionY = value; }
        }
        [DefaultValue((float) 0), ProtoMember(4, IsRequired = false, Name=@"sizeDeltaX", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        [DefaultValue((float) 0), ProtoMember(5, IsRequired = false, Name=@"sizeDeltaY", DataFormat = DataFormat.FixedSize)]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
