/*
 * Pans an orthographic camera from drag input, with inertia, and keeps the view inside a box
 * collider. Update stores the latest drag delta, or decays it when not dragging. LateUpdate adds
 * that delta to the local position and then clamps. Clamping shrinks the collider's extents by the
 * camera's visible size, so the view edges stay within the box's original area.
 */
using pellaNo.Objects;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class StarIsoPanner : MonoBehaviour
{
	public BoxCollider bounds;

	public float DampenAmount;

	public float offsetAdjustment;

	public bool disableYPanning;

	public StarSimpleDragGesture dragInput;

	private float currentTime;

	private float boundsMaxHeight;

	private float boundsMaxWidth;

	private Vector3 currentDelta;

	private Camera cameraRef;

	public bool IsPlayerPanningDisabled { get; set; }

	private void Awake()
	{
		cameraRef = GetComponent<Camera>();
		// The full size is captured once, because CheckCameraFrustrumForBounds overwrites
		// bounds.extents every frame.
		boundsMaxHeight = bounds.extents.y * 2f;
		boundsMaxWidth = bounds.extents.x * 2f;
	}

	private void Update()
	{
		if (dragInput.IsDragging && dragInput.DeltaWorldSpace.magnitude > 0f)
		{
			// Returns before currentDelta or the dampening timer are touched.
			if (IsPlayerPanningDisabled)
			{
				return;
			}
			currentDelta = dragInput.DeltaWorldSpace;
			// Resetting the timer makes the decay start gently again after each drag.
			currentTime = 0f;
		}
		else
		{
			Dampen();
		}
	}

	private void LateUpdate()
	{
		Pan();
	}

	private void Pan()
	{
		Vector3 vector = currentDelta;
		base.transform.localPosition += new Vector3(vector.x, (!disableYPanning) ? vector.y : 0f, 0f);
		CheckCameraFrustrumForBounds();
	}

	private void Dampen()
	{
		// The lerp factor grows by deltaTime * DampenAmount and is capped at 1. For example, with
		// DampenAmount 2 at 60 fps it rises about 0.033 per frame, and the delta reaches zero
		// after about 0.5 s.
		currentTime = Mathf.Min(currentTime, 1f);
		currentDelta = Vector3.Lerp(currentDelta, Vector3.zero, currentTime);
		currentTime += Time.deltaTime * DampenAmount;
	}

	private void CheckCameraFrustrumForBounds()
	{
		// Example: a box 40 wide with orthographicSize 5 and aspect 2 gives a 20-wide view, so the
		// camera center may move across 20 units, which means extents.x is 10.
		Vector3 extents = new Vector3(boundsMaxWidth - cameraRef.orthographicSize * 2f * cameraRef.aspect, boundsMaxHeight - cameraRef.orthographicSize * 2f, 0f);
		extents.x /= 2f;
		extents.y /= 2f;
		bounds.extents = extents;
		if (!bounds.bounds.Contains(cameraRef.transform.position))
		{
			// An out-of-range position is snapped to the nearest point inside the shrunken box.
			cameraRef.transform.position = bounds.bounds.ClosestPoint(cameraRef.transform.position);
		}
	}

	private void OnDrawGizmos()
	{
		if (Application.isPlaying)
		{
			// Runs in play mode only, because cameraRef is assigned in Awake; the spheres mark the
			// four viewport corners.
			Gizmos.DrawSphere(cameraRef.ViewportToWorldPoint(new Vector3(0f, 0f, cameraRef.transform.position.z)), 1f);
			Gizmos.DrawSphere(cameraRef.ViewportToWorldPoint(new Vector3(0f, 1f, cameraRef.transform.position.z)), 1f);
			Gizmos.DrawSphere(cameraRef.ViewportToWorldPoint(new Vector3(1f, 0f, cameraRef.transform.position.z)), 1f);
			Gizmos.DrawSphere(cameraRef.ViewportToWorldPoint(new Vector3(1f, 1f, cameraRef.transform.position.z)), 1f);
		}
	}
}
