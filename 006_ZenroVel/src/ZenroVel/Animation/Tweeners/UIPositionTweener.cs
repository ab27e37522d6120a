using System;
using System.Collections;
using UnityEngine;

namespace ZenroVel.Animation.Tweeners
{
    /// <summary>
    /// Moves a UI rect's anchored position from start to end along the curve, running as a
    /// coroutine on a caller-supplied owner, like FloatTweener.
    /// </summary>
    [Serializable]
    public class UIPositionTweener
    {
        public event Action Finished;

        [SerializeField]
        RectTransform target;

        [SerializeField]
        Vector2 start;

        [SerializeField]
        Vector2 end;

        [SerializeField]
        AnimationCurve curve = AnimationCurve.EaseInOut(0, 0, 1, 1);

        MonoBehaviour owner;

        Coroutine coroutine;

        public void Stop()
        {
            if (owner != null && coroutine != null)
            {
                owner.StopCoroutine(coroutine);
                coroutine = null;
            }
        }

        /// <summary>
        /// Any running tween is stopped first; a null owner or target starts nothing.
        /// </summary>
        public void Tween(MonoBehaviour owner)
        {
            Stop();

            if (owner != null && target != null)
            {
                this.owner = owner;
                coroutine = owner.StartCoroutine(TweenUpdate());
            }
        }

        IEnumerator TweenUpdate()
        {
            // The duration is the time of the curve's last key.
            float totalTime = curve[curve.length - 1].time;
            float currentTime = 0f;

            while (currentTime < totalTime && owner != null)
            {
                target.anchoredPosition = Vector2.Lerp(start, end, curve.Evaluate(currentTime));
                currentTime = Mathf.Clamp(currentTime + Time.deltaTime, 0, totalTime);
                yield return null;
            }

            if (owner != null)
            {
                target.anchoredPosition = end;
            }

            coroutine = null;

            Safe.FireAction(Finished);
        }
    }
}
