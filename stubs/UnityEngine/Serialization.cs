// Unity's serialization rules, shared by the blank layout, Instantiate and JsonUtility: a field is
// serialized if it is public or [SerializeField], not [NonSerialized], not static, const or readonly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Serialization
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> all = new Dictionary<Type, FieldInfo[]>();

        internal static bool IsStub(Type t) => t.Assembly == typeof(Object).Assembly;

        internal static bool IsSerialized(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !f.IsLiteral;

        // Every instance field, base classes first.
        internal static FieldInfo[] AllFields(Type type)
        {
            if (all.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType) list.InsertRange(0, t.GetFields(Declared));
            return all[type] = list.ToArray();
        }

        internal static FieldInfo[] Fields(Type type)
        {
            if (!serialized.TryGetValue(type, out var fields))
                serialized[type] = fields = AllFields(type).Where(IsSerialized).ToArray();
            return fields;
        }

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : IsList(t) ? t.GetGenericArguments()[0] : null;

        internal static bool IsSerializableClass(Type t) =>
            (t.IsClass || (t.IsValueType && !t.IsPrimitive && !t.IsEnum)) && !t.IsAbstract && t != typeof(string)
            && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;

        // What Unity's serializer stores: primitives, enums, strings, engine objects, [Serializable]
        // classes and structs, events, and one level of arrays or lists of those.
        internal static bool IsStorable(Type t, bool inList = false)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(UnityEventBase).IsAssignableFrom(t) || IsSerializableClass(t)) return true;
            var e = ElementType(t);
            return e != null && !inList && IsStorable(e, true);
        }

        internal static object New(Type t) =>
            t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
    }

    // Instantiate's copy of a component: as Unity, the serialized fields are copied (lists, arrays and
    // [Serializable] objects as new copies) and the others keep what the class's constructor gives;
    // the engine's own components copy their whole state. References into the cloned tree point to
    // the clones; events start without listeners.
    internal static class Cloner
    {
        internal static Component Create(Component c) =>
            Serialization.IsStub(c.GetType()) ? (Component)c.MemberwiseCloneInternal() : (Component)Serialization.New(c.GetType());

        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in Serialization.AllFields(from.GetType()))
            {
                bool stub = Serialization.IsStub(f.DeclaringType);
                if (stub || (Serialization.IsSerialized(f) && Serialization.IsStorable(f.FieldType)))
                    f.SetValue(to, Copy(f.GetValue(from), map, !stub, 0));
            }
        }

        static object Copy(object value, Dictionary<Object, Object> map, bool deep, int depth)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var clone) ? clone : o;
                case string _: return value;
                case UnityEventBase _: return Serialization.New(value.GetType());
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(Copy(a.GetValue(i), map, deep, depth + 1), i);
                    return array;
            }
            var t = value.GetType();
            if (Serialization.IsList(t))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)value) list.Add(Copy(item, map, deep, depth + 1));
                return list;
            }
            if (deep && depth < 10 && t.IsClass && Serialization.IsSerializableClass(t))
            {
                var copy = Serialization.New(t);
                foreach (var f in Serialization.Fields(t))
                    if (Serialization.IsStorable(f.FieldType)) f.SetValue(copy, Copy(f.GetValue(value), map, true, depth + 1));
                return copy;
            }
            return value;
        }
    }
}
