/*
 * A draggable handle for one sticker on the preview. A press selects it, and dragging moves it to
 * the pointer. Each move writes the normalized position, rotation and scale to both the visual
 * sticker and its data record. Start positions the handle from the saved data. Remove notifies the
 * listener and then destroys the handle, while OnDestroyed fires on any destruction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LyricVideoStickerInteractable : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    public GameObject selectedObjects;
    public LyricVideoSticker sticker;
    public float rotation;
    public float scale = 1f;

    /// <summary>
    /// Listeners set by the editor. OnSelected fires only when a handle becomes selected, never
    /// when it is deselected.
    /// </summary>
    public System.Action<LyricVideoStickerInteractable> OnSelected;
    public System.Action<LyricVideoStickerInteractable> OnRemoved;
    public System.Action<LyricVideoStickerInteractable> OnDestroyed;

    private bool selected;

    public bool Selected
    {
        get { return selected; }
        set { SetSelected(value); }
    }

    public void OnPointerDown(PointerEventData data)
    {
        SetSelected(true);
    }

    public void OnDrag(PointerEventData data)
    {
        Vector2 localPoint = Vector2.zero;
        // The pointer is converted into the parent rect's local space using the camera that saw
        // the press. If it cannot be mapped, the handle stays where it is.
        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform, data.position, data.pressEventCamera, out localPoint))
        {
            transform.localPosition = localPoint;
            SyncStickerPosition();
        }
    }

    /// <summary>
    /// The listener runs before Destroy so it can still read the sticker. The object itself is
    /// removed at the end of the frame.
    /// </summary>
    public void Remove()
    {
        if (OnRemoved != null)
        {
            OnRemoved(this);
        }

        GameObject.Destroy(gameObject);
    }

    void Start()
    {
        // Converts the saved fraction back into local units. For example, (0.5, 0.25) in a 400 by
        // 200 parent gives (200, 50). The handle is then synced so the visual sticker matches it.
        if(sticker != null)
        {
            scale = sticker.data.scale;
            rotation = sticker.data.degrees;

            RectTransform rectTransform = transform.parent as RectTransform;
            Vector2 pos = sticker.data.position;
            pos.x *= rectTransform.rect.width;
            pos.y *= rectTransform.rect.height;
            transform.localPosition = new Vector3(pos.x, pos.y, 0f);

            SyncStickerPosition();
        }
    }

    void OnDestroy()
    {
        if (OnDestroyed != null)
        {
            OnDestroyed(this);
        }
    }

    private void SetSelected(bool b)
    {
        selected = b;

        if (selectedObjects != null)
        {
            selectedObjects.SetActive(selected);
        }

        if (selected && OnSelected != null)
        {
            OnSelected(this);
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// The inverse of the conversion in Start: local position divided by the parent's size. The
    /// visual sticker and the data record receive the same values.
    /// </summary>
    private void SyncStickerPosition()
    {
        if (sticker != null)
        {
            RectTransform parentRectTransform = transform.parent as RectTransform;
            Vector2 p = Vector2.zero;
            p.x = transform.localPosition.x / parentRectTransform.rect.width;
            p.y = transform.localPosition.y / parentRectTransform.rect.height;
            sticker.SetNormalizedPosition(p);
            sticker.SetRotation(rotation);
            sticker.SetScale(scale);

            sticker.data.position = p;
            sticker.data.degrees = rotation;
            sticker.data.scale = scale;
        }
    }
}
