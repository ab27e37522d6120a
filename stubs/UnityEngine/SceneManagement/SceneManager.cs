// Stands in for the Unity engine's scene management (namespace UnityEngine.SceneManagement).
// Scenes themselves are not written: a scene is a name, and loading one (here, or through
// Application.LoadLevel/LoadLevelAdditive, which come here) does what the engine does around the
// scene's contents. As in the engine the load happens in the next frame: a single load destroys
// every object not kept with DontDestroyOnLoad and makes the scene the active one; then sceneLoaded
// is raised (a host builds the scene's objects there) and, for a single load, every active script
// gets OnLevelWasLoaded(buildIndex), except for the first scene (the one the player opens with,
// which the engine does not report so). Build indexes are given in the order scenes are first loaded,
// so the first scene loaded is 0.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        private readonly string m_Name;
        private readonly int m_BuildIndex;

        internal Scene(string name, int buildIndex)
        {
            m_Name = name;
            m_BuildIndex = buildIndex;
        }

        public string name
        {
            get { return m_Name ?? string.Empty; }
        }

        public int buildIndex
        {
            get { return m_Name == null ? -1 : m_BuildIndex; }
        }

        // The root objects of the scene: those not moved out of it with DontDestroyOnLoad.
        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in EngineLoop.GetRootGameObjects())
                if (!go.keepOnLoad)
                    roots.Add(go);
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        private sealed class PendingLoad
        {
            public string name;
            public LoadSceneMode mode;
            public AsyncOperation operation;
        }

        private static readonly List<string> s_SceneNames = new List<string>();
        private static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
        private static Scene s_ActiveScene;
        private static SceneLoadRunner s_Runner;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return s_ActiveScene;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Queue(sceneName, mode);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= s_SceneNames.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Queue(s_SceneNames[sceneBuildIndex], mode);
        }

        // Done once the load has happened in a later frame.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return Queue(sceneName, mode);
        }

        private static AsyncOperation Queue(string sceneName, LoadSceneMode mode)
        {
            PendingLoad load = new PendingLoad();
            load.name = sceneName;
            load.mode = mode;
            load.operation = new AsyncOperation();
            s_Pending.Add(load);

            // The runner lives on a hidden object kept across loads; it is made again if something
            // destroyed it.
            if (s_Runner == null)
            {
                GameObject go = new GameObject("SceneManager");
                go.hideFlags = HideFlags.HideAndDontSave;
                go.keepOnLoad = true;
                s_Runner = go.AddComponent<SceneLoadRunner>();
            }
            return load.operation;
        }

        // Runs the loads asked for before this frame; loads asked for meanwhile wait for the next one.
        internal static void RunPendingLoads()
        {
            PendingLoad[] loads = s_Pending.ToArray();
            s_Pending.Clear();
            foreach (PendingLoad load in loads)
            {
                int index = s_SceneNames.IndexOf(load.name);
                if (index < 0)
                {
                    s_SceneNames.Add(load.name);
                    index = s_SceneNames.Count - 1;
                }
                Scene scene = new Scene(load.name, index);
                bool first = s_ActiveScene.buildIndex < 0;

                if (load.mode == LoadSceneMode.Single)
                {
                    EngineLoop.DestroySceneObjects();
                    s_ActiveScene = scene;
                }

                if (sceneLoaded != null)
                    sceneLoaded(scene, load.mode);

                if (load.mode == LoadSceneMode.Single && !first)
                {
                    foreach (GameObject go in EngineLoop.AllGameObjects())
                        if (go && go.activeInHierarchy)
                            Messages.Send(go, "OnLevelWasLoaded", index);
                }
                load.operation.SetDone();
            }
        }
    }

    internal sealed class SceneLoadRunner : MonoBehaviour
    {
        private void Update()
        {
            SceneManager.RunPendingLoads();
        }
    }
}
