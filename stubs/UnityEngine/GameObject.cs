// Stand-in for UnityEngine.GameObject: components, tag, activation; GetComponent of a component that
// isn't there adds a blank one (the missing prefab's layout).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly Transform tr;
        internal bool activeSelfValue = true;

        public GameObject() : this("New Game Object") { }

        // Every object gets a RectTransform (a RectTransform is a Transform; the game is all UI).
        public GameObject(string name)
        {
            this.name = name;
            tr = new RectTransform { go = this };
            components.Add(tr);
            Engine.objects.Add(this);
            Engine.Register(tr);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (tr.parentT == null || tr.parentT.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.Refresh(this);
        }

        /// <summary>
        /// Unity throws a UnityException when the tag is not defined in its tag list; this stub
        /// does no such check and gives null when no live, active object carries the tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.Alive && g.tag == tag && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return tr;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Engine.Register(c);
            if (c is MonoBehaviour mb && !Engine.loading)
            {
                Layout.Fill(mb);
                Engine.UpdateState(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            var type = typeof(T);
            if (type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return default;
            // Where Unity's GetComponent gives null for a component type the object lacks, this
            // stub adds a new one of that type and returns it.
            return (T)(object)AddComponent(type);
        }

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        // Self and active children first; else, like GetComponent, a blank one on this object.
        public T GetComponentInChildren<T>() => FindInChildren<T>(this, out T found) ? found : GetComponent<T>();

        static bool FindInChildren<T>(GameObject g, out T found)
        {
            found = default;
            if (!g.activeInHierarchy) return false;
            foreach (var c in g.components) if (c is T t && !c.destroyed) { found = t; return true; }
            foreach (var child in g.tr.children) if (FindInChildren(child.go, out found)) return true;
            return false;
        }
    }
}
