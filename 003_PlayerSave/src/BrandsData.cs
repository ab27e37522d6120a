/*
 * Records one brand entry for protobuf-net: a string id under tag 1 and two long values,
 * firstShowing and lastShowing, under tags 2 and 3. An empty id and longs equal to 0 are treated
 * as defaults and not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"BrandsData")]
    public class BrandsData : IExtensible
    {

        private string _brandId = string.Empty;
        private long _firstShowing;
        private long _lastShowing;
        private IExtension extensionObject;

        [DefaultValue(""), ProtoMember(1, IsRequired = false, Name=@"brandId", DataFormat = DataFormat.Default)]
        public string brandId
        {
            get { return _brandId; }
            set { _brandId = value; }
        }
        /// <summary>
        /// Each value is written as a 64-bit varint. Since 0 is the default, an unset field is left
        /// out and reads back as 0.
        /// </summary>
        [DefaultValue((long) 0), ProtoMember(2, IsRequired = false, Name=@"firstShowing", DataFormat = DataFormat.TwosComplement)]
        public long firstShowing
        {
            get { return _firstShowing; }
            set { _firstShowing = value; }
        }
        [DefaultValue((long) 0), ProtoMember(3, IsRequired = false, Name=@"lastShowing", DataFormat = DataFormat.TwosComplement)]
        public long lastShowing
        {
            get { return _lastShowing; }
            set { _lastShowing = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
