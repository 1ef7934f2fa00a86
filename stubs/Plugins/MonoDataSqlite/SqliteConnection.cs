// Stand-in for Mono.Data.Sqlite, the SQLite provider that ships with Unity's Mono.
// A thin layer: it hands every call on to Microsoft.Data.Sqlite (served package), which brings
// a native SQLite for x86 and Arm. Only what the game calls is here: the connection, opened from
// Mono's "URI=file:PATH" connection string; commands, readers and parameters come from the
// served provider through the System.Data interfaces the game uses.
using System;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SqliteConnection(string connectionString)
            : base(ToServedForm(connectionString))
        {
        }

        /// <summary>
        /// Mono writes "URI=file:PATH" (or "Data Source=PATH"); the served provider reads
        /// "Data Source=PATH". Other parts ("Version=3", ...) are Mono's own and dropped.
        /// </summary>
        static string ToServedForm(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return connectionString;

            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = part.Substring(0, eq).Trim();
                string value = part.Substring(eq + 1).Trim();
                if (key.Equals("URI", StringComparison.OrdinalIgnoreCase))
                {
                    if (value.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                        value = value.Substring("file:".Length);
                    return "Data Source=" + value;
                }
                if (key.Equals("Data Source", StringComparison.OrdinalIgnoreCase) || key.Equals("DataSource", StringComparison.OrdinalIgnoreCase))
                    return "Data Source=" + value;
            }
            return connectionString;
        }
    }
}
