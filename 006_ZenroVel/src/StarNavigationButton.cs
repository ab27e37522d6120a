/*
 * Keeps a navigation button's button_canvas child at the HUD's scale every frame, only while
 * playing on a device that gtHelpers reports as 2x.
 */
using UnityEngine;
using pellaNo.GameSystems;

[ExecuteInEditMode]
public class StarNavigationButton : NavigationButton 
{
	#region MONOBEHAVIOR_METHODS

	void Start()
	{
		base.Start();
	}

	void Update()
	{
		if( gtHelpers.GetIs2xDevice() && Application.isPlaying )
		{
			Transform buttonCanvas = transform.Find("button_canvas");
			
			if( buttonCanvas && StarHudScript.Instance )
			{
				buttonCanvas.localScale = StarHudScript.Instance.transform.localScale;
			}
		}
	}

	#endregion
} 
