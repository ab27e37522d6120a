/*
 * Keeps this camera at depth 0 and copies the main camera's orthographic size once at start.
 */
using UnityEngine;

public class WorldSpaceUICameraSizeModifier : MonoBehaviour {

	private Camera camera = null;

	private void Start () {
		camera = gameObject.GetComponent<Camera>();
		if(camera != null) {
			camera.depth = 0;
			if(Camera.main != null) {
				camera.orthographicSize = Camera.main.orthographicSize;
			}
		}
	}

	private void Update () {
		//Ensure depth stays the same
		if(camera != null && camera.depth > 0) {
			// Only a depth raised above 0 is pulled back, so negative depths stay as set.
			camera.depth = 0;
		}
	}
}
