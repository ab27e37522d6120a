// Stands in for the Unity engine's EventSystem, UIBehaviour, input modules and raycasters (namespace
// UnityEngine.EventSystems). There are no input devices here: nothing is raycast or polled; the
// event system keeps the selected object and is the one "current" while enabled.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public bool IsDestroyed()
        {
            return this == null;
        }
    }

    public class EventSystem : UIBehaviour
    {
        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;

        public static EventSystem current { get; set; }

        public int pixelDragThreshold = 5;

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public bool alreadySelecting
        {
            get { return m_SelectionGuard; }
        }

        // The old selection gets OnDeselect, then the new one OnSelect; selecting from inside those
        // calls is refused.
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + "while already selecting an object.");
                return;
            }

            m_SelectionGuard = true;
            try
            {
                if (selected == m_CurrentSelected)
                    return;

                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
                m_CurrentSelected = selected;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            }
            finally
            {
                m_SelectionGuard = false;
            }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        // No pointer device exists, so no pointer is ever over an object.
        public bool IsPointerOverGameObject()
        {
            return false;
        }

        internal override void EngineEnable()
        {
            if (current == null)
                current = this;
        }

        internal override void EngineDisable()
        {
            if (current == this)
                current = null;
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
    }

    public class StandaloneInputModule : BaseInputModule
    {
    }

    public class TouchInputModule : BaseInputModule
    {
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
    }
}
