using UnityEngine;
using pellaNo.Manager;

namespace pellaNo.GameSystems
{
    /// <summary>
    /// The object each game scene holds for the place it shows. On Start it becomes
    /// gtGameManager.currentLocation and tells the game manager the location object is loaded, which
    /// lets the scene transition end; ExitLocation is called as the scene is left. scene is the root
    /// of the scene's art, whose extent the HUD and pickups keep within.
    /// </summary>
    public class Location : MonoBehaviour
    {
        public GameObject scene;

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

        public bool HasScene()
        {
            return scene != null;
        }

        public Vector3 GetScenePos()
        {
            return scene.transform.position;
        }

        /// <summary>
        /// The box around every renderer of the scene's art (none: an empty box at its position).
        /// </summary>
        public Bounds GetSceneBounds()
        {
            Renderer[] renderers = scene.GetComponentsInChildren<Renderer>();
            if (renderers.Length == 0)
            {
                return new Bounds(GetScenePos(), Vector3.zero);
            }
            Vector3 min = renderers[0].bounds.min;
            Vector3 max = renderers[0].bounds.max;
            for (int x = 1; x < renderers.Length; ++x)
            {
                Bounds bounds = renderers[x].bounds;
                min = new Vector3(Mathf.Min(min.x, bounds.min.x), Mathf.Min(min.y, bounds.min.y), Mathf.Min(min.z, bounds.min.z));
                max = new Vector3(Mathf.Max(max.x, bounds.max.x), Mathf.Max(max.y, bounds.max.y), Mathf.Max(max.z, bounds.max.z));
            }
            return new Bounds((min + max) * 0.5f, max - min);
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
