using UnityEngine;

public class LoadingSpinner : MonoBehaviour 
{
	public Vector3 rotationAxis = Vector3.forward;
	public float spinRate = 0.2f;

	// Use this for initialization
	void Start () 
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// spinRate is in degrees per frame, so speed depends on frame rate. At 60 fps, 0.2 gives
		// 12 degrees per second.
		this.transform.Rotate(rotationAxis, spinRate);
	}
}
