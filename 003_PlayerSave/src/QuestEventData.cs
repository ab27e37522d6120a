/*
 * Holds one quest event for saving: an event type string and an ordered list of string parameters.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"QuestEventData")]
	public class QuestEventData : IExtensible
	{
		private string _eventType = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string eventType
		{
			get { return _eventType; }
			set { _eventType = value; }
		}
		/// <summary>
		/// Parameters are kept as strings, in order. Any conversion to numbers is done by the code
		/// that reads them. An empty list writes nothing and loads as an empty list, never null.
		/// </summary>
		private readonly List<string> _eventParams = new List<string>();
		[global::ProtoBuf.ProtoMember(2, Name=@"eventParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> eventParams
		{
			get { return _eventParams; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
