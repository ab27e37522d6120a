using UnityEngine;

namespace pellaNo.Objects
{
    /// <summary>
    /// A point placed in a scene that objects attach to (gtSceneObject.AttachToMarker); it gives
    /// them its transform and, when asked, its sorting layer and order.
    /// </summary>
    public class Marker : MonoBehaviour
    {
        public string sortingLayer = "Default";
        public int sortOrder = 0;
    }
}
