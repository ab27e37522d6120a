/*
 * Describes one promo project entry for saving: four plain strings and one float weight. It
 * carries no logic. protobuf-net writes each property under its tag and skips values equal to
 * their declared defaults, so an untouched instance serializes to nothing beyond any extension
 * data.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"PromoProject")]
    public class PromoProject : IExtensible
    {

        /// <summary>
        /// type, locationName, role and projectName are free strings. Matching them against other
        /// data is left to callers, and a value changed later will not match strings already saved.
        /// </summary>
        private string _type = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
		
        private string _locationName = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"locationName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
        public string locationName
        {
            get { return _locationName; }
            set { _locationName = value; }
        }
		
        private string _role = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
        public string role
        {
            get { return _role; }
            set { _role = value; }
        }
		/// <summary>
		/// Stored as a four-byte fixed float. A weight of 0 is omitted on write and loads back as
		/// 0. Nothing here keeps the weight non-negative.
		/// </summary>
		private float _weight = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
        public float weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
		
        private string _projectName = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"projectName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
        public string projectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }
        private IExtension extensionObject;
		
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
