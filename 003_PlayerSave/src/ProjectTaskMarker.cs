/*
 * Records one task marker for saving: a location string, an ID string and an integer progress.
 * Each sits under its own optional protobuf-net tag, and a value equal to its default is omitted.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"ProjectTaskMarker")]
    public class ProjectTaskMarker : IExtensible
    {
        private string _location = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
        public string location
        {
            get { return _location; }
            set { _location = value; }
        }
		
        /// <summary>
        /// Both strings default to string.Empty, so an unset location or ID loads as empty rather
        /// than null.
        /// </summary>
        private string _ID = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
		/// <summary>
		/// No range is enforced on progress. A negative value is legal and, as a two's-complement
		/// varint, costs ten bytes on the wire.
		/// </summary>
		private int _progress = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
        public int progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        private IExtension extensionObject;
		
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
