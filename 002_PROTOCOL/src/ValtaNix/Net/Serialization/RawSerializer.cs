/*
 * Converts a packet struct to bytes on a stream and back, with the byte order chosen once per
 * instance. Serialize and both Deserialize overloads go through WriteStruct or ReadStruct. These
 * walk the same filtered, ordered field list and hand each field to WriteValue or ReadValue, which
 * recurse for nested structs. String and array sizes come from a LengthAttribute, either as a
 * fixed number or as a count read from another field of the same object, so on reading that count
 * field has to be read before the field it sizes. An instance holds only the root type and the
 * byte-order flag, so nothing carries over between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace ValtaNix.Net.Serialization
{
    /// <summary>
    /// Writes and reads a packet struct as raw bytes: its public fields in declaration order, no
    /// padding. Numbers are little-endian unless bigEndian is set, a bool is one byte, an enum is
    /// its underlying type. A string takes exactly its Length in bytes, UTF-8 text closed by a zero
    /// byte and padded with zeros, so at most Length - 1 bytes of text fit. An array takes Length
    /// elements, or as many as the named length field holds. Nested structs are written in place.
    /// Fields marked NonSerializedField are skipped.
    /// </summary>
    public class RawSerializer
    {
        /// <summary>
        /// Fields are taken from _type, not from the runtime type of the value passed in, so the
        /// value must be of this type.
        /// </summary>
        private readonly Type _type;
        /// <summary>
        /// When true, numbers are written and read most significant byte first. Bools, bytes and
        /// string bytes are not affected.
        /// </summary>
        private readonly bool _bigEndian;

        public RawSerializer(Type type, bool bigEndian)
        {
            _type = type;
            _bigEndian = bigEndian;
        }

        /// <summary>
        /// written is found by comparing stream.Position before and after, so the stream must
        /// report a position. Writing starts wherever the stream currently stands.
        /// </summary>
        public void Serialize(object value, Stream stream, out int written)
        {
            long start = stream.Position;
            WriteStruct(_type, value, stream);
            written = (int)(stream.Position - start);
        }

        /// <summary>
        /// The struct is boxed, filled inside the box and copied back through value. For a class T
        /// the box is the same object.
        /// </summary>
        public void Deserialize<T>(ref T value, Stream stream)
        {
            object boxed = value;
            ReadStruct(_type, boxed, stream);
            value = (T)boxed;
        }

        /// <summary>
        /// Fills the given object; a boxed struct is filled in its box.
        /// </summary>
        public void Deserialize(object value, Stream stream)
        {
            ReadStruct(_type, value, stream);
        }

        /// <summary>
        /// Writing and reading get the same set in the same order: public instance fields, minus
        /// those marked NonSerializedField, sorted by metadata token so they follow declaration
        /// order.
        /// </summary>
        private static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.IsDefined(typeof(NonSerializedFieldAttribute), false))
                    continue;
                fields.Add(field);
            }
            fields.Sort((a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            return fields;
        }

        /// <summary>
        /// owner is the object that holds the field, so a LengthField is read from the same struct.
        /// Example: an array field with LengthField "Count" on a struct whose Count is 3 takes 3
        /// elements. The count field can be any type Convert.ToInt32 accepts.
        /// </summary>
        private static int FixedLength(FieldInfo field, object owner)
        {
            LengthAttribute length = (LengthAttribute)field.GetCustomAttribute(typeof(LengthAttribute), false);
            if (length == null)
                throw new InvalidOperationException(field.DeclaringType.Name + "." + field.Name + " has no Length");

            if (length.LengthField == null)
                return length.Length;

            // On reading, the count comes from the partly filled owner. The named field must
            // therefore be declared before the field it sizes, or it still holds its default.
            FieldInfo countField = field.DeclaringType.GetField(length.LengthField);
            return Convert.ToInt32(countField.GetValue(owner));
        }

        private void WriteStruct(Type type, object value, Stream stream)
        {
            foreach (FieldInfo field in Fields(type))
            {
                object fieldValue = field.GetValue(value);
                if (field.FieldType == typeof(string))
                {
                    WriteString((string)fieldValue, FixedLength(field, value), stream);
                }
                else if (field.FieldType.IsArray)
                {
                    int count = FixedLength(field, value);
                    Array elements = (Array)fieldValue;
                    Type elementType = field.FieldType.GetElementType();
                    // Exactly count elements are written: extra elements are dropped, and a null
                    // or short array is filled with default values.
                    for (int i = 0; i < count; ++i)
                    {
                        object element = (elements != null && i < elements.Length) ? elements.GetValue(i) : Activator.CreateInstance(elementType);
                        WriteValue(elementType, element, stream);
                    }
                }
                else
                {
                    WriteValue(field.FieldType, fieldValue, stream);
                }
            }
        }

        private void ReadStruct(Type type, object value, Stream stream)
        {
            foreach (FieldInfo field in Fields(type))
            {
                if (field.FieldType == typeof(string))
                {
                    field.SetValue(value, ReadString(FixedLength(field, value), stream));
                }
                else if (field.FieldType.IsArray)
                {
                    int count = FixedLength(field, value);
                    Type elementType = field.FieldType.GetElementType();
                    // A new array, sized by the count just taken, replaces whatever the field
                    // held.
                    Array elements = Array.CreateInstance(elementType, count);
                    for (int i = 0; i < count; ++i)
                        elements.SetValue(ReadValue(elementType, stream), i);
                    field.SetValue(value, elements);
                }
                else
                {
                    field.SetValue(value, ReadValue(field.FieldType, stream));
                }
            }
        }

        /// <summary>
        /// Always writes length bytes. The text is UTF-8 encoded and cut to length - 1 bytes, so at
        /// least the last byte stays zero. Example: length 6 with "héllo" (6 bytes, since é takes
        /// two) keeps 5 bytes, "héll", followed by a zero.
        /// </summary>
        private static void WriteString(string text, int length, Stream stream)
        {
            byte[] buffer = new byte[length];
            // A null or empty string writes only zeros, and a length of 0 writes nothing at all.
            if (!string.IsNullOrEmpty(text) && length > 0)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                Buffer.BlockCopy(bytes, 0, buffer, 0, Math.Min(bytes.Length, length - 1));
            }
            stream.Write(buffer, 0, length);
        }

        private static string ReadString(int length, Stream stream)
        {
            byte[] buffer = ReadBytes(length, stream);
            // The text ends at the first zero byte. If there is none, the whole length is text.
            int end = Array.IndexOf(buffer, (byte)0);
            return Encoding.UTF8.GetString(buffer, 0, end < 0 ? length : end);
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked for, so this loops until count bytes have
        /// arrived. A read of 0 means the stream ended early and throws EndOfStreamException.
        /// </summary>
        private static byte[] ReadBytes(int count, Stream stream)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                    throw new EndOfStreamException();
                offset += read;
            }
            return buffer;
        }

        private void WriteNumber(byte[] bytes, Stream stream)
        {
            // BitConverter gives bytes in the machine's order, and they are reversed exactly when
            // that differs from the wanted order. Example: int 1 with bigEndian set on a
            // little-endian machine turns 01 00 00 00 into 00 00 00 01.
            if (BitConverter.IsLittleEndian == _bigEndian)
                Array.Reverse(bytes);
            stream.Write(bytes, 0, bytes.Length);
        }

        private byte[] ReadNumber(int size, Stream stream)
        {
            byte[] bytes = ReadBytes(size, stream);
            // Uses the same test as WriteNumber, so a value read back with the same setting comes
            // out unchanged.
            if (BitConverter.IsLittleEndian == _bigEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Single bytes go straight to the stream and need no byte-order handling; multi-byte
        /// numbers pass through WriteNumber. Any other struct is written field by field. A char, a
        /// class type or an array element that is itself an array throws NotSupportedException.
        /// </summary>
        private void WriteValue(Type type, object value, Stream stream)
        {
            if (type.IsEnum)
            {
                Type underlying = Enum.GetUnderlyingType(type);
                // The enum is converted to its underlying number and written by this same method,
                // so it follows the byte order too.
                WriteValue(underlying, Convert.ChangeType(value, underlying), stream);
            }
            else if (type == typeof(bool)) stream.WriteByte((bool)value ? (byte)1 : (byte)0);
            else if (type == typeof(byte)) stream.WriteByte((byte)value);
            else if (type == typeof(sbyte)) stream.WriteByte((byte)(sbyte)value);
            else if (type == typeof(short)) WriteNumber(BitConverter.GetBytes((short)value), stream);
            else if (type == typeof(ushort)) WriteNumber(BitConverter.GetBytes((ushort)value), stream);
            else if (type == typeof(int)) WriteNumber(BitConverter.GetBytes((int)value), stream);
            else if (type == typeof(uint)) WriteNumber(BitConverter.GetBytes((uint)value), stream);
            else if (type == typeof(long)) WriteNumber(BitConverter.GetBytes((long)value), stream);
            else if (type == typeof(ulong)) WriteNumber(BitConverter.GetBytes((ulong)value), stream);
            else if (type == typeof(float)) WriteNumber(BitConverter.GetBytes((float)value), stream);
            else if (type == typeof(double)) WriteNumber(BitConverter.GetBytes((double)value), stream);
            else if (type.IsValueType) WriteStruct(type, value, stream);
            else throw new NotSupportedException(type.Name);
        }

        /// <summary>
        /// Reads the same sizes in the same order that WriteValue writes them.
        /// </summary>
        private object ReadValue(Type type, Stream stream)
        {
            if (type.IsEnum) return Enum.ToObject(type, ReadValue(Enum.GetUnderlyingType(type), stream));
            // Any nonzero byte reads as true.
            if (type == typeof(bool)) return ReadBytes(1, stream)[0] != 0;
            if (type == typeof(byte)) return ReadBytes(1, stream)[0];
            if (type == typeof(sbyte)) return (sbyte)ReadBytes(1, stream)[0];
            if (type == typeof(short)) return BitConverter.ToInt16(ReadNumber(2, stream), 0);
            if (type == typeof(ushort)) return BitConverter.ToUInt16(ReadNumber(2, stream), 0);
            if (type == typeof(int)) return BitConverter.ToInt32(ReadNumber(4, stream), 0);
            if (type == typeof(uint)) return BitConverter.ToUInt32(ReadNumber(4, stream), 0);
            if (type == typeof(long)) return BitConverter.ToInt64(ReadNumber(8, stream), 0);
            if (type == typeof(ulong)) return BitConverter.ToUInt64(ReadNumber(8, stream), 0);
            if (type == typeof(float)) return BitConverter.ToSingle(ReadNumber(4, stream), 0);
            if (type == typeof(double)) return BitConverter.ToDouble(ReadNumber(8, stream), 0);
            if (type.IsValueType)
            {
                // Activator.CreateInstance returns a boxed default struct. ReadStruct sets fields
                // on that box, and the filled box is returned.
                object nested = Activator.CreateInstance(type);
                ReadStruct(type, nested, stream);
                return nested;
            }
            throw new NotSupportedException(type.Name);
        }
    }
}
