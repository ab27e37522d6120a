/*
 * Reports a pinch as the shrink in distance between the first two touches since the previous
 * frame, scaled by the inherited Multiplier. It raises PinchMoved only for positive values and
 * reads zero with fewer than two touches.
 */
using UnityEngine;

public class StarSimplePinchGesture : BaseZoomInput {
    public event System.Action<float> PinchMoved;

    private void Update()
    {
        if (Input.touchCount > 1 && !Utilities.IsPointerOverUIObject())
        {
            var touchZero = Input.GetTouch(0);
            var touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float currentMagnitude = (touchZero.position - touchOne.position).magnitude;
            // Example: fingers 200 apart last frame and 150 now give 50; spreading them gives a
            // negative value, which updates Delta but raises no event.
            float difference = prevMagnitude - currentMagnitude;

            Delta = difference;
            if (PinchMoved != null && Delta > 0)
            {
                PinchMoved(Delta);
            }
        }
        else
        {
            Delta = 0;
        }
    }
}
