/*
 * Serializable pair of an animation name and a facing flag. The constructor stores backFacing in
 * animationFacing, and Clone builds a separate instance from both fields.
 */
using System;

namespace ZenroVel.Scripting.Types
{
    [Serializable]
    public class AnimationSelector
    {
        public bool animationFacing;
        public string animationName;

        public AnimationSelector(string animation = "", bool backFacing = false)
        {
            animationFacing = backFacing;
            animationName = animation;
        }

        public AnimationSelector Clone() { return new AnimationSelector(animationName, animationFacing); }
    }
}
