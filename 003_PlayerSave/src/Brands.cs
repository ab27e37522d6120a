/*
 * Wraps a list of BrandsData records under tag 1 so they serialize as one protobuf-net message.
 * Unknown fields are kept in the extension object, and an empty list writes an empty message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PlayerSave
{

    [Serializable, ProtoContract(Name=@"Brands")]
    public class Brands : IExtensible
    {

        private readonly List<BrandsData> _brands = new List<BrandsData>();
        [ProtoMember(1, Name=@"brands", DataFormat = DataFormat.Default)]
        public List<BrandsData> brands
        {
            get { return _brands; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private IExtension extensionObject;
    }

}
