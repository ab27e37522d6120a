/*
 * Extension reporting whether a component is an instance of T, including subclasses and interface
 * implementations.
 */
using UnityEngine;

using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
    {
        public static bool IsSameOrSubclassOf<T>(this Component t)
        {
            return t is T;
        }
    }
}
