/*
 * Groups what a quest outcome carries as three repeated lists: rewards, variable changes and
 * events. QuestData and QuestGoalData both nest it, and each list's elements are their own
 * protobuf-net messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"QuestOutcome")]
	public class QuestOutcome : IExtensible
	{
		/// <summary>
		/// Each list is readonly and never null. An outcome with empty lists writes no list fields,
		/// and loading adds to these instances in the order the items appear on the wire.
		/// </summary>
		private readonly List<QuestRewardData> _outcomeRewards = new List<QuestRewardData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"outcomeRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<QuestRewardData> outcomeRewards
		{
			get { return _outcomeRewards; }
		}
		
		private readonly List<QuestVarChangeData> _outcomeVarChanges = new List<QuestVarChangeData>();
		[global::ProtoBuf.ProtoMember(2, Name=@"outcomeVarChanges", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<QuestVarChangeData> outcomeVarChanges
		{
			get { return _outcomeVarChanges; }
		}
		
		private readonly List<QuestEventData> _outcomeEvents = new List<QuestEventData>();
		[global::ProtoBuf.ProtoMember(3, Name=@"outcomeEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<QuestEventData> outcomeEvents
		{
			get { return _outcomeEvents; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
