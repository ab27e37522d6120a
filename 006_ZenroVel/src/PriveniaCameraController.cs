using System.Collections;
using UnityEngine;

public class PriveniaCameraController : MonoBehaviour
{

    #region Variables

    [SerializeField]
    private CameraZoomController zoom;
    [SerializeField]
    private StarIsoPanner panner;
    [SerializeField]
    private StarSimpleDragGesture dragGesture;    
    [SerializeField]
    private bool disableZoom;

    private AnimationCurve defaultCurve;

    public Transform testMovePos;

    private Vector3 startingPos;
    private Vector3 startingLocalPos;

    private int activeDisableRequests;

    private bool inputEnabled = true;
    /// <summary>
    /// A counted lock: each false adds a request, each true removes one, and input comes back only
    /// when the count reaches zero. Extra trues while the count is zero are ignored.
    /// </summary>
    public bool InputEnabled
    {
        get
        { 
            return inputEnabled;
        }
        set
        {
            // if request to enable
            if (value == true && activeDisableRequests > 0)
            {
                activeDisableRequests--;
            }
            // if request to disable
            else if (value == false)
            {
                activeDisableRequests++;
            }

            // if disable
            if (activeDisableRequests > 0)
            {
                // Ends any drag in progress so the panner does not keep following a finger while
                // input is locked.
                dragGesture.StopDrag();

                inputEnabled = false;
            }
            else
            {
                inputEnabled = true;
            }

            // With disableZoom set, the zoom component's enabled state is never touched here.
            if (!disableZoom)
                zoom.enabled = inputEnabled;
            dragGesture.enabled = inputEnabled;
        }
    }

    public event System.Action FinishedMoving;
    public event System.Action FinishedZooming;

    public bool IsAutoMoving { get; private set; }
    public bool IsAutoZooming { get; private set; }

    #endregion
    #region Monobehaviour Methods

    void Awake()
    {
        defaultCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

        startingPos = transform.position;
        startingLocalPos = transform.localPosition;
    }

    #endregion
    #region Public Methods
    #region Debugging
    [ContextMenu("Move to starting Position")]
    public void MoveToStartingPosition()
    {
        MoveCamera(startingPos, 2);
    }

    [ContextMenu("Move To Test Position")]
    public void MoveToTestPosition()
    {
        MoveCamera(testMovePos.transform.position, 3);
    }

    [ContextMenu("Zoom to 50%")]
    public void ZoomTest()
    {
        ZoomCamera(50, true, 2);
    }
    #endregion

    /// <summary>
    /// Automatically moves the camera through space along the XY plane to the specified position until finished.
    /// </summary>
    /// <param name="worldPos">World position to relocate.</param>
    /// <param name="transitionTime">Seconds until reaching destination. Default: 1</param>
    /// <param name="animCurve">AnimationCurve to use to smooth the movement. Default: EaseInOut</param>
    /// <param name="onMoveComplete">Optional Function Call invoked upon the movement finishing. Default: null</param>
    public void MoveCamera(Vector3 worldPos, float transitionTime = 1, AnimationCurve animCurve = null, System.Action onMoveComplete = null)
    {
        // The target is brought into local space and given the camera's current local z, so the
        // move stays in the XY plane. For example, a target 5 units nearer only moves in x and y.
        Vector3 cachedWorldPos = transform.parent != null ? transform.parent.InverseTransformPoint(worldPos) : worldPos;
        cachedWorldPos.z = transform.localPosition.z;
        StartCoroutine(MovingRoutine(transform.parent != null ? transform.parent.TransformPoint(cachedWorldPos) : cachedWorldPos, transitionTime, animCurve, onMoveComplete));
    }

    /// <summary>
    /// Automatically moves the camera to the specified zoom level until finished.
    /// </summary>
    /// <param name="zoomValue">Zoom value to transition to.</param>
    /// <param name="isPercentage">Indicate if the zoom value is a percentage. If false, will use get/set CurrentZoom.</param>
    /// <param name="transitionTime">Seconds until reaching destination. Default: 1</param>
    /// <param name="animCurve">AnimationCurve to use to smooth the movement. Default: EaseInOut</param>
    /// <param name="onZoomComplete">Optional Function Call invoked upon the zooming finishing. Default: null</param>
    public void ZoomCamera(float zoomValue, bool isPercentage, float transitionTime = 1, AnimationCurve animCurve = null, System.Action onZoomComplete = null)
    {
        StartCoroutine(ZoomingRoutine(zoomValue, isPercentage, transitionTime, animCurve, onZoomComplete));
    }

    public void SetInputEnabled(bool enabled)
    {
        InputEnabled = enabled;
    }
    #endregion

    #region Coroutines

    IEnumerator MovingRoutine(Vector3 worldPos, float transitionTime, AnimationCurve animCurve, System.Action onMoveComplete)
    {
        float currentTime = 0;
        
        Vector3 startPosition = transform.position;

        // Each coroutine adds one disable request and removes it at the end, so overlapping moves
        // and zooms keep input locked until all have finished.
        InputEnabled = false;
        IsAutoMoving = true;

        if (animCurve == null)
            animCurve = defaultCurve;

        // A transitionTime of 0 or less skips the loop and snaps straight to the target.
        while (currentTime < transitionTime)
        {
            transform.position = Vector3.Lerp(startPosition, worldPos, animCurve.Evaluate(currentTime / transitionTime));
            // World lerp can drift local z; this pins it to the depth the camera had on Awake.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, startingLocalPos.z);
            currentTime += Time.deltaTime;
            yield return null;
        }
        transform.position = worldPos;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, startingLocalPos.z);

        IsAutoMoving = false;
        InputEnabled = true;

        if (FinishedMoving != null)
            FinishedMoving();
        if (onMoveComplete != null)
            onMoveComplete();
    }
    IEnumerator ZoomingRoutine(float value, bool isPercentage, float transitionTime, AnimationCurve animCurve, System.Action onZoomComplete)
    {
        float currentTime = 0;
        float startZoom = 0;

        // The start value is read in the same units as the target: raw zoom or percentage.
        if (!isPercentage) startZoom = zoom.CurrentZoom;
        else startZoom = zoom.CurrentZoomPercentage;

        InputEnabled = false;
        IsAutoZooming = true;

        if (animCurve == null)
            animCurve = defaultCurve;

        while (currentTime < transitionTime)
        {
            if (!isPercentage) zoom.SetZoom(Mathf.Lerp(startZoom, value, animCurve.Evaluate(currentTime / transitionTime)), true);
            else zoom.SetZoomPercentage(Mathf.Lerp(startZoom, value, animCurve.Evaluate(currentTime / transitionTime)));
            currentTime += Time.deltaTime;
            yield return null;
        }

        // Sets the exact target, since the last frame of the loop stops short of curve value 1.
        if (!isPercentage) zoom.SetZoom(value, true);
        else zoom.SetZoomPercentage(value);
        
        IsAutoZooming = false;
        InputEnabled = true;

        if (FinishedZooming != null)
            FinishedZooming();
        if (onZoomComplete != null)
            onZoomComplete();
    }

    #endregion
}
