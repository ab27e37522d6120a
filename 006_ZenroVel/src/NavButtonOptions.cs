using System.Collections.Generic;
using UnityEngine;
using pellaNo;

/// <summary>
/// The location menu of a NavigationButton (on the same object): it finds the projects at the
/// button's locations, builds one row per choice, and opens and closes the menu.
/// </summary>
public abstract class NavButtonOptions : MonoBehaviour
{
	[HideInInspector]
	public NavigationButton navButton;

	[HideInInspector]
	public bool isShowingOptions = false;

	/// <summary>
	/// One list per target location of the projects there, in the order of the button's
	/// locations.
	/// </summary>
	public abstract List<List<int>> CheckLocationForProject();

	public abstract void SetupLocationChoices();

	public abstract void OpenLocationChoices();

	public abstract void CloseLocationChoices(gtEvent pEvent);

	public abstract void RemoveOptionButton(gtTweenEvent pEvent);
}
