using System;

namespace pellaNo.Utilities
{
    /// <summary>
    /// Easing curves over a 0..1 progress, as the camera pans and zooms and the travel list use
    /// them (and gtTweenObject for the tweener's EaseIn and EaseInOut styles).
    /// </summary>
    public class gtMath
    {
        /// <summary>
        /// Starts slow and speeds up: t squared.
        /// </summary>
        public static float EaseIn(float t)
        {
            return t * t;
        }

        /// <summary>
        /// Starts and ends slow: the smoothstep curve, 0 at 0, 0.5 at 0.5, 1 at 1.
        /// </summary>
        public static float EaseInEaseOut(float t)
        {
            return t * t * (3f - 2f * t);
        }
    }
}
