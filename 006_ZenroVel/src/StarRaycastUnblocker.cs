using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns raycast blocking on or off from an alpha each frame.
/// </summary>
public class StarRaycastUnblocker : MonoBehaviour {

	//copies a graphic's alpha value
	//to the associated canvas group
	//that controls raycasts, mousedowns, etc.
	//basically used so that rounded corner shields 
	//can sometimes generate clicks or not generate
	//clicks.

	public Image checkAlphaOf;
	public CanvasGroup raycastGroup;

	public bool alphaBasedOnImage = true;

	public void Start () {
	}
	
	public void Update () {
		if(checkAlphaOf != null && raycastGroup != null && alphaBasedOnImage)
		{
			// Alpha at or below 0.025 counts as invisible, so nearly transparent shields let
			// clicks through.
			raycastGroup.blocksRaycasts = checkAlphaOf.color.a > .025f;
		}

		if(raycastGroup != null && !alphaBasedOnImage)
		{
			raycastGroup.blocksRaycasts = raycastGroup.alpha > .025f;
		}
	}
}
