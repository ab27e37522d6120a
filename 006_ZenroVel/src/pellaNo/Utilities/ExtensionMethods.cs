using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace pellaNo.Utilities
{
    /// <summary>
    /// Small helpers the scripts call as extension methods.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// The elements in order with the ones at from and to exchanged; the source is left as it is.
        /// </summary>
        public static IEnumerable<T> Swap<T>(IEnumerable<T> source, int from, int to)
        {
            List<T> list = new List<T>(source);
            T temp = list[from];
            list[from] = list[to];
            list[to] = temp;
            return list;
        }

        /// <summary>
        /// True when index points at an element of the list (0 to Count - 1).
        /// </summary>
        public static bool IsValidIndex<T>(this List<T> list, int index)
        {
            return index >= 0 && index < list.Count;
        }

        /// <summary>
        /// Sorts the list in place; stable, so equal elements keep their order.
        /// </summary>
        public static void InsertionSort<T>(this List<T> list, Comparison<T> comparison)
        {
            for (int i = 1; i < list.Count; ++i)
            {
                T item = list[i];
                int j = i - 1;
                while (j >= 0 && comparison(list[j], item) > 0)
                {
                    list[j + 1] = list[j];
                    --j;
                }
                list[j + 1] = item;
            }
        }

        /// <summary>
        /// A random point inside the box (each axis between min and max).
        /// </summary>
        public static Vector3 GetRandomPointInBounds(this Bounds bounds)
        {
            return new Vector3(
                UnityEngine.Random.Range(bounds.min.x, bounds.max.x),
                UnityEngine.Random.Range(bounds.min.y, bounds.max.y),
                UnityEngine.Random.Range(bounds.min.z, bounds.max.z));
        }

        /// <summary>
        /// Sets the text when there is a Text to set (a label not wired in the scene is skipped).
        /// </summary>
        public static void SafeSetText(this Text label, string text)
        {
            if (label != null)
            {
                label.text = text;
            }
        }
    }
}
