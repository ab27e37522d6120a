using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Null-safe UI helpers: each call does nothing when its target (or action) is missing or
/// destroyed, so views can be wired partly in the inspector.
/// </summary>
public static class Safe
{
    public static void SetActive(GameObject target, bool active)
    {
        if (target != null)
        {
            target.SetActive(active);
        }
    }

    /// <summary>
    /// Switches the component's whole GameObject.
    /// </summary>
    public static void SetActive(Component target, bool active)
    {
        if (target != null)
        {
            target.gameObject.SetActive(active);
        }
    }

    public static void SetText(Text target, string text)
    {
        if (target != null)
        {
            target.text = text;
        }
    }

    public static void SetColor(Graphic target, Color color)
    {
        if (target != null)
        {
            target.color = color;
        }
    }

    public static void SetInteractable(Selectable target, bool interactable)
    {
        if (target != null)
        {
            target.interactable = interactable;
        }
    }

    public static void FireAction(this Action action)
    {
        if (action != null)
        {
            action();
        }
    }

    public static void FireAction<T>(Action<T> action, T arg)
    {
        if (action != null)
        {
            action(arg);
        }
    }

    public static void FireAction<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2)
    {
        if (action != null)
        {
            action(arg1, arg2);
        }
    }
}
