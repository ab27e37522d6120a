using pellaNo.GameSystems;
using elriLio.Framework;
using pellaNo.Objects;

namespace pellaNo
{
    /// <summary>
    /// The game's view of the scene list: the scenes in the build and their LocationData, read
    /// from the elriLiocenes asset.
    /// </summary>
    public static class gtGameScenes
    {
        /// <summary>
        /// Loads the scene list asset if it is not loaded yet.
        /// </summary>
        public static void SetupScenesInBuild()
        {
            gtScriptableObject<elriLiocenes>.Create();
        }

        public static LocationData[] GetScenesInBuild()
        {
            return elriLiocenes.GetScenesInBuild();
        }

        public static LocationData GetLocationDataFromSceneName(string sceneName)
        {
            return elriLiocenes.GetLocationDataFromSceneName(sceneName);
        }
    }
}
