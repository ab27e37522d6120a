/*
 * Shows a has-people or no-people indicator for one crib room entry.
 * CheckIfSceneIsPopulatedWithAnyPlayers only records the scene, so it must be called before Start
 * to have any effect. Start shows the no-people state and, if a scene was recorded, asks
 * ChatWrapper two seconds later whether that room is occupied.
 */
using System.Collections;
using UnityEngine;

public class TelrotecEntranceInteriorButtonOccupency : MonoBehaviour
{
	public GameObject hasPeopleIndicator;

	public GameObject noPeopleIndicator;

	private bool checkForOccupency;

	private string sceneToCheck;

	private void Start()
	{
		Safe.SetActive(this.hasPeopleIndicator, false);
		Safe.SetActive(this.noPeopleIndicator, true);
		if (this.checkForOccupency)
		{
			base.StartCoroutine(this.UpdateOccupiedIcon(this.sceneToCheck));
		}
	}

	private void SetHasPeople(bool hasPeople)
	{
		Safe.SetActive(this.hasPeopleIndicator, hasPeople);
		Safe.SetActive(this.noPeopleIndicator, !hasPeople);
	}

	public void CheckIfSceneIsPopulatedWithAnyPlayers(string sceneName)
	{
		this.sceneToCheck = sceneName;
		this.checkForOccupency = true;
	}

	private IEnumerator UpdateOccupiedIcon(string sceneName)
	{
		yield return new WaitForSeconds(2f);
		this.SetHasPeople(ChatWrapper.Instance.IsCribRoomOccupied(sceneName));
		yield break;
	}
}
