/*
 * Keeps the clothing shop view passed to Initialize; its scene-load handler does nothing.
 */
using UnityEngine;

public class ClothingShopHUDController : BaseUiController {
	ClothingShopController view;

	int charactersParentIndex = -1;

	public void Initialize(ClothingShopController view) {
		this.view = view;
	}

	void OnLevelWasLoaded(int sceneNum) {
	}
}
