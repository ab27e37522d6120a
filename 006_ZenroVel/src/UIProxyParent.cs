using UnityEngine;

//This can be on any UI element, including things in Analytics.  It would generally be used in the case of panels that have to slide off screens.  You might want a main panel, then a duplicate at a fixed location serving as decoration to look like it came off the main panel.
public class UIProxyParent : MonoBehaviour
{
    private RectTransform parentTrans;//We expect this was something like the main panel.  See above.
    private Vector2 previousPos;//This is the position of the parent at last frame.
    private RectTransform rectTrans;//This is expected to be used on something with a RectTransform.
    private CanvasGroup parentCanvasGroup; // used to track parent's canvasgroup's alpha and interactibility
    private CanvasGroup canvasGroup;


    /// <summary>
    /// Components are cached in Awake so SetParent can be called on the same frame the object is
    /// created.
    /// </summary>
    private void Awake() //You might benefit from Start here instead.  I have to have some states serialized that have to be set up this frame, but I never wrote this to be dynamic.
    {
        rectTrans = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
    }

    // Match the position of the parent RectTransform
    private void LateUpdate()
    {
        if(parentTrans == null)//It would probably be fine, but I figure we shouldn't be taking things for granted.
            return;

        // Applies only the parent's movement since the last frame, so this element keeps its own
        // offset.
        Vector2 change = parentTrans.anchoredPosition - previousPos;//Parent had to move this much from last frame.
        rectTrans.anchoredPosition += change;//So, we need to be moving this much this frame.
        previousPos = parentTrans.anchoredPosition;//Record parent's position at the end of the frame.

        // Alpha and interactability are copied only when the parent has a CanvasGroup; this object
        // then needs one too.
        if (parentCanvasGroup != null)
        {
            canvasGroup.alpha = parentCanvasGroup.alpha;
            canvasGroup.interactable = parentCanvasGroup.interactable;
        }
    }

    public void SetParent(RectTransform parent)
    {
        //NOTE:  Make sure the Start function is well done to avoid any order issues in Edit->ProjectSettings->Script Execution Order.  I seem to recall having issues in comparing two RectTransforms to each other in Start, hence why I have a public function.  Those seem to have worked out just fine, but I'll still give this one to you anyway.
        parentTrans = parent;
        // Seeding previousPos here stops the first LateUpdate from jumping by the parent's full
        // position.
        previousPos = parentTrans.anchoredPosition;
        parentCanvasGroup = parentTrans.gameObject.GetComponent<CanvasGroup>();
    }
}
