using UnityEngine;

/// <summary>
/// Used to set the canvas camera attacher at runtime.
/// Attachs once.
/// </summary>
public class CanvasCameraAttacher : MonoBehaviour
{

    // Update is called once per frame

    void Update()
    {
        // Waits for a main camera, assigns it to the canvas, then disables itself so the work
        // happens only once.
        if(Camera.main != null)
        {
            var canvas = this.gameObject.GetComponent<Canvas>();
            if(canvas != null)
                canvas.worldCamera = Camera.main;
            this.enabled =false;
        }
    }
}
