using pellaNo.GameSystems;
using pellaNo.Objects;

namespace elriLio.Framework
{
    /// <summary>
    /// The scene list asset (Resources/ScriptableObjects/elriLiocenes, or the bundle asset of that
    /// name): one LocationData per scene in the build, the load scene and the scene a new game
    /// starts in. Read through the static members; created on first use.
    /// </summary>
    public class elriLiocenes : gtScriptableObject<elriLiocenes>
    {
        public LocationData[] scenesInBuild = new LocationData[0];
        public string loadScene = "loadscene";
        public string defaultScene = string.Empty;

        public static LocationData[] GetScenesInBuild()
        {
            return Create().scenesInBuild;
        }

        /// <summary>
        /// Null when the scene is not in the list.
        /// </summary>
        public static LocationData GetLocationDataFromSceneName(string sceneName)
        {
            LocationData[] scenes = GetScenesInBuild();
            for (int x = 0; x < scenes.Length; ++x)
            {
                if (scenes[x] != null && scenes[x].GetUnitySceneName() == sceneName)
                {
                    return scenes[x];
                }
            }
            return null;
        }

        public static string GetLoadScene()
        {
            return Create().loadScene;
        }

        public static string GetDefaultScene()
        {
            return Create().defaultScene;
        }

        public static void ClearInstance()
        {
            Destroy();
        }

        /// <summary>
        /// Reads the scene list asset again.
        /// </summary>
        public static void UpdateScenesInBuild()
        {
            ClearInstance();
            Create();
        }
    }
}
