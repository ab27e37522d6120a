using UnityEngine;

/// <summary>
/// Scales its object with a UI rect: each frame the uniform scale is the rect's height over
/// referenceHeight. Switched off where a fixed scale is wanted.
/// </summary>
public class ScaledBasedOnRectSize : MonoBehaviour
{
    public RectTransform rect;

    /// <summary>
    /// The rect height at which the object has scale 1.
    /// </summary>
    public float referenceHeight = 100.0f;

    private void LateUpdate()
    {
        if (rect == null || referenceHeight <= 0.0f)
        {
            return;
        }

        float scale = rect.rect.height / referenceHeight;
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
