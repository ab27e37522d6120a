using UnityEngine;

/// <summary>
/// Camera zoom input is fed in from a input state in the startup.
/// </summary>
[RequireComponent(typeof(Camera))]
public class CameraZoomController : MonoBehaviour {

    /// <summary>
    /// Scales both per-frame input deltas and manual Zoom calls.
    /// </summary>
    public float orthoZoomSpeed = 0.5f;

    /// <summary>
    /// The ratio that we receive from content data.
    /// In our studio, the design's aspect is 16:9. Which explains the content design ratio.
    /// and is used to calcualte the camera's orthographicSize.
    /// </summary>
    public float contentDesignRatio = 1.7777778f;
	public float MaxZoom;
	public float MinZoon;
	public BaseZoomInput zoomInput;
	public bool ClampAspectRatioToMaxZoom;

 	private Camera cameraRef;
	private float currentOrthoSize = 6.11f;

    /// <summary>
    /// Gets the current zoom - exposed for MinnieCam GUI.
    /// </summary>
    /// <value>The current zoom.</value>
    public float CurrentZoom { get { return currentOrthoSize; } }
    /// <summary>
    /// Gets the current zoom percentage.
    /// </summary>
    public float CurrentZoomPercentage
    {
        get
        {
            // Example: Min 4, Max 8, current 6 gives 50. Values outside the range give below 0 or
            // above 100.
            return ((currentOrthoSize - MinZoon) / (MaxZoom - MinZoon) * 100);
        }
    }

	void Awake()
	{
        cameraRef = GetComponent<Camera>();
        //set default zoom at initial test.
		SetZoom(cameraRef.orthographicSize, false);
    }

	void Update()
	{
		SetZoom(currentOrthoSize + zoomInput.Delta * orthoZoomSpeed);
	}

	/// <summary>
	/// Zoom the specified delta. Called from MinnieCam GUI;
	/// </summary>
	/// <param name="delta">Delta.</param>
	public void Zoom(float delta)
	{
		SetZoom(currentOrthoSize + delta * orthoZoomSpeed);
	}

	/// <summary>
	/// Sets zoom with the respect to percentage.
	/// Used by MinnieCam GUI.
	/// </summary>
	/// <param name="percent">Percent.</param>
	public void SetZoomPercentage(float percent)
	{
		// UnclampedLerp allows percentages outside 0 to 100, and the result is clamped only while
		// this component is enabled.
		float actualZoom = StarUtilities.UnclampedLerp(MinZoon, MaxZoom, percent/100);
		SetZoom(actualZoom, this.enabled);
	}

    /// <summary>
    /// Sets the actual zoom of the camera .
    /// Camera's orthographicSize will always be clamped.
    /// However, the value that is set to zoom is clamped acccording to optional ClampAspectRatioToMaxZoom.
    /// 
    /// One thing to note is that , the orthoSize is set according to content-design ratio/camera-aspectratio.
    /// Therefore the visual effect of same zoom might be different due to aspect ratio.
    /// </summary>
    /// <param name="zoomAmount">Zoom amount.</param>
    /// <param name="clamp">If set to <c>true</c> clamps the zoom to MinZoom-MaxZoom .</param>
	public void SetZoom(float zoomAmount, bool clamp = true)
	{
		// Ensure zoom falls within bounds.
		currentOrthoSize = clamp ? Mathf.Clamp(zoomAmount, MinZoon, MaxZoom) : zoomAmount;
        float unclampedOrtho = GetOrthoSizeForCurrentAspect(currentOrthoSize);
        cameraRef.orthographicSize = ClampAspectRatioToMaxZoom ?  Mathf.Clamp(unclampedOrtho, MinZoon, MaxZoom) : unclampedOrtho;
	}


    /// <summary>
    /// Example: design ratio 1.778 on a 4:3 camera (aspect 1.333) turns a zoom of 6 into about 8,
    /// which keeps the visible width.
    /// </summary>
    private float GetOrthoSizeForCurrentAspect(float ortho)
    {
        float mult = 1 / cameraRef.aspect;
        return contentDesignRatio * ortho * mult;
    }

    /// <summary>
    /// Refreshs the zoom in editor.
    /// </summary>
    [ContextMenu("RefreshZoom")]
    private void RefreshCurrentZoom()
    {
        SetZoom(currentOrthoSize, this.enabled);       
    }
}
