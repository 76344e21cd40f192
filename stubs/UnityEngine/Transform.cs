// Stand-in for Unity's Transform and RectTransform: a hierarchy with positions. World position is
// the parent's position plus localPosition; there is no rotation or scale maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only position is carried over when worldPositionStays is true here; Unity also keeps the
    /// world rotation and scale.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEulerAngles); }
            set { localEulerAngles = value.eulerAngles; }
        }
        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }
        public Vector3 eulerAngles
        {
            get { return mParent == null ? localEulerAngles : mParent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = mParent == null ? value : value - mParent.eulerAngles; }
        }

        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value, true); }
        }
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (mParent != null) mParent.mChildren.Remove(this);
            mParent = p;
            if (p != null) p.mChildren.Add(this);
            if (worldPositionStays) position = world;
        }

        public int childCount { get { return mChildren.Count; } }
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException in this stub, where
        /// Unity throws its own out-of-bounds exception.
        /// </summary>
        public Transform GetChild(int index) { return mChildren[index]; }

        /// <summary>A descendant by slash path, or null.</summary>
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.mChildren) if (c.gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }
        public Transform FindChild(string path) { return Find(path); }

        public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }

        internal virtual void CopyValues(Transform other)
        {
            localPosition = other.localPosition;
            localEulerAngles = other.localEulerAngles;
            localScale = other.localScale;
        }
        internal void CopyFrom(Transform other)
        {
            CopyValues(other);
            if (other.mParent != null)
            {
                int i = other.mParent.mChildren.IndexOf(other);
                other.mParent.mChildren[i] = this;
                mParent = other.mParent;
            }
            foreach (Transform c in other.mChildren) { c.mParent = this; mChildren.Add(c); }
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D { get; set; }
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }

        internal override void CopyValues(Transform other)
        {
            base.CopyValues(other);
            if (other is RectTransform r)
            {
                anchoredPosition3D = r.anchoredPosition3D;
                anchorMin = r.anchorMin;
                anchorMax = r.anchorMax;
            }
        }
    }
}
