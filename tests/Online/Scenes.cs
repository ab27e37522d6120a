using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using ZenroVel.Tests.Start;

namespace ZenroVel.Tests.Online
{
    /// <summary>
    /// Helpers to make what the scenes and prefabs of the online jobs hold, as the editor holds them
    /// (scenes are not written), and to read what the stand-in server keeps.
    /// </summary>
    public static class Scenes
    {
        /// <summary>Makes the scene's objects whenever it is loaded (additively too).</summary>
        public static UnityAction<Scene, LoadSceneMode> OnLoad(string scene, Action make)
        {
            UnityAction<Scene, LoadSceneMode> onLoaded = (s, mode) =>
            {
                if (s.name == scene)
                    make();
            };
            SceneManager.sceneLoaded += onLoaded;
            return onLoaded;
        }

        public static T Add<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null)
                go.transform.SetParent(parent.transform);
            return go.AddComponent<T>();
        }

        public static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform);
            return go;
        }

        static GameObject prefabs;

        /// <summary>A prefab: kept under an inactive, persistent holder, so that it never wakes and its copies do.</summary>
        public static T Prefab<T>(string name) where T : Component
        {
            if (!prefabs)
            {
                prefabs = new GameObject("OnlinePrefabs");
                prefabs.SetActive(false);
                UnityEngine.Object.DontDestroyOnLoad(prefabs);
            }
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(prefabs.transform);
            return go.AddComponent<T>();
        }

        /// <summary>What the stand-in server keeps of an area (its state file), as text.</summary>
        public static string Kept(StartedProgram program, string area)
        {
            string file = System.IO.Path.Combine(program.Server.StateFolder, area + ".json");
            return System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : string.Empty;
        }

        /// <summary>Sets an inspector field (public or [SerializeField]) as the scene holds it.</summary>
        public static void Set(object component, string field, object value)
        {
            FieldInfo f = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            f.SetValue(component, value);
        }
    }
}
