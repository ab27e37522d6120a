/*
 * On leaving a state, calls StateFinished on every IAnimStateEventReceiever component of the
 * animator's own GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AnimStateBroadcaster : StateMachineBehaviour
{
	public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		ExecuteEvents.Execute<IAnimStateEventReceiever>(animator.gameObject, null, (x, y) => x.StateFinished());

		base.OnStateExit (animator, stateInfo, layerIndex);
	}
}
