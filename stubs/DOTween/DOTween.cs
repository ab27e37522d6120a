// Stands in for DOTween, the tween engine: DOTween.Sequence, tweens that move a transform to a
// point or along a path (DOMove, DOPath), their settings (ease, delay, speed) and callbacks. Tweens
// start on the frame after they are made and run in the player loop on a hidden runner object;
// paths are followed point to point in straight lines whatever the path type, and a tween whose
// target has been destroyed is dropped without its callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad
    }

    public enum PathType
    {
        Linear, CatmullRom
    }

    public enum PathMode
    {
        Ignore, Full3D, TopDown2D, Sidescroller2D
    }

    public delegate void TweenCallback();

    public static class DOTween
    {
        private static List<Tween> running = new List<Tween>();
        private static DOTweenComponent runner;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Add(Tween t)
        {
            running.Add(t);
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
        }

        internal static void Remove(Tween t)
        {
            running.Remove(t);
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.Step(deltaTime))
                    running.Remove(t);
            }
        }
    }

    /// <summary>
    /// The hidden object whose Update steps the running tweens.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public abstract class Tween
    {
        internal float duration, delay, elapsed;
        internal bool speedBased, started;
        internal Ease ease = Ease.Unset;
        internal AnimationCurve easeCurve;
        internal TweenCallback onUpdate, onComplete;

        internal Tween()
        {
            DOTween.Add(this);
        }

        /// <summary>
        /// How far the tween has got, 0 to 1.
        /// </summary>
        public float ElapsedDirectionalPercentage()
        {
            return duration <= 0 ? (started ? 1f : 0f) : Mathf.Clamp01(elapsed / duration);
        }

        internal virtual bool TargetGone()
        {
            return false;
        }

        internal virtual void Startup()
        {
        }

        internal abstract void Advance(float deltaTime);

        /// <summary>
        /// Runs the delay, then the tween; true once it has completed (or its target is gone).
        /// </summary>
        internal bool Step(float deltaTime)
        {
            if (TargetGone())
                return true;
            if (!started)
            {
                if (delay > 0)
                {
                    delay -= deltaTime;
                    if (delay > 0)
                        return false;
                    deltaTime = -delay;
                    delay = 0;
                }
                started = true;
                Startup();
            }
            elapsed = Math.Min(elapsed + deltaTime, duration);
            Advance(deltaTime);
            if (onUpdate != null)
                onUpdate();
            if (elapsed < duration)
                return false;
            if (onComplete != null)
                onComplete();
            return true;
        }

        internal float Eased(float t)
        {
            if (easeCurve != null)
                return easeCurve.Evaluate(t);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                default: return t * (2f - t); // OutQuad, the default ease
            }
        }
    }

    /// <summary>
    /// Moves a transform's position through its points, at even speed along the way.
    /// </summary>
    public class Tweener : Tween
    {
        private Transform target;
        private Vector3[] path;
        private bool snapping;
        private Vector3[] points;
        private float[] lengths;
        private float total;

        internal Tweener(Transform target, Vector3[] path, float duration, bool snapping)
        {
            this.target = target;
            this.path = path;
            this.duration = duration;
            this.snapping = snapping;
        }

        internal override bool TargetGone()
        {
            return target == null;
        }

        internal override void Startup()
        {
            points = new Vector3[path.Length + 1];
            points[0] = target.position;
            Array.Copy(path, 0, points, 1, path.Length);
            lengths = new float[path.Length];
            total = 0;
            for (int i = 0; i < lengths.Length; i++)
            {
                lengths[i] = Vector3.Distance(points[i], points[i + 1]);
                total += lengths[i];
            }
            if (speedBased)
                duration = duration > 0 ? total / duration : 0;
        }

        internal override void Advance(float deltaTime)
        {
            float along = total * Eased(duration <= 0 ? 1f : elapsed / duration);
            Vector3 position = points[points.Length - 1];
            for (int i = 0; i < lengths.Length; i++)
            {
                if (along <= lengths[i] && lengths[i] > 0)
                {
                    position = Vector3.Lerp(points[i], points[i + 1], along / lengths[i]);
                    break;
                }
                along -= lengths[i];
            }
            if (snapping)
                position = new Vector3(Mathf.Round(position.x), Mathf.Round(position.y), Mathf.Round(position.z));
            target.position = position;
        }
    }

    /// <summary>
    /// Plays its tweens one after another; a tween appended to it no longer runs on its own.
    /// </summary>
    public class Sequence : Tween
    {
        private List<Tween> items = new List<Tween>();
        private int current;

        public Sequence Append(Tween t)
        {
            DOTween.Remove(t);
            items.Add(t);
            duration += t.delay + t.duration;
            return this;
        }

        internal override void Advance(float deltaTime)
        {
            if (current < items.Count && items[current].Step(deltaTime))
                current++;
            if (current >= items.Count)
                elapsed = duration;
            else if (elapsed >= duration)
                elapsed = duration - 0.0001f; // the tweens have not finished yet
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            t.easeCurve = null;
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.easeCurve = animCurve;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>
        /// With speed, the duration given to the tween is units per second.
        /// </summary>
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween
        {
            t.speedBased = isSpeedBased;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping)
        {
            return new Tweener(target, new Vector3[] { endValue }, duration, snapping);
        }

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10)
        {
            return new Tweener(target, path, duration, false);
        }
    }

    /// <summary>
    /// DOTween Pro's component that plays a tween set up in the inspector. Scenes are not loaded
    /// here, so no tween is ever set up on it and DOPlay has nothing to start.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay()
        {
        }
    }
}
