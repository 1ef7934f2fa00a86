// Stand-in for the game server's data: the rows of the game's data tables, read from the same
// readable tables that Player makes the client's tables from (Player/Tables/X.json, copied beside
// this program), so that a value only the server decides (a duration, a cost, a reward) is the one
// the client reads for the same thing.
using System;
using System.Collections.Concurrent;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Servers
{
    public static class Tables
    {
        static readonly ConcurrentDictionary<string, JObject> s_tables = new ConcurrentDictionary<string, JObject>();

        /// <summary>
        /// The rows of the table file X.json under the list's name (LordInfo.json's "LordInfos").
        /// </summary>
        public static JArray Rows(string table, string list)
        {
            JObject file = s_tables.GetOrAdd(table, name => JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Tables", name + ".json"))));
            return (JArray)file[list] ?? new JArray();
        }

        /// <summary>
        /// The first row of the table whose field has that value; null when none has.
        /// </summary>
        public static JObject Find(string table, string list, string field, long value)
        {
            foreach (JObject row in Rows(table, list))
            {
                if (row[field] != null && (long)row[field] == value)
                    return row;
            }
            return null;
        }
    }
}
