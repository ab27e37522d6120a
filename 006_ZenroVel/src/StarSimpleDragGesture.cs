/*
 * Turns mouse or single-finger touch movement into per-frame drag deltas in screen and world
 * space. A drag only counts once the distance moved since press passes DistanceTillDrag.
 * Releasing, or calling StopDrag, clears the state. The touch path also ignores UI hits and frames
 * that follow a multi-touch.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StarSimpleDragGesture : MonoBehaviour {
    public float DistanceTillDrag;

    public bool forceTouch;

    public bool IsDragging { get; private set; }

    public Vector2 Delta { get; private set; }

    public Vector3 DeltaWorldSpace { get; private set; }

    private float totalDragDistanceSinceStart;

    private bool passedInitialDragDistance;

    private bool initTouch;
    private Vector2 LastPosition;
    private bool lastTouchWasMulti;

    private void Update()
    {

        // Mouse input is used whenever a mouse exists; forceTouch sends even those devices down
        // the touch path.
        if (Input.mousePresent && !forceTouch)
        {
            MouseDrag();
        }
        else
        {
            TouchDrag();
        }
    }

    private void MouseDrag()
    {
        if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            // LastPosition is updated every frame (even with the button up), so the first pressed
            // frame adds only the movement since the previous frame.
            totalDragDistanceSinceStart += Vector2.Distance(LastPosition, Input.mousePosition);
            passedInitialDragDistance = totalDragDistanceSinceStart >= DistanceTillDrag;
            IsDragging = passedInitialDragDistance;

            // Delta is previous minus current, so it points against the motion: moving from x 100
            // to 130 gives a Delta x of -30.
            Delta = LastPosition - new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            DeltaWorldSpace = Camera.main.ScreenToWorldPoint(LastPosition) - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        else
        {
            Delta = Vector2.zero;
            DeltaWorldSpace = Vector3.zero;
            totalDragDistanceSinceStart = 0;
            IsDragging = false;
        }

        LastPosition = Input.mousePosition;
    }

    private void TouchDrag()
    {
        if (Input.touchCount > 0 && !Utilities.IsPointerOverUIObject())
        {
            // On the first touch frame, seeding LastPosition makes that frame add zero distance
            // instead of a jump from wherever the last touch ended.
            if (!initTouch)
            {
                LastPosition = Input.GetTouch(0).position;
                initTouch = true;
            }

            totalDragDistanceSinceStart += Vector2.Distance(LastPosition, Input.GetTouch(0).position);
            passedInitialDragDistance = totalDragDistanceSinceStart >= DistanceTillDrag;
            IsDragging = passedInitialDragDistance;

            // The frame after a multi-touch reports zero delta, so lifting a finger from a pinch
            // does not cause a jump when touch 0 changes.
            Delta = lastTouchWasMulti ? Vector2.zero : LastPosition - Input.GetTouch(0).position;
            DeltaWorldSpace = lastTouchWasMulti ? Vector3.zero : Camera.main.ScreenToWorldPoint(LastPosition) - Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            LastPosition = Input.GetTouch(0).position;
            lastTouchWasMulti = Input.touchCount > 1;
        }
        else
        {
            initTouch = false;
            Delta = Vector2.zero;
            DeltaWorldSpace = Vector3.zero;
            totalDragDistanceSinceStart = 0;
            IsDragging = false;
        }
    }

    public void StopDrag()
    {
        initTouch = false;
        Delta = Vector2.zero;
        DeltaWorldSpace = Vector3.zero;
        totalDragDistanceSinceStart = 0;
        IsDragging = false;
    }
}
