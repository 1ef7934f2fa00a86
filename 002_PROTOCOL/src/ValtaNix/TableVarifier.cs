/*
 * Deep equality check used to compare table rows, walking values by reflection. ValueEquals
 * compares simple values with Equals, compares structs and classes by their public instance
 * fields, and compares arrays element by element. It hands generic collections to ContainerEquals,
 * which calls ValueEquals again for each element. During this recursion, error_fieldInfo is left
 * on the field where a mismatch was found and is cleared on success. ObjectToByte and BytesEqual
 * offer a byte-level comparison through BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

namespace ValtaNix
{
    class TableVarifier
    {
        public TableVarifier()
        {

        }


        /// <summary>
        /// Logs the message and returns null when BinaryFormatter throws, e.g. for a type not
        /// marked serializable.
        /// </summary>
        public static byte[] ObjectToByte(System.Object obj)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(ms, obj);
                    return ms.ToArray();
                }
            }
            catch(Exception e)
            {
                NDebug.LogError("ObjectToByte Exception {0}", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Both arrays must be non-null; lengths are compared first, then every byte in order.
        /// </summary>
        public static bool BytesEqual(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Picks the comparison by type name. A name containing "List" on the type or its base type
        /// means comparison by position; "Dic" means comparison by key. The values must implement
        /// ICollection or IDictionary respectively.
        /// </summary>
        public static bool ContainerEquals(object a_value, object b_value, ref FieldInfo error_fieldInfo)
        {
            if (a_value.GetType().Name.Contains("List") || a_value.GetType().BaseType.Name.Contains("List"))
            {
                // Copies both values into ArrayLists so any list can be indexed without its
                // element type; e.g. List<int> {1,2} against {1,2} compares 1 with 1, then 2 with
                // 2.
                ArrayList a = new ArrayList((ICollection)a_value);
                ArrayList b = new ArrayList((ICollection)b_value);

                if (a.Count != b.Count)
                {
                    return false;
                }

                for (int i = 0; i < a.Count; ++i)
                {
                    if (ValueEquals(a[i], b[i], ref error_fieldInfo) == false)
                    {
                        return false;
                    }
                }
            }
            else if(a_value.GetType().Name.Contains("Dic") || a_value.GetType().BaseType.Name.Contains("Dic"))
            {
                // Lookup by key makes entry order irrelevant; keys are matched by their own Equals
                // and GetHashCode.
                Hashtable a = new Hashtable((IDictionary)a_value);
                Hashtable b = new Hashtable((IDictionary)b_value);
                if (a.Count != b.Count)
                {
                    return false;
                }

                foreach(DictionaryEntry item in a)
                {
                    if(b.ContainsKey(item.Key) == false)
                    {
                        return false;
                    }
                    if(ValueEquals(item.Value, b[item.Key], ref error_fieldInfo) == false)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Any other container, such as a HashSet, is logged and treated as equal.
                string strLog = string.Format("컨테이너 타입 체크 실패 : {0}", a_value.GetType().Name);
                Console.WriteLine(strLog);
                return true;
            }

            return true;
        }

        /// <summary>
        /// Only public instance fields are visited; private fields and properties are not compared.
        /// error_fieldInfo is set before each comparison, so the failing field stays in place for
        /// the caller, or the deepest failing field when the mismatch is nested.
        /// </summary>
        private static bool ValueEqualsRecursive(object a, object b, ref FieldInfo error_fieldInfo)
        {
            FieldInfo[] fis = a.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
            foreach (FieldInfo fi in fis)
            {
                error_fieldInfo = fi;

                object a_value = fi.GetValue(a);
                object b_value = fi.GetValue(b);

                if (ValueEquals(a_value, b_value, ref error_fieldInfo) == false)
                {
                    return false;
                }
            }

            return true;
        }

        public static bool ValueEquals(object a, object b, ref FieldInfo error_fieldInfo)
        {
            // Two nulls are also reported as unequal, so a row whose field is null on both sides
            // fails the comparison.
            if (a == null || b == null)
            {
                return false;
            }

            // Compares runtime types, so a base-typed field that holds different subclasses fails
            // here.
            if (a.GetType() != b.GetType())
            {
                return false;
            }

            //Value type
            if (a.GetType().IsPrimitive || a.GetType().IsEnum || a.GetType() == typeof(string) || a.GetType() == typeof(decimal) || a.GetType() == typeof(DateTime))
            {
                // Primitives, enums, strings, decimals and DateTime values use their own Equals.
                if (a.Equals(b) == false)
                {
                    return false;
                }
            }
            else if (a.GetType().IsValueType)
            {
                // Any other struct, e.g. one with two int fields, is compared field by field.
                if (ValueEqualsRecursive(a, b, ref error_fieldInfo) == false)
                {
                    return false;
                }
            }
            //Level 1
            else if (a.GetType().IsArray)
            {
                // Arrays are compared by position, so the same elements in a different order fail.
                ArrayList itemsA = new ArrayList((ICollection)a);
                ArrayList itemsB = new ArrayList((ICollection)b);

                if (itemsA.Count != itemsB.Count)
                {
                    return false;
                }

                for (int i = 0; i < itemsA.Count; ++i)
                {
                    if (ValueEquals(itemsA[i], itemsB[i], ref error_fieldInfo) == false)
                    {
                        return false;
                    }
                }
            }
            //Level 1 - Builtin Container 1개 인자 - List/ HashSet
            else if (a.GetType().IsGenericType)
            {
                // Generic types such as List<T> or Dictionary<K,V> go to ContainerEquals; structs
                // never reach this branch because the value-type branch comes first.
                if (ContainerEquals(a, b, ref error_fieldInfo) == false)
                {
                    return false;
                }
            }
            //Level 2 - Builtin Container 2개 인자 - Dictionary
            //Level 3 - custom Container 1개 인자 - class 
            else if (a.GetType().BaseType.IsGenericType)
            {
                // A class derived from a generic type, e.g. one extending List<T>, is compared
                // both by its contents and by its own public fields.
                if (ContainerEquals(a, b, ref error_fieldInfo) == false)
                {
                    return false;
                }
                if (ValueEqualsRecursive(a, b, ref error_fieldInfo) == false)
                {
                    return false;
                }
            }
            //Original type
            else
            {
                if (ValueEqualsRecursive(a, b, ref error_fieldInfo) == false)
                {
                    return false;
                }
            }

            // Clearing on success means a parent that compared this value as one of its fields
            // continues with no stale field recorded.
            error_fieldInfo = null;
            return true;
        }
    }
}
