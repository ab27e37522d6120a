/*
 * Serializable helper that animates a float from start to end over the length of an
 * AnimationCurve, calling a setter each frame from a coroutine on the MonoBehaviour the caller
 * supplies. Starting a new tween stops the running one. A tween that completes sets the exact end
 * value and raises Finished.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ZenroVel.Animation.Tweeners
{
    [Serializable]
    public class FloatTweener
    {
        public event Action Finished;

        MonoBehaviour owner;

        Coroutine coroutine;

        public void Stop()
        {
            // A stopped tween never sets the end value or raises Finished.
            if (owner != null && coroutine != null)
            {
                owner.StopCoroutine(coroutine);
                coroutine = null;
            }
        }

        [SerializeField]
        AnimationCurve curve = AnimationCurve.EaseInOut(0, 0, 1, 1);

        public void Tween(MonoBehaviour owner, float start, float end, Action<float> Set)
        {
            Stop();

            if (owner != null)
            {
                this.owner = owner;
                coroutine = owner.StartCoroutine(TweenUpdate(start, end, Set));
            }
        }

        IEnumerator TweenUpdate(float start, float end, Action<float> SetCurrentValue)
        {
            float startValue = start;
            float endValue = end;

            // Duration is the time of the curve's last key, so the default ease curve lasts one
            // second. The curve output weights the lerp: 0 to 10 at output 0.5 sets 5.
            float totalTime = curve[curve.length - 1].time;
            float currentTime = 0f;

            while (currentTime < totalTime)
            {
                if (owner != null)
                {
                    SetCurrentValue(Mathf.Lerp(startValue, endValue, curve.Evaluate(currentTime)));
                    // Clamping makes the last step land exactly on totalTime, which ends the loop.
                    currentTime = Mathf.Clamp(currentTime + Time.deltaTime, 0, totalTime);
                    yield return null;
                }
            }

            if (owner != null)
            {
                SetCurrentValue(endValue);
            }

            coroutine = null;

            Safe.FireAction(Finished);
        }
    }
}
