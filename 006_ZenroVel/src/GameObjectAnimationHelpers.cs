/*
 * Lets animation events switch the object on or off with an int, where nonzero means active, or
 * fire Callback1.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameObjectAnimationHelpers : MonoBehaviour {

    public UnityEvent Callback1;
    
    public void SetActiveState(int state)
    {
        this.gameObject.SetActive(System.Convert.ToBoolean(state));
    }

    public void InvokeCallback1()
    {
        Callback1.Invoke();
    }
}
