/*
 * Stores the conversation with one other player: that player's ID, an unread count, and the
 * messages in order, all saved through protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"PrivateMessagePlayerHistory")]
	public class PrivateMessagePlayerHistory : IExtensible
	{
		private string _zenmetorID = string.Empty;
		
		/// <summary>
		/// A separate counter, not derived from the message list. It has to be updated alongside
		/// privateMessages, and a count of 0 is not written.
		/// </summary>
		private int _numUnreadMessages;
		
		/// <summary>
		/// Written and read back in list order, so messages reload in the order they were added.
		/// </summary>
		private readonly List<PrivateMessage> _privateMessages = new List<PrivateMessage>();
	
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name=@"zenmetorID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string zenmetorID
		{
			get { return _zenmetorID; }
			set { _zenmetorID = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name=@"numUnreadMessages", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int numUnreadMessages
		{
			get { return _numUnreadMessages; }
			set { _numUnreadMessages = value; }
		}
		[ProtoMember(3, Name=@"privateMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PrivateMessage> privateMessages
		{
			get { return _privateMessages; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
