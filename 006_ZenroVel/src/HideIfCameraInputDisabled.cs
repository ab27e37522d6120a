/*
 * Every frame, sets each listed component's enabled state to the main camera controller's
 * InputEnabled. If no controller was found at Start, the components are left unchanged.
 */
using UnityEngine;

public class HideIfCameraInputDisabled : MonoBehaviour
{
	[SerializeField]
	private MonoBehaviour[] components;
	private PriveniaCameraController cameraController;

	private void Start ()
	{
		cameraController = Camera.main.GetComponent<PriveniaCameraController>();
	}

	private void Update ()
	{
		if (cameraController != null)
		{
			for (int i = 0; i < components.Length; i++)
			{
				components[i].enabled = cameraController.InputEnabled;
			}
		}		
	}
}
