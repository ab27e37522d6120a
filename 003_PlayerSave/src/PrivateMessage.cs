/*
 * Stores one private chat message as a protobuf-net record: its text, a timestamp held as a
 * string, and a flag that is set when the other player sent it.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"PrivateMessage")]
	public class PrivateMessage : IExtensible
	{
		private string _message = string.Empty;
		
		/// <summary>
		/// Kept as text, so any parsing or sorting by time happens outside this class. An empty
		/// stamp is not written.
		/// </summary>
		private string _timeStamp = string.Empty;
		
		/// <summary>
		/// False is the default and is skipped, so only messages from the remote player add this
		/// field to the output.
		/// </summary>
		private bool _fromRemotePlayer;
	
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name=@"timeStamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string timeStamp
		{
			get { return _timeStamp; }
			set { _timeStamp = value; }
		}
		[DefaultValue(false)]
		[ProtoMember(3, IsRequired = false, Name=@"fromRemotePlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool fromRemotePlayer
		{
			get { return _fromRemotePlayer; }
			set { _fromRemotePlayer = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
