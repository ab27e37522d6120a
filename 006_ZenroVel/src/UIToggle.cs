/*
 * Flips a flag on each Toggle call, starting from off. Odd-numbered calls invoke On and
 * even-numbered calls invoke Off.
 */
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    private bool toggled = false;

    public UnityEngine.Events.UnityEvent On;
    public UnityEngine.Events.UnityEvent Off;

    public void Toggle()
    {
        toggled = !toggled;

        if (toggled)
        {
            On.Invoke();
        }
        else
        {
            Off.Invoke();
        }
    }
}
