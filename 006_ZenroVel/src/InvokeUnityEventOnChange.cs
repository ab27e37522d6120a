/*
 * Relays this component's enable and disable callbacks to two UnityEvents wired in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class InvokeUnityEventOnChange : MonoBehaviour
{
    public UnityEvent OnDisabled;
    public UnityEvent OnEnabled;

    public void OnDisable()
    {
        OnDisabled.Invoke();
    }

    public void OnEnable()
    {
        OnEnabled.Invoke();
    }
}
