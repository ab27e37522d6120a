// Stands in for the Unity engine's UI containers and helpers (namespace UnityEngine.UI): ScrollRect,
// Dropdown, CanvasScaler, GraphicRaycaster, LayoutElement and LayoutGroup. They hold their settings
// and raise their events when changed; the scaler sets its canvas's scale from the screen size and
// the raycaster finds the graphics under a screen point; no layout is computed and nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        /// <summary>
        /// Unity works the position out from the content's bounds; this stub stores it instead,
        /// starting at the left and top end, and never moves the content.
        /// </summary>
        private Vector2 m_NormalizedPosition = new Vector2(0, 1);
        private Vector2 m_Velocity;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        // 0 is the left or bottom end, 1 the right or top end; a change raises onValueChanged.
        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                if (m_NormalizedPosition == value)
                    return;
                m_NormalizedPosition = value;
                // The setter raises the event at once here, while Unity raises it later, in
                // LateUpdate, once the content has moved.
                m_OnValueChanged.Invoke(m_NormalizedPosition);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;

            public OptionData()
            {
            }

            public OptionData(string text)
            {
                m_Text = text;
            }

            public string text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField] private List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] private int m_Value;
        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        // Kept within the options; a change raises onValueChanged.
        public int value
        {
            get { return m_Value; }
            set
            {
                int v = Math.Max(0, Math.Min(value, m_Options.Count - 1));
                if (m_Value == v)
                    return;
                m_Value = v;
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void AddOptions(List<string> options)
        {
            for (int i = 0; i < options.Count; i++)
                m_Options.Add(new OptionData(options[i]));
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0
        }

        [SerializeField] protected ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] protected float m_ReferencePixelsPerUnit = 100;
        [SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800, 600);
        [SerializeField] protected ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField] protected float m_MatchWidthOrHeight;

        public ScaleMode uiScaleMode
        {
            get { return m_UiScaleMode; }
            set { m_UiScaleMode = value; }
        }

        public float referencePixelsPerUnit
        {
            get { return m_ReferencePixelsPerUnit; }
            set { m_ReferencePixelsPerUnit = value; }
        }

        public Vector2 referenceResolution
        {
            get { return m_ReferenceResolution; }
            set { m_ReferenceResolution = value; }
        }

        public ScreenMatchMode screenMatchMode
        {
            get { return m_ScreenMatchMode; }
            set { m_ScreenMatchMode = value; }
        }

        public float matchWidthOrHeight
        {
            get { return m_MatchWidthOrHeight; }
            set { m_MatchWidthOrHeight = value; }
        }

        protected virtual void Update()
        {
            Handle();
        }

        // A root screen-space canvas is scaled by the screen's size against the reference
        // resolution: the width and height ratios are blended on a log2 scale by matchWidthOrHeight
        // (0 width, 1 height). At constant pixel size the scale is 1.
        protected virtual void Handle()
        {
            Canvas canvas = GetComponent<Canvas>();
            // This stub leaves a world-space canvas alone and never passes referencePixelsPerUnit
            // to the canvas, whereas Unity sets the canvas's pixels-per-unit values.
            if (canvas == null || !canvas.isRootCanvas || canvas.renderMode == RenderMode.WorldSpace)
                return;

            float scaleFactor = 1;
            if (m_UiScaleMode == ScaleMode.ScaleWithScreenSize && m_ReferenceResolution.x > 0 && m_ReferenceResolution.y > 0)
            {
                double logWidth = Math.Log(Screen.width / m_ReferenceResolution.x, 2);
                double logHeight = Math.Log(Screen.height / m_ReferenceResolution.y, 2);
                double logWeightedAverage = logWidth + (logHeight - logWidth) * Math.Max(0f, Math.Min(m_MatchWidthOrHeight, 1f));
                scaleFactor = (float)Math.Pow(2, logWeightedAverage);
            }
            if (canvas.scaleFactor != scaleFactor)
                canvas.scaleFactor = scaleFactor;
        }
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        protected GraphicRaycaster()
        {
        }

        // Every active graphic of this canvas whose rectangle holds the point, unless a CanvasGroup
        // above it stops raycasts. An overlay canvas is in screen pixels; the others are seen
        // through the canvas's camera.
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
                return;
            Camera eventCamera = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;

            // Every Graphic under the canvas counts, including those under a nested canvas, with
            // no raycastTarget or culling test; Unity takes only the raycast-target graphics
            // registered to this canvas.
            foreach (Graphic graphic in canvas.GetComponentsInChildren<Graphic>())
            {
                if (!graphic.IsActive() || graphic.rectTransform == null || !RaycastsAllowed(graphic.transform))
                    continue;
                Vector2 local;
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(graphic.rectTransform, eventData.position, eventCamera, out local))
                    continue;
                Rect r = graphic.rectTransform.rect;
                // Both edges count as inside here, while Unity's Rect.Contains leaves out the
                // right and top edges.
                if (local.x < r.xMin || local.x > r.xMax || local.y < r.yMin || local.y > r.yMax)
                    continue;
                // Only the object and module are filled, and results keep hierarchy order; Unity
                // sorts them by depth and also fills depth, distance and sorting values.
                RaycastResult result = new RaycastResult();
                result.gameObject = graphic.gameObject;
                result.module = this;
                resultAppendList.Add(result);
            }
        }

        private static bool RaycastsAllowed(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group == null || !group.enabled)
                    continue;
                if (!group.blocksRaycasts)
                    return false;
                if (group.ignoreParentGroups)
                    break;
            }
            return true;
        }
    }

    public class LayoutElement : UIBehaviour
    {
        [SerializeField] private float m_MinHeight = -1;

        public virtual float minHeight
        {
            get { return m_MinHeight; }
            set { m_MinHeight = value; }
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    // The layout group a scene puts on a list's container (nothing is laid out here).
    public class VerticalLayoutGroup : LayoutGroup
    {
    }
}
