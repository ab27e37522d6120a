using UnityEngine;

/// <summary>
/// Exposes set functions to animator to receive events from outside the callback.
/// </summary>
public class AnimatorControllerExtender : MonoBehaviour
{
	[SerializeField] private Animator animator;

    private string currentParameterName;

    /// <summary>
    /// SetParameterName must be called first; SetInt and SetBool write to the last name that was
    /// set.
    /// </summary>
    public void SetParameterName(string parameterName)
    {
        currentParameterName = parameterName;
    }

    /// <summary>
    /// Sets the integer.
    /// Used for multi-way branching from animations.
    /// Eg. PageUpDown will set close open buttons to inactive states.
    /// </summary>
    /// <param name="i">int </param>
    public void SetInt(int i)
    {
        // One animation event picks the parameter and the next sets its value, since each event
        // passes only one argument.
        animator.SetInteger(currentParameterName, i);
    }
    /// <summary>
    /// Sets the Animator controller bool.
    /// Used for branching.
    /// eg. PageBackForward -> Toggle left - right arrow state.
    /// </summary>
    /// <param name="b">b.</param>
    public void SetBool(bool b)
    {
        animator.SetBool(currentParameterName, b);
    }
}
