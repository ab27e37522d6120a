/*
 * Top-level quest save: a single repeated field, tag 1, holding ActiveQuest entries. The list is
 * created up front so it is never null, and unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"QuestSaveData")]
	public class QuestSaveData : IExtensible
	{
		private readonly List<ActiveQuest> _activeQuests = new List<ActiveQuest>();
		[global::ProtoBuf.ProtoMember(1, Name=@"activeQuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ActiveQuest> activeQuests
		{
			get { return _activeQuests; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
