// Stand-in for UnityEngine.JsonUtility with Unity's rules: the serialized fields (public or
// [SerializeField]) of the object and of nested [Serializable] classes and structs, lists and arrays of
// those, enums as numbers; no dictionaries, no properties, no engine-object references. As Unity's
// serializer, what it reads has no null strings, lists or nested objects.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var stream = new MemoryStream();
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj, 0);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default;
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                return (T)ReadObject(typeof(T), doc.RootElement, 0);
            }
        }

        // Scalars, [Serializable] classes and structs, and one level of lists or arrays of them.
        static bool Stored(Type t, bool inList = false)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || Serialization.IsSerializableClass(t)) return true;
            var e = Serialization.ElementType(t);
            return e != null && !inList && Stored(e, true);
        }

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            w.WriteStartObject();
            if (depth < MaxDepth)
                foreach (var f in Serialization.Fields(obj.GetType()))
                    if (Stored(f.FieldType))
                    {
                        w.WritePropertyName(f.Name);
                        WriteValue(w, f.FieldType, f.GetValue(obj), depth + 1);
                    }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, Type t, object v, int depth)
        {
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t == typeof(float)) w.WriteNumberValue((float)v);
            else if (t == typeof(double)) w.WriteNumberValue((double)v);
            else if (t == typeof(ulong)) w.WriteNumberValue((ulong)v);
            else if (t.IsPrimitive || t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
            else if (Serialization.ElementType(t) is Type e)
            {
                w.WriteStartArray();
                if (v != null) foreach (var item in (IEnumerable)v) WriteValue(w, e, item, depth);
                w.WriteEndArray();
            }
            else WriteObject(w, v ?? Serialization.New(t), depth);
        }

        static object ReadObject(Type t, JsonElement e, int depth)
        {
            var obj = Serialization.New(t);
            foreach (var f in Serialization.Fields(t))
            {
                if (!Stored(f.FieldType)) continue;
                if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(f.Name, out var p) && TryRead(f.FieldType, p, depth + 1, out var v)) f.SetValue(obj, v);
                else if (f.GetValue(obj) == null && depth < MaxDepth) f.SetValue(obj, Empty(f.FieldType, depth + 1));
            }
            return obj;
        }

        static object Empty(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (Serialization.IsList(t)) return Activator.CreateInstance(t);
            return ReadObject(t, default, depth);
        }

        static bool TryRead(Type t, JsonElement p, int depth, out object v)
        {
            v = null;
            switch (p.ValueKind)
            {
                case JsonValueKind.String when t == typeof(string):
                    v = p.GetString(); return true;
                case JsonValueKind.String when t.IsEnum:
                    try { v = Enum.Parse(t, p.GetString()); return true; } catch (ArgumentException) { return false; }
                case JsonValueKind.True:
                case JsonValueKind.False:
                    if (t != typeof(bool)) return false;
                    v = p.GetBoolean(); return true;
                case JsonValueKind.Number when t.IsEnum:
                    v = Enum.ToObject(t, p.GetInt64()); return true;
                case JsonValueKind.Number when t.IsPrimitive && t != typeof(bool):
                    if (t == typeof(float) || t == typeof(double)) v = Convert.ChangeType(p.GetDouble(), t);
                    else if (p.TryGetInt64(out var l)) v = Convert.ChangeType(l, t);
                    else if (t == typeof(ulong) && p.TryGetUInt64(out var u)) v = u;
                    else v = Convert.ChangeType(Math.Truncate(p.GetDouble()), t);
                    return true;
                case JsonValueKind.Array when Serialization.ElementType(t) is Type e:
                    var list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(e));
                    foreach (var item in p.EnumerateArray())
                        list.Add(TryRead(e, item, depth, out var x) ? x : e.IsValueType ? Activator.CreateInstance(e) : Empty(e, depth));
                    if (t.IsArray) { var a = Array.CreateInstance(e, list.Count); list.CopyTo(a, 0); v = a; }
                    else v = list;
                    return true;
                case JsonValueKind.Object when Serialization.IsSerializableClass(t):
                    v = ReadObject(t, p, depth); return true;
            }
            return false;
        }
    }
}
