// Stands in for the rest of the Unity engine's UnityEngine namespace that the code touches:
// NavMeshAgent/NavMeshObstacle (no navigation mesh: agents keep their settings and only move
// when warped), ParticleSystem (counts the particles emitted and still alive), RectTransformUtility (real
// screen/world/rectangle conversions), GUI/Gizmos/GL/Graphics (draw nothing), Event, and
// ISerializationCallbackReceiver.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool pathSet;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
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
    }

    public sealed class NavMeshObstacle : Behaviour
    {
    }

    // Emitted particles live startLifetime seconds of game time (nothing moves or is drawn).
    public sealed class ParticleSystem : Component
    {
        readonly List<float> deaths = new List<float>();
        bool playing;

        public float startSize { get; set; } = 1f;
        internal float startLifetime { get; set; } = 5f;

        public int particleCount
        {
            get
            {
                deaths.RemoveAll(d => d <= Time.time);
                return deaths.Count;
            }
        }

        public void Emit(int count)
        {
            for (int i = 0; i < count && particleCount < 1000; i++)
                deaths.Add(Time.time + startLifetime);
        }

        public void Play()
        {
            playing = true;
        }

        public void Clear()
        {
            deaths.Clear();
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

        static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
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
    }

    public sealed class GUI
    {
        public static int depth { get; set; }
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }

    public sealed class GL
    {
        public static void IssuePluginEvent(IntPtr callback, int eventID)
        {
        }
    }

    public sealed class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture)
        {
        }
    }

    public enum EventType
    {
        Repaint = 7,
        Layout = 8
    }

    // The GUI event being handled; no OnGUI passes run, so the current one is a layout event.
    public sealed class Event
    {
        static readonly Event layout = new Event();

        public EventType type { get { return EventType.Layout; } }

        public static Event current
        {
            get { return layout; }
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
