using System;
using pellaNo.Collections;

namespace pellaNo.GameSystems
{
	/// <summary>
	/// A project role (the "add_role" command): who may get it (level and fame), how long the
	/// working stage runs, the performance to reach and the rewards, each a min/max range that the
	/// project's rating picks from.
	/// </summary>
	[Serializable]
	public class SProjectRole
	{
		public string name;
		public int id;
		public int levelReq;
		public int fameMin;
		public int fameMax;
		public int timeSeconds;
		public int targetPerformance;
		public float fameRewardMin;
		public float fameRewardMax;
		public int relationRewardMin;
		public int relationRewardMax;
		/// <summary>
		/// Reward ranges keyed by the hash of the currency name.
		/// </summary>
		public gtHashTable<SProjectReward> projectRewards = new gtHashTable<SProjectReward>();
		public int numProjectRewards;
	}

	/// <summary>
	/// The range of one currency a role rewards.
	/// </summary>
	[Serializable]
	public class SProjectReward
	{
		public int minReward;
		public int maxReward;
	}
}
