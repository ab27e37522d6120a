/*
 * Passes pointer presses on the preview area to whatever handler is subscribed. If there is no
 * subscriber, the press is ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LyricVideoPreviewInteractable : MonoBehaviour, IPointerDownHandler
{
    public System.Action<PointerEventData> onPointerDown;

    public void OnPointerDown(PointerEventData data)
    {
        if (onPointerDown != null)
        {
            onPointerDown(data);
        }
    }
}
