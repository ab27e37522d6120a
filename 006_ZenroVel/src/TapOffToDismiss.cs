using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// An invisible full-screen catcher placed just behind a panel: a tap anywhere off the panel
/// raises OnClicked, which the panel uses to close itself.
/// </summary>
public class TapOffToDismiss : MonoBehaviour, IPointerClickHandler
{
    public UnityEvent OnClicked = new UnityEvent();

    /// <summary>
    /// Makes the catcher as the sibling just below panel (drawn behind it, so taps on the panel
    /// still reach the panel), stretched far past the screen on every side.
    /// </summary>
    public static TapOffToDismiss Create(Transform panel)
    {
        GameObject go = new GameObject("TapOffToDismiss", typeof(RectTransform));
        RectTransform rect = go.GetComponent<RectTransform>();
        rect.SetParent(panel.parent, false);
        rect.SetSiblingIndex(panel.GetSiblingIndex());
        rect.anchorMin = new Vector2(0.5f, 0.5f);
        rect.anchorMax = new Vector2(0.5f, 0.5f);
        rect.sizeDelta = new Vector2(10000f, 10000f);

        // A fully transparent image is what the UI raycast hits.
        Image image = go.AddComponent<Image>();
        image.color = new Color(0f, 0f, 0f, 0f);

        return go.AddComponent<TapOffToDismiss>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClicked.Invoke();
    }
}
