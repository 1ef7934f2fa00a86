/*
 * Keeps a local SQLite chat store for one user. Init copies ChatDB.db from streaming assets into
 * the app's files directory and sets the connection string, so it has to run before any query,
 * since _dataPath is empty until then. InitChatTables records the user key, creates four per-user
 * chat tables, the shared block table and a per-user story table, then runs Version4, which chains
 * down through Version3, 2 and 1. Every statement opens and closes its own connection, and
 * AddColumnToTable looks for the column first, so repeating the upgrade leaves present columns as
 * they are.
 */
using Mono.Data.Sqlite;
using System;
using System.Data;
using System.IO;
using System.Text;
using UnityEngine;

public class SQLiteManager : NrTSingleton<SQLiteManager>
{
	/// <summary>
	/// The user key that the VersionN methods alter tables for; InitChatTables and every
	/// CreateChatTable call overwrite it.
	/// </summary>
	private long _uniqueKey;
	private string _dataPath = string.Empty;
	/// <summary>
	/// Target schema version that CheckVersion compares with the value stored under the "sqlver"
	/// preference.
	/// </summary>
	private int _version = 4;

	private SQLiteManager()
	{
	}

	public void Init()
	{
		CopyDBFromAsset();
	}

	/// <summary>
	/// The tables are created before Version4 runs because AddColumnToTable reads and then alters
	/// them. Always returns true.
	/// </summary>
	public bool InitChatTables(long uniqueKey)
	{
		_uniqueKey = uniqueKey;
		CreateChatTable(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, _uniqueKey);
		CreateChatTable(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, _uniqueKey);
		CreateChatTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey);
        CreateChatTable(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, _uniqueKey);
		CreateBlockTable();
		CreateStoryTable(_uniqueKey);

		Version4();

		return true;
	}

	public bool CreateChatTable(DEFINE.GameDefine.eCHAT_CATEGORY _category, long uniqueKey)
	{
		_uniqueKey = uniqueKey;
		SQLITE.QUERY.Query_CreateChatTable query = new SQLITE.QUERY.Query_CreateChatTable(_category, uniqueKey);
		query.Excute();

		return true;
	}

	/// <summary>
	/// Returns false without touching the table when the column already exists, true after the
	/// ALTER runs. The column and type are pasted into the SQL as given.
	/// </summary>
	public bool AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY _category, long uniqueKey, string column, string type)
	{
		string tableName = GetChatTableName(_category, uniqueKey);

		if (ExistColumn(tableName, column))
		{
			return false;
		}

		StringBuilder query = new StringBuilder();

		// For example, GUILD, user 255, "Type", "tinyint" gives "ALTER TABLE T_CHAT_GUILD_ff ADD
		// COLUMN Type tinyint DEFAULT 0", and rows already stored read 0 in the new column.
		query.AppendFormat("ALTER TABLE {0} ADD COLUMN {1} {2} DEFAULT 0", tableName, column, type);

		using (IDbConnection dbConn = CreateConnection())
		{
			dbConn.Open();

			using (IDbCommand cmd = dbConn.CreateCommand())
			{
				cmd.CommandText = query.ToString();
				cmd.ExecuteNonQuery();
			}

			dbConn.Close();
		}

		return true;
	}

	/// <summary>
	/// Returns an unopened connection on the path set by CopyDBFromAsset; callers open, use and
	/// dispose it.
	/// </summary>
	public IDbConnection CreateConnection()
	{
		return new SqliteConnection(_dataPath);
	}

	/// <summary>
	/// Joins the column definitions with ", ": "T" with {"A int", "B text"} gives "CREATE TABLE IF
	/// NOT EXISTS T (A int, B text);". An empty array makes the last-index lookup throw.
	/// </summary>
	public string CreateTableQuery(string tableName, string[] columns)
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("CREATE TABLE IF NOT EXISTS {0} (", tableName);
		for (int i = 0; i < columns.Length - 1; i++)
		{
			sb.AppendFormat("{0}, ", columns[i]);
		}
		sb.AppendFormat("{0});", columns[columns.Length - 1]);

		return sb.ToString();
	}

	/// <summary>
	/// Returns an empty string when the arrays differ in length. Values are written verbatim, so
	/// text values must already carry their own quotes; a row that conflicts with a constraint is
	/// skipped instead of raising an error.
	/// </summary>
	public string CreateInsertQuery(string tableName, string[] columnNames, string[] values)
	{
		if (columnNames.Length != values.Length)
		{
			return string.Empty;
		}

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("INSERT OR IGNORE INTO {0} (", tableName);
		for (int i = 0; i < columnNames.Length - 1; i++)
		{
			sb.AppendFormat("{0}, ", columnNames[i]);
		}
		sb.AppendFormat("{0}) VALUES (", columnNames[columnNames.Length - 1]);
		for (int i = 0; i < values.Length - 1; i++)
		{
			sb.AppendFormat("{0}, ", values[i]);
		}
		sb.AppendFormat("{0})", values[values.Length - 1]);

		return sb.ToString();
	}

	private void Update(string tableName, string[] columnNames, string[] values, string key = null, string value = null)
	{
		if (columnNames.Length != values.Length)
		{
			return;
		}

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("UPDATE {0} SET ", tableName);
		for (int i = 0; i < columnNames.Length - 1; i++)
		{
			sb.AppendFormat("{0} = {1}, ", columnNames[i], values[i]);
		}
		sb.AppendFormat("{0} = {1}", columnNames[columnNames.Length - 1], values[columnNames.Length - 1]);
		if (!string.IsNullOrEmpty(key))
		{
			sb.AppendFormat(" WHERE {0} = {1}", key, value);
		}
	}

	private bool IsExistTable(string tableName)
	{
		if (string.IsNullOrEmpty(tableName))
		{
			return false;
		}
		return false;
	}

	/// <summary>
	/// Uses the category's entry in chatCategoryNames and the user ID in lowercase hex: category
	/// value 1 with user 255 gives "T_CHAT_GUILD_ff", and a negative ID prints as its 16-digit
	/// two's-complement hex.
	/// </summary>
	public string GetChatTableName(DEFINE.GameDefine.eCHAT_CATEGORY category, long userID)
	{
		return string.Format("T_CHAT_{0}_{1:x}", chatCategoryNames[(int)category], userID);
	}

	/// <summary>
	/// Reads the bundled file through WWW, which can read streaming assets on Android where they
	/// sit inside the package. A file already at the destination is never replaced.
	/// </summary>
	private void CopyDBFromAsset()
	{
		string sourceFile = Application.streamingAssetsPath + "/ChatDB.db";
		string destFile = GetPath() + "/ChatDB.db";

		// Set before the existence check so CreateConnection has a path whether or not a copy
		// happens.
		_dataPath = "URI=file:" + destFile;

		if (!File.Exists(destFile))
		{
			try
			{
				using (WWW w = new WWW(sourceFile))
				{
					// Spins the calling thread until the read completes, blocking it meanwhile.
					while (!w.isDone) { }

					// On a WWW error nothing is written and nothing is logged.
					if (string.IsNullOrEmpty(w.error))
					{
						File.WriteAllBytes(destFile, w.bytes);
						NDebug.Log("SQLite DB has Moved");
					}
				}
			}
			catch (Exception ex)
			{
				NDebug.LogError(ex.Message);
			}
		}
		else
		{
			NDebug.Log("LocalDB is already exsist");
		}
	}

	/// <summary>
	/// The reader's FieldCount and GetName come from the statement's columns, so the names are
	/// available even when no row has rowid 0.
	/// </summary>
	private bool ExistColumn(string tableName, string columnName)
	{
		string query = string.Format("SELECT * FROM {0} WHERE rowid = 0;", tableName);

		using (IDbConnection dbConn = CreateConnection())
		{
			dbConn.Open();
			using (IDbCommand cmd = dbConn.CreateCommand())
			{
				cmd.CommandText = query;
				using (var reader = cmd.ExecuteReader())
				{
					// Names are compared with ordinal, case-sensitive equality; returning from
					// inside the usings still disposes the reader and connection.
					for (int i = 0; i < reader.FieldCount; i++)
					{
						if (reader.GetName(i) == columnName)
						{
							return true;
						}
					}
					reader.Close();
				}
			}

			dbConn.Close();
		}

		return false;
	}

	/// <summary>
	/// Sets HasRead to 0 on every row of this user's table for the category.
	/// </summary>
	private void SetReadAll(DEFINE.GameDefine.eCHAT_CATEGORY category, long userID, bool hasRead)
	{
		string tableName = GetChatTableName(category, userID);
		string query = string.Format("UPDATE {0} SET HasRead = 0", tableName);

		using (IDbConnection dbConn = CreateConnection())
		{
			dbConn.Open();

			using (IDbCommand cmd = dbConn.CreateCommand())
			{
				cmd.CommandText = query;
				cmd.ExecuteNonQuery();
			}

			dbConn.Close();
		}
	}

	/// <summary>
	/// A single table shared by all users, keyed by UserID; IF NOT EXISTS lets it run on every
	/// call.
	/// </summary>
	private void CreateBlockTable()
	{
		string query = string.Format("CREATE TABLE IF NOT EXISTS T_Block (UserID bigint PRIMARY KEY, BlockID bigint, GuildName varchar(20), LordName varchar(20));");

		using (IDbConnection dbConn = CreateConnection())
		{
			dbConn.Open();

			using (IDbCommand cmd = dbConn.CreateCommand())
			{
				cmd.CommandText = query;
				cmd.ExecuteNonQuery();
			}

			dbConn.Close();
		}
	}

	private void CreateStoryTable(long userID)
	{
		// Named with the user ID in lowercase hex, like the chat tables, under the prefix T_Stroy_
		// as written.
		string tableName = string.Format("T_Stroy_{0:x}", userID);
		string query = string.Format("CREATE TABLE IF NOT EXISTS {0} (StoryIndex int PRIMARY KEY);", tableName);

		using (IDbConnection dbConn = CreateConnection())
		{
			dbConn.Open();

			using (IDbCommand cmd = dbConn.CreateCommand())
			{
				cmd.CommandText = query;
				cmd.ExecuteNonQuery();
			}

			dbConn.Close();
		}
	}

	/// <summary>
	/// PlayerPrefs.GetInt yields 0 when "sqlver" was never set; after a mismatch the upgrade runs
	/// and _version is stored so it is not repeated.
	/// </summary>
	private void CheckVersion()
	{
		int oldVersion = PlayerPrefs.GetInt("sqlver");
		if (oldVersion != _version)
		{
			UpdateVersion(oldVersion, _version);
			PlayerPrefs.SetInt("sqlver", _version);
		}
	}

	/// <summary>
	/// Chooses the step by the target version; each VersionN calls the one below it first, so 4
	/// applies the columns of versions 1 through 4. Values outside 1 to 4 do nothing.
	/// </summary>
	private void UpdateVersion(int oldVersion, int currentVersion)
	{
		switch (currentVersion)
		{
			case 1:
				Version1();
				break;
			case 2:
				Version2();
				break;
			case 3:
				Version3();
				break;
			case 4:
				Version4();
				break;
		}
	}

	/// <summary>
	/// Adds GuildID to the general, guild and personal tables; the group table gets no GuildID
	/// here.
	/// </summary>
	private void Version1()
	{
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, _uniqueKey, "GuildID", "bigint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, _uniqueKey, "GuildID", "bigint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "GuildID", "bigint");
	}

	private void Version2()
	{
		Version1();

		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "HasRead", "bool");
	}

	private void Version3()
	{
		Version2();

		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "GuildName_Receiver", "varchar(20)");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "LordName_Receiver", "varchar(20)");

        AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, _uniqueKey, "ChatRoomID", "bigint");

		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, _uniqueKey, "Type", "tinyint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, _uniqueKey, "Type", "tinyint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "Type", "tinyint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, _uniqueKey, "Type", "tinyint");

		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, _uniqueKey, "Param", "varchar(256)");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, _uniqueKey, "Param", "varchar(256)");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "Param", "varchar(256)");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, _uniqueKey, "Param", "varchar(256)");
	}

	/// <summary>
	/// Top of the chain, also called directly by InitChatTables; after Version3 it adds LordLevel,
	/// LordImage and ProfilePath to all four chat tables.
	/// </summary>
	private void Version4()
	{
		Version3();

		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, _uniqueKey, "LordLevel", "smallint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, _uniqueKey, "LordLevel", "smallint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "LordLevel", "smallint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, _uniqueKey, "LordLevel", "smallint");

		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, _uniqueKey, "LordImage", "smallint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, _uniqueKey, "LordImage", "smallint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "LordImage", "smallint");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, _uniqueKey, "LordImage", "smallint");

		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GENERAL, _uniqueKey, "ProfilePath", "varchar(256)");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GUILD, _uniqueKey, "ProfilePath", "varchar(256)");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, _uniqueKey, "ProfilePath", "varchar(256)");
		AddColumnToTable(DEFINE.GameDefine.eCHAT_CATEGORY.GROUP, _uniqueKey, "ProfilePath", "varchar(256)");
	}

	/// <summary>
	/// Asks the current activity through JNI for getFilesDir().getAbsolutePath(). If any step
	/// throws, the exception is swallowed and the persistent data path is returned; a null path
	/// from Java also falls back to it.
	/// </summary>
	private string GetPath()
	{
		string path = Application.persistentDataPath;
		try
		{
			IntPtr context_class = AndroidJNI.FindClass("android/content/ContextWrapper");
			IntPtr getDirMethod = AndroidJNIHelper.GetMethodID(context_class, "getFilesDir", "()Ljava/io/File;");
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					IntPtr filesDir = AndroidJNI.CallObjectMethod(jo.GetRawObject(), getDirMethod, new jvalue[0]);
					IntPtr file_class = AndroidJNI.FindClass("java/io/File");
					IntPtr getPathMethod = AndroidJNIHelper.GetMethodID(file_class, "getAbsolutePath", "()Ljava/lang/String;");
					path = AndroidJNI.CallStringMethod(filesDir, getPathMethod, new jvalue[0]);
					if (path == null)
					{
						path = Application.persistentDataPath; 
					}
				}
			}
		}
		catch (System.Exception)
		{
		}
		return path;
	}

	/// <summary>
	/// Indexed by the category's integer value in GetChatTableName, so its order has to match the
	/// enum; a value past the last entry throws.
	/// </summary>
	private static string[] chatCategoryNames =
	{
		"NATION",
		"GUILD",
		"PERSONAL",
		"GROUP",
	};
}
