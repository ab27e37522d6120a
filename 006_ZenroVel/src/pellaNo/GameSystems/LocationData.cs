using System;

namespace pellaNo.GameSystems
{
    /// <summary>
    /// Design data of one scene in the build: its display name, where its exit leads, its music
    /// and the variables that hide, lock or allow procedurals in it. The scene list asset holds one
    /// per scene; entrance costs are in LocationData.Costs.cs.
    /// </summary>
    [Serializable]
    public partial class LocationData
    {
        public string sceneName;
        public string LocationName;
        public string exitToScene;
        public string backgroundMusic;
        public string varLock;
        public string varVisible;
        public string varProceduralAllowed;
        public bool locked;
        public int levelReq;

        public string GetUnitySceneName()
        {
            return sceneName;
        }
    }
}
