using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Raises event for custom code in contextual ui, when vinette state finishes.
/// Handles the IVinetteHandler interface.
/// </summary>
public class AnimStateEventRelay : MonoBehaviour, IEventSystemHandler, IAnimStateEventReceiever
{
    public UnityEvent OnStateFinished;

    /// <summary>
    /// Forwards the animation state's finish to whatever listeners are wired to OnStateFinished in
    /// the inspector.
    /// </summary>
    public void StateFinished()
    {
        OnStateFinished.Invoke();
    }
}
