// Stands in for UnityEngine.JsonUtility: Unity's serializer rules over Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>Unity's rules: public fields and [SerializeField] fields (no properties), of plain types, enums, strings,
    /// [Serializable] classes and structs, arrays and List&lt;T&gt; of those; no dictionaries, no decimal, no nested arrays.
    /// Null strings are written as "", null arrays and lists as [], null [Serializable] objects as objects of defaults.</summary>
    public static class JsonUtility
    {
        sealed class Rules : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t)
            {
                var list = new List<MemberInfo>();
                for (Type s = t; s != null && s != typeof(object); s = s.BaseType)
                    list.InsertRange(0, s.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly && Supported(f.FieldType, true)));
                return list;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                JsonProperty p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                p.ValueProvider = new Defaults(p.ValueProvider, ((FieldInfo)member).FieldType);
                return p;
            }
            protected override JsonObjectContract CreateObjectContract(Type t)
            {
                JsonObjectContract c = base.CreateObjectContract(t);
                c.DefaultCreator = () => Activator.CreateInstance(t, true);
                return c;
            }
        }

        sealed class Defaults : IValueProvider
        {
            readonly IValueProvider inner; readonly Type type;
            public Defaults(IValueProvider inner, Type type) { this.inner = inner; this.type = type; }
            public void SetValue(object target, object value) { inner.SetValue(target, value); }
            public object GetValue(object target)
            {
                object v = inner.GetValue(target);
                if (v != null) return v;
                if (type == typeof(string)) return "";
                if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
                // A null field whose type is exactly the containing object's own type is written
                // as null in this stub; Unity writes such nested objects filled with defaults,
                // down to a fixed depth limit.
                if (typeof(IList).IsAssignableFrom(type) || IsSerializableClass(type) && type != target.GetType()) return Activator.CreateInstance(type, true);
                return null;
            }
        }

        static bool IsSerializableClass(Type t)
        {
            return !t.IsPrimitive && !t.IsEnum && !t.IsAbstract && t != typeof(string) && t != typeof(object) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        static bool Supported(Type t, bool allowCollection)
        {
            if (t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr) || t.IsEnum || t == typeof(string)) return true;
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color) || t == typeof(Color32) || t == typeof(Rect)) return true;
            if (allowCollection && t.IsArray && t.GetArrayRank() == 1) return Supported(t.GetElementType(), false);
            if (allowCollection && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Supported(t.GetGenericArguments()[0], false);
            return IsSerializableClass(t) && !typeof(IEnumerable).IsAssignableFrom(t);
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new Rules(), MissingMemberHandling = MissingMemberHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace, FloatFormatHandling = FloatFormatHandling.DefaultValue,
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            if (obj is IEnumerable && !(obj is string) || obj.GetType().IsPrimitive) return "{}";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) throw new ArgumentException("JSON parse error: The document is empty.");
            if (type.IsPrimitive || type == typeof(string) || typeof(IEnumerable).IsAssignableFrom(type)) throw new ArgumentException("JSON must represent an object type.");
            try { return JsonConvert.DeserializeObject(json, type, settings) ?? Activator.CreateInstance(type, true); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
        /// <summary>
        /// Bad JSON here throws Newtonsoft's JsonException unwrapped; Unity, like FromJson above,
        /// reports it as an ArgumentException.
        /// </summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite) { JsonConvert.PopulateObject(json, objectToOverwrite, settings); }
    }
}
