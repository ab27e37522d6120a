/*
 * Records one variable change listed by a QuestOutcome: a variable name and an integer value,
 * under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"QuestVarChangeData")]
	public class QuestVarChangeData : IExtensible
	{
		private string _variableName = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"variableName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string variableName
		{
			get { return _variableName; }
			set { _variableName = value; }
		}
		/// <summary>
		/// Whether the value replaces or adds to the variable is not decided here. An empty name
		/// with value 0 writes nothing at all, since both equal their defaults.
		/// </summary>
		private int _variableValue = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"variableValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int variableValue
		{
			get { return _variableValue; }
			set { _variableValue = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
