/*
 * Turns an object into a flat run of bytes and back, using reflection over its public instance
 * fields. PacketSerialize walks the fields in declaration order and appends each one as bytes to a
 * ByteBlock. PacketDeSerialize walks the same order, fills an object from a byte array and returns
 * the index after the last byte it read. Both sides share PacketFields for the field order, the
 * fixed element count from TKMarshalAs and the conversion of each number type, so they agree on
 * size and order only when they use the same type. Nested objects recurse through the same field
 * walk.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TKCORE
{
    /// <summary>
    /// The raw packet form TKMarshal writes and reads: an object's public fields in declaration
    /// order, without padding. Numbers and chars are little-endian, a bool is one byte, an enum is
    /// its underlying type, nested structs and classes are written in place. An array, or a string
    /// taken as chars, holds exactly its TKMarshalAs SizeConst elements, padded with zeros.
    /// </summary>
    internal static class PacketFields
    {
        /// <summary>
        /// GetFields promises no order, so sorting by MetadataToken puts the fields back in the
        /// order they are declared, which both the writer and the reader rely on.
        /// </summary>
        public static List<FieldInfo> Of(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>(type.GetFields(BindingFlags.Public | BindingFlags.Instance));
            fields.Sort((a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            return fields;
        }

        /// <summary>
        /// Every string and array field needs this attribute, because its count fixes how many
        /// elements are written or read. A field without it stops the whole call with an
        /// InvalidOperationException that names Type.Field.
        /// </summary>
        public static int SizeConst(FieldInfo field)
        {
            TKMarshalAsAttribute marshal = (TKMarshalAsAttribute)field.GetCustomAttribute(typeof(TKMarshalAsAttribute), false);
            if (marshal == null)
                throw new InvalidOperationException(field.DeclaringType.Name + "." + field.Name + " has no SizeConst");
            return marshal.SizeConst;
        }

        /// <summary>
        /// Returns null for any type that is not a bool, a char or a built-in number, which tells
        /// callers to treat the value as an enum or a nested object instead. Example: short 258
        /// gives the two bytes 02 01 on a little-endian machine.
        /// </summary>
        public static byte[] Number(Type type, object value)
        {
            if (type == typeof(bool)) return new byte[] { (bool)value ? (byte)1 : (byte)0 };
            if (type == typeof(byte)) return new byte[] { (byte)value };
            // The value is unboxed as sbyte and then cast to byte, which keeps its bit pattern, so
            // -1 is written as 0xFF.
            if (type == typeof(sbyte)) return new byte[] { (byte)(sbyte)value };
            if (type == typeof(char)) return BitConverter.GetBytes((char)value);
            if (type == typeof(short)) return BitConverter.GetBytes((short)value);
            if (type == typeof(ushort)) return BitConverter.GetBytes((ushort)value);
            if (type == typeof(int)) return BitConverter.GetBytes((int)value);
            if (type == typeof(uint)) return BitConverter.GetBytes((uint)value);
            if (type == typeof(long)) return BitConverter.GetBytes((long)value);
            if (type == typeof(ulong)) return BitConverter.GetBytes((ulong)value);
            if (type == typeof(float)) return BitConverter.GetBytes((float)value);
            if (type == typeof(double)) return BitConverter.GetBytes((double)value);
            return null;
        }

        /// <summary>
        /// Reads one value of the given type at index and moves index past it by that type's size
        /// (bool 1, char 2, int 4, double 8). For any other type it returns null and leaves index
        /// untouched, so the caller can read a nested object from the same place.
        /// </summary>
        public static object ReadNumber(Type type, byte[] buffer, ref int index)
        {
            object value;
            int size;
            // Any nonzero byte reads as true.
            if (type == typeof(bool)) { value = buffer[index] != 0; size = 1; }
            else if (type == typeof(byte)) { value = buffer[index]; size = 1; }
            else if (type == typeof(sbyte)) { value = (sbyte)buffer[index]; size = 1; }
            else if (type == typeof(char)) { value = BitConverter.ToChar(buffer, index); size = 2; }
            else if (type == typeof(short)) { value = BitConverter.ToInt16(buffer, index); size = 2; }
            else if (type == typeof(ushort)) { value = BitConverter.ToUInt16(buffer, index); size = 2; }
            else if (type == typeof(int)) { value = BitConverter.ToInt32(buffer, index); size = 4; }
            else if (type == typeof(uint)) { value = BitConverter.ToUInt32(buffer, index); size = 4; }
            else if (type == typeof(long)) { value = BitConverter.ToInt64(buffer, index); size = 8; }
            else if (type == typeof(ulong)) { value = BitConverter.ToUInt64(buffer, index); size = 8; }
            else if (type == typeof(float)) { value = BitConverter.ToSingle(buffer, index); size = 4; }
            else if (type == typeof(double)) { value = BitConverter.ToDouble(buffer, index); size = 8; }
            else return null;

            index += size;
            return value;
        }
    }

    /// <summary>
    /// Appends no lengths or tags, so the number of bytes depends only on the type and never on the
    /// field values.
    /// </summary>
    public static class PacketSerialize
    {
        /// <summary>
        /// The public entry point, and also the recursion point for nested objects. target must not
        /// be null, because its runtime type chooses the fields.
        /// </summary>
        public static void Serialize(ByteBlock block, object target)
        {
            foreach (FieldInfo field in PacketFields.Of(target.GetType()))
            {
                object value = field.GetValue(target);
                if (field.FieldType == typeof(string))
                {
                    // A null string is written as all zeros, the same as an empty one.
                    string text = (string)value ?? string.Empty;
                    // Example: with SizeConst 4, "abcdef" keeps "abcd" and "ab" gives a, b, 0, 0.
                    // Each char takes two bytes, so this field is always 8 bytes.
                    char[] chars = new char[PacketFields.SizeConst(field)];
                    text.CopyTo(0, chars, 0, Math.Min(text.Length, chars.Length));
                    WriteArray(block, typeof(char), chars, chars.Length);
                }
                else if (field.FieldType.IsArray)
                {
                    WriteArray(block, field.FieldType.GetElementType(), (Array)value, PacketFields.SizeConst(field));
                }
                else
                {
                    WriteValue(block, field.FieldType, value);
                }
            }
        }

        /// <summary>
        /// Writes exactly count elements whatever the array holds: extra elements are dropped, and
        /// a null or short array is filled with default values. Example: count 3 with int[] {7}
        /// writes 7, 0, 0, which is twelve bytes.
        /// </summary>
        private static void WriteArray(ByteBlock block, Type elementType, Array elements, int count)
        {
            for (int i = 0; i < count; ++i)
            {
                object element = (elements != null && i < elements.Length) ? elements.GetValue(i) : Activator.CreateInstance(elementType);
                WriteValue(block, elementType, element);
            }
        }

        private static void WriteValue(ByteBlock block, Type type, object value)
        {
            if (type.IsEnum)
            {
                Type underlying = Enum.GetUnderlyingType(type);
                // Convert.ChangeType turns the enum into its underlying type so that Number finds
                // a match. An enum backed by byte therefore takes one byte.
                block.Add(PacketFields.Number(underlying, Convert.ChangeType(value, underlying)));
                return;
            }

            byte[] number = PacketFields.Number(type, value);
            // A null nested object is written as a fresh default instance, which keeps the byte
            // count fixed. This needs a constructor that takes no arguments.
            if (number != null)
                block.Add(number);
            else
                Serialize(block, value ?? Activator.CreateInstance(type));
        }
    }

    /// <summary>
    /// Reads back the PacketSerialize layout. The data carries no sizes of its own, so the type
    /// alone says how many bytes each field takes.
    /// </summary>
    public static class PacketDeSerialize
    {
        /// <summary>
        /// Fills target from buffer at index; returns the index after the last byte read.
        /// </summary>
        public static int DeSerialize(object target, byte[] buffer, int index)
        {
            // target must be a reference object, or a box the caller keeps, because the fields are
            // set on the object passed in.
            foreach (FieldInfo field in PacketFields.Of(target.GetType()))
            {
                if (field.FieldType == typeof(string))
                {
                    // Reads SizeConst chars and ends the string at the first zero char. A string
                    // that filled every slot has no zero and keeps its full length. Example:
                    // SizeConst 4 with a, b, 0, 0 gives "ab".
                    char[] chars = (char[])ReadArray(typeof(char), PacketFields.SizeConst(field), buffer, ref index);
                    int end = Array.IndexOf(chars, '\0');
                    field.SetValue(target, new string(chars, 0, (end < 0) ? chars.Length : end));
                }
                else if (field.FieldType.IsArray)
                {
                    field.SetValue(target, ReadArray(field.FieldType.GetElementType(), PacketFields.SizeConst(field), buffer, ref index));
                }
                else
                {
                    field.SetValue(target, DeSerializeType(field.FieldType, buffer, ref index));
                }
            }
            // The returned index lets a caller read the next packet, or a nested object, from the
            // same buffer.
            return index;
        }

        /// <summary>
        /// Returns an enum, a number, or else a new instance filled field by field. For a struct
        /// that instance is a box; setting its fields through reflection changes the box, and the
        /// box is what gets returned.
        /// </summary>
        public static object DeSerializeType(Type type, byte[] buffer, ref int index)
        {
            if (type.IsEnum)
                return Enum.ToObject(type, PacketFields.ReadNumber(Enum.GetUnderlyingType(type), buffer, ref index));

            object number = PacketFields.ReadNumber(type, buffer, ref index);
            if (number != null)
                return number;

            object instance = Activator.CreateInstance(type);
            index = DeSerialize(instance, buffer, index);
            return instance;
        }

        /// <summary>
        /// Always makes an array of exactly count elements, the same count the writer padded or cut
        /// the array to.
        /// </summary>
        private static Array ReadArray(Type elementType, int count, byte[] buffer, ref int index)
        {
            Array elements = Array.CreateInstance(elementType, count);
            for (int i = 0; i < count; ++i)
                elements.SetValue(DeSerializeType(elementType, buffer, ref index), i);
            return elements;
        }
    }
}
