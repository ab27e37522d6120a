using System;
using pellaNo.Collections;

namespace pellaNo.GameSystems
{
	/// <summary>
	/// A project prefix (the "add_prefix" command): who may get it and how it scales the role's
	/// fame and currency rewards.
	/// </summary>
	[Serializable]
	public class SProjectPrefix
	{
		public string name;
		public int id;
		public int levelReq;
		public int fameMin;
		public int fameMax;
		public float fameRewardScale = 1f;
		/// <summary>
		/// Reward scales keyed by the hash of the currency name.
		/// </summary>
		public gtHashTable<SProjectRewardScale> projectRewardScales = new gtHashTable<SProjectRewardScale>();
		public int numProjectRewardScales;
	}

	/// <summary>
	/// The factor a prefix applies to one currency reward.
	/// </summary>
	[Serializable]
	public class SProjectRewardScale
	{
		public float scale = 1f;
	}
}
