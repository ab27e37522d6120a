/*
 * Pairs a reward ID string with an integer amount, saved under tags 1 and 2. QuestOutcome keeps a
 * list of these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestRewardData")]
	public class QuestRewardData : IExtensible
	{
		private string _rewardId = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string rewardId
		{
			get { return _rewardId; }
			set { _rewardId = value; }
		}

		/// <summary>
		/// The sign is not checked. A negative amount is kept and costs ten bytes as a varint,
		/// while 0 is the default and is not written.
		/// </summary>
		private int _rewardAmount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rewardAmount
		{
			get { return _rewardAmount; }
			set { _rewardAmount = value; }
		}
		
		
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
