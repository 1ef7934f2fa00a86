/*
 * Declares fastJSON's string serialize and deserialize delegate types and the internal structs
 * that hold per-member reflection data. Getters pairs a member name and lcName with a getter, and
 * myPropInfo holds a property's types, setter, getter and category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace fastJSON
{
	public delegate string Serialize(object data);
	public delegate object Deserialize(string data);

	internal struct Getters
	{
		public string Name;
		public string lcName;
		public Reflection.GenericGetter Getter;

	}

	internal enum myPropInfoType
	{
		Int,
		Long,
		String,
		Bool,
		DateTime,
		Enum,
		Guid,
		Array,
		ByteArray,
		Dictionary,
		StringKeyDictionary,
		NameValue,
		StringDictionary,
		Hashtable,
		Custom,
		Unknown,
	}

	/// <summary>
	/// Each instance describes one member, and its Type field is set from the myPropInfoType
	/// categories above.
	/// </summary>
	internal struct myPropInfo
	{
		public Type pt;
		public Type bt;
		public Type changeType;
		public Reflection.GenericSetter setter;
		public Reflection.GenericGetter getter;
		public Type[] GenericTypes;
		public string Name;
		public myPropInfoType Type;
		public bool CanWrite;
		public bool IsClass;
		public bool IsValueType;
		public bool IsGenericType;

		public bool IsStruct;
	}
}
