/*
 * Keeps a UI element over a world object. Each LateUpdate takes the target's position plus offset,
 * projects it through the main camera to the screen, maps it back onto the canvas plane and moves
 * the RectTransform there. Nothing moves until SetTargetAndCanvas supplies the target, canvas and
 * offset.
 */
using UnityEngine;

public class TestFollowCharacterScreenPos : MonoBehaviour
{
    RectTransform rectTransform;
    GameObject target;
	Canvas canvas;

	public Vector3 characterOffset = new Vector3(-2.7f, 11f, 3.5f);
    Vector3 offset;

	bool useGameObjectTarget = false;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void LateUpdate()
    {
        if(target == null || canvas == null) return;

        var pos = target.transform.position + offset;

        var screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, pos);
        
        Vector3 result;

        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(canvas.transform as RectTransform, screenPoint, canvas.worldCamera, out result))
        {
            rectTransform.position = result;
        }
    }

    public void SetTargetAndCanvas(GameObject target, Canvas canvas, Vector3 offset)
    {
        this.target = target;
        this.canvas = canvas;
        this.offset = offset;
	    useGameObjectTarget = true;
    }
}
