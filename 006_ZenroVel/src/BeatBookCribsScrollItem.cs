using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// List entry for one crib a player owns, in the Beatbook and mini profile crib lists. A locked
/// crib, or one whose owner has blacklisted the viewer, shows its lock and cannot be visited.
/// </summary>
public class BeatBookCribsScrollItem : StarScrollListUIEntry
{
	public Text cribNameText;
	public GameObject lockedGroup;
	public GameObject visitButtonGroup;

	private Data entryData = null;

	public class Data
	{
		public string zenmetorID;
		public string cribName;
		public string cribSceneName;
		public string chatRoomName;
		public bool playerOwns;
		public bool isLocked;
		public BeatBookManager manager;
		public bool isBlacklisted;

		public Data(string zenmetorID, string cribName, string cribSceneName, string chatRoomName, bool playerOwns, bool isLocked, BeatBookManager manager, bool isBlacklisted)
		{
			this.zenmetorID = zenmetorID;
			this.cribName = cribName;
			this.cribSceneName = cribSceneName;
			this.chatRoomName = chatRoomName;
			this.playerOwns = playerOwns;
			this.isLocked = isLocked;
			this.manager = manager;
			this.isBlacklisted = isBlacklisted;
		}

		public bool CanVisit { get { return playerOwns && !isLocked && !isBlacklisted; } }
	}

	public override void SetData(object data)
	{
		entryData = data as Data;
		if (entryData == null)
			return;

		Safe.SetText(cribNameText, entryData.cribName);
		Safe.SetActive(lockedGroup, !entryData.CanVisit);
		Safe.SetActive(visitButtonGroup, entryData.CanVisit);
	}

	/// <summary>
	/// Closes the Beatbook this list was opened from, if any, and goes to the crib.
	/// </summary>
	public void OnVisitClicked()
	{
		if (entryData == null || !entryData.CanVisit)
			return;

		if (entryData.manager != null)
		{
			entryData.manager.CloseBeatbook();
		}

		StarSocialUtil socialUtil = StarGameManager.Instance.GetComponent<StarSocialUtil>();
		socialUtil.VisitRemotePlayerCrib(entryData.zenmetorID, entryData.cribSceneName);
	}
}
