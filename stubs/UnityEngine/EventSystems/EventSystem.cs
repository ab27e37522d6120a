// Stands in for the Unity engine's EventSystem, UIBehaviour, input modules and raycasters (namespace
// UnityEngine.EventSystems). There are no input devices here, so nothing is polled: the event system
// keeps the selected object, is the one "current" while enabled, and raycasts a given pointer
// position through the enabled raycasters.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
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

        // What every enabled raycaster finds under the event's position.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (BaseRaycaster module in BaseRaycaster.s_Raycasters.ToArray())
            {
                if (module == null || !module.IsActive())
                    continue;
                module.Raycast(eventData, raycastResults);
            }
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

    public struct RaycastResult
    {
        public GameObject gameObject;
        public BaseRaycaster module;
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();

        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        internal override void EngineEnable()
        {
            if (!s_Raycasters.Contains(this))
                s_Raycasters.Add(this);
        }

        internal override void EngineDisable()
        {
            s_Raycasters.Remove(this);
        }
    }
}
