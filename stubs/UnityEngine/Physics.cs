// Stands in for the Unity engine's physics: colliders hold their shapes; there is no physics world,
// so Physics.Raycast hits nothing, while Collider.Raycast tests the ray against the collider's box.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        internal Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        internal Vector3 origin { get { return m_Origin; } }
        internal Vector3 direction { get { return m_Direction; } }

        internal Vector3 GetPoint(float distance)
        {
            return m_Origin + m_Direction * distance;
        }

    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }

    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>
        /// Only these built-in layers are found; a layer added in the project settings gives -1
        /// here, where Unity gives its index.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(builtIn, layerName);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // The collider's box in world space (its shape scaled by the transform).
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, transform.lossyScale); }
        }

        /// <summary>
        /// Tests the axis-aligned box from bounds, so a ray that misses a sphere or mesh but
        /// crosses its box still hits, unlike Unity, which tests the shape itself.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!enabled || !gameObject.activeInHierarchy)
                return false;
            Bounds b = bounds;
            float tMin = 0f, tMax = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                if (Math.Abs(d) < 1E-08f)
                {
                    if (o < lo || o > hi)
                        return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2)
                {
                    float t = t1;
                    t1 = t2;
                    t2 = t;
                }
                tMin = Math.Max(tMin, t1);
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax)
                    return false;
            }
            hitInfo.distance = tMin;
            hitInfo.point = ray.GetPoint(tMin);
            return true;
        }

    }

    public sealed class BoxCollider : Collider
    {
        internal Vector3 center { get; set; }
        internal Vector3 size { get; set; } = Vector3.one;
        public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }

        public override Bounds bounds
        {
            get
            {
                // Only two opposite corners are transformed, so a rotated box spans just those two
                // points, while Unity's bounds enclose all eight corners.
                Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                b.Encapsulate(transform.TransformPoint(center - extents));
                b.Encapsulate(transform.TransformPoint(center + extents));
                return b;
            }
        }
    }

    public sealed class SphereCollider : Collider
    {
        internal Vector3 center { get; set; }
        internal float radius { get; set; } = 0.5f;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f);
            }
        }
    }

    public sealed class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        public override Bounds bounds
        {
            get
            {
                if (sharedMesh == null || sharedMesh.vertexCount == 0)
                    return base.bounds;
                Bounds local = sharedMesh.bounds;
                Bounds b = new Bounds(transform.TransformPoint(local.min), Vector3.zero);
                b.Encapsulate(transform.TransformPoint(local.max));
                return b;
            }
        }
    }

    public sealed class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    // The parts GameObject.CreatePrimitive gives a primitive.
    internal static class PrimitiveParts
    {
        internal static void Add(GameObject go, PrimitiveType type)
        {
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Sphere)
                go.AddComponent<SphereCollider>();
            else if (type == PrimitiveType.Plane || type == PrimitiveType.Quad)
                go.AddComponent<MeshCollider>();
            else
                go.AddComponent<BoxCollider>();
        }
    }
}
