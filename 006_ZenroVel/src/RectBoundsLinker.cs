using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used to programatically link a rectangle relative to another.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(RectTransform))]
public class RectBoundsLinker : MonoBehaviour
{
    public enum LinkType{LeftSize, TopBounds}

    // General ///

    /// <summary>
    /// The left padding between the linked space.
    /// </summary>
    public float leftPadding;

    /// <summary>
    /// The particular type of properties being linked
    /// </summary>
    public LinkType linkType;

    /// <summary>
    /// The reference rect to host the size of the current rectangle
    /// </summary>
    public RectTransform referenceRect;

    /// <summary>
    /// (optional) A reference to the layout element in case you have it.
    /// </summary>
    public LayoutElement layoutElement;

    // Unity Specifics ///

    private RectTransform rect;

    private void Awake()
    {
        rect = (RectTransform)transform;
    }

	private void Update()
    {
        // Without a reference rect nothing is resized. This runs every frame, in the editor too.
        if(referenceRect == null) { return; }

	    switch (linkType)
	    {
	        case LinkType.LeftSize:
            // LeftSize keeps the right edge and moves the left edge past the reference width. For
            // example, width 100 with padding 8 gives offsetMin.x = 108.
            rect.offsetMin = new Vector2(referenceRect.rect.width + leftPadding, rect.offsetMin.y);
            break;

            case LinkType.TopBounds:
            // TopBounds sets the height to the reference height plus its anchored y. For example,
            // 200 + 30 gives 230.
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, referenceRect.rect.height + referenceRect.anchoredPosition.y);
            break;
            default: throw new ArgumentOutOfRangeException();
	    }

        if(layoutElement != null)
        {
            // This mirrors the final height into the layout element, so layout groups reserve the
            // same space.
            layoutElement.minHeight = rect.rect.height;
        }
	}
}
