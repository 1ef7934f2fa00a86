// Stand-in for the Unity engine (not Unity itself): JsonUtility, and the JSON-to-value conversion that
// prefab descriptions use too. Serialized members are the engine's: public fields and [SerializeField]
// fields of [Serializable] types (no properties, no dictionaries); enums are numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                JsonValues.WriteObject(w, obj, 0);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                object o = JsonValues.NewInstance(type);
                JsonValues.Fill(o, doc.RootElement, null);
                return o;
            }
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            using (JsonDocument doc = JsonDocument.Parse(json)) JsonValues.Fill(objectToOverwrite, doc.RootElement, null);
        }
    }

    internal static class JsonValues
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static object NewInstance(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            ConstructorInfo c = t.GetConstructor(All, null, Type.EmptyTypes, null);
            return c != null ? c.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }

        // The fields the engine serializes, base class first.
        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            var chain = new List<Type>();
            for (Type x = t; x != null && x != typeof(object) && x != typeof(Object) && x != typeof(MonoBehaviour) && x != typeof(ScriptableObject); x = x.BaseType) chain.Insert(0, x);
            foreach (Type x in chain)
                foreach (FieldInfo f in x.GetFields(All | BindingFlags.DeclaredOnly))
                {
                    if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    // Backing fields of auto-properties are skipped here even when marked [field:
                    // SerializeField]; Unity serializes such fields under their generated names.
                    if (f.Name.Contains("<")) continue;
                    yield return f;
                }
        }

        internal static void WriteObject(Utf8JsonWriter w, object o, int depth)
        {
            w.WriteStartObject();
            if (o is Rect r)
            {
                w.WriteNumber("x", r.x); w.WriteNumber("y", r.y); w.WriteNumber("width", r.width); w.WriteNumber("height", r.height);
            }
            else
                foreach (FieldInfo f in SerializedFields(o.GetType()))
                {
                    if (!Serializable(f.FieldType)) continue;
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(o), f.FieldType, depth + 1);
                }
            w.WriteEndObject();
        }

        private static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Arrays of arrays and lists of lists pass this check and are written as nested JSON
            // arrays, unlike Unity's serializer, which does not serialize nested collections.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            return t.IsSerializable || t.Namespace == "UnityEngine";
        }

        private static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
            if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
            if (t.IsEnum) { w.WriteNumberValue(System.Convert.ToInt64(v, CultureInfo.InvariantCulture)); return; }
            if (t == typeof(float)) { WriteFloat(w, (float)v); return; }
            if (t == typeof(double)) { w.WriteNumberValue((double)v); return; }
            if (t == typeof(decimal)) { w.WriteNumberValue((decimal)v); return; }
            if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
            if (t == typeof(char)) { w.WriteNumberValue((int)(char)v); return; }
            if (t.IsPrimitive) { w.WriteNumberValue(System.Convert.ToInt64(v, CultureInfo.InvariantCulture)); return; }
            if (typeof(Object).IsAssignableFrom(t))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", v is Object uo && uo ? uo.GetInstanceID() : 0);
                w.WriteEndObject();
                return;
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null) foreach (object item in (IEnumerable)v) WriteValue(w, item, et, depth + 1);
                w.WriteEndArray();
                return;
            }
            if (v == null || depth > 10) { if (v == null && depth <= 10) WriteObject(w, NewInstance(t), depth); else { w.WriteStartObject(); w.WriteEndObject(); } return; }
            WriteObject(w, v, depth);
        }

        private static void WriteFloat(Utf8JsonWriter w, float f)
        {
            if (float.IsNaN(f) || float.IsInfinity(f)) w.WriteNumberValue(0);
            else w.WriteRawValue(f.ToString("R", CultureInfo.InvariantCulture));
        }

        // Sets the members named in the JSON object (fields by the engine's rules; also any field or
        // settable property when resolve is given, as prefab descriptions name them).
        internal static void Fill(object target, JsonElement obj, Func<string, Type, object> resolve)
        {
            Type t = target.GetType();
            foreach (JsonProperty p in obj.EnumerateObject())
            {
                if (target is Rect)
                    continue;
                FieldInfo f = FindField(t, p.Name, resolve != null);
                if (f != null)
                {
                    object cur = f.GetValue(target);
                    f.SetValue(target, Convert(p.Value, f.FieldType, cur, resolve));
                    continue;
                }
                if (resolve == null) continue;
                PropertyInfo pr = FindProperty(t, p.Name);
                if (pr != null && pr.CanWrite) pr.SetValue(target, Convert(p.Value, pr.PropertyType, pr.CanRead ? SafeGet(pr, target) : null, resolve));
                else Debug.LogWarning("prefab: " + t.Name + " has no member '" + p.Name + "'");
            }
        }

        private static object SafeGet(PropertyInfo p, object target)
        {
            try { return p.GetIndexParameters().Length == 0 ? p.GetValue(target) : null; }
            catch (TargetInvocationException) { return null; }
        }

        private static FieldInfo FindField(Type t, string name, bool anyField)
        {
            for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
            {
                FieldInfo f = x.GetField(name, All | BindingFlags.DeclaredOnly);
                if (f == null || f.IsStatic || f.IsLiteral) continue;
                if (anyField) return f;
                if (f.IsNotSerialized || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) return null;
                return f;
            }
            return null;
        }

        private static PropertyInfo FindProperty(Type t, string name)
        {
            for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
            {
                PropertyInfo p = x.GetProperty(name, All | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }

        private static float[] Numbers(JsonElement e)
        {
            var l = new List<float>();
            if (e.ValueKind == JsonValueKind.Array) foreach (JsonElement x in e.EnumerateArray()) l.Add(x.GetSingle());
            else if (e.ValueKind == JsonValueKind.Object) foreach (JsonProperty p in e.EnumerateObject()) l.Add(p.Value.GetSingle());
            return l.ToArray();
        }

        private static float At(float[] a, int i, float fallback) { return i < a.Length ? a[i] : fallback; }

        // A JSON value as a value of type t; cur is the member's value now (kept for nested objects).
        internal static object Convert(JsonElement e, Type t, object cur, Func<string, Type, object> resolve)
        {
            if (e.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
            if (t.IsEnum)
            {
                if (e.ValueKind == JsonValueKind.String) return Enum.Parse(t, e.GetString().Replace('|', ','), true);
                return Enum.ToObject(t, e.GetInt64());
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                if (e.ValueKind == JsonValueKind.String) return System.Convert.ChangeType(e.GetString(), t, CultureInfo.InvariantCulture);
                if (t == typeof(float)) return e.GetSingle();
                if (t == typeof(double)) return e.GetDouble();
                if (t == typeof(decimal)) return e.GetDecimal();
                if (t == typeof(ulong)) return e.GetUInt64();
                if (t == typeof(char)) return (char)e.GetInt32();
                return System.Convert.ChangeType(e.GetInt64(), t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(Vector2) && e.ValueKind == JsonValueKind.Array) { var a = Numbers(e); return new Vector2(At(a, 0, 0), At(a, 1, 0)); }
            if (t == typeof(Vector3) && e.ValueKind == JsonValueKind.Array) { var a = Numbers(e); return new Vector3(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0)); }
            if (t == typeof(Vector4) && e.ValueKind == JsonValueKind.Array) { var a = Numbers(e); return new Vector4(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0), At(a, 3, 0)); }
            if (t == typeof(Quaternion) && e.ValueKind == JsonValueKind.Array)
            {
                var a = Numbers(e);
                return a.Length == 4 ? new Quaternion(a[0], a[1], a[2], a[3]) : Quaternion.Euler(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0));
            }
            if ((t == typeof(Color) || t == typeof(Color32)) && e.ValueKind != JsonValueKind.Object)
            {
                Color c;
                if (e.ValueKind == JsonValueKind.String) c = ParseHex(e.GetString());
                else { var a = Numbers(e); bool bytes = a.Length > 0 && Mathf.Max(a) > 1f; float k = bytes ? 1f / 255f : 1f; c = new Color(At(a, 0, 0) * k, At(a, 1, 0) * k, At(a, 2, 0) * k, a.Length > 3 ? a[3] * k : 1f); }
                return t == typeof(Color32) ? (object)(Color32)c : c;
            }
            if (t == typeof(Rect))
            {
                var a = Numbers(e);
                return new Rect(At(a, 0, 0), At(a, 1, 0), At(a, 2, 0), At(a, 3, 0));
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (e.ValueKind == JsonValueKind.String && resolve != null) return resolve(e.GetString(), t);
                // A clip a description states in place: its name, length, wrapMode and events.
                if (t == typeof(AnimationClip) && e.ValueKind == JsonValueKind.Object && resolve != null) { var clip = new AnimationClip(); Fill(clip, e, resolve); return clip; }
                return null;
            }
            if (t.IsArray && e.ValueKind == JsonValueKind.Array)
            {
                Type et = t.GetElementType();
                var arr = Array.CreateInstance(et, e.GetArrayLength());
                int i = 0;
                foreach (JsonElement x in e.EnumerateArray()) arr.SetValue(Convert(x, et, null, resolve), i++);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && e.ValueKind == JsonValueKind.Array)
            {
                Type et = t.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement x in e.EnumerateArray()) list.Add(Convert(x, et, null, resolve));
                return list;
            }
            if (e.ValueKind == JsonValueKind.Object)
            {
                object o = cur ?? NewInstance(t);
                Fill(o, e, resolve);
                return o;
            }
            return cur;
        }

        private static Color ParseHex(string s)
        {
            s = s.TrimStart('#');
            uint v = uint.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (s.Length <= 6) v = (v << 8) | 0xFF;
            return new Color(((v >> 24) & 255) / 255f, ((v >> 16) & 255) / 255f, ((v >> 8) & 255) / 255f, (v & 255) / 255f);
        }
    }
}
