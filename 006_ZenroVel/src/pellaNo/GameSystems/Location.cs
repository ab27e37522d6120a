using UnityEngine;
using pellaNo.Manager;

namespace pellaNo.GameSystems
{
    /// <summary>
    /// The object each game scene holds for the place it shows. On Start it becomes
    /// gtGameManager.currentLocation and tells the game manager the location object is loaded, which
    /// lets the scene transition end; ExitLocation is called as the scene is left.
    /// </summary>
    public class Location : MonoBehaviour
    {
        private string sceneName;
        private string locationName;

        public string SceneName
        {
            get { return sceneName; }
        }
        public string LocationName
        {
            get { return locationName; }
        }

        public virtual void Awake()
        {
            sceneName = Application.loadedLevelName;
            // A scene missing from the scene list shows its scene name.
            LocationData data = gtGameManager.GetLocationDataFromSceneName(sceneName);
            locationName = (data != null && !string.IsNullOrEmpty(data.LocationName)) ? data.LocationName : sceneName;
        }

        public virtual void Start()
        {
            gtGameManager.currentLocation = this;
            StarGameManager.Instance.LocationObjectLoaded();
        }

        public virtual void ExitLocation()
        {
            if (gtGameManager.currentLocation == this)
            {
                gtGameManager.currentLocation = null;
            }
        }
    }
}
