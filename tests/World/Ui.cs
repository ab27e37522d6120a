using System;
using System.Reflection;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ZenroVel.Tests.World
{
    /// <summary>
    /// Makes the objects of scenes and prefabs as the editor holds them (components and their
    /// inspector fields, private serialized ones included), and presses their buttons as a player.
    /// </summary>
    static class Ui
    {
        static GameObject prefabs;

        public static GameObject Make(string name, Transform parent, params Type[] components)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null)
                go.transform.SetParent(parent, false);
            foreach (Type t in components)
                go.AddComponent(t);
            return go;
        }

        public static T Make<T>(string name, Transform parent) where T : Component
        {
            return Make(name, parent).AddComponent<T>();
        }

        /// <summary>A prefab: kept under an inactive, persistent holder, so that it never wakes and its copies do.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            if (!prefabs)
            {
                prefabs = new GameObject("TestPrefabs");
                prefabs.SetActive(false);
                UnityEngine.Object.DontDestroyOnLoad(prefabs);
            }
            return Make(name, prefabs.transform, components);
        }

        /// <summary>Sets an inspector field (public or [SerializeField]) by name.</summary>
        public static T Set<T>(T target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return target;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        public static Text Text(Transform parent, string name)
        {
            return Make<Text>(name, parent);
        }

        public static Button Button(Transform parent, string name, UnityAction onClick = null)
        {
            Button b = Make<Button>(name, parent);
            if (onClick != null)
                UnityEventTools.AddPersistentListener(b.onClick, onClick);
            return b;
        }

        /// <summary>Runs frames, as the time a player takes between two taps.</summary>
        public static void Frames(int count = 2)
        {
            for (int i = 0; i < count; i++)
                EngineLoop.RunFrame();
        }

        public static void Click(Component button)
        {
            ((IPointerClickHandler)button).OnPointerClick(new PointerEventData(EventSystem.current));
        }

        /// <summary>Types into a field as a player: a tap, the text, then the end of editing.</summary>
        public static void Type(InputField field, string text)
        {
            field.OnPointerClick(new PointerEventData(EventSystem.current));
            field.text = text;
            field.DeactivateInputField();
        }
    }
}
