using UnityEngine;

/// <summary>
/// Star spine pivot offset helper
/// </summary>
public class StarSpinePivotOffsetHelper : MonoBehaviour
{
    /// <summary>
    /// Gets the pivot offset.
    /// </summary>
    /// <value>The pivot offset.</value>
    public Vector2 pivotOffset { get; private set; }
    /// <summary>
    /// The position is captured in Awake, before any movement, and offsets are measured from it.
    /// </summary>
    private Vector3 originalPos;

    private void Awake()
    {
        originalPos = transform.localPosition;
    }

    /// <summary>
    /// Calculates the new pivot offset.
    /// </summary>
    public void CalculateNewOffset()
    {
        var offset = transform.localPosition - originalPos;
        // The axes are swapped on purpose: the X of the offset comes from the Y movement, and Y
        // comes from X.
        pivotOffset = new Vector2(offset.y, offset.x);
    }
}
