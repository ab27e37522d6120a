/*
 * Raises the ShowHintEnd tutorial event, then destroys the object this component is attached to.
 */
using UnityEngine;

public class StarTutorialHintDismisser : MonoBehaviour 
{
	public void DismissHint()
  {
    pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(pellaNo.ETutorial_Type.ShowHintEnd));
	  DestroyImmediate(gameObject);
  }
}
