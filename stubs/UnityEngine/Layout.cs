// The blank scene layout that stands in for the absent scene and prefabs: each serialized field of a
// game behaviour (not [HideInInspector]) that is null gets a blank object of its type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Layout
    {
        internal static void Fill(MonoBehaviour mb)
        {
            if (mb.filled || Serialization.IsStub(mb.GetType())) return;
            mb.filled = true;
            FillFields(mb, mb.go, new HashSet<Type>());
        }

        static void FillFields(object target, GameObject owner, HashSet<Type> open)
        {
            foreach (var f in Serialization.Fields(target.GetType()))
            {
                if (f.IsDefined(typeof(HideInInspector), false) || f.GetValue(target) != null) continue;
                var value = Blank(f.FieldType, f.Name, owner, open);
                if (value != null) f.SetValue(target, value);
            }
        }

        static object Blank(Type t, string name, GameObject owner, HashSet<Type> open)
        {
            if (t == typeof(string)) return "";
            if (t == typeof(GameObject)) return owner.tr.AddBlankChild(name).go;
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                if (Serialization.IsStub(t))
                {
                    var child = owner.tr.AddBlankChild(name);
                    return typeof(Transform).IsAssignableFrom(t) ? child : child.go.AddComponent(t);
                }
                // One of the game's behaviours: the scene's instance, else one on a new root object,
                // inactive as a panel that the game has not opened yet.
                var existing = Engine.components.FirstOrDefault(c => c.Alive && t.IsInstanceOfType(c));
                if (existing != null) return existing;
                var panel = new GameObject(t.Name);
                panel.SetActive(false);
                return panel.AddComponent(t);
            }
            if (t == typeof(Sprite)) return new Sprite(new Texture2D(Sprite.BlankSize, Sprite.BlankSize) { name = name }, name);
            if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(Sprite.BlankSize, Sprite.BlankSize) { name = name };
            if (t == typeof(AudioClip)) return new AudioClip { name = name };
            if (t == typeof(Material)) return new Material { name = name };
            if (typeof(Events.UnityEventBase).IsAssignableFrom(t) && !t.IsAbstract) return Serialization.New(t);
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (Serialization.IsList(t)) return Activator.CreateInstance(t);
            if (t.IsClass && Serialization.IsSerializableClass(t) && open.Add(t))
            {
                var o = Serialization.New(t);
                FillFields(o, owner, open);
                open.Remove(t);
                return o;
            }
            return null;
        }
    }
}
