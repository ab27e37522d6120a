/*
 * Describes one quest goal for saving: names and a shorthand, a type name, a completion
 * requirement, two hash strings, a value range, a reveal index and a nested QuestOutcome under tag
 * 4. QuestData holds a list of these. Because each goal may carry a QuestOutcome of its own,
 * outcomes can appear both per quest and per goal. Every member is optional with a declared
 * default, so default values are left out of the stream.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"QuestGoalData")]
	public class QuestGoalData : IExtensible
	{
		private string _goalName = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goalName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goalName
		{
			get { return _goalName; }
			set { _goalName = value; }
		}
		private string _localizedName = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"localizedName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string localizedName
		{
			get { return _localizedName; }
			set { _localizedName = value; }
		}
		private string _goalShortHand = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goalShortHand", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goalShortHand
		{
			get { return _goalShortHand; }
			set { _goalShortHand = value; }
		}
		/// <summary>
		/// Null by default and only written when set. A goal loaded without tag 4 has no outcome
		/// object, so code reading goalCompletionOutcome must check for null.
		/// </summary>
		private QuestOutcome _goalCompletionOutcome = default(QuestOutcome);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goalCompletionOutcome", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public QuestOutcome goalCompletionOutcome
		{
			get { return _goalCompletionOutcome; }
			set { _goalCompletionOutcome = value; }
		}
		private string _goalTypeName = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"goalTypeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goalTypeName
		{
			get { return _goalTypeName; }
			set { _goalTypeName = value; }
		}
		/// <summary>
		/// No lower bound is applied. Since 0 is the default and is not written, a saved
		/// requirement of 0 and an unset one load the same.
		/// </summary>
		private int _goalCompletionRequirement = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"goalCompletionRequirement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goalCompletionRequirement
		{
			get { return _goalCompletionRequirement; }
			set { _goalCompletionRequirement = value; }
		}
       	
        /// <summary>
        /// goalHashValue1 and goalHashValue2 are held as strings and saved as given. An empty
        /// string is their default and is left out of the stream.
        /// </summary>
        private string _goalHashValue1 = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goalHashValue1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goalHashValue1
		{
			get { return _goalHashValue1; }
			set { _goalHashValue1 = value; }
		}
		
        private string _goalHashValue2 = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goalHashValue2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goalHashValue2
		{
			get { return _goalHashValue2; }
			set { _goalHashValue2 = value; }
		}


		/// <summary>
		/// The class does not require goalValueRangeMin to be at most goalValueRangeMax. For
		/// example, Min 10 with Max 5 is saved and loaded unchanged, so any ordering check belongs
		/// to callers.
		/// </summary>
		private int _goalValueRangeMin = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"goalValueRangeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goalValueRangeMin
		{
			get { return _goalValueRangeMin; }
			set { _goalValueRangeMin = value; }
		}
		private int _goalValueRangeMax = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"goalValueRangeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goalValueRangeMax
		{
			get { return _goalValueRangeMax; }
			set { _goalValueRangeMax = value; }
		}
		/// <summary>
		/// A plain int with default 0, so an index of 0 and an unset index read back the same.
		/// </summary>
		private int _goalRevealIndex = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"goalRevealIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goalRevealIndex
		{
			get { return _goalRevealIndex; }
			set { _goalRevealIndex = value; }
		}
		
		/// <summary>
		/// Keeps fields with tags not declared here, so they survive a read and write through this
		/// class.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
