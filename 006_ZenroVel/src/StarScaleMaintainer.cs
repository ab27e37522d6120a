/*
 * Scales this object's x and y in proportion to the camera's orthographic size over a reference
 * size, so it keeps a steady on-screen size as the camera zooms, while z stays at its starting
 * scale.
 */
using UnityEngine;

public class StarScaleMaintainer : MonoBehaviour {

    [SerializeField] private Camera sceneCamera;
    [SerializeField] private float referenceSize = 15;

    private Vector3 baseScale;

    private void Start()
    {
        baseScale = transform.localScale;

        if (sceneCamera == null)
        {
            sceneCamera = Camera.main;
        }

        if (sceneCamera == null)
        {
            // With no camera found, disabling the component stops LateUpdate from reading a null
            // camera each frame.
            enabled = false;
            return;
        }
    }

    private void LateUpdate () {
        // Example: size 30 with reference 15 gives zoomScale 2, doubling x and y; z keeps its base value.
        float zoomScale = sceneCamera.orthographicSize / referenceSize;
        transform.localScale = Vector3.Scale(baseScale, new Vector3(zoomScale, zoomScale, 1));
    }

    public void SetReferenceSize(float size)
    {
        referenceSize = size;
    }
}
