/*
 * On pointer click, snaps this object's Animator to the start of its Normal state and samples it
 * at once; it does nothing without an Animator.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ForceNormalButtonStateOnClick : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick( PointerEventData eventData )
    {
		ForceNormalButtonState();
    }
	
	public void ForceNormalButtonState()
	{
		Animator animator = GetComponent< Animator >();
		if( animator != null ) 
		{
			float normalPos = 0f;
			animator.Play( "Normal", -1, normalPos );
			animator.Update( 0f );
		}
	}
}
