using System.Collections.Generic;
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

/// <summary>
/// A scene door to one or more locations. Tapping it opens or closes its location menu (the
/// NavButtonOptions on the same object); picking a row enters that location.
/// </summary>
public class NavigationButton : MonoBehaviour
{
	public string[] targetLocationNames = new string[0];

	/// <summary>
	/// Per location: whether plain entry is offered beside its project rows.
	/// </summary>
	public bool[] allowNonProjectEntry = new bool[0];

	/// <summary>
	/// Shows locked and over-level locations too, as locked rows.
	/// </summary>
	public bool alwaysShowLocationList = false;

	private NavButtonOptions options;
	private List<List<int>> projectIDs;

	public void Start()
	{
		options = GetComponent<NavButtonOptions>();
		if (options != null)
		{
			options.navButton = this;
		}
		Refresh();
	}

	/// <summary>
	/// Rebuilds every navigation button's menu, e.g. after projects have changed.
	/// </summary>
	public static void RefreshAllNavButtons()
	{
		NavigationButton[] buttons = Object.FindObjectsOfType<NavigationButton>();
		foreach (NavigationButton button in buttons)
		{
			button.Refresh();
		}
	}

	public void Refresh()
	{
		if (options == null)
		{
			return;
		}

		projectIDs = options.CheckLocationForProject();
		options.SetupLocationChoices();
	}

	/// <summary>
	/// The projects found at each location at the last refresh; empty lists when there are none.
	/// </summary>
	public List<List<int>> GetProjectIDs()
	{
		if (projectIDs == null)
		{
			projectIDs = new List<List<int>>();
			for (int i = 0; i < targetLocationNames.Length; i++)
			{
				projectIDs.Add(new List<int>());
			}
		}
		return projectIDs;
	}

	public void OnClick()
	{
		if (options == null)
		{
			return;
		}

		if (options.isShowingOptions)
		{
			options.CloseLocationChoices(null);
		}
		else
		{
			options.OpenLocationChoices();
		}
	}

	/// <summary>
	/// A menu row was picked: the menu closes and the row's location is entered; its projects are
	/// found there by the scene.
	/// </summary>
	public void OnOptionButtonClick(gtEvent pEvent)
	{
		NavOptionsData data = pEvent != null ? pEvent.UserData as NavOptionsData : null;
		if (data == null || data.location == null)
		{
			return;
		}

		if (options != null)
		{
			options.CloseLocationChoices(pEvent);
		}

		for (int i = 0; i < targetLocationNames.Length; i++)
		{
			if (gtGameManager.GetLocationDataFromSceneName(targetLocationNames[i]) == data.location)
			{
				gtGameManager.StartSceneTransition(targetLocationNames[i]);
				return;
			}
		}
	}
}
