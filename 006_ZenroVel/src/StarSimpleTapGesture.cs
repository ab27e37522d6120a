/*
 * Tracks left-button presses, raising TouchStarted on press and TouchEnded on release unless the
 * release is over UI. While the button is held, it accumulates the distance moved and flags a drag
 * once that distance reaches DistanceTillDrag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StarSimpleTapGesture : MonoBehaviour {
    /// <summary>
    /// Distance before touch becomes a "Drag" instead of "tap"
    /// </summary>
    [Tooltip("Distance before touch becomes a 'Drag' instead of 'Tap'")]
    public float DistanceTillDrag;

    public event System.Action<Vector2> TouchStarted;

    public event System.Action<Vector2> TouchEnded;

    public bool IsDragging { get; private set; }

    public bool IsDraggingAndMoving { get; private set; }

    public Vector2 LastDragDelta { get; private set; }

    public Vector3 LastMousePosition { get; private set; }

    private Vector2 startingPos;

    private float totalDragDistanceSinceStart;

    private bool passedInitialDragDistance;

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startingPos = Input.mousePosition;
            if (TouchStarted != null)
            {
                TouchStarted(startingPos);
            }
        }
        else if (Input.GetMouseButton(0))
        {
            // Because LastMousePosition is refreshed at the end of every frame, the press frame
            // adds nothing and accumulation starts from the press point.
            totalDragDistanceSinceStart += Vector2.Distance(LastMousePosition, Input.mousePosition);
            passedInitialDragDistance = totalDragDistanceSinceStart >= DistanceTillDrag;
            IsDragging = passedInitialDragDistance;
            // This is true only on held frames where the pointer actually moved after the drag
            // threshold was passed.
            IsDraggingAndMoving = IsDragging && LastMousePosition != Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            totalDragDistanceSinceStart = 0;
            IsDragging = false;

            if (TouchEnded != null && !Utilities.IsPointerOverUIObject())
            {
                TouchEnded(Input.mousePosition);
            }
        }

        LastMousePosition = Input.mousePosition;
    }
}
