// Stands in for the Unity engine's player loop. The engine itself runs frames; here the host calls
// EngineLoop.RunFrame()/RunFrames(n). Each frame: Time advances, pending Start() calls run, then
// FixedUpdate, Update, coroutines (yield null / WaitForSeconds / WWW / AsyncOperation / nested),
// LateUpdate, canvas layout, WaitForEndOfFrame coroutines, and last the objects given to Destroy are destroyed.
// Awake/OnEnable run when a component is added to an active object or its object becomes active,
// OnDisable/OnDestroy when it is disabled/destroyed. Messages are found by name, public or not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();

        // Length of a frame when RunFrame() is called without one (seconds, before Time.timeScale).
        public static float DefaultFrameTime = 1f / 30f;

        // Set by the scene manager side to its loader. Application.LoadLevel calls SceneManager itself.
        public static Action<string, bool> LoadLevelHandler;

        // Calls a message on every active script (OnApplicationQuit, OnApplicationPause ...).
        public static void SendToAll(string message)
        {
            foreach (MonoBehaviour mb in ActiveBehaviours())
                if (!mb.destroyed)
                    Messages.Call(mb, message);
        }

        public static void SendToAll(string message, object value)
        {
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    Messages.Send(go, message, value);
        }

        public static void RunFrame()
        {
            RunFrame(DefaultFrameTime);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
                RunFrame(DefaultFrameTime);
        }

        // Runs frames until the condition holds or maxFrames have run; returns whether it holds.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                    return true;
                RunFrame(DefaultFrameTime);
            }
            return condition();
        }

        public static void RunFrame(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            RunPendingStarts();
            RunFixedUpdates();
            foreach (MonoBehaviour mb in ActiveBehaviours())
                if (mb.enabled && started.Contains(mb) && mb.isActiveAndEnabled && !mb.destroyed)
                    Messages.Call(mb, "Update");
            RunPendingStarts();
            ResumeCoroutines(false);
            foreach (MonoBehaviour mb in ActiveBehaviours())
                if (mb.enabled && started.Contains(mb) && mb.isActiveAndEnabled && !mb.destroyed)
                    Messages.Call(mb, "LateUpdate");
            Canvas.ForceUpdateCanvases();
            ResumeCoroutines(true);
            // Destroys happen only here, after the end-of-frame coroutines have resumed. Unity
            // carries out a pending Destroy before the frame is rendered, which is before
            // WaitForEndOfFrame coroutines resume.
            ProcessDestroys();
        }

        // Destroys every object that was not kept with DontDestroyOnLoad (a scene change).
        public static void DestroySceneObjects()
        {
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad)
                    DestroyObject(go);
        }

        // Destroys everything, for a fresh start (tests).
        public static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.transform.parent == null)
                    DestroyObject(go);
            gameObjects.Clear();
            scriptableObjects.Clear();
            pendingStart.Clear();
            started.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
        }

        // The root objects of the scene, in creation order.
        public static GameObject[] GetRootGameObjects()
        {
            // Roots kept with DontDestroyOnLoad are listed here with the rest. In Unity those
            // objects move to a separate scene, so the active scene's GetRootGameObjects leaves
            // them out.
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in gameObjects)
                if (!go.destroyed && go.transform.parent == null)
                    roots.Add(go);
            return roots.ToArray();
        }

        internal static void Register(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            gameObjects.Remove(go);
        }

        internal static void Register(ScriptableObject so)
        {
            scriptableObjects.Add(so);
        }

        internal static GameObject[] AllGameObjects()
        {
            return gameObjects.ToArray();
        }

        internal static int RootIndex(GameObject go)
        {
            return Array.IndexOf(GetRootGameObjects(), go);
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c))
                        yield return c;
            }
            foreach (ScriptableObject so in scriptableObjects.ToArray())
                if (!so.destroyed && type.IsInstanceOfType(so))
                    yield return so;
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in gameObjects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null)
                        list.Add(mb);
                }
            }
            return list;
        }

        static float fixedTimeOwed;

        // FixedUpdate runs once for each Time.fixedDeltaTime the frame covered (at most
        // Time.maximumDeltaTime's worth); Time.deltaTime is the fixed step meanwhile.
        static void RunFixedUpdates()
        {
            fixedTimeOwed += Math.Min(Time.deltaTime, Time.maximumDeltaTime);
            if (Time.fixedDeltaTime <= 0f || fixedTimeOwed < Time.fixedDeltaTime)
                return;
            Time.inFixedStep = true;
            try
            {
                while (fixedTimeOwed >= Time.fixedDeltaTime)
                {
                    fixedTimeOwed -= Time.fixedDeltaTime;
                    foreach (MonoBehaviour mb in ActiveBehaviours())
                        if (mb.enabled && started.Contains(mb) && mb.isActiveAndEnabled && !mb.destroyed)
                            Messages.Call(mb, "FixedUpdate");
                }
            }
            finally
            {
                Time.inFixedStep = false;
            }
        }

        static void RunPendingStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.destroyed || started.Contains(mb))
                        continue;
                    if (!mb.isActiveAndEnabled)
                        continue;
                    started.Add(mb);
                    object result = Messages.Call(mb, "Start");
                    IEnumerator routine = result as IEnumerator;
                    if (routine != null)
                        StartCoroutine(mb, routine, null);
                }
            }
        }

        // ---- object life ----

        internal static void ComponentAdded(Component c)
        {
            if (!c.owner.activeInHierarchy)
                return;
            Awake(c);
            Behaviour b = c as Behaviour;
            if (b != null && b.enabled && !c.destroyed && c.owner.activeInHierarchy)
                CallEnable(b);
        }

        static void Awake(Component c)
        {
            if (c.awoken)
                return;
            c.awoken = true;
            Behaviour b = c as Behaviour;
            if (b != null)
                b.EngineAwake();
            if (c is MonoBehaviour)
                Messages.Call(c, "Awake");
        }

        internal static void CallEnable(Behaviour b)
        {
            b.EngineEnable();
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null)
                return;
            Messages.Call(mb, "OnEnable");
            if (!started.Contains(mb) && !pendingStart.Contains(mb))
                pendingStart.Add(mb);
        }

        internal static void CallDisable(Behaviour b)
        {
            b.EngineDisable();
            if (b is MonoBehaviour)
                Messages.Call(b, "OnDisable");
        }

        // The object (and those below it) just became active in the hierarchy.
        internal static void Activate(GameObject go)
        {
            foreach (GameObject g in Subtree(go))
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c.destroyed || !g.activeInHierarchy)
                        continue;
                    Awake(c);
                    Behaviour b = c as Behaviour;
                    if (b != null && b.enabled && !c.destroyed && g.activeInHierarchy)
                        CallEnable(b);
                }
            }
        }

        // The object (and those below it) just stopped being active in the hierarchy.
        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in Subtree(go))
            {
                foreach (Component c in g.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null || c.destroyed || !c.awoken)
                        continue;
                    if (b.enabled)
                        CallDisable(b);
                    MonoBehaviour mb = b as MonoBehaviour;
                    if (mb != null)
                        mb.StopAllCoroutines();
                }
            }
        }

        // The object and its descendants that are active below it (the root's own flag is not looked at).
        static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            list.Add(go);
            for (int i = 0; i < list.Count; i++)
                foreach (Transform child in list[i].transform.children)
                    if (child.gameObject.activeSelf)
                        list.Add(child.gameObject);
            return list;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= Time.time);
            pendingDestroy.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> p in due)
                if (p.Key)
                    DestroyObject(p.Key);
        }

        internal static void DestroyObject(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                Behaviour b = c as Behaviour;
                if (b != null && b.enabled && c.awoken && c.owner.activeInHierarchy)
                    CallDisable(b);
                if (c.awoken && c is MonoBehaviour)
                    Messages.Call(c, "OnDestroy");
                StopScripts(c);
                c.DestroyNow();
                return;
            }
            ScriptableObject so = obj as ScriptableObject;
            if (so != null)
            {
                Messages.Call(so, "OnDisable");
                Messages.Call(so, "OnDestroy");
                scriptableObjects.Remove(so);
            }
            obj.DestroyNow();
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = new List<GameObject>();
            all.Add(go);
            for (int i = 0; i < all.Count; i++)
                foreach (Transform child in all[i].transform.children)
                    all.Add(child.gameObject);
            if (go.activeInHierarchy)
                Deactivate(go);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c.awoken && c is MonoBehaviour && !c.destroyed)
                        Messages.Call(c, "OnDestroy");
            Transform parent = go.transform.parent;
            if (parent != null)
                parent.children.Remove(go.transform);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray())
                {
                    StopScripts(c);
                    c.destroyed = true;
                }
                g.DestroyNow();
            }
        }

        static void StopScripts(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
                return;
            mb.StopAllCoroutines();
            pendingStart.Remove(mb);
            started.Remove(mb);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (owner.owner == null || !owner.owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine, methodName);
            owner.coroutines.Add(co);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        internal static void CoroutineEnded(Coroutine co)
        {
            coroutines.Remove(co);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.finished)
                    continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy)
                {
                    co.Stop();
                    continue;
                }
                if (co.IsReady(endOfFrame))
                    co.Advance();
            }
        }
    }

    // Finds and calls the scripts' message methods (by name, any visibility, base classes included).
    internal static class Messages
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo[] found;
            if (cache.TryGetValue(key, out found))
                return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
                        list.Add(m);
            found = list.ToArray();
            cache[key] = found;
            return found;
        }

        static MethodInfo Pick(MethodInfo[] methods, object value, bool withValue)
        {
            MethodInfo noArg = null;
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                {
                    if (noArg == null)
                        noArg = m;
                }
                else if (withValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                {
                    return m;
                }
            }
            return noArg;
        }

        // Calls the message with no argument; returns what it returned (null when it is missing).
        internal static object Call(Object target, string name)
        {
            MethodInfo m = Pick(Find(target.GetType(), name), null, false);
            if (m == null)
                return null;
            return Invoke(target, m, null);
        }

        static object Invoke(object target, MethodInfo m, object value)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // SendMessage: calls the method on every script of the object; returns whether one had it.
        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed)
                    continue;
                MethodInfo m = Pick(Find(c.GetType(), name), value, true);
                if (m == null)
                    continue;
                received = true;
                Invoke(c, m, value);
            }
            return received;
        }
    }
}
