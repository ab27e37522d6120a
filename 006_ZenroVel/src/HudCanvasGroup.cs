/*
 * Drives a CanvasGroup from two flags, enabled and visible. Only when both are true is the group
 * opaque, blocking raycasts and interactable; otherwise it is transparent and inert. Each setter
 * reapplies this at once.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class HudCanvasGroup : MonoBehaviour
{
	public CanvasGroup CanvasGroup;

	private bool _isEnabled = true;
	public bool IsEnabled
	{
		get { return _isEnabled; }
		set
		{
			_isEnabled = value;
			SetView();
		}
	}

	private bool _isVisible = true;
	public bool IsVisible
	{
		get { return _isVisible; }
		set
		{
			_isVisible = value;
			SetView();
		}
	}

	public bool IsVisibleAndEnabled
	{
		get { return _isVisible && _isEnabled; }
	}

	private void SetView()
	{
		if(CanvasGroup != null)
		{
			CanvasGroup.alpha = IsVisibleAndEnabled ? 1 : 0;
			CanvasGroup.blocksRaycasts = IsVisibleAndEnabled;
			CanvasGroup.interactable = IsVisibleAndEnabled;
		}
	}
}
