using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class stickermover : MonoBehaviour, IPointerDownHandler, IDragHandler
{

    int cursprite;
    float spriteTimer;
    float animspeed = 1.0f;

    public Image sprite1;
    public Image sprite2;

    public Vector2 mouseOffset;

	public RectTransform panelRectTransform;
	public RectTransform canvasRectTransform;
    

    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        

        spriteTimer += Time.deltaTime;
        if(spriteTimer >= animspeed)
        {
            // Subtracting the interval instead of resetting to zero keeps leftover time, so the
            // frame rate holds steady across frames of different lengths.
            spriteTimer -= animspeed;
            // Toggles between 0 and 1 once per animspeed seconds, swapping between the two frames.
            cursprite ^= 1;
            if (cursprite == 0)
            {
                GetComponent<Image>().sprite = sprite1.sprite;
            }
            else
            {
                GetComponent<Image>().sprite = sprite2.sprite;
            }
        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        // Set the offset when we first click the draggable area image.
        mouseOffset = GetPointerOffSet (panelRectTransform, data.position);
    }

    public void OnDrag(PointerEventData data)
    {
		// The panel follows the pointer directly. The offset stored on pointer down is not
		// applied, so the panel's pivot jumps to the pointer.
		panelRectTransform.position = data.position;
    }

	private Vector2 GetPointerOffSet(RectTransform rt, Vector2 pointerPos)
	{
		// Work out where the pointer is, relative to the center of the
		// object we are dragging.
		Vector2 centered = GetCenteredPointerPos (pointerPos);
		
		return centered - (Vector2)rt.localPosition;
	}
    
	private Vector2 GetCenteredPointerPos(Vector2 pointerPos)
	{

		// Converts screen pixels to coordinates relative to the screen centre, then scales by the
		// canvas scale. For example, on a 1920x1080 screen, (960, 540) maps to (0, 0).
		Vector2 mouseInputs = new Vector2( pointerPos.x - Screen.width/2f, pointerPos.y - Screen.height/2f);

		// apply scale factor for device resolution
		mouseInputs.x *= canvasRectTransform.localScale.x;
		mouseInputs.y *= canvasRectTransform.localScale.y;

		return mouseInputs;
	}
}
