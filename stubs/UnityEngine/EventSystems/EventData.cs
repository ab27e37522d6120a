// Stands in for the Unity engine's event data (namespace UnityEngine.EventSystems): what a UI event
// carries to its handlers. There are no input devices here, so a host or the code itself fills it.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }

        public bool dragging { get; set; }

        public Camera pressEventCamera { get; set; }
    }
}
