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

        /// <summary>A device locale whose decimal separator is a comma (and group separator a point).</summary>
        public static System.Globalization.CultureInfo CommaDecimals()
        {
            System.Globalization.CultureInfo comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            return comma;
        }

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

        /// <summary>
        /// Gives each inspector reference of a view that is still empty an object of its own under
        /// the view (a child with that component, its own references given the same way, depth
        /// levels down), as a scene's views have theirs all set. References the test sets itself
        /// are set before.
        /// </summary>
        public static T Fill<T>(T view, int depth = 2) where T : Component
        {
            FillFields(view, view.GetType(), view.transform, depth);
            return view;
        }

        static void FillFields(object target, System.Type type, Transform parent, int depth)
        {
            for (System.Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)))
                        continue;
                    object value = f.GetValue(target);
                    System.Type ft = f.FieldType;
                    if (ft == typeof(GameObject))
                    {
                        if ((GameObject)value == null)
                            f.SetValue(target, Make(f.Name, parent));
                    }
                    else if (typeof(Component).IsAssignableFrom(ft))
                    {
                        // a reference to another of its own kind (a parent entry) is set at run time
                        if ((Component)value != null || ft.IsAbstract || ft.IsAssignableFrom(type) || type.IsAssignableFrom(ft))
                            continue;
                        if (ft == typeof(Transform) || ft == typeof(RectTransform))
                        {
                            f.SetValue(target, Make(f.Name, parent).transform);
                            continue;
                        }
                        GameObject holder = Make(f.Name, parent);
                        if (ft == typeof(StarSpineComponent))
                            Skeleton(holder);
                        Component made = holder.AddComponent(ft);
                        f.SetValue(target, made);
                        if (depth > 0 && ft.Assembly == typeof(StarPlayerInfo).Assembly)
                            FillFields(made, ft, made.transform, depth - 1);
                    }
                    else if (depth > 0 && ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && ft.Assembly == typeof(StarPlayerInfo).Assembly
                        && !typeof(UnityEventBase).IsAssignableFrom(ft) && ft.GetConstructor(System.Type.EmptyTypes) != null)
                    {
                        if (value == null)
                        {
                            value = Activator.CreateInstance(ft);
                            f.SetValue(target, value);
                        }
                        FillFields(value, ft, parent, depth - 1);
                    }
                }
            }
        }

        /// <summary>The skeleton a spine component's object holds: its renderer, animation and data asset.</summary>
        public static void Skeleton(GameObject go)
        {
            go.AddComponent<MeshRenderer>();
            go.AddComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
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
