// The part of the fastJSON library that the game calls and that is not in the project: JSON.ToObject
// fills a new object of the asked type from JSON text, JSON.ToNiceJSON writes an object as indented
// JSON text (through the project's Formatter), and JSON.Parameters holds the settings. Objects are
// read and written by their public fields and read/write properties (see Reflection).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace fastJSON
{
    public sealed class JSONParameters
    {
        /// <summary>
        /// Objects are written without their type names, as anonymous types need; this writer
        /// never writes type names, so either value reads back the same.
        /// </summary>
        public bool EnableAnonymousTypes = false;
    }

    /// <summary>
    /// ToObject first parses the text into a tree of dictionaries, lists and plain values, then
    /// ConvertTo maps that tree onto the requested type. ToJSON walks an object straight into a
    /// StringBuilder as compact text with no whitespace.
    /// </summary>
    public static class JSON
    {
        /// <summary>
        /// One shared instance serves every caller, so changing a setting affects all later calls.
        /// </summary>
        public static JSONParameters Parameters = new JSONParameters();

        public static T ToObject<T>(string json)
        {
            // ConvertTo returns a default struct for JSON null on a plain value type, so this cast
            // does not fail on null.
            return (T)ToObject(json, typeof(T));
        }

        public static object ToObject(string json, Type type)
        {
            int pos = 0;
            // pos starts at 0, and ParseValue moves it past the first complete value.
            object tree = JsonReader.ParseValue(json, ref pos);
            return ConvertTo(tree, type);
        }

        public static string ToJSON(object obj)
        {
            StringBuilder sb = new StringBuilder();
            // Writing starts at depth 0, and each nested collection or object adds one.
            WriteValue(sb, obj, 0);
            return sb.ToString();
        }

        public static string ToNiceJSON(object obj)
        {
            // The compact text is built first and then handed to Formatter to be reindented.
            return Formatter.PrettyPrint(ToJSON(obj));
        }

        /// <summary>
        /// Limits nesting, so an object that refers back to itself throws InvalidOperationException
        /// at depth 65 instead of recursing without end.
        /// </summary>
        const int MaxDepth = 64;

        static void WriteValue(StringBuilder sb, object value, int depth)
        {
            if (depth > MaxDepth)
                throw new InvalidOperationException("fastJSON: object graph too deep (a cycle?)");
            // DBNull is written the same as null.
            if (value == null || value is DBNull)
            {
                sb.Append("null");
                return;
            }
            Type t = value.GetType();
            // Order matters here. char and Guid must be caught as strings, and bool as true or
            // false, before the general primitive case below, which would write them unquoted (a
            // bool as True).
            if (value is string || value is char || value is Guid)
                WriteString(sb, value.ToString());
            else if (value is bool)
                sb.Append((bool)value ? "true" : "false");
            else if (t.IsEnum)
                WriteString(sb, value.ToString());
            else if (value is DateTime)
                WriteString(sb, ((DateTime)value).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture));
            else if (value is float)
                sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            else if (value is double)
                sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            else if (t.IsPrimitive || value is decimal)
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (value is byte[])
                WriteString(sb, Convert.ToBase64String((byte[])value));
            else if (value is IDictionary)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in (IDictionary)value)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    WriteString(sb, Convert.ToString(e.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    WriteValue(sb, e.Value, depth + 1);
                }
                sb.Append('}');
            }
            else if (value is IEnumerable)
            {
                sb.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    WriteValue(sb, item, depth + 1);
                }
                sb.Append(']');
            }
            else
            {
                // Any other object is written as a JSON object, one member per getter that
                // Reflection.GetGetters returns, in the order it returns them.
                sb.Append('{');
                bool first = true;
                foreach (Getters g in Reflection.GetGetters(t))
                {
                    if (!first) sb.Append(',');
                    first = false;
                    WriteString(sb, g.Name);
                    sb.Append(':');
                    WriteValue(sb, g.Getter(value), depth + 1);
                }
                sb.Append('}');
            }
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        /// <summary>Turns a parsed value (dictionary, list, string, number, bool, null) into the type.</summary>
        static object ConvertTo(object value, Type type)
        {
            // under is set only for Nullable<T>, whose value is then converted as T.
            Type under = Nullable.GetUnderlyingType(type);
            if (value == null)
                return type.IsValueType && under == null ? Activator.CreateInstance(type) : null;
            if (under != null)
                type = under;
            // With object as the target, the parsed tree is kept as it is: dictionaries, lists,
            // long, double, bool or string.
            if (type == typeof(object))
                return value;
            if (type == typeof(string))
                return value is string ? value : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type.IsEnum)
                return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (type == typeof(DateTime))
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            if (type == typeof(Guid))
                return new Guid((string)value);
            if (type == typeof(byte[]) && value is string)
                return Convert.FromBase64String((string)value);
            // The reader gives every integer as long and every other number as double, so they are
            // converted here. Convert rounds halves to even, so for an int target 2.5 becomes 2
            // and 3.5 becomes 4. A value out of range throws OverflowException.
            if (type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

            List<object> list = value as List<object>;
            if (list != null)
            {
                if (type.IsArray)
                {
                    Type elem = type.GetElementType();
                    Array array = Array.CreateInstance(elem, list.Count);
                    for (int i = 0; i < list.Count; i++)
                        array.SetValue(ConvertTo(list[i], elem), i);
                    return array;
                }
                // The item type is the first generic argument, so List<int> converts each item to
                // int; a non-generic list keeps items as parsed. The target type must have a
                // constructor that takes no arguments and must implement IList.
                Type itemType = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
                IList target = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                    target.Add(ConvertTo(item, itemType));
                return target;
            }

            Dictionary<string, object> dict = value as Dictionary<string, object>;
            // From here on only a JSON object can fill the target. Anything else, such as a number
            // for a class type, throws FormatException.
            if (dict == null)
                throw new FormatException("fastJSON: cannot read " + value.GetType().Name + " as " + type.Name);
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                // Keys come from JSON as strings and go through ConvertTo, so "5" becomes 5 for a
                // Dictionary<int, T>.
                Type[] args = type.IsGenericType ? type.GetGenericArguments() : new[] { typeof(object), typeof(object) };
                IDictionary target = (IDictionary)Activator.CreateInstance(type);
                foreach (KeyValuePair<string, object> e in dict)
                    target[ConvertTo(e.Key, args[0])] = ConvertTo(e.Value, args[1]);
                return target;
            }

            // A type with no constructor taking nothing is made without running one.
            object result = type.IsValueType || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            // props maps member names to setters and member types, as Reflection.GetProperties
            // returns them.
            Dictionary<string, myPropInfo> props = Reflection.GetProperties(type);
            foreach (KeyValuePair<string, object> e in dict)
            {
                myPropInfo info;
                // The JSON key is lowercased with the invariant culture before the lookup. Keys
                // with no match, or whose member cannot be written, are skipped without error.
                // Members missing from the JSON keep the value they were created with.
                if (props.TryGetValue(e.Key.ToLowerInvariant(), out info) && info.CanWrite)
                    result = info.setter(result, ConvertTo(e.Value, info.pt));
            }
            return result;
        }
    }

    /// <summary>Reads JSON text into dictionaries, lists, strings, numbers (long or double), bools and nulls.</summary>
    internal static class JsonReader
    {
        /// <summary>
        /// Recursive descent: the first non-space char picks an object, an array, a string or a
        /// bare word, and pos ends just past the value read.
        /// </summary>
        public static object ParseValue(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length)
                throw new FormatException("fastJSON: unexpected end of text");
            char c = s[pos];
            if (c == '{')
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                pos++;
                SkipSpace(s, ref pos);
                // Handles {} with no members.
                if (s[pos] == '}') { pos++; return dict; }
                while (true)
                {
                    SkipSpace(s, ref pos);
                    string key = ParseString(s, ref pos);
                    SkipSpace(s, ref pos);
                    Expect(s, ref pos, ':');
                    // A key that appears twice keeps its last value.
                    dict[key] = ParseValue(s, ref pos);
                    SkipSpace(s, ref pos);
                    // After each member, a comma means another member follows. Anything else must
                    // be the closing brace, or Expect throws.
                    if (s[pos] == ',') { pos++; continue; }
                    Expect(s, ref pos, '}');
                    return dict;
                }
            }
            if (c == '[')
            {
                List<object> list = new List<object>();
                pos++;
                SkipSpace(s, ref pos);
                if (s[pos] == ']') { pos++; return list; }
                while (true)
                {
                    list.Add(ParseValue(s, ref pos));
                    SkipSpace(s, ref pos);
                    // After each element, a comma means another element follows. Anything else
                    // must be the closing bracket.
                    if (s[pos] == ',') { pos++; continue; }
                    Expect(s, ref pos, ']');
                    return list;
                }
            }
            if (c == '"')
                return ParseString(s, ref pos);
            // Anything else is a bare word that runs up to the next comma, closing brace or
            // bracket, or whitespace.
            int start = pos;
            while (pos < s.Length && ",}] \t\r\n".IndexOf(s[pos]) < 0)
                pos++;
            string word = s.Substring(start, pos - start);
            // Only exact lowercase null, true and false count as literals.
            switch (word)
            {
                case "null": return null;
                case "true": return true;
                case "false": return false;
            }
            long l;
            // A whole number that fits in a long comes back as long; anything else comes back as
            // double. "42" gives 42L, "4.2e1" gives 42.0, and "9223372036854775808" is too large
            // for long and becomes a double. A word that is neither throws FormatException from
            // double.Parse.
            if (long.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                return l;
            return double.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// char.IsWhiteSpace accepts every Unicode whitespace char, not just space, tab and line
        /// breaks.
        /// </summary>
        static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                pos++;
        }

        /// <summary>
        /// Consumes exactly c, or throws FormatException giving the position, including when the
        /// text has already ended.
        /// </summary>
        static void Expect(string s, ref int pos, char c)
        {
            if (pos >= s.Length || s[pos] != c)
                throw new FormatException("fastJSON: '" + c + "' expected at " + pos);
            pos++;
        }

        /// <summary>
        /// Expects pos to be at an opening quote and leaves it just after the closing quote.
        /// </summary>
        static string ParseString(string s, ref int pos)
        {
            Expect(s, ref pos, '"');
            StringBuilder sb = new StringBuilder();
            while (pos < s.Length)
            {
                char c = s[pos++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                char e = s[pos++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
                        pos += 4;
                        break;
                    // Any other escaped char stands for itself, which covers \", \\ and \/.
                    default: sb.Append(e); break;
                }
            }
            // Reached when the text ends before a closing quote.
            throw new FormatException("fastJSON: unterminated string");
        }
    }
}
