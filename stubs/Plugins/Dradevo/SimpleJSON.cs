// Stand-in for the JSON helper that the platform SDK keeps in PrivateDradevo.SimpleJSON, written
// from the SDK files in the game: a tree of nodes (object, array, value) parsed from and written
// back to JSON text. A key that is missing reads as a placeholder that compares equal to null and
// gives 0, false or null; setting a value on it adds it to its parent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace PrivateDradevo.SimpleJSON
{
    public abstract class JSONNode
    {
        public virtual JSONNode this[string aKey] { get { return null; } set { } }
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual string Value { get { return string.Empty; } set { } }
        public virtual int Count { get { return 0; } }

        public virtual int AsInt
        {
            // A non-integer number is truncated here, e.g. 2.7 gives 2, where SimpleJSON's AsInt
            // gives 0 for any text that int.TryParse rejects.
            get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (int)AsDouble; }
            set { SetLiteral(value.ToString(CultureInfo.InvariantCulture)); }
        }

        public virtual long AsLong
        {
            get { long v; return long.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (long)AsDouble; }
            set { SetLiteral(value.ToString(CultureInfo.InvariantCulture)); }
        }

        public virtual double AsDouble
        {
            get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0; }
            set { SetLiteral(value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        public virtual float AsFloat
        {
            get { return (float)AsDouble; }
            set { AsDouble = value; }
        }

        public virtual bool AsBool
        {
            get
            {
                bool v;
                if (bool.TryParse(Value, out v))
                    return v;
                // SimpleJSON counts any non-empty text as true, but here numeric text equal to
                // zero, such as 0, gives false.
                return !string.IsNullOrEmpty(Value) && AsDouble != 0.0;
            }
            set { SetLiteral(value ? "true" : "false"); }
        }

        public virtual JSONClass AsObject { get { return this as JSONClass; } }
        public virtual JSONArray AsArray { get { return this as JSONArray; } }

        /// <summary>Numbers and booleans are kept as text and written without quotes.</summary>
        protected virtual void SetLiteral(string text)
        {
            Value = text;
        }

        internal abstract void Write(StringBuilder sb);

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        public static implicit operator JSONNode(string s)
        {
            return s == null ? null : new JSONData(s);
        }

        public static implicit operator string(JSONNode d)
        {
            return IsNull(d) ? null : d.Value;
        }

        static bool IsNull(object o)
        {
            return ReferenceEquals(o, null) || o is JSONLazy;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            if (IsNull(a) && IsNull(b))
                return true;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal static void WriteString(StringBuilder sb, string s)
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
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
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
    }

    public class JSONClass : JSONNode
    {
        readonly Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                return dict.TryGetValue(aKey, out node) ? node : new JSONLazy(this, aKey);
            }
            set { dict[aKey] = value ?? new JSONData(null); }
        }

        public override int Count { get { return dict.Count; } }

        public IEnumerable<string> Keys { get { return dict.Keys; } }

        public void Add(string aKey, JSONNode aItem)
        {
            this[aKey] = aItem;
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            bool first = true;
            foreach (KeyValuePair<string, JSONNode> pair in dict)
            {
                if (!first)
                    sb.Append(',');
                first = false;
                WriteString(sb, pair.Key);
                sb.Append(':');
                pair.Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> list = new List<JSONNode>();

        /// <summary>An index at or past the end appends.</summary>
        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < list.Count ? list[aIndex] : new JSONLazy(this, aIndex); }
            set
            {
                value = value ?? new JSONData(null);
                if (aIndex < 0 || aIndex >= list.Count)
                    list.Add(value);
                else
                    list[aIndex] = value;
            }
        }

        public override int Count { get { return list.Count; } }

        public void Add(JSONNode aItem)
        {
            this[-1] = aItem;
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0)
                    sb.Append(',');
                list[i].Write(sb);
            }
            sb.Append(']');
        }
    }

    /// <summary>A string, number, boolean or null.</summary>
    public class JSONData : JSONNode
    {
        string value;
        bool literal;

        public JSONData(string aData)
        {
            value = aData;
        }

        internal static JSONData Literal(string text)
        {
            JSONData data = new JSONData(text);
            data.literal = true;
            return data;
        }

        public override string Value
        {
            get { return value; }
            set { this.value = value; literal = false; }
        }

        protected override void SetLiteral(string text)
        {
            value = text;
            literal = true;
        }

        internal override void Write(StringBuilder sb)
        {
            // Numbers and booleans that were set through the As setters or parsed unquoted are
            // written bare here, while SimpleJSON's JSONData writes every value as a quoted
            // string.
            if (value == null)
                sb.Append("null");
            else if (literal)
                sb.Append(value);
            else
                WriteString(sb, value);
        }
    }

    /// <summary>What a missing key or index reads as: equal to null until a value is set on it.</summary>
    internal class JSONLazy : JSONNode
    {
        readonly JSONNode parent;
        readonly string key;
        readonly int index;

        public JSONLazy(JSONNode parent, string key)
        {
            this.parent = parent;
            this.key = key;
        }

        public JSONLazy(JSONNode parent, int index)
        {
            this.parent = parent;
            this.index = index;
        }

        void Set(JSONNode node)
        {
            if (key != null)
                parent[key] = node;
            else
                parent[index] = node;
        }

        public override string Value
        {
            get { return null; }
            set { Set(new JSONData(value)); }
        }

        protected override void SetLiteral(string text)
        {
            Set(JSONData.Literal(text));
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazy(this, aKey); }
            set
            {
                JSONClass obj = new JSONClass();
                obj[aKey] = value;
                Set(obj);
            }
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazy(this, aIndex); }
            set
            {
                JSONArray arr = new JSONArray();
                arr[aIndex] = value;
                Set(arr);
            }
        }

        public override JSONClass AsObject
        {
            get
            {
                JSONClass obj = new JSONClass();
                Set(obj);
                return obj;
            }
        }

        public override JSONArray AsArray
        {
            get
            {
                JSONArray arr = new JSONArray();
                Set(arr);
                return arr;
            }
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append("null");
        }
    }

    public static class JSON
    {
        /// <summary>Reads JSON text; null or blank text gives null.</summary>
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrEmpty(aJSON) || aJSON.Trim().Length == 0)
                return null;
            int pos = 0;
            JSONNode node = ParseValue(aJSON, ref pos);
            SkipSpace(aJSON, ref pos);
            if (pos != aJSON.Length)
                throw new FormatException("JSON: unexpected text at " + pos);
            return node;
        }

        static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                pos++;
        }

        static JSONNode ParseValue(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length)
                throw new FormatException("JSON: unexpected end");
            char c = s[pos];
            if (c == '{')
            {
                JSONClass obj = new JSONClass();
                pos++;
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == '}')
                {
                    pos++;
                    return obj;
                }
                while (true)
                {
                    SkipSpace(s, ref pos);
                    string key = ParseString(s, ref pos);
                    SkipSpace(s, ref pos);
                    Expect(s, ref pos, ':');
                    obj[key] = ParseValue(s, ref pos);
                    SkipSpace(s, ref pos);
                    if (pos < s.Length && s[pos] == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, '}');
                    return obj;
                }
            }
            if (c == '[')
            {
                JSONArray arr = new JSONArray();
                pos++;
                SkipSpace(s, ref pos);
                if (pos < s.Length && s[pos] == ']')
                {
                    pos++;
                    return arr;
                }
                while (true)
                {
                    arr.Add(ParseValue(s, ref pos));
                    SkipSpace(s, ref pos);
                    if (pos < s.Length && s[pos] == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, ']');
                    return arr;
                }
            }
            if (c == '"')
                return new JSONData(ParseString(s, ref pos));

            int start = pos;
            while (pos < s.Length && ",}] \t\r\n".IndexOf(s[pos]) < 0)
                pos++;
            string word = s.Substring(start, pos - start);
            if (word == "null")
                return new JSONData(null);
            if (word.Length == 0)
                throw new FormatException("JSON: value expected at " + start);
            return JSONData.Literal(word);
        }

        static void Expect(string s, ref int pos, char c)
        {
            if (pos >= s.Length || s[pos] != c)
                throw new FormatException("JSON: '" + c + "' expected at " + pos);
            pos++;
        }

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
                if (pos >= s.Length)
                    break;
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
                    default: sb.Append(e); break;
                }
            }
            throw new FormatException("JSON: unterminated string");
        }
    }
}
