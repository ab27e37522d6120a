/*
 * Raises Clicked on mouse-down, or by itself after about six seconds. It passes itself, so one
 * listener handles both a click and an expiry.
 */
using UnityEngine;
using System.Collections;

public class DooberEntity : MonoBehaviour
{
    public string type;

    public event System.Action<DooberEntity> Clicked;

    private float timer = 6f;

    private void Awake()
    {
        StartCoroutine(ExpireTimerRoutine());
    }

    private void OnMouseDown()
    {
        if (Clicked != null)
        {
            Clicked(this);
        }
    }

    private IEnumerator ExpireTimerRoutine()
    {
        float currentTime = 0;

        // Because of <=, the loop exits only after more than six seconds of frame time have
        // accumulated.
        while (currentTime <= timer)
        {
            yield return null;

            currentTime += Time.deltaTime;
        }

        // With no subscribers, expiry does nothing.
        if (transform != null && Clicked != null)
        {
            Clicked(this);
        }
    }
}
