/*
 * Top-level store for private messaging: a list of per-owner histories and a list of messages not
 * yet sent, saved through protobuf-net as fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"PrivateMessageHistoryFull")]
	public class PrivateMessageHistoryFull : IExtensible
	{
		/// <summary>
		/// May hold histories for several owners in one save, since each entry carries its own
		/// ownerZenmetorID.
		/// </summary>
		private readonly List<PrivateMessageHistory> _fullPrivateMessagingHistory = new List<PrivateMessageHistory>();
		
		private readonly List<UnSentPrivateMessage> _unsentMessages = new List<UnSentPrivateMessage>();
	
		[ProtoMember(1, Name=@"fullPrivateMessagingHistory", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PrivateMessageHistory> fullPrivateMessagingHistory
		{
			get { return _fullPrivateMessagingHistory; }
		}

		[ProtoMember(2, Name=@"unsentMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<UnSentPrivateMessage> unsentMessages
		{
			get { return _unsentMessages; }
		}
		/// <summary>
		/// Keeps undeclared fields so they are written again on re-save.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
