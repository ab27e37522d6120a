/*
 * Multiplies the object's scale by scale once on Awake on 2x devices.
 */
using UnityEngine;

public class TestScaleRetina : MonoBehaviour
{
	public float scale;
	private void Awake()
	{
		if(gtHelpers.GetIs2xDevice())
		{
			transform.localScale = transform.localScale * scale;
		}
	}
}
