/*
 * On leaving the animator state, sets one parameter configured in the inspector. The chosen type
 * decides which value field is used, and a trigger uses none of them.
 */
using UnityEngine;

public class SetParameter : StateMachineBehaviour
{
	public string paramName;
	public AnimatorControllerParameterType paramType;
	public int intValue;
	public float floatValue;
	public bool boolValue;
	
	public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{		
		SetParameterValue(animator);
		
		base.OnStateExit (animator, stateInfo, layerIndex);
	}
	
	private void SetParameterValue(Animator animator)
	{
		for (int i = 0; i < animator.parameters.Length; i++) 
		{
			// Both name and type must match, so a parameter with the right name but another type
			// is left unchanged.
			if (animator.parameters[i].name == paramName && animator.parameters[i].type == paramType) 
			{
				switch (paramType) 
				{
				case AnimatorControllerParameterType.Bool:
					animator.SetBool(paramName, boolValue);
					break;
					
				case AnimatorControllerParameterType.Float:
					animator.SetFloat(paramName, floatValue);
					break;
					
				case AnimatorControllerParameterType.Int:
					animator.SetInteger (paramName, intValue);
					break;
					
				case AnimatorControllerParameterType.Trigger:
					animator.SetTrigger(paramName);
					break;
				}
			}
		}
	}
}
