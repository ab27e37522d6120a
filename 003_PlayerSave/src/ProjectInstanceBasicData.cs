/*
 * Stores the progress values a save keeps for one project instance: identity, current and last
 * started stage, timing, performance ratings and several display strings. It is a flat
 * protobuf-net contract with no logic, and ProjectInstanceSerializeData nests it under tag 1.
 * Every member is optional with a declared default. A value equal to that default is left out of
 * the stream and comes back as the field initializer.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"ProjectInstanceBasicData")]
	public class ProjectInstanceBasicData : IExtensible
	{
		/// <summary>
		/// Because 0 is the default and is omitted, a uniqueId of 0 cannot be told apart from one
		/// that was never set.
		/// </summary>
		private int _uniqueId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uniqueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uniqueId
		{
			get { return _uniqueId; }
			set { _uniqueId = value; }
		}
		/// <summary>
		/// stage and lastStartedStage are independent ints. Nothing here keeps them in order or in
		/// range, so any such check belongs to the code that assigns them.
		/// </summary>
		private int _stage = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int stage
		{
			get { return _stage; }
			set { _stage = value; }
		}
		private int _lastStartedStage = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastStartedStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lastStartedStage
		{
			get { return _lastStartedStage; }
			set { _lastStartedStage = value; }
		}
        /// <summary>
        /// The strings start as string.Empty rather than null. An object whose tag was absent from
        /// the stream therefore reads back an empty string.
        /// </summary>
        private string _platformType = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"platformType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformType
        {
            get { return _platformType; }
            set { _platformType = value; }
        }
        /// <summary>
        /// Saved as a double with default 0, so a start time of exactly 0 is not written and loads
        /// as 0.
        /// </summary>
        private double _stageStartedTime = default(double);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stageStartedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double stageStartedTime
        {
            get { return _stageStartedTime; }
            set { _stageStartedTime = value; }
        }
        /// <summary>
        /// The field is unsigned, so it cannot hold a negative duration. An unchecked cast from a
        /// signed value wraps: -1 cast to uint becomes 4294967295.
        /// </summary>
        private uint _workingStageDuration = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"workingStageDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint workingStageDuration
        {
            get { return _workingStageDuration; }
            set { _workingStageDuration = value; }
        }
		/// <summary>
		/// FixedSize makes this float take four bytes on the wire whatever its value. The same
		/// holds for targetPerformanceRating under tag 8.
		/// </summary>
		private float _performanceRating = default(float);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"performanceRating", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float performanceRating
		{
			get { return _performanceRating; }
			set { _performanceRating = value; }
		}
		private float _targetPerformanceRating = default(float);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"targetPerformanceRating", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float targetPerformanceRating
		{
			get { return _targetPerformanceRating; }
			set { _targetPerformanceRating = value; }
		}
		/// <summary>
		/// Stored as a varint. A negative threshold is allowed and takes ten bytes, while 0 is
		/// omitted.
		/// </summary>
		private int _auditionBonusThreshold = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"auditionBonusThreshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int auditionBonusThreshold
		{
			get { return _auditionBonusThreshold; }
			set { _auditionBonusThreshold = value; }
		}
		/// <summary>
		/// Tags 10 to 12 are free-form strings. Nothing in this class parses them; they are saved
		/// exactly as assigned.
		/// </summary>
		private string _instantTweeterListInfo = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"instantTweeterListInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string instantTweeterListInfo
		{
			get { return _instantTweeterListInfo; }
			set { _instantTweeterListInfo = value; }
		}
		private string _aboveStyleIntro = string.Empty;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"aboveStyleIntro", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string aboveStyleIntro
		{
			get { return _aboveStyleIntro; }
			set { _aboveStyleIntro = value; }
		}
		private string _belowStyleIntro = string.Empty;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"belowStyleIntro", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string belowStyleIntro
		{
			get { return _belowStyleIntro; }
			set { _belowStyleIntro = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare, so they survive being read and
		/// written again through it.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    
}
