/*
 * Forwards a done-state check to the assigned view's CloseAfterAnimation, skipping when
 * unassigned.
 */
using UnityEngine;

public class CloseMarkerAfterAnimation : MonoBehaviour 
{

	public TestQuestProgressView view;
	
	public void CheckForDoneState () 
	{
		if(view != null)
		{
			view.CloseAfterAnimation();
		}
	}
}
