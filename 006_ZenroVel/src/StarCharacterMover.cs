/*
 * Moves a character with a NavMeshAgent in response to BaseCharacterController MoveToPosition
 * events, or direct calls, and reports the outcome through one-shot callbacks. Only one
 * completed/cancelled pair is stored at a time. A new accepted move first fires the pending
 * cancelled callback, and arrival, detected in Update, fires completed and drops both. Sit
 * disables the agent. PlaceCharacter re-enables it and warps, and when the agent is not on a
 * NavMesh it waits up to 5 seconds first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarCharacterMover : MonoBehaviour
{
	[SerializeField]
	private BaseCharacterController charController;
	[SerializeField]
	private NavMeshAgent navAgent;
	
	Vector3 targetPos;

	public bool IsMoving
	{
		// Based on velocity, so a frame where the agent is pathing but momentarily stopped reads
		// as not moving.
		get { return (navAgent.velocity.sqrMagnitude > 0f); }
	}

	bool hasPath = false;
	bool isSitting = false;
	public bool IsSitting
	{
		get { return (isSitting && !IsMoving); }
	}

	public Vector3 CurrentVelocity
	{
		get { return (navAgent.velocity); }
	}
	
	System.Action completedAction;
	System.Action cancelledAction;
	
	void Awake()
	{
		charController.MoveToPosition += OnMoveToPosition;
	}

	void OnMoveToPosition (Vector3 position)
	{
		SetupMove(position);
	}
	
	public Vector3 NavAgentPosition
	{
		get { return navAgent.transform.position; }
	}
	
	public Vector3 NavAgentDestination
	{
		get { return navAgent.destination; }
	}

	void Update()
	{
		// A bit nasty but we need it because pathPending isn't enough to tell us 
		// we've had a path at some point.
		hasPath |= navAgent.hasPath;
		// Arrival means the path is computed, the agent is within stoppingDistance, and it either
		// has no path or has stopped.
		if (hasPath && !navAgent.pathPending)
		{
			if (navAgent.remainingDistance <= navAgent.stoppingDistance)
			{
				if (!navAgent.hasPath || navAgent.velocity.sqrMagnitude == 0f)
				{
					hasPath = false;
					if (completedAction != null)
					{
						// The callback fields are cleared after completedAction returns.
						completedAction();
						completedAction = null;
						cancelledAction = null;
					}
					if (navAgent.hasPath) navAgent.ResetPath();
				}
			}
		}
	}
	
	void FixedUpdate()
	{
		
	}
	
	public void PlaceCharacter(Vector3 pos, bool force = false)
	{
		if (isSitting)
		{
			navAgent.enabled = true;
		}
		isSitting = false;
		
		if (navAgent.isOnNavMesh || force)
		{
			navAgent.Warp(pos);
		}
		else
		{
			StartCoroutine(WaitUntilInNavMesh(pos));
		}
	}
	
	public void StopMoving()
	{
		// Pending callbacks stay stored; cancelledAction is not invoked here.
		navAgent.SetDestination(navAgent.transform.position);
	}
	
	public bool SetupMove(Vector3 targetPos, System.Action completedAction = null, System.Action cancelledAction = null)
	{
		navAgent.enabled = true;
		
		// This is a straight-line check. With stoppingDistance 0.5, a target 0.3 away completes at
		// once and returns true, and the cancelledAction passed in is neither stored nor called.
		bool alreadyThere = (navAgent.transform.position - targetPos).magnitude <= navAgent.stoppingDistance;
		if (alreadyThere)
		{
			if (this.cancelledAction != null)
			{
				this.cancelledAction();
				this.cancelledAction = null;
			}
			this.completedAction = null;
			hasPath = false;
			if (navAgent.isOnNavMesh) navAgent.ResetPath();
			if (completedAction != null)
			{
				completedAction();
			}
			
			return (true);
		}
		
		bool setResult = navAgent.SetDestination(targetPos);
		if (setResult)
		{
			isSitting = false;
			this.targetPos = targetPos;
			
			if (this.cancelledAction != null)
			{
				this.cancelledAction();
				this.cancelledAction = null;
			}
			this.completedAction = completedAction;
			this.cancelledAction = cancelledAction;
		}
		else
		{
			// On failure only the new cancelledAction runs. Callbacks from an earlier move stay
			// pending.
			Debug.Log("Failed to set the destination of the NavMeshAgent");
			if (cancelledAction != null)
			{
				cancelledAction();
			}
		}
		
		return (setResult);
	}
	
	public bool Sit(Vector3 pos, CharacterOrientation orientation)
	{
		// A disabled agent neither moves nor follows paths until PlaceCharacter or SetupMove
		// re-enables it.
		navAgent.enabled = false;
		isSitting = true;
		IsoCharacterOrientationController ioC = GetComponent<IsoCharacterOrientationController>();
		ioC.Reorient(orientation);
		
		return (true);
	}
	
	// Naughty Coroutine
	IEnumerator WaitUntilInNavMesh(Vector3 pos)
	{
		float timeoutTimer = 0.0f;
		// The timeout counts Time.deltaTime. After 5 seconds the warp is attempted whether or not
		// the agent reached a NavMesh.
		while (!navAgent.isOnNavMesh && timeoutTimer < 5.0f)
		{
			timeoutTimer += Time.deltaTime;
			yield return null;
		}
		
		navAgent.Warp(pos);
	}
}
