// Stand-in for UnityEngine.Component and UnityEngine.Behaviour.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        // A component made with `new` and never attached equals null, as in Unity.
        internal override bool Alive => !destroyed && go != null && !go.destroyed;
        /// <summary>
        /// Gives the object even once this component is destroyed; Unity throws
        /// MissingReferenceException.
        /// </summary>
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { if (go != null) go.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (this is MonoBehaviour mb && go != null) Engine.UpdateState(mb);
            }
        }
    }
}
