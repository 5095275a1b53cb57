// Stand-in for UnityEngine.Transform and UnityEngine.RectTransform: the hierarchy and plain positions
// (a world position is the sum of the local ones; rotation and scale don't move children).
// Find and GetChild of a child that isn't there add a blank one (the missing prefab's layout).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentT;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0) throw new UnityException("Transform child out of bounds");
            while (children.Count <= index) AddBlankChild("Child" + children.Count);
            return children[index];
        }

        // A name or a path "a/b"; searches the direct children (active or not).
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
                t = t.children.Find(c => c.go.name == part) ?? t.AddBlankChild(part);
            return t;
        }

        internal Transform AddBlankChild(string childName)
        {
            var g = new GameObject(childName);
            g.tr.SetParent(this, false, false);
            return g.tr;
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays) => SetParent(p, worldPositionStays, true);

        internal void SetParent(Transform p, bool worldPositionStays, bool refresh)
        {
            var world = position;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (refresh) Engine.Refresh(go);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            var list = parentT.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        /// <summary>
        /// Translate adds the vector to the world position with no rotation applied, while Unity's
        /// one-argument Translate moves along the transform's own axes (Space.Self).
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        internal virtual void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localScale = t.localScale;
            localRotation = t.localRotation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// The size comes from sizeDelta alone because this stub has no anchors; in Unity rect
        /// equals sizeDelta only when the anchors meet at one point.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            if (t is RectTransform r) { sizeDelta = r.sizeDelta; pivot = r.pivot; }
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
