using UnityEngine;
using pellaNo;

// Will auto-hook the view with the controller. Attach to same root as the view.

public class AutoCurrencyController : MonoBehaviour
{
	/// <summary>
	/// Runs in Start, after the view's Awake. A HudCurrencyView must sit on this same GameObject,
	/// and each Start adds a new controller component.
	/// </summary>
	private void Start()
	{
		var controller = this.gameObject.AddComponent<HudCurrencyUiController>();
		controller.Initialize(GetComponent<HudCurrencyView>());
	}
}
