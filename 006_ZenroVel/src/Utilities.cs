using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene lookups that also reach inactive objects, and a UI hit test for touch input.
/// </summary>
public static class Utilities
{
    /// <summary>
    /// The first object of the active scene with this name, active or not (GameObject.Find only
    /// sees active ones). Searches each root and its children, depth first.
    /// </summary>
    public static GameObject FindGameObjectInAll(string name)
    {
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            if (root.name == name)
            {
                return root;
            }
            GameObject found = FindGameObjectInAll(root, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// The first descendant of parent with this name, active or not, depth first in child
    /// order. depth is how far below the original parent this call is; callers pass 0 or leave it
    /// out. Null when parent is null or nothing matches.
    /// </summary>
    public static GameObject FindGameObjectInAll(GameObject parent, string name, int depth = 0)
    {
        if (parent == null)
        {
            return null;
        }
        Transform transform = parent.transform;
        for (int i = 0; i < transform.childCount; ++i)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.name == name)
            {
                return child;
            }
            GameObject found = FindGameObjectInAll(child, name, depth + 1);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// True when the pointer (the first touch, else the mouse) is over a UI element that takes
    /// raycasts, so world input under it should be ignored. Raycasts at the position rather than
    /// asking IsPointerOverGameObject, which only knows the mouse pointer, not touches.
    /// </summary>
    public static bool IsPointerOverUIObject()
    {
        if (EventSystem.current == null)
        {
            return false;
        }
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        return results.Count > 0;
    }

    /// <summary>
    /// Orders strings the way people read them: runs of digits compare by their value, so
    /// "item2" comes before "item10"; other characters compare ordinally.
    /// </summary>
    public class AlphanumericComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                return string.CompareOrdinal(x, y);
            }
            int i = 0;
            int j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int startX = i;
                    int startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) ++i;
                    while (j < y.Length && char.IsDigit(y[j])) ++j;
                    string numberX = x.Substring(startX, i - startX).TrimStart('0');
                    string numberY = y.Substring(startY, j - startY).TrimStart('0');
                    if (numberX.Length != numberY.Length)
                    {
                        return numberX.Length < numberY.Length ? -1 : 1;
                    }
                    int digits = string.CompareOrdinal(numberX, numberY);
                    if (digits != 0)
                    {
                        return digits;
                    }
                }
                else
                {
                    if (x[i] != y[j])
                    {
                        return x[i] < y[j] ? -1 : 1;
                    }
                    ++i;
                    ++j;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
