using UnityEngine;

public class ExitAnimator : StateMachineBehaviour
{
	/// <summary>
	/// Switches the Animator off as soon as this state is entered. Nothing here turns it back on.
	/// </summary>
	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.enabled = false;
	}
}
