/*
 * Makes this object follow a NavMeshAgent's transform, copying the chosen position axes and the
 * agent's rotation relative to this object's own rotation. It then pushes the result along the
 * main camera's forward axis and adds an orientation-dependent offset. UpdatePosition runs from
 * Update or FixedUpdate depending on SyncOnFixedUpdate, and also whenever the orientation
 * controller raises UpdatedOrientation. The offset applied last time is stored and stripped off at
 * the start of the next run, so offsets never pile up from frame to frame.
 */
using UnityEngine;


public class TestNavAgentProxy : MonoBehaviour
{
	public UnityEngine.NavMeshAgent NavAgent;
	public bool SyncOnFixedUpdate;
	public bool SyncRotationX;
	public bool SyncRotationY;
	public bool SyncRotationZ;
	public bool SyncPositionX;
	public bool SyncPositionY;
	public bool SyncPositionZ;
	public bool IsRelativeOffsets;
	public bool IsWorldAxis;
	public Vector3 Offset;
	public Vector3 FlippedOffset;

	[SerializeField] private float overrideGridOffset;

	private Vector3 lastPosition;
	private bool hasUpdatedLastPosition;
	private int updateCounter = 0;
	private Vector3 lastAppliedOffset;

	private IsoCharacterOrientationController orientationController;

	private IsoGrid grid;

	private void Awake()
	{
		// Adds the main camera's rotation to the object's starting rotation once, before any
		// syncing happens.
		transform.Rotate(Camera.main.transform.rotation.eulerAngles);
		grid = FindObjectOfType<IsoGrid>();
		// Forced off here, so the Update path is used unless something sets it back at runtime.
		SyncOnFixedUpdate = false;
		orientationController = GetComponent<IsoCharacterOrientationController>();
		if(orientationController != null)
		{
			// Repositions at once on an orientation change, so the switch between Offset and
			// FlippedOffset shows without waiting for the next update.
			orientationController.UpdatedOrientation += () => { UpdatePosition(); };
		}
	}

	private void Update()
	{
		if(SyncOnFixedUpdate)
		{
			return;
		}
		UpdatePosition();
	}

	private void FixedUpdate()
	{
		if(!SyncOnFixedUpdate)
		{
			return;
		}
		UpdatePosition();
	}

	private void UpdatePosition()
	{
		// Removes last run's offset first, so newPos is the plain follow position; without this
		// the offset would be added again on every call.
		var newPos = transform.position - lastAppliedOffset;
		var baseRot = transform.rotation;
		// The agent's rotation expressed relative to this object's current rotation, so Rotate
		// below applies only the difference.
		var newRelativeRot = Quaternion.Inverse(baseRot) * NavAgent.transform.rotation;
		var newRot = newRelativeRot.eulerAngles;
		if(SyncPositionX)
		{
			newPos.x = NavAgent.transform.position.x;
		}
		if(SyncPositionY)
		{
			newPos.y = NavAgent.transform.position.y;
		}
		if(SyncPositionZ)
		{
			newPos.z = NavAgent.transform.position.z;
		}
		if(!SyncRotationX)
		{
			newRot.x = 0;
		}
		if(!SyncRotationY)
		{
			newRot.y = 0;
		}
		if(!SyncRotationZ)
		{
			newRot.z = 0;
		}
		// The rotation is skipped only when Z is synced and X and Y are not; every other
		// combination applies it.
		if(SyncRotationX || SyncRotationY || !SyncRotationZ) // TwoD versions; since only Z rot is needed
		{
			transform.Rotate(newRot);
		}
		// Seeds lastPosition on the first run, so the first relative delta is zero instead of a
		// jump from the origin.
		if(!hasUpdatedLastPosition)
		{
			lastPosition = newPos;
		}
		hasUpdatedLastPosition = true;
		// Three modes: absolute placement, a delta along local axes via Translate, or a delta
		// along world axes.
		if(!IsRelativeOffsets)
		{
			transform.position = newPos;
		}
		else if(!IsWorldAxis)
		{
			Vector3 deltaPos = newPos - lastPosition;
			transform.Translate(deltaPos);
		}
		else
		{
			Vector3 deltaPos = newPos - lastPosition;
			transform.position = transform.position + deltaPos;
		}
		lastPosition = newPos;
		Vector3 offset = Vector3.zero;
		if(orientationController != null)
		{
			// Offset when the current orientation carries the Left flag, otherwise FlippedOffset;
			// with no orientation controller the extra offset stays zero.
			offset = orientationController.HasBitFlag(orientationController.CurrentOrientation, CharacterOrientation.Left) ? Offset : FlippedOffset;
		}
		// Depth along the camera's view is the grid's objectOffset plus overrideGridOffset, e.g.
		// 0.5 + 0.25 moves the object 0.75 units along camera forward.
		lastAppliedOffset = Camera.main.transform.forward * (grid.objectOffset + overrideGridOffset) + offset;
		transform.position = newPos + lastAppliedOffset;
	}
}
