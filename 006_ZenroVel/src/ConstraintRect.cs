/*
 * When invoked from the context menu, sets the Constrained rect's top anchor to the target height
 * plus the offset height, as a fraction of the parent height.
 */
using UnityEngine;
using UnityEngine.Events;

public class ConstraintRect : MonoBehaviour
{
    public RectTransform Parent;

    public RectTransform Constrained;

    public RectTransform target;

    public RectTransform Offset;

    public Canvas MainCanvas;

    public UnityEvent ReachedMaxHeight;

    public float sizeY;

    public void Update()
    {
    }

    [ContextMenu("Modify Size")]
    public void ModifySize()
    {
        float sizedY = target.sizeDelta.y;

        // The offset is added only while the target is shorter than the parent. For example, a
        // target of 300, an offset of 50 and a parent of 1000 give an anchor of 0.35.
        sizedY = sizedY >= Parent.rect.height ? Parent.rect.height : sizedY + Offset.rect.height;
        float newHeight = sizedY / Parent.rect.height;
        Constrained.anchorMax = new Vector2(Constrained.anchorMax.x, newHeight);
    }
}
