/*
 * Adds the scene object tagged CharacterContainer to the crib shop view's list of objects to
 * disable during the shop. After each level load, it puts the new scene's object into that same
 * slot.
 */
using UnityEngine;

public class CribShopHUDController : BaseUiController {
	CribShopController view;

	int charactersParentIndex = -1;

	public void Initialize(CribShopController view) {
		GameObject[] existingObjects = view.ObjectsToDisableDuringShop;
		GameObject[] newObjects = new GameObject[existingObjects.Length + 1];
		for(int i = 0; i < existingObjects.Length; i++) {
			newObjects[i] = existingObjects [i];
		}

		GameObject charactersParent = FindCharactersParent();

		// The appended object always takes the last slot; for example, three existing objects put
		// it at index 3, which OnLevelWasLoaded later overwrites.
		charactersParentIndex = newObjects.Length - 1;
		newObjects [charactersParentIndex] = charactersParent;

		view.ObjectsToDisableDuringShop = newObjects;
		this.view = view;
	}

	void OnLevelWasLoaded(int sceneNum) {
		GameObject charactersParent = FindCharactersParent();
		view.ObjectsToDisableDuringShop[charactersParentIndex] = charactersParent;
	}
	GameObject FindCharactersParent() {
		return GameObject.FindGameObjectWithTag ("CharacterContainer");
	}
}
