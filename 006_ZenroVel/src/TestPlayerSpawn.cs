/*
 * On Start, loads the male or female player prefab from Resources according to
 * StarPlayerInfo.m_isBoy. It swaps in an updated prefab from StarNPCPrefabManager when one exists,
 * then instantiates it at this object's position under the object tagged CharacterContainer. It
 * optionally applies the player's customizations, and two seconds later raises a PlayerSpawn event
 * carrying the new instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;

public class TestPlayerSpawn : MonoBehaviour
{
	private GameObject playerObject;
	public bool loadPlayerCustomizations = true;

	private IEnumerator Start()
	{
		var characterPrefabPath = "Prefabs/Characters/";
		if(StarPlayerInfo.Instance.m_isBoy)
		{
			characterPrefabPath += "MalePlayerCharacter";
		}
		else {
			characterPrefabPath += "PlayerCharacter";
		}
		GameObject playerPrefab = Resources.Load<GameObject>(characterPrefabPath);
		if(playerPrefab == null)
		{
			// Without the prefab the coroutine ends here: nothing is spawned and no spawn event is
			// raised.
			yield break;
		}

		GameObject dataCharacter = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().GetUpdatedPrefab(playerPrefab.name);
		if(dataCharacter != null)
		{
			playerPrefab = dataCharacter;
		}

		playerObject = (GameObject)Instantiate(playerPrefab, transform.position, Quaternion.identity);
		playerObject.name = "player_avatar";
		playerObject.transform.parent = GameObject.FindGameObjectWithTag("CharacterContainer").transform;
		// Scale is reset after parenting, because assigning transform.parent keeps the world
		// transform and can change the local scale.
		playerObject.transform.localScale = new Vector3(1,1,1);

		if(loadPlayerCustomizations)
		{
			var frontSpine = playerObject.GetComponentInChildren<StarSpineComponent>();
			// The front spine's first child is initialized before AddData and before the player
			// customizations are applied.
			frontSpine.gameObject.transform.GetChild(0).GetComponent<StarSpineComponent>().Initialize(string.Empty);
			frontSpine.AddData();
			StarPlayerInfo.UpdatePlayerCustomizations();
		}
		// Listeners get the PlayerSpawn event two seconds after the avatar appears.
		yield return new WaitForSeconds(2);
		gtGameManager.instance.EventHandler.Raise(new gtEvent(EPlayerSpawn_Type.PlayerSpawn, playerObject));
	}
}
