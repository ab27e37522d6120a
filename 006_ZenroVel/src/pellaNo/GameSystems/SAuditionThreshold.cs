using System;

namespace pellaNo.GameSystems
{
	/// <summary>
	/// The "add_threshold" command: for a player level, the range the style needed for the
	/// audition bonus is drawn from.
	/// </summary>
	[Serializable]
	public class SAuditionThreshold
	{
		public int level;
		public int minProfessional;
		public int maxProfessional;
	}
}
