// Stands in for the Unity engine's Screen, Camera, Canvas, CanvasRenderer and CanvasGroup. Nothing
// is drawn; the screen has a fixed size (the host may change it with Screen.SetResolution) and cameras convert
// between world, viewport and screen points with real projection math.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Screen
    {
        static int screenWidth = 1280;
        static int screenHeight = 720;

        /// <summary>
        /// Fixed at 1280 x 720 unless SetResolution is called; Unity reports the actual screen or
        /// window size.
        /// </summary>
        public static int width { get { return screenWidth; } }
        public static int height { get { return screenHeight; } }
        /// <summary>
        /// Always 160 in this stub; Unity reports the device's DPI, or 0 when it is unknown.
        /// </summary>
        public static float dpi { get { return 160f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        // The host's way to give the screen another size (default 1280 x 720).
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored here.
            screenWidth = width;
            screenHeight = height;
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>
    /// Only two of Unity's flags exist here, with Unity's values; SolidColor and Depth are missing.
    /// </summary>
    public enum CameraClearFlags
    {
        Skybox = 1,
        Nothing = 4
    }

    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();

        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        /// <summary>
        /// Internal here; Unity's fieldOfView is public.
        /// </summary>
        internal float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                foreach (Camera c in cameras)
                    if (c.isActiveAndEnabled && c.gameObject.tag == "MainCamera")
                        return c;
                return null;
            }
        }

        internal override void EngineEnable()
        {
            if (!cameras.Contains(this))
                cameras.Add(this);
        }

        internal override void EngineDisable()
        {
            cameras.Remove(this);
        }

        internal override void DestroyNow()
        {
            cameras.Remove(this);
            base.DestroyNow();
        }

        /// <summary>
        /// Internal in this stub, as are pixelHeight, pixelRect, ScreenToViewportPoint and
        /// ViewportPointToRay; all are public in Unity.
        /// </summary>
        internal int pixelWidth
        {
            get { return targetTexture != null ? targetTexture.width : (int)(Screen.width * rect.width); }
        }

        internal int pixelHeight
        {
            get { return targetTexture != null ? targetTexture.height : (int)(Screen.height * rect.height); }
        }

        internal Rect pixelRect
        {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); }
        }

        public float aspect
        {
            get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
            // Setting aspect does nothing here, and the getter always derives it from the pixel
            // size; in Unity a set aspect holds until ResetAspect is called.
            set { }
        }

        // Half the view's height at distance z in front of the camera.
        float HalfHeight(float z)
        {
            return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hh = HalfHeight(local.z);
            if (hh == 0f)
                return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / (hh * aspect) * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hh = HalfHeight(position.z);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * hh * aspect, (position.y - 0.5f) * 2f * hh, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect pr = pixelRect;
            return new Vector3(pr.x + position.x * pr.width, pr.y + position.y * pr.height, position.z);
        }

        internal Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect pr = pixelRect;
            return new Vector3((position.x - pr.x) / pr.width, (position.y - pr.y) / pr.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        internal Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            if (orthographic)
                return new Ray(near, transform.forward);
            return new Ray(transform.position, near - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    // A root canvas in a screen-space mode covers the screen: its RectTransform is sized to the screen
    // (divided by scaleFactor); an overlay canvas sits at the screen's pixel center, a camera canvas
    // fills the camera's view planeDistance in front of it. Active canvases are fitted again at the
    // end of every frame, as the engine does before drawing.
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        static readonly List<Canvas> active = new List<Canvas>();

        RenderMode mode;
        float scale = 1f;
        Camera camera;

        public RenderMode renderMode
        {
            get { return mode; }
            set { mode = value; FitToScreen(); }
        }

        public Camera worldCamera
        {
            get { return camera; }
            set { camera = value; FitToScreen(); }
        }

        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool overrideSorting { get; set; }
        public float planeDistance { get; set; } = 100f;

        public float scaleFactor
        {
            get { return scale; }
            set { scale = value; FitToScreen(); }
        }

        public bool isRootCanvas
        {
            get
            {
                Transform p = transform.parent;
                return p == null || p.GetComponentInParent<Canvas>() == null;
            }
        }

        internal override void EngineEnable()
        {
            if (!active.Contains(this))
                active.Add(this);
            FitToScreen();
        }

        internal override void EngineDisable()
        {
            active.Remove(this);
        }

        internal override void DestroyNow()
        {
            active.Remove(this);
            base.DestroyNow();
        }

        void FitToScreen()
        {
            RectTransform rt = transform as RectTransform;
            if (rt == null || mode == RenderMode.WorldSpace || !isRootCanvas)
                return;
            float s = scale <= 0f ? 1f : scale;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.zero;
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width / s, Screen.height / s);
            if (mode == RenderMode.ScreenSpaceCamera && camera != null)
            {
                Transform ct = camera.transform;
                float viewHeight = camera.orthographic ? 2f * camera.orthographicSize
                    : 2f * (float)Math.Tan(camera.fieldOfView * Mathf.Deg2Rad / 2f) * planeDistance;
                float worldScale = viewHeight / (Screen.height / s);
                rt.localScale = new Vector3(worldScale, worldScale, worldScale);
                rt.rotation = ct.rotation;
                rt.position = ct.position + ct.forward * planeDistance;
                return;
            }
            rt.localScale = new Vector3(s, s, s);
            rt.rotation = Quaternion.identity;
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }

        /// <summary>
        /// Internal here; Unity's Canvas.ForceUpdateCanvases is public.
        /// </summary>
        internal static void ForceUpdateCanvases()
        {
            foreach (Canvas c in active.ToArray())
                if (c.isActiveAndEnabled)
                    c.FitToScreen();
        }
    }

    /// <summary>
    /// Empty in this stub; Unity's CanvasRenderer holds the mesh, color and alpha a UI element
    /// draws with.
    /// </summary>
    public sealed class CanvasRenderer : Component
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
}
