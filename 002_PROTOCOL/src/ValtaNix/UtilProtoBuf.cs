/*
 * Registers types with protobuf-net's default runtime model at run time instead of through
 * attributes. It adds a few Unity types by member name. It also records inheritance chains, so
 * objects stored as a base type keep their concrete type. It can walk a type's public fields to
 * assign field numbers, following nested classes and generic element types. Static dictionaries
 * remember what was already registered, so repeated calls for the same type do nothing.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using ProtoBuf.Meta;
using UnityEngine;
using ProtoBuf;

namespace ValtaNix
{
    public static class UtilProtoBuf
    {

        /// <summary>
        /// The subtypes already registered for each base type; the length of each list also sets
        /// the next subtype tag.
        /// </summary>
        private static Dictionary<Type, List<Type>> RegistedSubTypes = new Dictionary<Type, List<Type>>();
        /// <summary>
        /// Types AddProtoMembers has already visited, which also stops endless recursion through
        /// self-referencing fields.
        /// </summary>
        private static Dictionary<Type, Type> RegistedProtoBufClass = new Dictionary<Type, Type>();
        private static Dictionary<Type, Type> RegistedProtoBufConstData = new Dictionary<Type, Type>();
        
        /// <summary>
        /// Members are numbered in the listed order; only a Transform's name is serialized.
        /// </summary>
        public static void RegistUnityType()
        {
            RuntimeTypeModel.Default.Add(typeof(Vector3), true).Add("x", "y", "z");
            RuntimeTypeModel.Default.Add(typeof(Transform), true).Add("name");
            RuntimeTypeModel.Default.Add(typeof(Quaternion), true).Add("x", "y", "z", "w");
        }

        /// <summary>
        /// Returns true only on the first call for a given T, so callers can run one-time setup.
        /// </summary>
        public static bool CheckRegistProtoMemberForConstData<T>()
        {
            if (RegistedProtoBufConstData.ContainsKey(typeof(T)) == false)
            {
                RegistedProtoBufConstData[typeof(T)] = typeof(T);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 프로토버퍼 상속을 사용하기 위한 도우미 함수
        /// </summary>
        /// <typeparam name="__BaseType__"></typeparam>
        /// <param name="subType"></param>
        public static void RegistProtoBufSubType<__BaseType__>(Type subType)
        {
            try
            {
                Type baseType = typeof(__BaseType__);

                if (RegistedSubTypes.ContainsKey(baseType) == false)
                    RegistedSubTypes[baseType] = new List<Type>();
                
                if(RegistedSubTypes[baseType].Contains(subType) == false)
                {
                    // Tags start at 1000, clear of low member numbers such as 1 and 2 used by
                    // ProtoMember attributes. Example: the first subtype of GameData gets 1000,
                    // the second 1001.
                    int nOrder = 1000 + RegistedSubTypes[baseType].Count;

                    Type curType = subType;
                    // Every link of the chain gets the same tag: for B : Mid : GameData, Mid
                    // registers B at 1001 and GameData registers Mid at 1001. subType must derive
                    // from the base type, otherwise the walk throws and the exception is logged.
                    do
                    {
                        RuntimeTypeModel.Default[curType.BaseType].AddSubType(nOrder, curType);
                        curType = curType.BaseType;
                    }
                    while (curType != baseType);
                    RegistedSubTypes[baseType].Add(subType);
                }
            }
            catch(Exception e)
            {
                NDebug.LogError("RegistProtoBufSubType Exception {0}", e.Message);
            }
            
        }
        
        public static MetaType RegistProtoMember(Type type, string fieldName, int id)
        {
            try
            {
                // Passing false skips the default attribute-based setup, so only members added by
                // number and name are serialized.
                return RuntimeTypeModel.Default.Add(type, false).Add(id, fieldName);
            }
            catch (Exception e)
            {
                // Once protobuf-net has built a serializer for a type, that type's model can no
                // longer change; that specific error is ignored without logging, and null is
                // returned.
                if (e.Message.Contains("The type cannot be changed once a serializer has been generated for") == false)
                {
                    NDebug.LogError("RegistProtoMember Exception {0}", e.Message);
                }
            }
            return null;
        }
        public static void AddProtoMembers(Type type, FieldInfo[] fis)
        {
            //중복검사
            if(RegistedProtoBufClass.ContainsKey(type) == false)
                RegistedProtoBufClass.Add(type, type);
            else
                return;


            // order is incremented before use, so the first eligible field gets number 2; e.g.
            // public fields hp and mp become 2 and 3.
            int order = 1;
            for (int i = 0; i < fis.Length; ++i)
            {
                // Static, non-public, readonly and const fields are skipped and take no number.
                FieldInfo fi = fis.GetValue(i) as FieldInfo;
                
                //Ignore
                if (fi.IsStatic || fi.IsPublic == false || fi.IsInitOnly || fi.IsLiteral)
                    continue;

                ++order;
                MetaType mt = RegistProtoMember(type, fi.Name, order);


                Type subType = null;
                FieldInfo[] subFi = null;

                //Value type
                if (fi.FieldType.IsPrimitive || fi.FieldType.IsEnum || fi.FieldType == typeof(string) ||
                    fi.FieldType.IsValueType)
                {
                }

                //Level 1 - Builtin Container 1개 인자 - List/ HashSet
                else if (fi.FieldType.IsGenericType)
                {
                    // For a generic field such as List<Item>, the first type argument, Item, is
                    // registered recursively; for Dictionary<K,V> that argument is K.
                    subType = fi.FieldType.GetGenericArguments()[0];
                }
                //Level 2 - Builtin Container 2개 인자 - Dictionary
                else if (fi.FieldType.BaseType != null && fi.FieldType.BaseType.IsGenericType)
                {
                    Type subType1 = fi.FieldType.BaseType.GetGenericArguments()[0];
                }
                else if (fi.FieldType.IsArray)
                {
                    // OverwriteList makes deserialization replace the array contents instead of
                    // appending to an existing array.
                    if (mt != null)
                        mt[order].OverwriteList = true;
                }
                //Original type
                else
                {
                    // Other class fields are registered recursively only when their type has
                    // public fields.
                    subFi = fi.FieldType.GetFields();

                    if (0 < subFi.Length)
                    {
                        subType = fi.FieldType;
                    }
                }

                //Original Type
                if (subType != null)
                {
                    if(subFi == null)
                        subFi = subType.GetFields();
                    AddProtoMembers(subType, subFi);
                }
            }
        }
    }
}
