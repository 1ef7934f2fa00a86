using System;
using System.Collections.Generic;

namespace ValtaNix
{
    /// <summary>
    /// The game's texts by key, in groups. The main group holds the language tables loaded by
    /// TableTextLoader; "FirstLoading" holds the few texts the login screens need before them.
    /// A key asked of a group that is not loaded, or that the group lacks, gives a text containing
    /// "noTextGroup", which callers test for before trying the FirstLoading group.
    /// </summary>
    public class NTextManager
    {
        public const string MAIN_GROUP = "Text";
        public const string FIRSTLOADING_GROUP = "FirstLoading";
        public const string NO_TEXT = "noTextGroup";

        static NTextManager _instance = null;

        public static NTextManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new NTextManager();
                return _instance;
            }
        }

        readonly Dictionary<string, Dictionary<string, string>> m_groups = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Reads a text table into a group, replacing what the group held. A table is a data text
        /// file (NDataReader) whose [Table] section holds one entry a row: the key, a tab, the
        /// text, where "\n" stands for a line break. Returns false, leaving the group as it was,
        /// when the table can't be read.
        /// </summary>
        public bool LoadGroup(string group, IContextLoader loader, string path)
        {
            string context;
            if (!loader.Load(path, out context))
                return false;

            var texts = new Dictionary<string, string>();
            using (NDataReader reader = new NDataReader())
            {
                if (!reader.LoadFrom(context) || !reader.BeginSection("[Table]"))
                    return false;
                foreach (NDataReader.Row row in reader)
                {
                    if (row[0].Length > 0)
                        texts[row[0]] = row[1].Replace("\\n", "\n");
                }
            }
            m_groups[group] = texts;
            return true;
        }

        public string GetText(string key)
        {
            // No key (a table's empty field, a caller's string.Empty for a kind it has no text for) gives no text.
            if (string.IsNullOrEmpty(key))
                return string.Empty;
            string text;
            if (TryGet(MAIN_GROUP, key, out text))
                return text;
            return string.Format("{0}:{1}", NO_TEXT, key);
        }

        public string GetText(string group, string key, string defaultText)
        {
            string text;
            if (TryGet(group, key, out text))
                return text;
            return defaultText;
        }

        /// <summary>
        /// A text for the login and loading screens: the main tables once loaded, else the
        /// FirstLoading group, else the key itself.
        /// </summary>
        public static string GetLText(string key)
        {
            string text;
            if (Instance.TryGet(MAIN_GROUP, key, out text) || Instance.TryGet(FIRSTLOADING_GROUP, key, out text))
                return text;
            return key;
        }

        bool TryGet(string group, string key, out string text)
        {
            text = null;
            Dictionary<string, string> texts;
            return key != null && m_groups.TryGetValue(group, out texts) && texts.TryGetValue(key, out text);
        }
    }
}
