// The part of the fastJSON library that the project's fastJSON files name and that is not in the
// project: member access by delegates, and the member tables (Getters for writing, myPropInfo for
// reading) built once a type from its public fields and read/write properties.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace fastJSON
{
    internal sealed class Reflection
    {
        public delegate object GenericSetter(object target, object value);
        public delegate object GenericGetter(object obj);

        /// <summary>
        /// Filled on the first call for each type and read back on later calls, so a type is
        /// reflected only once; entries are never removed, and every caller asking about the same
        /// type shares the same array or dictionary instance.
        /// </summary>
        static readonly Dictionary<Type, Getters[]> getterCache = new Dictionary<Type, Getters[]>();
        static readonly Dictionary<Type, Dictionary<string, myPropInfo>> propCache = new Dictionary<Type, Dictionary<string, myPropInfo>>();

        /// <summary>Public fields and properties with both get and set, less those marked JsonIgnore.</summary>
        static IEnumerable<MemberInfo> Members(Type type)
        {
            // All fields are yielded before any property, so both member tables list fields first;
            // readonly fields are left out because a reader could not set them.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!f.IsDefined(typeof(JsonIgnoreAttribute), true) && !f.IsInitOnly)
                    yield return f;
            }
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Indexers are excluded by their parameters, and properties lacking either
                // accessor are dropped, so every member yielded can be both read and written.
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(JsonIgnoreAttribute), true))
                    yield return p;
            }
        }

        /// <summary>
        /// Each call goes through reflection, and a value-type member comes back boxed.
        /// </summary>
        static GenericGetter Getter(MemberInfo m)
        {
            FieldInfo f = m as FieldInfo;
            if (f != null)
                return target => f.GetValue(target);
            PropertyInfo p = (PropertyInfo)m;
            return target => p.GetValue(target, null);
        }

        /// <summary>Returns the target, so a boxed struct keeps the value set.</summary>
        static GenericSetter Setter(MemberInfo m)
        {
            FieldInfo f = m as FieldInfo;
            if (f != null)
                return (target, value) => { f.SetValue(target, value); return target; };
            PropertyInfo p = (PropertyInfo)m;
            return (target, value) => { p.SetValue(target, value, null); return target; };
        }

        public static Getters[] GetGetters(Type type)
        {
            Getters[] getters;
            if (getterCache.TryGetValue(type, out getters))
                return getters;
            List<Getters> memberGetters = new List<Getters>();
            foreach (MemberInfo m in Members(type))
            {
                Getters g = new Getters();
                g.Name = m.Name;
                // Example: a member named PlayerId gets Name PlayerId and lcName playerid.
                g.lcName = m.Name.ToLowerInvariant();
                g.Getter = Getter(m);
                memberGetters.Add(g);
            }
            getters = memberGetters.ToArray();
            getterCache[type] = getters;
            return getters;
        }

        /// <summary>The members of a type by lower-case name, for reading.</summary>
        public static Dictionary<string, myPropInfo> GetProperties(Type type)
        {
            Dictionary<string, myPropInfo> props;
            if (propCache.TryGetValue(type, out props))
                return props;
            props = new Dictionary<string, myPropInfo>();
            foreach (MemberInfo m in Members(type))
            {
                Type pt = m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
                myPropInfo info = new myPropInfo();
                info.Name = m.Name;
                info.pt = pt;
                // bt is the element type for arrays, e.g. int for int[], and the member type
                // itself otherwise.
                info.bt = pt.IsArray ? pt.GetElementType() : pt;
                // changeType unwraps Nullable, so int? gives int while string stays string.
                info.changeType = Nullable.GetUnderlyingType(pt) ?? pt;
                info.GenericTypes = pt.IsGenericType ? pt.GetGenericArguments() : null;
                info.setter = Setter(m);
                info.getter = Getter(m);
                // Always true, since Members yields only writable members.
                info.CanWrite = true;
                info.IsClass = pt.IsClass;
                info.IsValueType = pt.IsValueType;
                info.IsGenericType = pt.IsGenericType;
                // Any value type other than a primitive or an enum counts, so DateTime, Guid,
                // decimal and int? are structs here while int and enums are not.
                info.IsStruct = pt.IsValueType && !pt.IsPrimitive && !pt.IsEnum;
                info.Type = Classify(pt);
                // Keys are lower-cased, so a field Id and a property ID both map to id; the
                // indexer assignment lets the later one, the property, replace the field instead
                // of throwing as Add would.
                props[m.Name.ToLowerInvariant()] = info;
            }
            propCache[type] = props;
            return props;
        }

        static myPropInfoType Classify(Type t)
        {
            // Unwrapping first lets int? classify as Int and a nullable enum as Enum.
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(int)) return myPropInfoType.Int;
            if (t == typeof(long)) return myPropInfoType.Long;
            if (t == typeof(string)) return myPropInfoType.String;
            if (t == typeof(bool)) return myPropInfoType.Bool;
            if (t == typeof(DateTime)) return myPropInfoType.DateTime;
            if (t.IsEnum) return myPropInfoType.Enum;
            if (t == typeof(Guid)) return myPropInfoType.Guid;
            // byte[] is tested before the general array case, so byte[] gives ByteArray while
            // int[] gives Array.
            if (t == typeof(byte[])) return myPropInfoType.ByteArray;
            if (t.IsArray) return myPropInfoType.Array;
            if (t == typeof(System.Collections.Hashtable)) return myPropInfoType.Hashtable;
            if (t == typeof(System.Collections.Specialized.NameValueCollection)) return myPropInfoType.NameValue;
            if (t == typeof(System.Collections.Specialized.StringDictionary)) return myPropInfoType.StringDictionary;
            // Only Dictionary<,> itself matches: Dictionary<string,int> gives StringKeyDictionary,
            // Dictionary<int,string> gives Dictionary, and SortedDictionary or List<T> fall
            // through to Unknown.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                return t.GetGenericArguments()[0] == typeof(string) ? myPropInfoType.StringKeyDictionary : myPropInfoType.Dictionary;
            return myPropInfoType.Unknown;
        }
    }
}
