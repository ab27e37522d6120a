/*
 * Groups one owner's private conversations: a list of per-player histories together with the
 * owner's ID, both saved through protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"PrivateMessageHistory")]
	public class PrivateMessageHistory : IExtensible
	{
		/// <summary>
		/// Filled by appending on load. Nothing here stops two entries from carrying the same
		/// player ID.
		/// </summary>
		private readonly List<PrivateMessagePlayerHistory> _privateMessagingHistory = new List<PrivateMessagePlayerHistory>();
		
		/// <summary>
		/// An empty ID is the default and is not written, so a history saved without an owner
		/// reloads with "".
		/// </summary>
		private string _ownerZenmetorID = string.Empty;
	
		[ProtoMember(1, Name=@"privateMessagingHistory", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PrivateMessagePlayerHistory> privateMessagingHistory
		{
			get { return _privateMessagingHistory; }
		}
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name=@"ownerZenmetorID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ownerZenmetorID
		{
			get { return _ownerZenmetorID; }
			set { _ownerZenmetorID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
