/*
 * Defines a quest for saving: names, a file name, success and fail outcomes, a fail time with two
 * flags, a list of goals and a priority. Outcomes are nested QuestOutcome messages and goals are
 * QuestGoalData messages, so a whole quest tree serializes in one pass. Tags run from 1 to 10, and
 * only those numbers, not the order of declaration, decide the wire layout.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"QuestData")]
	public class QuestData : IExtensible
	{
		private string _questName = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"questName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string questName
		{
			get { return _questName; }
			set { _questName = value; }
		}
		private string _localizedName = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"localizedName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string localizedName
		{
			get { return _localizedName; }
			set { _localizedName = value; }
		}
		private string _fileName = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string fileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}
		/// <summary>
		/// Both outcomes default to null and are not written when null. A loaded quest whose
		/// message lacks tag 4 or tag 8 has a null outcome, not an empty one.
		/// </summary>
		private QuestOutcome _successOutcome = default(QuestOutcome);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"successOutcome", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public QuestOutcome successOutcome
		{
			get { return _successOutcome; }
			set { _successOutcome = value; }
		}
		/// <summary>
		/// failTime, absoluteTime and hideTimer are stored independently. Because 0 and false are
		/// their defaults and are not written, a quest with none of them set spends no bytes on
		/// them.
		/// </summary>
		private int _failTime = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"failTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int failTime
		{
			get { return _failTime; }
			set { _failTime = value; }
		}
		private bool _absoluteTime = default(bool);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"absoluteTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool absoluteTime
		{
			get { return _absoluteTime; }
			set { _absoluteTime = value; }
		}
		private bool _hideTimer = default(bool);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hideTimer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hideTimer
		{
			get { return _hideTimer; }
			set { _hideTimer = value; }
		}
		private QuestOutcome _failOutcome = default(QuestOutcome);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"failOutcome", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public QuestOutcome failOutcome
		{
			get { return _failOutcome; }
			set { _failOutcome = value; }
		}
		/// <summary>
		/// A repeated field is read back in the order it was written, so goal order survives a
		/// round trip. The list is never null, and loading appends to it.
		/// </summary>
		private readonly List<QuestGoalData> _questGoals = new List<QuestGoalData>();
		[global::ProtoBuf.ProtoMember(9, Name=@"questGoals", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<QuestGoalData> questGoals
		{
			get { return _questGoals; }
		}

		/// <summary>
		/// A negative priority is allowed and is written as a ten-byte varint. A priority of 0 is
		/// left out.
		/// </summary>
		private int _priority = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int priority
		{
			get { return _priority; }
			set { _priority = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
