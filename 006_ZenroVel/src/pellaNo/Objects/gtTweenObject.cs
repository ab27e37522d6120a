using System;
using UnityEngine;


namespace pellaNo.Objects
{
    /// <summary>
    /// One tween made by gtTweener.AddTween: moves the chosen values of a tweenable object from
    /// where they are (or a given start) to their targets between the time it was added and
    /// EndTime, on game time or fixed game time, eased by its progress style. The Tween* calls
    /// choose the values and return the tween, so calls can be chained; WithCallback sets the
    /// function called with a gtTweenEvent (ETweenEvent_Type.Complete) when it finishes.
    /// </summary>
    public class gtTweenObject
    {
        /// <summary>
        /// Called when the tween finishes. Target is the tweened object's gameObject and UserData
        /// the data given to WithCallback.
        /// </summary>
        public delegate void TweenCallbackFunction(gtTweenEvent pEvent);

        private IGtTweenable sceneObject;
        private bool useFixedTime;
        private bool rect;
        private double startTime;
        private double durationMS;
        private gtTweener.EProgressStyle progressStyle = gtTweener.EProgressStyle.Linear;

        private bool[] active = new bool[(int)gtTweener.ETweenType.Count];
        private float[] from = new float[(int)gtTweener.ETweenType.Count];
        private float[] to = new float[(int)gtTweener.ETweenType.Count];
        private Vector2 dimsFrom;
        private Vector2 dimsTo;

        // Curved: the angle runs from curveFrom to curveTo along a circle of curveRadius that
        // touches the point (curveX, curveY); curveSide picks the side it bends to.
        private float curveX;
        private float curveY;
        private float curveRadius;
        private float curveFrom;
        private float curveTo;
        private float curveSide;

        private TweenCallbackFunction callback;
        private object callbackData;

        public gtTweenObject(IGtTweenable sceneObject, double durationMS, bool useFixedTime, bool rect)
        {
            this.sceneObject = sceneObject;
            this.durationMS = durationMS;
            this.useFixedTime = useFixedTime;
            this.rect = rect;
            startTime = useFixedTime ? gtTimer.CurrentFixedGameTime : gtTimer.CurrentGameTime;
        }

        public IGtTweenable SceneObject
        {
            get { return sceneObject; }
        }

        public bool UseFixedUpdateTime
        {
            get { return useFixedTime; }
        }

        /// <summary>
        /// The time (on this tween's clock, in milliseconds) at which it is complete.
        /// </summary>
        public double EndTime
        {
            get { return startTime + durationMS; }
        }

        public gtTweenObject SetProgressStyle(gtTweener.EProgressStyle style)
        {
            progressStyle = style;
            return this;
        }

        /// <summary>
        /// The tweened object's gameObject, or null once it was destroyed.
        /// </summary>
        public GameObject GetGameObject()
        {
            if (IsDeadTween())
                return null;
            return sceneObject.gameObject;
        }

        /// <summary>
        /// True when the tweened object is gone, so the tween can only be dropped.
        /// </summary>
        public bool IsDeadTween()
        {
            if (sceneObject == null)
                return true;
            UnityEngine.Object unityObject = sceneObject as UnityEngine.Object;
            if (sceneObject is UnityEngine.Object && unityObject == null)
                return true;
            return sceneObject.gameObject == null;
        }

        public gtTweenObject TweenAlpha(float alpha)
        {
            return Add(gtTweener.ETweenType.Alpha, sceneObject.Alpha, alpha);
        }

        public gtTweenObject TweenAlpha(float alpha, float startAlpha)
        {
            sceneObject.Alpha = startAlpha;
            return Add(gtTweener.ETweenType.Alpha, startAlpha, alpha);
        }

        public gtTweenObject TweenY(float y)
        {
            return Add(gtTweener.ETweenType.Y, GetPosition(rect).y, y);
        }

        public gtTweenObject TweenXRect(float x)
        {
            return Add(gtTweener.ETweenType.RectX, GetPosition(true).x, x);
        }

        public gtTweenObject TweenYRect(float y)
        {
            return Add(gtTweener.ETweenType.RectY, GetPosition(true).y, y);
        }

        public gtTweenObject TweenZRotate(float degrees)
        {
            return Add(gtTweener.ETweenType.RotateZ, sceneObject.LocalRotation.z, degrees);
        }

        public gtTweenObject TweenScaleX(float scale)
        {
            return Add(gtTweener.ETweenType.ScaleX, sceneObject.LocalScale.x, scale);
        }

        public gtTweenObject TweenScaleY(float scale)
        {
            return Add(gtTweener.ETweenType.ScaleY, sceneObject.LocalScale.y, scale);
        }

        public gtTweenObject TweenDimensions(Vector2 dimensions)
        {
            dimsFrom = sceneObject.Dimensions;
            dimsTo = dimensions;
            active[(int)gtTweener.ETweenType.Dims] = true;
            return this;
        }

        /// <summary>
        /// Fans a row of items out of the point (x, y) along a circle of the given radius: item
        /// index ends (index + 1) item heights (itemRect.height) along the arc, below the point,
        /// bent right, or left when inverted. reverse brings it back from there to the point.
        /// </summary>
        public gtTweenObject TweenCurved(int index, float x, float y, Rect itemRect, float radius, bool reverse, bool inverted)
        {
            curveX = x;
            curveY = y;
            curveRadius = radius;
            curveSide = inverted ? -1f : 1f;
            float angle = (radius != 0f) ? (index + 1) * itemRect.height / radius : 0f;
            curveFrom = reverse ? angle : 0f;
            curveTo = reverse ? 0f : angle;
            active[(int)gtTweener.ETweenType.Curved] = true;
            return this;
        }

        public gtTweenObject WithCallback(TweenCallbackFunction callback, object userData = null)
        {
            this.callback = callback;
            callbackData = userData;
            return this;
        }

        /// <summary>
        /// Moves the values to where they are at currTime. Returns true when the object was
        /// destroyed, so that the tweener drops the tween.
        /// </summary>
        public bool HandleTween(double currTime)
        {
            if (IsDeadTween())
                return true;

            float progress = (durationMS > 0) ? (float)((currTime - startTime) / durationMS) : 1f;
            Apply(Mathf.Clamp01(progress));
            return false;
        }

        /// <summary>
        /// Sets the final values and calls the callback.
        /// </summary>
        public void Finish()
        {
            GameObject target = null;
            if (!IsDeadTween())
            {
                Apply(1f);
                target = sceneObject.gameObject;
            }

            if (callback != null)
            {
                callback(new gtTweenEvent(ETweenEvent_Type.Complete, target, callbackData));
            }
        }

        private gtTweenObject Add(gtTweener.ETweenType type, float start, float end)
        {
            active[(int)type] = true;
            from[(int)type] = start;
            to[(int)type] = end;
            return this;
        }

        private float Ease(float t)
        {
            switch (progressStyle)
            {
                case gtTweener.EProgressStyle.Cubic:
                    return t * t * t;
                case gtTweener.EProgressStyle.EaseIn:
                    return pellaNo.Utilities.gtMath.EaseIn(t);
                case gtTweener.EProgressStyle.EaseOut:
                    return 1f - (1f - t) * (1f - t);
                case gtTweener.EProgressStyle.EaseInOut:
                    return pellaNo.Utilities.gtMath.EaseInEaseOut(t);
                default:
                    return t;
            }
        }

        private float Value(gtTweener.ETweenType type, float t)
        {
            return from[(int)type] + (to[(int)type] - from[(int)type]) * t;
        }

        private void Apply(float progress)
        {
            float t = Ease(progress);

            if (active[(int)gtTweener.ETweenType.Alpha])
            {
                float alpha = Value(gtTweener.ETweenType.Alpha, t);
                sceneObject.Alpha = alpha;
                sceneObject.OnFadeTween(alpha);
                sceneObject.OnChildAlphaTween(alpha, progress);
            }

            if (active[(int)gtTweener.ETweenType.Y])
            {
                Vector2 position = GetPosition(rect);
                position.y = Value(gtTweener.ETweenType.Y, t);
                SetPosition(rect, position);
            }

            if (active[(int)gtTweener.ETweenType.RectX] || active[(int)gtTweener.ETweenType.RectY])
            {
                Vector2 position = GetPosition(true);
                if (active[(int)gtTweener.ETweenType.RectX])
                    position.x = Value(gtTweener.ETweenType.RectX, t);
                if (active[(int)gtTweener.ETweenType.RectY])
                    position.y = Value(gtTweener.ETweenType.RectY, t);
                SetPosition(true, position);
            }

            if (active[(int)gtTweener.ETweenType.Curved])
            {
                float angle = curveFrom + (curveTo - curveFrom) * t;
                Vector2 position = new Vector2(curveX + curveSide * curveRadius * (1f - (float)Math.Cos(angle)),
                                               curveY - curveRadius * (float)Math.Sin(angle));
                SetPosition(true, position);
            }

            if (active[(int)gtTweener.ETweenType.RotateZ])
            {
                Vector3 rotation = sceneObject.LocalRotation;
                rotation.z = Value(gtTweener.ETweenType.RotateZ, t);
                sceneObject.LocalRotation = rotation;
            }

            if (active[(int)gtTweener.ETweenType.ScaleX] || active[(int)gtTweener.ETweenType.ScaleY])
            {
                Vector3 scale = sceneObject.LocalScale;
                if (active[(int)gtTweener.ETweenType.ScaleX])
                    scale.x = Value(gtTweener.ETweenType.ScaleX, t);
                if (active[(int)gtTweener.ETweenType.ScaleY])
                    scale.y = Value(gtTweener.ETweenType.ScaleY, t);
                sceneObject.LocalScale = scale;
            }

            if (active[(int)gtTweener.ETweenType.Dims])
            {
                sceneObject.Dimensions = dimsFrom + (dimsTo - dimsFrom) * t;
            }
        }

        // Rect positions are the RectTransform's anchored position; objects without one (and
        // the other positions) use the local position.
        private Vector2 GetPosition(bool useRect)
        {
            RectTransform rectTransform = useRect ? sceneObject.gameObject.GetComponent<RectTransform>() : null;
            if (rectTransform != null)
                return rectTransform.anchoredPosition;
            Vector3 local = sceneObject.LocalPosition;
            return new Vector2(local.x, local.y);
        }

        private void SetPosition(bool useRect, Vector2 position)
        {
            RectTransform rectTransform = useRect ? sceneObject.gameObject.GetComponent<RectTransform>() : null;
            if (rectTransform != null)
            {
                rectTransform.anchoredPosition = position;
                return;
            }
            Vector3 local = sceneObject.LocalPosition;
            sceneObject.LocalPosition = new Vector3(position.x, position.y, local.z);
        }
    }
}
