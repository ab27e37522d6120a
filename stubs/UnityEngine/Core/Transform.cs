// Stands in for the Unity engine's Transform: position, rotation and scale of a GameObject, and its
// place among its parent's children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] internal Vector3 m_LocalPosition;
        [NonSerialized] internal Quaternion m_LocalRotation = Quaternion.identity;
        [NonSerialized] internal Vector3 m_LocalScale = Vector3.one;

        internal Transform()
        {
            hasChanged = true;
        }

        public bool hasChanged { get; set; }

        internal virtual Vector3 GetLocalPosition()
        {
            return m_LocalPosition;
        }

        internal virtual void SetLocalPosition(Vector3 value)
        {
            m_LocalPosition = value;
        }

        public Vector3 localPosition
        {
            get { return GetLocalPosition(); }
            set { SetLocalPosition(value); hasChanged = true; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; hasChanged = true; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; hasChanged = true; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// Internal in this stub; Unity's localToWorldMatrix is public.
        /// </summary>
        internal Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPosition, m_LocalRotation, m_LocalScale);
                return parentTransform == null ? local : Matrix4x4.Multiply(parentTransform.localToWorldMatrix, local);
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return localToWorldMatrix.inverse; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.worldToLocalMatrix.MultiplyPoint3x4(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? m_LocalRotation : parentTransform.rotation * m_LocalRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            // Multiplies the parents' scales component by component and ignores their rotations,
            // so under a rotated, non-uniformly scaled parent it can differ from Unity's
            // lossyScale.
            get { return parentTransform == null ? m_LocalScale : Vector3.Scale(parentTransform.lossyScale, m_LocalScale); }
        }

        /// <summary>
        /// Read-only here; Unity's forward can also be set, which rotates the transform to face
        /// that direction.
        /// </summary>
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            return localToWorldMatrix.MultiplyPoint3x4(position);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return worldToLocalMatrix.MultiplyPoint3x4(position);
        }

        /// <summary>
        /// Private in this stub; Unity's TransformDirection is public.
        /// </summary>
        Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Vector3 InverseTransformVector(Vector3 vector)
        {
            return worldToLocalMatrix.MultiplyVector(vector);
        }

        public void Translate(Vector3 translation)
        {
            position += TransformDirection(translation);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            localRotation = m_LocalRotation * Quaternion.Euler(eulerAngles);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null)
                    t = t.parentTransform;
                return t;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform)
                return;
            for (Transform t = p; t != null; t = t.parentTransform)
                if (t == this)
                    return;
            bool wasActive = owner.activeInHierarchy;
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
                owner.keepOnLoad = false;
            }
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                if (p != null)
                {
                    Vector3 ps = p.lossyScale;
                    localScale = new Vector3(ps.x == 0f ? 0f : worldScale.x / ps.x, ps.y == 0f ? 0f : worldScale.y / ps.y, ps.z == 0f ? 0f : worldScale.z / ps.z);
                }
                else
                {
                    localScale = worldScale;
                }
            }
            ParentChanged();
            hasChanged = true;
            bool nowActive = owner.activeInHierarchy;
            if (!wasActive && nowActive)
                EngineLoop.Activate(owner);
            else if (wasActive && !nowActive)
                EngineLoop.Deactivate(owner);
        }

        internal virtual void ParentChanged()
        {
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
                throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return parentTransform == null ? EngineLoop.RootIndex(owner) : parentTransform.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // For a root transform this stub does nothing; Unity moves the object among the
            // scene's root objects.
            if (parentTransform == null)
                return;
            List<Transform> list = parentTransform.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        // A name, or a path of names separated by '/', below this transform.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list taken at the call, so children added, removed or
            // reordered during a foreach do not change it; Unity's enumerator reads the live list
            // by index.
            return children.ToArray().GetEnumerator();
        }

        // Puts a transform of another type (RectTransform) in this one's place.
        internal Transform ReplaceWith(Type transformType)
        {
            Transform t = (Transform)Activator.CreateInstance(transformType, true);
            t.Attach(owner);
            t.parentTransform = parentTransform;
            if (parentTransform != null)
                parentTransform.children[parentTransform.children.IndexOf(this)] = t;
            foreach (Transform child in children)
            {
                child.parentTransform = t;
                t.children.Add(child);
            }
            t.m_LocalPosition = m_LocalPosition;
            t.m_LocalRotation = m_LocalRotation;
            t.m_LocalScale = m_LocalScale;
            owner.components[owner.components.IndexOf(this)] = t;
            children.Clear();
            destroyed = true;
            return t;
        }
    }
}
