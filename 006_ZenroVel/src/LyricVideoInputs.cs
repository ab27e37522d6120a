/*
 * Holds the three audio band strengths and turns an input selector into a number: a band selector
 * gives that band's strength, and `one` gives a constant 1. StrengthFilter scales a raw strength
 * and eases a stored value towards it, using separate factors for rising and falling.
 */
using UnityEngine;

public class LyricVideoInputs
{
    public enum Type
    {
        one,
        strengthLow,
        strengthMid,
        strengthHigh,
    }

    [System.Serializable]
    public class StrengthFilter
    {
        public float scale = 1f;
        public float blendUp = 1f;
        public float blendDown = 1f;

        /// <summary>
        /// Carries over between calls, so each filter instance smooths a single stream of values.
        /// </summary>
        private float blendedValue;

        /// <summary>
        /// Mathf.Lerp clamps its factor to the range 0 to 1. With scale 1, blendUp 0.5 and a stored
        /// value of 0, two calls with 0.8 return 0.4 and then 0.6. A blend factor of 1 jumps
        /// straight to the new value.
        /// </summary>
        public float Apply(float strength)
        {
            strength *= scale;

            if (strength > blendedValue)
            {
                blendedValue = Mathf.Lerp(blendedValue, strength, blendUp);
            }
            else
            {
                blendedValue = Mathf.Lerp(blendedValue, strength, blendDown);
            }

            return blendedValue;
        }
    }

    public float strengthLow;
    public float strengthMid;
    public float strengthHigh;

    public float GetValue(Type inputType)
    {
        switch (inputType)
        {
            case Type.strengthLow: return strengthLow;
            case Type.strengthMid: return strengthMid;
            case Type.strengthHigh: return strengthHigh;
        }

        // Reached for `one` and for any other value not covered by the cases above.
        return 1f;
    }

    public static bool IsAnimatedType(Type inputType)
    {
        switch (inputType)
        {
            case Type.strengthLow:
            case Type.strengthMid:
            case Type.strengthHigh:
                {
                    return true;
                }
        }

        return false;
    }
}
