/*
 * Stores an offset and a grid field; its Awake and LateUpdate are empty.
 */
using UnityEngine;

public class GridObject : MonoBehaviour
{
	[SerializeField]
	private float overrideOffset;
	
	private IsoGrid grid;
	
	void Awake()
	{
	}

	void LateUpdate()
	{
	}
}
