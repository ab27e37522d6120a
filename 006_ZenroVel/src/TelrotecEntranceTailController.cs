/*
 * Shows one of two tail images: the left when SetTailSide gets true, the right otherwise.
 * Unassigned images are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class TelrotecEntranceTailController : MonoBehaviour
{
	public Image RightTailImage;

	public Image LeftTailImage;

	public void SetTailSide(bool onLeft = false)
	{
		if (this.RightTailImage != null)
		{
			this.RightTailImage.enabled = !onLeft;
		}
		if (this.LeftTailImage != null)
		{
			this.LeftTailImage.enabled = onLeft;
		}
	}
}
