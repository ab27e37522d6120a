/*
 * Wraps one project instance for saving: a nested ProjectInstanceBasicData under tag 1, plus
 * integer identifiers and a task count. ProjectSaveData keeps a list of these in projectTable, so
 * each entry there becomes one nested message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"ProjectInstanceSerializeData")]
	public class ProjectInstanceSerializeData : IExtensible
	{
		/// <summary>
		/// Defaults to null. A null basicData is not written, and a message without tag 1 loads
		/// with this still null, so readers must check it before use.
		/// </summary>
		private ProjectInstanceBasicData _basicData = default(ProjectInstanceBasicData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basicData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ProjectInstanceBasicData basicData
		{
			get { return _basicData; }
			set { _basicData = value; }
		}
		/// <summary>
		/// Held and written as an int varint under tag 2. As with the other ints, 0 is the default
		/// and is not written.
		/// </summary>
		private int _projectDefName = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"projectDefName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int projectDefName
		{
			get { return _projectDefName; }
			set { _projectDefName = value; }
		}
		private int _roleId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private int _prefixId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"prefixId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int prefixId
		{
			get { return _prefixId; }
			set { _prefixId = value; }
		}
        /// <summary>
        /// A plain count. Nothing in this class checks it against any collection of tasks; it is
        /// saved as given.
        /// </summary>
        private int _numSerializedTasks = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"numSerializedTasks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int numSerializedTasks
        {
            get { return _numSerializedTasks; }
            set { _numSerializedTasks = value; }
        }
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
