using UnityEngine;

/// <summary>
/// Moves this object to the world point under each left click, using whatever camera is main that
/// frame.
/// </summary>
public class ClickColliderSpawner : MonoBehaviour {

    public Camera camera;

    BoxCollider boxCollider;
	// Use this for initialization
	void Awake () {
        boxCollider = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
        camera = Camera.main;
	    if (Input.GetMouseButtonDown(0) && camera != null)
        {
            // With a perspective camera and screen z of 0 this gives the camera's near point.
            gameObject.transform.position = camera.ScreenToWorldPoint(Input.mousePosition);
        }   
	}
}
