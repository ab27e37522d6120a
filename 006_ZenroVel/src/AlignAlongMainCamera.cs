using UnityEngine;


public class AlignAlongMainCamera : MonoBehaviour
{
	//Oftentimes the ObmniUI quad will be behind the main quad due to slight view angle issues. 
	//Basiaclly reorients the ObmniUI quad to align with the main robot view.

    public float FowardOffset; 
    public bool RotateXOnAwake;
    public float XRotationAmount = 30;
    // Use this for initialization
    void Awake()
    {
        //moving it back a bit so that
        //it will appear behind the main quad.
		var cam = Camera.main;
		if (cam != null)
		{
			// Puts the quad FowardOffset units along the camera's view direction, so its depth
			// follows the main camera.
			this.transform.position = cam.transform.position + cam.transform.forward * FowardOffset;
		}

        // Rotation is added to the current rotation, once in Awake.
        if (RotateXOnAwake)
        {
            this.transform.Rotate(new Vector3(XRotationAmount, 0, 0));
        }
    }

    /// <summary>
    /// Called by Unity after a level load, so the quad is placed again against the new scene's main
    /// camera; it is not rotated a second time.
    /// </summary>
    private void OnLevelWasLoaded(int sceneNum)
    {
        //moving it back a bit so that
        //it will appear behind the main quad.
        if (Camera.main != null)
        {
            this.transform.position = Camera.main.transform.position + Camera.main.transform.forward*FowardOffset;
        }
    }
}
