// Stands in for the Unity engine's event data (namespace UnityEngine.EventSystems): what a UI event
// carries to its handlers. There are no input devices here, so a host or the code itself fills it.
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
        protected bool m_Used;

        public virtual bool used
        {
            get { return m_Used; }
        }

        public virtual void Use()
        {
            m_Used = true;
        }

        public virtual void Reset()
        {
            m_Used = false;
        }
    }

    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        public GameObject selectedObject
        {
            get { return m_EventSystem == null ? null : m_EventSystem.currentSelectedGameObject; }
            set
            {
                if (m_EventSystem != null)
                    m_EventSystem.SetSelectedGameObject(value, this);
            }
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
