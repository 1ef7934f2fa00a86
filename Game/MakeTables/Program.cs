// Makes the game's binary data tables from their readable sources: each "Name.json" in the source folder
// becomes "Name.bytes" in the output folder, the FlatBuffers buffer that Datas.Name.Load reads, built with
// the table's own generated Start/Add/End and Create...Vector methods.
//
// A source file is one JSON object: "root" names the buffer's root table (a Datas type, e.g.
// "LanguageInfoDatas"); every other member is a field of that table under the name of its Add method
// (e.g. "LanguageInfos" for AddLanguageInfos), except "note". A field takes a number, a string, true/false,
// an enum value by name, an object (a nested table) or an array (a vector of those, or of structs such as
// IntPair, each an object of the struct's fields).
//
// Usage: MakeTables <source folder> <output folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using FlatBuffers;

namespace MakeTables
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: MakeTables <source folder> <output folder>");
                return 2;
            }
            Directory.CreateDirectory(args[1]);
            foreach (string source in Directory.GetFiles(args[0], "*.json").OrderBy(f => f, StringComparer.Ordinal))
            {
                string output = Path.Combine(args[1], Path.GetFileNameWithoutExtension(source) + ".bytes");
                try
                {
                    File.WriteAllBytes(output, Make(File.ReadAllText(source)));
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("{0}: {1}", source, e.InnerException?.Message ?? e.Message);
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>The finished buffer of one source file.</summary>
        public static byte[] Make(string json)
        {
            using JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });
            JsonElement root = doc.RootElement;
            Type rootType = TableType(root.GetProperty("root").GetString());
            var builder = new FlatBufferBuilder(1024);
            int offset = MakeTable(builder, rootType, root);
            builder.Finish(offset);
            return builder.SizedByteArray();
        }

        static Type TableType(string name)
        {
            Type type = typeof(Datas.ConstInfo).Assembly.GetType("Datas." + name);
            if (type == null)
                throw new InvalidDataException("no table Datas." + name);
            return type;
        }

        static MethodInfo Method(Type table, string name)
        {
            MethodInfo m = table.GetMethod(name, BindingFlags.Public | BindingFlags.Static);
            if (m == null)
                throw new InvalidDataException(string.Format("{0} has no {1}", table.Name, name));
            return m;
        }

        // A table: its strings, nested tables and vectors first, then the table itself.
        static int MakeTable(FlatBufferBuilder builder, Type table, JsonElement obj)
        {
            var adds = new List<(MethodInfo add, object value)>();
            foreach (JsonProperty field in obj.EnumerateObject())
            {
                if (field.Name == "root" || field.Name == "note")
                    continue;
                MethodInfo add = Method(table, "Add" + field.Name);
                MethodInfo create = table.GetMethod("Create" + field.Name + "Vector", BindingFlags.Public | BindingFlags.Static);
                MethodInfo start = table.GetMethod("Start" + field.Name + "Vector", BindingFlags.Public | BindingFlags.Static);
                Type param = add.GetParameters()[1].ParameterType;
                if (param.IsGenericType && typeof(Struct).IsAssignableFrom(param.GetGenericArguments()[0]))
                    adds.Add((add, field.Value)); // an inline struct is made just before its Add, below
                else if (create == null && start != null)
                    adds.Add((add, StructVector(builder, start, table.GetMethod("Get" + field.Name, new[] { typeof(int) }).ReturnType, field.Value)));
                else
                    adds.Add((add, Value(builder, add.GetParameters()[1].ParameterType, field.Value, create)));
            }
            Method(table, "Start" + table.Name).Invoke(null, new object[] { builder });
            foreach ((MethodInfo add, object value) in adds)
                add.Invoke(null, new[] { builder, value is JsonElement s ? MakeStruct(builder, add.GetParameters()[1].ParameterType.GetGenericArguments()[0], s) : value });
            object end = Method(table, "End" + table.Name).Invoke(null, new object[] { builder });
            return (int)end.GetType().GetField("Value").GetValue(end);
        }

        // A field's value as its Add method takes it; createVector makes a vector from its elements.
        static object Value(FlatBufferBuilder builder, Type type, JsonElement value, MethodInfo createVector)
        {
            if (type == typeof(StringOffset))
                return MakeString(builder, value.GetString());
            if (type == typeof(VectorOffset))
            {
                if (createVector == null)
                    throw new InvalidDataException("no Create...Vector for an array");
                Type elem = createVector.GetParameters()[1].ParameterType.GetElementType();
                JsonElement[] items = value.EnumerateArray().ToArray();
                Array array = Array.CreateInstance(elem, items.Length);
                for (int i = 0; i < items.Length; ++i)
                    array.SetValue(Value(builder, elem, items[i], null), i);
                return createVector.Invoke(null, new object[] { builder, array });
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Offset<>))
                return Activator.CreateInstance(type, MakeTable(builder, type.GetGenericArguments()[0], value));
            if (type.IsEnum)
                return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt64());
            if (type == typeof(bool))
                return value.GetBoolean();
            return Convert.ChangeType(value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText(),
                type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // A vector of structs (e.g. IntPair): each element an object of the struct's fields, made
        // with the struct's own Create method, last element first.
        static VectorOffset StructVector(FlatBufferBuilder builder, MethodInfo start, Type element, JsonElement value)
        {
            JsonElement[] items = value.EnumerateArray().ToArray();
            start.Invoke(null, new object[] { builder, items.Length });
            for (int i = items.Length - 1; i >= 0; --i)
                MakeStruct(builder, element, items[i]);
            return builder.EndVector();
        }

        // A struct (e.g. IntPair) from an object of its fields, made with the struct's own Create method.
        static object MakeStruct(FlatBufferBuilder builder, Type element, JsonElement item)
        {
            MethodInfo create = Method(element, "Create" + element.Name);
            ParameterInfo[] fields = create.GetParameters();
            object[] args = new object[fields.Length];
            args[0] = builder;
            for (int f = 1; f < fields.Length; ++f)
                args[f] = Value(builder, fields[f].ParameterType, item.GetProperty(fields[f].Name), null);
            return create.Invoke(null, args);
        }

        // A string: its UTF-8 bytes and a closing zero, as a vector of bytes.
        static StringOffset MakeString(FlatBufferBuilder builder, string s)
        {
            byte[] utf8 = Encoding.UTF8.GetBytes(s);
            builder.AddByte(0);
            builder.StartVector(1, utf8.Length, 1);
            for (int i = utf8.Length - 1; i >= 0; --i)
                builder.PutByte(utf8[i]);
            return new StringOffset(builder.EndVector().Value);
        }
    }
}
