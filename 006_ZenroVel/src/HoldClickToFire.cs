/*
 * Fires OnFire after an input has been held longer than SecondsToFire: three or more touches on
 * mobile, or the backquote key with no delay elsewhere. After firing, startTimer stops further
 * firing until the touches drop below three on mobile, or until the key is pressed again on
 * desktop.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

// Hold a set number of touches for X seconds to fire an event
public class HoldClickToFire : MonoBehaviour
{
    public UnityEvent OnFire;

    public float SecondsToFire = 5.0f;
    
    private float mouseDownTimer = 0.0f;
    private bool startTimer = false;
    private Func<bool> fireCheckTrue;
    private Func<bool> fireCheckFalse;
    
    private void Awake()
    {
        if (Application.isMobilePlatform)
        {
            fireCheckTrue = TouchCheckTrue;
            fireCheckFalse = TouchCheckFalse;
        }
        else
        {
            fireCheckTrue = DesktopCheckTrue;
            fireCheckFalse = DesktopCheckFalse;
            // With zero delay, the first Update with the key held fires, as long as deltaTime is
            // positive.
            SecondsToFire = 0.0f;
        }
    }

    private void Update()
    {
        if (fireCheckTrue())
        {
            mouseDownTimer += Time.deltaTime;

            // The check is strictly greater: with 5 seconds at 60 fps, it fires on the first frame
            // where the total passes 5.0.
            if (mouseDownTimer > SecondsToFire) 
            {
                OnFire.Invoke();
                // Latches so the same hold cannot fire again.
                startTimer = true;
                mouseDownTimer = 0;
            }
        }
        else if (fireCheckFalse())
        {
            startTimer = false;
            mouseDownTimer = 0;
        }
    }

    // For Debugging
    private bool DesktopCheckTrue()
    {
        return Input.GetKey(KeyCode.BackQuote) && !startTimer;
    }

    private bool DesktopCheckFalse()
    {
        // True only on the frame the key goes down, which clears the latch for a new press.
        return Input.GetKeyDown(KeyCode.BackQuote);
    }

    // Only works on touch devices, check how many fingers down
    private bool TouchCheckTrue()
    {
        return Input.touchCount > 2 && !startTimer;
    }

    private bool TouchCheckFalse()
    {
        // Fewer than three touches ends the hold and clears the latch.
        return Input.touchCount < 3;
    }
}
