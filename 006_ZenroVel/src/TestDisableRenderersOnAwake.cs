/*
 * Hides the listed renderers on Awake and, when disableGameObject is set, deactivates the object
 * too.
 */
using UnityEngine;

public class TestDisableRenderersOnAwake : MonoBehaviour
{
	public Renderer[] renderers;
	public bool disableGameObject;

	// Use this for initialization
	void Awake()
	{
		foreach (var renderer in renderers)
		{
			renderer.enabled = false;
		}

		if(disableGameObject) gameObject.SetActive(false);
	}
}
