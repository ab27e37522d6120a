/*
 * Shows the crib shop button and its badges only in crib room edit mode. It refreshes on enable,
 * on ForceRefresh, and every frame while CheckOnUpdate is set.
 */
using UnityEngine;

public class CribShopButton : MonoBehaviour
{
	public GameObject button;
	public GameObject newFlag;
	public GameObject questFlag;
	public bool CheckOnUpdate;

	private int questHash;

	private void Awake()
	{
		questHash = gtHelpers.Hash("notification_quest_furniture");
	}

	private void OnEnable()
	{
		Refresh();
	}

	public void ForceRefresh()
	{
		Refresh();
	}

	private void Refresh()
	{
		// With no crib room manager, the objects keep whatever state they already had.
		if (StarCribRoomManager.Instance == null) return;

		bool hideNewFlag = true;

		if (questFlag != null)
		{
			questFlag.SetActive(StarCribRoomManager.Instance.EditMode
								&& pellaNo.gtVariableTable.GetValue(questHash) > 0);

			// The quest badge takes priority: the new-items badge can show only while the quest
			// badge is inactive.
			hideNewFlag = questFlag.activeSelf == false;
		}

		if (button != null)
		{
			button.gameObject.SetActive(StarCribRoomManager.Instance.EditMode);
		}

		if (newFlag != null)
		{
			newFlag.gameObject.SetActive(hideNewFlag && StarCribRoomManager.Instance.EditMode && StarCribRoomManager.Instance.HasNewItems());
		}
	}

	void Update()
	{
		if (CheckOnUpdate) {
			Refresh();
		}
	}
}
