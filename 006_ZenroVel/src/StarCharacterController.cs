/*
 * Tap-to-walk control. On touch start, and on each frame while dragging, it raycasts from the
 * mouse position, sends the NavMeshAgent to the hit point, faces the character by the sign of its
 * x scale and switches the Spine animation between walk and idle. Arrival is estimated in
 * FixedUpdate rather than read from the agent. The isWalking and isIdling flags stop the same
 * looping animation from restarting.
 */
using UnityEngine;
using Spine;

public class StarCharacterController : MonoBehaviour
{
	public float walkSpeed;
	public string walkAnim;
	public string idleAnim;
	public StarSimpleTapGesture tapGestures;
	public UnityEngine.NavMeshAgent navAgent;
	
	Vector3 targetPos;
	float travelDistance;
	float currentDistanceWalked;
	
	StarSpineComponent starSpine;
	
	bool isMoving;
	bool isWalking;
	bool isIdling;
	
	void Start ()
	{
		starSpine = GetComponent<StarSpineComponent>();
		
		tapGestures.TouchStarted += OnTouchStarted;
	}

	private void OnTouchStarted(Vector2 tPosition)
	{
		SetupMove();
		CheckWhichAnimToPlay();
	}

	void Update ()
	{
		// While dragging, the destination is recomputed every frame. Because the walk animation is
		// already playing, CheckWhichAnimToPlay does not restart it.
		if (tapGestures.IsDraggingAndMoving)
		{
			SetupMove();
			CheckWhichAnimToPlay();
		}
	}
	
	void FixedUpdate ()
	{
		if (!isMoving)
		{
			return;
		}
		
		// Distance builds up at walkSpeed*500 units per second. With walkSpeed 0.01 that is 5 per
		// second, so a 10-unit straight-line trip switches to idle after about 2 seconds, whatever
		// the agent's actual path.
		currentDistanceWalked += Time.fixedDeltaTime * walkSpeed * 500;
		
		if (!(currentDistanceWalked < travelDistance))
		{
			isMoving = false;
			PlayIdle();
		}
		
	}

	void SetupMove()
	{
		Ray ray;
        RaycastHit hit;

        // A miss has no point to walk to (hit.point would be the world origin), so the character
        // keeps its current move or idle.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (!Physics.Raycast(ray, out hit))
        {
            return;
        }
		isMoving = true;
		
		Vector3 planeClickPos = hit.point;

		targetPos = planeClickPos;
		travelDistance = Vector3.Distance(targetPos, transform.position);
		currentDistanceWalked = 0;
		
		navAgent.SetDestination(targetPos);
		
		// Moving left forces the x scale negative; moving right forces it positive.
		if ((targetPos - transform.position).x < 0)
		{
			Vector3 flip = transform.localScale;
			flip.x = -Mathf.Abs(flip.x);
			transform.localScale = flip;
		}
		else
		{
			Vector3 flip = transform.localScale;
			flip.x = Mathf.Abs(flip.x);
			transform.localScale = flip;
		}
	}


	void CheckWhichAnimToPlay()
	{

		// A raycast miss leaves isMoving unchanged, so the current animation continues.
		if (isMoving && !isWalking)
		{
			PlayWalk();
		}
		else if (!isMoving && !isIdling)
		{
			PlayIdle();
		}
	}

	void PlayIdle()
	{
		starSpine.PlayAnimation(idleAnim, true, 0);
		isIdling = true;
		isWalking = false;
	}

	
	void PlayWalk()
	{
		starSpine.PlayAnimation(walkAnim, true, 0);
		isIdling = false;
		isWalking = true;
	}
}
