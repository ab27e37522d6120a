/*
 * Toggles transparency on the scene's display character: the clothes toggle changes customizations
 * whose colorName is "clothes", and the skin toggle changes all the others. Each toggle copies the
 * front spine's default customizations into a fresh table keyed by slot hash. It sets the matching
 * entries' opacity to TransparentLevel or OpaqueLevel, then hands the table to
 * UpdateCustomizations.
 */
using System;
using UnityEngine;
using pellaNo.Collections;

public class TestOpacityController : MonoBehaviour
{
	public float OpaqueLevel = 1f;
	public float TransparentLevel = 0.5f;
	public bool ClothesTransparent;
	public bool SkinTransparent;

	private gtHashTable<StarPlayerInfo.Customization> currentPlayerCustomizations;

	private TelrotecDisplayCharacterController charController { get; set; }


	public void ToggleClothesOpacity()
	{
		ClothesTransparent = ToggleOpacity(ClothesTransparent, (s) => { return s == "clothes"; });
	}

	public void ToggleSkinOpacity()
	{
		SkinTransparent = ToggleOpacity(SkinTransparent, (s) => { return s != "clothes"; });
	}

	private bool ToggleOpacity(bool opacity, Func<string, bool> colorNameCheck)
	{
		// The flag is flipped first, so the returned state changes even when no character
		// controller is found.
		opacity = !opacity;
		if(charController == null)
		{
			// Looked up lazily on the first toggle and cached afterwards.
			charController = FindObjectOfType<TelrotecDisplayCharacterController>();
		}
		if(charController != null)
		{
			currentPlayerCustomizations = new gtHashTable<StarPlayerInfo.Customization>();
			// Nothing is pushed when the controller is invalid or the front spine has no default
			// customizations.
			if(charController.IsValid && charController.GetFrontSpine().defaultCustomizations.Count > 0)
			{
				foreach(var customization in charController.GetFrontSpine().defaultCustomizations)
				{
					currentPlayerCustomizations.Add(customization.SlotNameHash, new StarPlayerInfo.Customization(customization));
				}
				foreach(var slotHash in currentPlayerCustomizations.Keys)
				{
					if(colorNameCheck(((StarPlayerInfo.Customization)currentPlayerCustomizations[slotHash]).colorName))
					{
						var customization = (StarPlayerInfo.Customization)currentPlayerCustomizations[slotHash];
						// TransparentLevel when the new state is transparent, OpaqueLevel when it
						// is opaque.
						customization.opacity = opacity ? TransparentLevel : OpaqueLevel;
					}
				}
				charController.UpdateCustomizations(currentPlayerCustomizations, false);
			}
		}
		return opacity;
	}
}
