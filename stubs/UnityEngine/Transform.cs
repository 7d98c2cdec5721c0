// Stand-in for Unity's Transform and RectTransform: the object hierarchy, local and world
// position, rotation about z and scale, path lookup and child enumeration.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField] internal Vector3 m_LocalPosition;
        [SerializeField] internal Vector3 m_LocalEulerAngles;
        [SerializeField] internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays) { Engine.SetParent(this, parent, worldPositionStays); }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

        public Vector3 position
        {
            get { return m_Parent is null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent is null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 lossyScale { get { return m_Parent is null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

        public Vector3 localEulerAngles { get { return m_LocalEulerAngles; } set { m_LocalEulerAngles = Wrap(value); } }

        public Vector3 eulerAngles
        {
            get { return m_Parent is null ? m_LocalEulerAngles : Wrap(m_Parent.eulerAngles + m_LocalEulerAngles); }
            set { m_LocalEulerAngles = m_Parent is null ? Wrap(value) : Wrap(value - m_Parent.eulerAngles); }
        }

        public void Rotate(Vector3 eulers) { localEulerAngles = m_LocalEulerAngles + eulers; }

        /// <summary>
        /// Only the z angle turns the point, and parent and child angles are simply added per axis.
        /// An x or y rotation therefore moves nothing here, unlike Unity, which composes full 3D
        /// rotations.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 scaled = Vector3.Scale(point, lossyScale);
            return position + RotateZ(scaled, eulerAngles.z);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = RotateZ(point - position, -eulerAngles.z);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (var part in path.Split('/'))
            {
                Transform next = null;
                foreach (var child in current.m_Children)
                    if (child.name == part) { next = child; break; }
                if (next is null) return null;
                current = next;
            }
            return current;
        }

        public new Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            for (var t = this; !includeInactive && !(t is null); t = t.m_Parent)
                if (!t.gameObject.m_ActiveSelf) return null;
            return Search(type, includeInactive);
        }

        Component Search(Type type, bool includeInactive)
        {
            var own = gameObject.GetComponent(type);
            if (!(own is null)) return own;
            foreach (var child in m_Children)
            {
                if (!includeInactive && !child.gameObject.m_ActiveSelf) continue;
                var found = child.Search(type, includeInactive);
                if (!(found is null)) return found;
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Children.Count; i++) yield return m_Children[i];
        }

        internal void CopyFrom(Transform other)
        {
            m_GameObject = other.m_GameObject;
            m_LocalPosition = other.m_LocalPosition;
            m_LocalEulerAngles = other.m_LocalEulerAngles;
            m_LocalScale = other.m_LocalScale;
            m_Parent = other.m_Parent;
            m_Children.AddRange(other.m_Children);
            foreach (var c in m_Children) c.m_Parent = this;
            if (!(m_Parent is null)) m_Parent.m_Children[m_Parent.m_Children.IndexOf(other)] = this;
        }

        static Vector3 RotateZ(Vector3 v, float degrees)
        {
            if (degrees == 0) return v;
            double r = degrees * Math.PI / 180.0, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }

        static Vector3 Wrap(Vector3 e)
        {
            return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }

        static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }
    }

    public sealed class RectTransform : Transform
    {
        [SerializeField] internal Vector2 m_SizeDelta = new Vector2(100, 100);
        [SerializeField] internal Vector2 m_AnchoredPosition;

        /// <summary>
        /// sizeDelta and anchoredPosition are stored apart from localPosition. Setting them moves
        /// nothing here, unlike Unity's RectTransform, where anchoredPosition sets the position.
        /// </summary>
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }
    }
}
