// Stands in for the rest of the Unity engine's UnityEngine namespace that the code touches:
// NavMeshAgent/NavMeshObstacle (no navigation mesh: agents keep their settings and only move
// when warped), ParticleSystem (counts what it is told to emit), RectTransformUtility (real
// screen/world/rectangle conversions), GUI/Gizmos/GL/Graphics (draw nothing), Event, and
// ISerializationCallbackReceiver.
using System;

namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool pathSet;

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool autoBraking { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        public Vector3 velocity { get; set; }
        public bool isOnNavMesh { get { return false; } }
        public bool hasPath { get { return false; } }
        public bool pathPending { get { return false; } }

        public Vector3 destination
        {
            get { return pathSet ? target : transform.position; }
            set { SetDestination(value); }
        }

        public float remainingDistance
        {
            get { return pathSet ? Vector3.Distance(transform.position, target) : 0f; }
        }

        // There is no navigation mesh to plan on: the destination is kept, no path is made.
        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            pathSet = true;
            return false;
        }

        public void ResetPath()
        {
            pathSet = false;
        }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            return true;
        }

        public void Stop()
        {
            isStopped = true;
        }

        public void Resume()
        {
            isStopped = false;
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        public bool carving { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        int count;
        bool playing;

        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public Color startColor { get; set; } = Color.white;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public int maxParticles { get; set; } = 1000;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public bool isPaused { get { return false; } }
        public int particleCount { get { return count; } }

        public void Emit(int count)
        {
            this.count = Math.Min(maxParticles, this.count + Math.Max(0, count));
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            playing = true;
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            playing = false;
        }

        public void Pause()
        {
            playing = false;
        }

        public void Clear()
        {
            Clear(true);
        }

        public void Clear(bool withChildren)
        {
            count = 0;
        }

        public bool IsAlive()
        {
            return playing || count > 0;
        }
    }

    public sealed class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
                return new Vector2(worldPoint.x, worldPoint.y);
            return cam.WorldToScreenPoint(worldPoint);
        }

        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            if (cam != null)
                return cam.ScreenPointToRay(screenPos);
            return new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);
        }

        // Where the ray through the screen point meets the plane of the rectangle.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            Ray ray = ScreenPointToRay(cam, screenPoint);
            Vector3 normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(normal, ray.direction);
            if (Math.Abs(denom) < 1E-06f)
                return false;
            float t = Vector3.Dot(rect.position - ray.origin, normal) / denom;
            if (t < 0f)
                return false;
            worldPoint = ray.GetPoint(t);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
                return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }
    }

    public sealed class GUI
    {
        public static int depth { get; set; }
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }

    public sealed class GL
    {
        public static void IssuePluginEvent(int eventID)
        {
        }

        public static void IssuePluginEvent(IntPtr callback, int eventID)
        {
        }
    }

    public sealed class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture)
        {
        }

        public static void DrawTexture(Rect screenRect, Texture texture, Material mat)
        {
        }
    }

    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8,
        Ignore = 11,
        Used = 12
    }

    // The GUI event being handled; no OnGUI passes run, so the current one is a layout event.
    public sealed class Event
    {
        static readonly Event layout = new Event();

        public EventType type { get; set; } = EventType.Layout;
        public Vector2 mousePosition { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }

        public static Event current
        {
            get { return layout; }
        }

        public void Use()
        {
            type = EventType.Used;
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
