using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ValtaNix
{
    /// <summary>
    /// Reads the game's data text files: sections headed by a line in brackets ("[Table]"), then
    /// one row a line with its columns split by tabs. A key-value section has the key in the first
    /// column and the value in the second. Blank lines and lines starting with '#' or "//" are
    /// skipped. Enumerating the reader gives the rows of the section begun last.
    /// </summary>
    public class NDataReader : IEnumerable, IDisposable
    {
        public class Row
        {
            readonly string[] columns;

            public Row(string[] columns)
            {
                this.columns = columns;
            }

            public int Count
            {
                get { return columns.Length; }
            }

            public string this[int index]
            {
                get { return index < columns.Length ? columns[index] : string.Empty; }
            }

            /// <summary>
            /// The column as the out value's type; false, leaving the type's default, for a column
            /// that is missing or does not read as that type.
            /// </summary>
            public bool GetColumn<T>(int index, out T value)
            {
                return Convert(this[index], out value);
            }

            public string ToDataString()
            {
                return string.Join("\t", columns);
            }
        }

        readonly Dictionary<string, List<Row>> sections = new Dictionary<string, List<Row>>();
        List<Row> current = new List<Row>();

        public bool Load(string filename)
        {
            if (!File.Exists(filename))
                return false;
            byte[] buffer = File.ReadAllBytes(filename);
            Encoding encoding;
            CheckBOM(ref buffer, out encoding);
            return LoadFrom(encoding.GetString(buffer));
        }

        public bool LoadFrom(string context)
        {
            sections.Clear();
            current = new List<Row>();
            if (context == null)
                return false;

            List<Row> rows = null;
            foreach (string raw in context.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#") || trimmed.StartsWith("//"))
                    continue;
                if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    rows = new List<Row>();
                    sections[trimmed] = rows;
                    continue;
                }
                if (rows != null)
                    rows.Add(new Row(line.Split('\t')));
            }
            return sections.Count > 0;
        }

        /// <summary>
        /// Makes the named section current, named with or without its brackets; false when the
        /// file has none of that name.
        /// </summary>
        public bool BeginSection(string name)
        {
            string key = "[" + name.Trim().TrimStart('[').TrimEnd(']') + "]";
            List<Row> rows;
            if (!sections.TryGetValue(key, out rows))
            {
                current = new List<Row>();
                return false;
            }
            current = rows;
            return true;
        }

        /// <summary>
        /// The value of the key's row in the current section; false, leaving the default, when
        /// there is no such row or its value does not read as the type.
        /// </summary>
        public bool ReadKeyData<T>(string key, out T value, T defaultValue)
        {
            foreach (Row row in current)
            {
                if (row[0].Trim() == key && Convert(row[1].Trim(), out value))
                    return true;
            }
            value = defaultValue;
            return false;
        }

        public bool ReadKeyData<T>(string key, out T value)
        {
            return ReadKeyData(key, out value, default(T));
        }

        public IEnumerator GetEnumerator()
        {
            return current.GetEnumerator();
        }

        public void Dispose()
        {
            sections.Clear();
            current = new List<Row>();
        }

        /// <summary>
        /// Finds the text's encoding from its byte order mark, which is then taken off; text
        /// without one is UTF-8.
        /// </summary>
        public static void CheckBOM(ref byte[] buffer, out Encoding encoding)
        {
            int bom = 0;
            if (buffer.Length >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF)
            {
                encoding = Encoding.UTF8;
                bom = 3;
            }
            else if (buffer.Length >= 2 && buffer[0] == 0xFF && buffer[1] == 0xFE)
            {
                encoding = Encoding.Unicode;
                bom = 2;
            }
            else if (buffer.Length >= 2 && buffer[0] == 0xFE && buffer[1] == 0xFF)
            {
                encoding = Encoding.BigEndianUnicode;
                bom = 2;
            }
            else
            {
                encoding = Encoding.UTF8;
            }
            if (bom > 0)
            {
                byte[] rest = new byte[buffer.Length - bom];
                Array.Copy(buffer, bom, rest, 0, rest.Length);
                buffer = rest;
            }
        }

        static bool Convert<T>(string text, out T value)
        {
            value = default(T);
            try
            {
                Type type = typeof(T);
                object result;
                if (type == typeof(string))
                    result = text;
                else if (type == typeof(bool))
                    result = text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
                else if (type.IsEnum)
                    result = Enum.Parse(type, text, true);
                else if (string.IsNullOrEmpty(text))
                    return false;
                else
                    result = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                value = (T)result;
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
