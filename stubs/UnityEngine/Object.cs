// Stand-in for UnityEngine.Object: the base of every engine object, with Unity's null semantics
// (a destroyed object, or a component never attached to a GameObject, equals null), Destroy (deferred
// to the end of the frame) and Instantiate (a clone of the tree).
using System;
using System.Collections.Generic;
using System.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        internal virtual bool Alive => !destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || !o.Alive;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && !Alive);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Removed at the end of the frame; a GameObject takes its components and children with it.
        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed) Engine.toDestroy.Add(obj);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.tr.SetParent(parent, false, false);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) Cloner.CopyFields(c, (Component)pair.Value, map);
            foreach (var copy in map.Values) if (copy is MonoBehaviour mb) mb.ResetLifecycle();
            Engine.Refresh(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name) { tag = source.tag };
            clone.activeSelfValue = source.activeSelf;
            clone.tr.CopyFrom(source.tr);
            map[source] = clone;
            map[source.tr] = clone.tr;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = Cloner.Create(c);
                copy.go = clone;
                clone.components.Add(copy);
                Engine.Register(copy);
                map[c] = copy;
            }
            foreach (var child in source.tr.children.ToArray())
                CloneTree(child.gameObject, map).tr.SetParent(clone.tr, false, false);
            return clone;
        }

        internal object MemberwiseCloneInternal() => MemberwiseClone();
    }
}
