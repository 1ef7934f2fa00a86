/*
 * Builds SQLite statements for a local chat store and runs each one on a new connection from the
 * SQLiteManager singleton. Each query class writes its SQL text into the shared query field in its
 * constructor, so the statement is fixed once the object exists. Excute later opens a connection,
 * runs that text and closes the connection. Write queries create a chat table, insert one or many
 * chat rows, or delete rows below a ChatID. Read queries fill a list of CHAT_INFO by reading each
 * row's columns by position. The table is chosen by GetChatTableName from a category and user ID,
 * and each Excute override catches any exception and only logs it, so callers see no failure.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.Data;
using System.Text;


using PROTOCOL;
using PROTOCOL.COMMON;


using DEFINE;

namespace SQLITE.QUERY
{
	/// <summary>
	/// Base for every statement: a subclass fills query in its constructor and overrides Excute to
	/// run it.
	/// </summary>
	public abstract class ISQLiteQuery
	{
		/// <summary>
		/// Set to true before the statement runs, so it stays true even when running it failed.
		/// </summary>
		protected bool hasExcuted = false;
		/// <summary>
		/// SQL text that Excute runs; it stays empty until a subclass constructor builds it.
		/// </summary>
		protected string query = string.Empty;
		
		protected ISQLiteQuery()
		{
			
		}
		
		/// <summary>
		/// Only records that execution was attempted; overrides call it first and then run the
		/// statement themselves.
		/// </summary>
		public virtual void Excute()
		{
			hasExcuted = true;
		}

		/// <summary>
		/// Runs query as a statement that returns no rows, on a connection opened and disposed
		/// within this call; the write queries share it. Nothing is caught here, so the caller's
		/// try block logs any failure.
		/// </summary>
		protected void SimpleExcute()
		{
			using (var dbCon = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
			{
				dbCon.Open();
				using (var dbCmd = dbCon.CreateCommand ())
				{
					dbCmd.CommandText = this.query;
					dbCmd.ExecuteNonQuery ();
				}
				dbCon.Close();
			}
		}

		/// <summary>
		/// Doubles each single quote so text can sit inside a quoted SQL literal: O'Neil becomes
		/// O''Neil, and the callers' wrapping turns that into 'O''Neil'. Null passes through, and
		/// string.Format then writes a null argument as empty text, giving ''.
		/// </summary>
		protected static string EscapeText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
	
	// 채팅 테이블 생성
	public class Query_CreateChatTable : ISQLiteQuery
	{
		/// <summary>
		/// Only builds the CREATE text; the database is not touched until Excute is called.
		/// </summary>
		public Query_CreateChatTable(GameDefine.eCHAT_CATEGORY category, long userID)
			:base()
		{
			CreateQuery (category, userID);
		}
		
		/// <summary>
		/// Performs the same steps as SimpleExcute, written out inline; any error from opening or
		/// running is logged and swallowed.
		/// </summary>
		public override void Excute()
		{
			try
			{
				base.Excute();
				
				using (var dbCon = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
				{
					dbCon.Open();
					using (var dbCmd = dbCon.CreateCommand ())
					{
						dbCmd.CommandText = this.query;
						dbCmd.ExecuteNonQuery ();
					}
					dbCon.Close();
				}
			}
			catch(Exception e)
			{
				Debug.Log(e.Message);
			}
		}
		
		/// <summary>
		/// The column definitions go to CreateTableQuery together with the table name. ChatID is
		/// declared PRIMARY KEY here, and that is the constraint the INSERT OR IGNORE batches below
		/// can collide with.
		/// </summary>
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			string[] conditions = new string[]{
				"ChatID bigint PRIMARY KEY",
				"ServerID int",
				"GuildID bigint",
				"UserID_Send bigint",
				"UserID_Receive bigint",
				"SendTime bigint",
				"LordName varchar(20)",
				"GuildName varchar(20)",
				"OriginalMessage varchar(256)",
				"TransMessage varchar(256)",
				"OriginalLan varchar(3)",
				"TransLan varchar(3)",
			};
			// The finished statement is kept in query, so creating the object and running it can
			// happen at different times.
			query = NrTSingleton<SQLiteManager>.Instance.CreateTableQuery(tableName, conditions);
		}
	}
		
	// 채팅 삽입
	public class Query_AddChat : ISQLiteQuery
	{
		/// <summary>
		/// Builds one INSERT for a single chat; the SQL is ready before Excute is ever called.
		/// </summary>
		public Query_AddChat(GameDefine.eCHAT_CATEGORY category, long userID, CHAT_INFO chatInfo)
			:base()
		{
			CreateQuery (category, userID, chatInfo);
		}

		/// <summary>
		/// base.Excute marks the query as run, then SimpleExcute executes it; an exception is
		/// logged and not rethrown.
		/// </summary>
		public override void Excute()
		{				
			try
			{
				base.Excute ();
				SimpleExcute();
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, CHAT_INFO chatInfo)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			// Built side by side with values below, with entry i of values belonging to column i,
			// so adding a column means adding its value at the same index.
			string[] columns = new string[]{
				"ChatID",
				"ServerID",
				"GuildID",
				"UserID_Send",
				"UserID_Receive",
				"SendTime",
				"LordName",
				"GuildName",
				"OriginalMessage",
				"Type",
				"Param",
				"LordLevel",
				"LordImage",
				"ProfilePath"
			};
			// Numbers go in unquoted through ToString. Text fields are wrapped in single quotes
			// after their quotes are doubled, and Message and Param are escaped inline with the
			// same Replace that EscapeText uses.
			string[] values = new string[]{
				chatInfo.ChatID.ToString(),
				chatInfo.ServerID.ToString(),
				chatInfo.GuildID.ToString(),
				chatInfo.UserIDSender.ToString(),
				chatInfo.userIDReceiver.ToString(),
				chatInfo.SendTime.ToString(),
				string.Format ("'{0}'", EscapeText(chatInfo.LordNameSender)),
				string.Format ("'{0}'", EscapeText(chatInfo.GuildNameSender)),
				string.Format ("'{0}'", chatInfo.Message.Replace("'", "''")),
				chatInfo.ChatType.ToString(),
				string.Format("'{0}'",chatInfo.Param.Replace("'", "''")), 
				chatInfo.LordLevel.ToString(),
				chatInfo.LordImage.ToString(),
				string.Format ("'{0}'", EscapeText(chatInfo.LordProfilePath))
			};
			// CreateInsertQuery receives the table name and both arrays and returns the statement
			// text.
			this.query = NrTSingleton<SQLiteManager>.Instance.CreateInsertQuery(tableName, columns, values);
		}
	}
	
	// 여러개의 채팅 삽입
	public class Query_AddChats : ISQLiteQuery
	{
		public Query_AddChats(GameDefine.eCHAT_CATEGORY category, long userID, List<CHAT_INFO> chats)
			:base()
		{
			CreateQuery (category, userID, chats);
		}
	
		public override void Excute()
		{
			try
			{
				base.Excute ();
				SimpleExcute();
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		/// <summary>
		/// Writes a single INSERT OR IGNORE with one row tuple per chat, so the whole batch runs in
		/// one call. Rows that would break a constraint, such as a ChatID already stored, are
		/// skipped while the other rows are inserted.
		/// </summary>
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, List<CHAT_INFO> chats)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			string[] columns = new string[]{
				"ChatID",
				"ServerID",
				"GuildID",
				"UserID_Send",
				"UserID_Receive",
				"SendTime",
				"LordName",
				"GuildName",
				"OriginalMessage",
				"Type",
				"Param",
				"LordLevel",
				"LordImage",
				"ProfilePath"
			};
			
			StringBuilder queryStringBuilder = new StringBuilder();
			// The statement is assembled by hand here rather than through CreateInsertQuery,
			// because it needs a list of several value tuples.
			queryStringBuilder.AppendFormat ("INSERT OR IGNORE INTO {0} (", tableName);
			
			//columns
			for (int i = 0; i < columns.Length-1; i++) 
			{
				queryStringBuilder.AppendFormat("{0}, ", columns[i]);
			}
			// Each column except the last is followed by a comma, and the last one closes the
			// list, so the text never ends in a stray separator.
			queryStringBuilder.AppendFormat("{0}) VALUES", columns[columns.Length-1]);
			
			//sets
			for (int i = 0; i < chats.Count; i++) {
				// Uses the same value order and quoting as Query_AddChat, rebuilt for each chat in
				// the list.
				string[] values = new string[]{
					chats[i].ChatID.ToString(),
					chats[i].ServerID.ToString(),
					chats[i].GuildID.ToString(),
					chats[i].UserIDSender.ToString(),
					chats[i].userIDReceiver.ToString(),
                    chats[i].SendTime.ToString(),
					string.Format ("'{0}'", EscapeText(chats[i].LordNameSender)),
					string.Format ("'{0}'", EscapeText(chats[i].GuildNameSender)),
					string.Format ("'{0}'", chats[i].Message.Replace("'", "''")),
					chats[i].ChatType.ToString(),
					string.Format("'{0}'",chats[i].Param.Replace("'", "''")), 
					chats[i].LordLevel.ToString(),
					chats[i].LordImage.ToString(),
					string.Format ("'{0}'", EscapeText(chats[i].LordProfilePath))
				};
				// Each tuple is written as (v1, v2, ..., vN). For two chats with IDs 1 and 2 the
				// text reads INSERT OR IGNORE INTO T (ChatID, ..., ProfilePath) VALUES(1, ...),
				// (2, ...);
				queryStringBuilder.Append("(");
				{
					for (int j = 0; j < values.Length - 1; j++) {
						queryStringBuilder.AppendFormat ("{0}, ", values[j]);
					}
					queryStringBuilder.AppendFormat ("{0})", values[values.Length - 1]);
				}
                // Only the last tuple gets the closing semicolon; every earlier tuple gets the
                // comma separator.
                if (i == chats.Count - 1)
                {
                    queryStringBuilder.Append(";");
                }
                else
                {
                    queryStringBuilder.Append(", ");
                }
			}
			query = queryStringBuilder.ToString();
		}
	}
	
	// 귓속말 채팅 삽입
	public class Query_AddPersonalChat : ISQLiteQuery
	{
		public Query_AddPersonalChat(GameDefine.eCHAT_CATEGORY category, long userID, CHAT_INFO chatInfo)
			:base()
		{
			CreateQuery (category, userID, chatInfo);
		}
		
		public override void Excute()
		{
			try
			{
				base.Excute ();
				SimpleExcute();
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		/// <summary>
		/// Adds three personal-only columns: HasRead, and the receiver's guild and lord names.
		/// </summary>
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, CHAT_INFO chatInfo)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			string[] columns = new string[]{
				"ChatID",
				"ServerID",
				"GuildID",
				"UserID_Send",
				"UserID_Receive",
				"SendTime",
				"LordName",
				"GuildName",
				"OriginalMessage",
				"HasRead",
				"GuildName_Receiver",
				"LordName_Receiver",
				"Type",
				"Param",
				"LordLevel",
				"LordImage",
				"ProfilePath"
			};
			// HasRead is written as the literal 0 for every chat inserted this way, so each new
			// personal chat is stored as unread.
			string[] values = new string[]{
				chatInfo.ChatID.ToString(),
				chatInfo.ServerID.ToString(),
				chatInfo.GuildID.ToString(),
				chatInfo.UserIDSender.ToString(),
				chatInfo.userIDReceiver.ToString(),
				chatInfo.SendTime.ToString(),
				string.Format ("'{0}'", EscapeText(chatInfo.LordNameSender)),
				string.Format ("'{0}'", EscapeText(chatInfo.GuildNameSender)),
				string.Format ("'{0}'", chatInfo.Message.Replace("'", "''")),
				"0",
				string.Format ("'{0}'", EscapeText(chatInfo.GuildNameReceiver)),
				string.Format ("'{0}'", EscapeText(chatInfo.LordNameReceiver)),
				chatInfo.ChatType.ToString(),
				string.Format("'{0}'",chatInfo.Param.Replace("'", "''")), 
				chatInfo.LordLevel.ToString(),
				chatInfo.LordImage.ToString(),
				string.Format ("'{0}'", EscapeText(chatInfo.LordProfilePath))
			};
			// Pairs columns and values by position, like Query_AddChat.
			this.query = NrTSingleton<SQLiteManager>.Instance.CreateInsertQuery(tableName, columns, values);
		}
	}
	
	// 여러개의 귓속말 채팅 삽입
	public class Query_AddPersonalChats : ISQLiteQuery
	{
		public Query_AddPersonalChats(GameDefine.eCHAT_CATEGORY category, long userID, List<CHAT_INFO> chats)
			:base()
		{
			CreateQuery (category, userID, chats);
		}
		
		public override void Excute()
		{
			try
			{
				base.Excute ();
				SimpleExcute();
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		/// <summary>
		/// Uses the same batch layout as Query_AddChats with the personal column set, and each row
		/// also gets HasRead 0.
		/// </summary>
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, List<CHAT_INFO> chats)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			string[] columns = new string[]{
				"ChatID",
				"ServerID",
				"GuildID",
				"UserID_Send",
				"UserID_Receive",
				"SendTime",
				"LordName",
				"GuildName",
				"OriginalMessage",
				"HasRead",
				"GuildName_Receiver",
				"LordName_Receiver",
				"Type",
				"Param",
				"LordLevel",
				"LordImage",
				"ProfilePath"
			};
			
			StringBuilder queryStringBuilder = new StringBuilder();
			queryStringBuilder.AppendFormat ("INSERT OR IGNORE INTO {0} (", tableName);
			
			//columns
			for (int i = 0; i < columns.Length-1; i++) 
			{
				queryStringBuilder.AppendFormat("{0}, ", columns[i]);
			}
			queryStringBuilder.AppendFormat("{0}) VALUES", columns[columns.Length-1]);
			
			//sets
			for (int i = 0; i < chats.Count; i++) {
				string[] values = new string[]{
					chats[i].ChatID.ToString(),
					chats[i].ServerID.ToString(),
					chats[i].GuildID.ToString(),
					chats[i].UserIDSender.ToString(),
					chats[i].userIDReceiver.ToString(),
					chats[i].SendTime.ToString(),
					string.Format ("'{0}'", EscapeText(chats[i].LordNameSender)),
					string.Format ("'{0}'", EscapeText(chats[i].GuildNameSender)),
					string.Format ("'{0}'", chats[i].Message.Replace("'", "''")),
					"0",
					string.Format ("'{0}'", EscapeText(chats[i].GuildNameReceiver)),
					string.Format ("'{0}'", EscapeText(chats[i].LordNameReceiver)),
					chats[i].ChatType.ToString(),
					string.Format("'{0}'",chats[i].Param.Replace("'", "''")), 
					chats[i].LordLevel.ToString(),
					chats[i].LordImage.ToString(),
					string.Format ("'{0}'", EscapeText(chats[i].LordProfilePath))
				};
				queryStringBuilder.Append("(");
				{
					for (int j = 0; j < values.Length - 1; j++) {
						queryStringBuilder.AppendFormat ("{0}, ", values[j]);
					}
					queryStringBuilder.AppendFormat ("{0})", values[values.Length - 1]);
				}
                
                if (i == chats.Count - 1)
                {
                    queryStringBuilder.Append(";");
                }
                else
                {
                    queryStringBuilder.Append(", ");
                }
			}
			query = queryStringBuilder.ToString();
		}
	}
	
	// 단체 채팅 삽입
	public class Query_AddGroupChat : ISQLiteQuery
	{
		public Query_AddGroupChat(GameDefine.eCHAT_CATEGORY category, long userID, CHAT_INFO chatInfo, long chatroomID)
			:base()
		{
			CreateQuery (category, userID, chatInfo, chatroomID);
		}
		
		public override void Excute()
		{
			try
			{
				base.Excute ();
				SimpleExcute();
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		/// <summary>
		/// ChatRoomID is taken from the chatroomID argument, not from the chat itself.
		/// </summary>
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, CHAT_INFO chatInfo, long chatroomID)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			string[] columns = new string[]{
				"ChatID",
				"ServerID",
				"GuildID",
				"UserID_Send",
				"UserID_Receive",
				"SendTime",
				"LordName",
				"GuildName",
				"OriginalMessage",
				"ChatRoomID",
				"Type",
				"Param",
				"LordLevel",
				"LordImage",
				"ProfilePath"
			};
			string[] values = new string[]{
				chatInfo.ChatID.ToString(),
				chatInfo.ServerID.ToString(),
				chatInfo.GuildID.ToString(),
				chatInfo.UserIDSender.ToString(),
				chatInfo.userIDReceiver.ToString(),
				chatInfo.SendTime.ToString(),
				string.Format ("'{0}'", EscapeText(chatInfo.LordNameSender)),
				string.Format ("'{0}'", EscapeText(chatInfo.GuildNameSender)),
				string.Format ("'{0}'", chatInfo.Message.Replace("'", "''")),
				chatroomID.ToString(),
				chatInfo.ChatType.ToString(),
				string.Format("'{0}'",chatInfo.Param.Replace("'", "''")), 
				chatInfo.LordLevel.ToString(),
				chatInfo.LordImage.ToString(),
				string.Format ("'{0}'", EscapeText(chatInfo.LordProfilePath))
			};
			// Pairs columns and values by position, like the other single inserts.
			this.query = NrTSingleton<SQLiteManager>.Instance.CreateInsertQuery(tableName, columns, values);
		}
	}
	
	// 여러개의 단체 채팅 삽입
	public class Query_AddGroupChats : ISQLiteQuery
	{
		public Query_AddGroupChats(GameDefine.eCHAT_CATEGORY category, long userID, List<CHAT_INFO> chats, long chatroomID)
			:base()
		{
			CreateQuery (category, userID, chats, chatroomID);
		}
		
		public override void Excute()
		{
			try
			{
				base.Excute ();
				SimpleExcute();
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		/// <summary>
		/// Every row in the batch gets the same chatroomID, so one call stores all of its chats
		/// under one room.
		/// </summary>
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, List<CHAT_INFO> chats, long chatroomID)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			string[] columns = new string[]{
				"ChatID",
				"ServerID",
				"GuildID",
				"UserID_Send",
				"UserID_Receive",
				"SendTime",
				"LordName",
				"GuildName",
				"OriginalMessage",
				"ChatRoomID",
				"Type",
				"Param",
				"LordLevel",
				"LordImage",
				"ProfilePath"
			};
			
			StringBuilder queryStringBuilder = new StringBuilder();
			queryStringBuilder.AppendFormat ("INSERT OR IGNORE INTO {0} (", tableName);
			
			//columns
			for (int i = 0; i < columns.Length-1; i++) 
			{
				queryStringBuilder.AppendFormat("{0}, ", columns[i]);
			}
			queryStringBuilder.AppendFormat("{0}) VALUES", columns[columns.Length-1]);
			
			//sets
			for (int i = 0; i < chats.Count; i++) {
				string[] values = new string[]{
					chats[i].ChatID.ToString(),
					chats[i].ServerID.ToString(),
					chats[i].GuildID.ToString(),
					chats[i].UserIDSender.ToString(),
					chats[i].userIDReceiver.ToString(),
					chats[i].SendTime.ToString(),
					string.Format ("'{0}'", EscapeText(chats[i].LordNameSender)),
					string.Format ("'{0}'", EscapeText(chats[i].GuildNameSender)),
					string.Format ("'{0}'", chats[i].Message.Replace("'", "''")),
					chatroomID.ToString(),
					chats[i].ChatType.ToString(),
					string.Format("'{0}'",chats[i].Param.Replace("'", "''")), 
					chats[i].LordLevel.ToString(),
					chats[i].LordImage.ToString(),
					string.Format ("'{0}'", EscapeText(chats[i].LordProfilePath))
				};
				queryStringBuilder.Append("(");
				{
					for (int j = 0; j < values.Length - 1; j++) {
						queryStringBuilder.AppendFormat ("{0}, ", values[j]);
					}
					queryStringBuilder.AppendFormat ("{0})", values[values.Length - 1]);
				}
                
                if (i == chats.Count - 1)
                {
                    queryStringBuilder.Append(";");
                }
                else
                {
                    queryStringBuilder.Append(", ");
                }
			}
			query = queryStringBuilder.ToString();
		}
	}
	
	/// <summary>
	/// Base for paged reads: a subclass constructor builds a SELECT, either through CreateQuery or
	/// its own builder, and Excute appends each returned row to _chatList.
	/// </summary>
	public class IQuery_GetChat : ISQLiteQuery
	{
		/// <summary>
		/// Filled by Excute and never cleared, so running the same object twice appends the rows a
		/// second time. If the query fails, it keeps only the rows read before the failure.
		/// </summary>
		protected List<CHAT_INFO> _chatList = new List<CHAT_INFO>();
		public List<CHAT_INFO> chatList
		{
			get
			{
				return _chatList;
			}
		}
		
		public IQuery_GetChat ()
		{

		}
		
		/// <summary>
		/// Rows are appended in the order the query returns them, which is newest ChatID first for
		/// the SELECTs built here. Each row is converted by this class's ReadChatInfo.
		/// </summary>
		public override void Excute ()
		{
			try
			{
				base.Excute();
				using (var dbCon = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
				{
					dbCon.Open();
					using (var dbCmd = dbCon.CreateCommand ())
					{
						dbCmd.CommandText = this.query;
						using (IDataReader dataReader = dbCmd.ExecuteReader())
						{
							while (dataReader.Read())
							{
								_chatList.Add (ReadChatInfo(dataReader));
							}
							dataReader.Close();
						}
					}
					dbCon.Close();
				}
			}
			catch(Exception e)
			{
				Debug.Log (e.Message); 
			}
		}
		
		/// <summary>
		/// Builds one page of history. Only rows with pk = uniqueKey are returned. If fromChatID is
		/// 0 the newest chatCnt of them are returned; otherwise only those with ChatID below
		/// fromChatID are returned. For example, fromChatID 1000 and chatCnt 20 gives at most
		/// 20 rows with IDs 999 and below, newest first. The smallest ChatID received is the
		/// fromChatID for the next older page.
		/// </summary>
		protected void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, long uniqueKey, long fromChatID, int chatCnt, string pk)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			StringBuilder queryStringBuilder = new StringBuilder();
            // Example: pk GuildID, uniqueKey 77, fromChatID 0 and chatCnt 30 give SELECT * FROM T
            // WHERE GuildID = 77 ORDER BY ChatID DESC LIMIT 30.
            queryStringBuilder.AppendFormat("SELECT * FROM {0}", tableName);
			// pk is inserted as a column name and uniqueKey as a number, both without quotes.
			queryStringBuilder.AppendFormat (" WHERE {0} = {1}", pk, uniqueKey);
			
			if(fromChatID != 0)
			{	
				queryStringBuilder.AppendFormat (" AND ChatID < {0}", fromChatID);
			}
			 
			queryStringBuilder.Append(" ORDER BY ChatID DESC");
			queryStringBuilder.AppendFormat (" LIMIT {0}", chatCnt);
			query = queryStringBuilder.ToString ();
		}
		
		/// <summary>
		/// Reads by column position rather than by name, so it depends on SELECT * returning the
		/// columns in table order. Positions 0 to 8 are ChatID through Message, 9 goes to
		/// TransMessage and 10 to SourceLanguage, and 11 is skipped. Then come ChatType 12, Param
		/// 13, LordLevel 14, LordImage 15 and ProfilePath 16.
		/// </summary>
		private CHAT_INFO ReadChatInfo(IDataReader dataReader)
		{
			int ordinal = 0;
			CHAT_INFO chatInfo = new CHAT_INFO();
			chatInfo.ChatID = dataReader.GetInt64(ordinal);
			chatInfo.ServerID = dataReader.GetInt32(++ordinal);
			chatInfo.GuildID = dataReader.GetInt64(++ordinal);
			chatInfo.UserIDSender = dataReader.GetInt64(++ordinal);
			chatInfo.userIDReceiver = dataReader.GetInt64(++ordinal);
			chatInfo.SendTime = dataReader.GetInt64(++ordinal);
			chatInfo.LordNameSender = dataReader.GetString(++ordinal);
			chatInfo.GuildNameSender = dataReader.GetString(++ordinal);
			chatInfo.Message = dataReader.GetString(++ordinal);
			
			// GetValue returns DBNull.Value for a NULL column, not null, so this check passes and
			// the as cast turns it into null; a value that is not a string also becomes null.
			object orgLanobj = dataReader.GetValue(++ordinal);
			if(orgLanobj != null)
			{
				chatInfo.TransMessage = orgLanobj as string;
			}
			
			object transLanobj = dataReader.GetValue(++ordinal);
			if(transLanobj != null)
			{
				chatInfo.SourceLanguage = transLanobj as string;
			}
			
			// Steps past position 11, which this layout does not read.
			++ordinal;
			chatInfo.ChatType = dataReader.GetByte(++ordinal);
			chatInfo.Param = dataReader.GetString(++ordinal);
			chatInfo.LordLevel = dataReader.GetInt16(++ordinal);
			chatInfo.LordImage = dataReader.GetInt16(++ordinal);
			chatInfo.LordProfilePath = dataReader.GetString(++ordinal);
			
			return chatInfo;
		}
	}
	
	// 채팅 지우기
	public class Query_LimitChat : ISQLiteQuery
	{
		/// <summary>
		/// Deletes every row of the table whose ChatID is below pivotID. For example, pivotID 500
		/// removes IDs up to 499 and keeps 500 onward.
		/// </summary>
		public Query_LimitChat(GameDefine.eCHAT_CATEGORY category, long userID, long pivotID)
			:base()
		{
			CreateQuery (category, userID, pivotID);
		}
		
		public override void Excute()
		{
			try
			{
				base.Excute ();
				SimpleExcute();
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		private void CreateQuery(GameDefine.eCHAT_CATEGORY category, long userID, long pivotID)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
			// pivotID is written as a plain number; category and userID only choose the table.
			this.query =  string.Format("DELETE FROM {0} where ChatID < {1}", tableName, pivotID);
		}
	}
	
	// 국가 채팅 정보
	public class Query_GetNationChat : IQuery_GetChat
	{
		/// <summary>
		/// serverID is the value compared with the key column; category and userID only choose the
		/// table.
		/// </summary>
		public Query_GetNationChat(GameDefine.eCHAT_CATEGORY category, long userID, long serverID, long fromChatID, int chatCnt)
			:base()
		{
			// ServerID is the key column here, so the page is limited to one server.
			CreateQuery(category, userID, serverID, fromChatID, chatCnt, "ServerID");
		}
	}
	
	// 길드 채팅 정보
	public class Query_GetGuildChat : IQuery_GetChat
	{
		/// <summary>
		/// guildID is the value compared with the key column; category and userID only choose the
		/// table.
		/// </summary>
		public Query_GetGuildChat(GameDefine.eCHAT_CATEGORY category, long userID, long guildID, long fromChatID, int chatCnt)
			:base()
		{
			// GuildID is the key column here, so the page is limited to one guild.
			CreateQuery(category, userID, guildID, fromChatID, chatCnt, "GuildID");
		}
	}
	
	// 귓속말 채팅 정보
	public class Query_GetPersonalChat : IQuery_GetChat
	{
		/// <summary>
		/// Always reads the PERSONAL table for userID; userID_receive is the other party in the
		/// conversation.
		/// </summary>
		public Query_GetPersonalChat(long userID, long userID_receive, long fromChatID, int chatCnt)
			:base()
		{
			CreateQuery (userID, userID_receive, fromChatID, chatCnt);
		}
		
		/// <summary>
		/// Repeats the base read loop because ReadChatInfo is private in each class, and
		/// base.Excute would convert rows with the base layout. For the same reason it sets
		/// hasExcuted directly instead of calling IQuery_GetChat.Excute.
		/// </summary>
		public override void Excute ()
		{
			try
			{
				hasExcuted = true;
				using (var dbCon = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
				{
					dbCon.Open();
					using (var dbCmd = dbCon.CreateCommand ())
					{
						dbCmd.CommandText = this.query;
						using (IDataReader dataReader = dbCmd.ExecuteReader())
						{
							while (dataReader.Read())
							{
								_chatList.Add (ReadChatInfo(dataReader));
							}
							dataReader.Close();
						}
					}
					dbCon.Close();
				}
			}
			catch(Exception e)
			{
				Debug.Log (e.Message);
			}
		}
		
		/// <summary>
		/// Uses the same first eleven positions as the base reader. Positions 11 and 12 are
		/// skipped, then come GuildNameReceiver 13, LordNameReceiver 14, ChatType 15, Param 16,
		/// LordLevel 17, LordImage 18 and ProfilePath 19.
		/// </summary>
		private CHAT_INFO ReadChatInfo(IDataReader dataReader)
		{
			int ordinal = 0;
			CHAT_INFO chatInfo = new CHAT_INFO();
			chatInfo.ChatID = dataReader.GetInt64(ordinal);
			chatInfo.ServerID = dataReader.GetInt32(++ordinal);
			chatInfo.GuildID = dataReader.GetInt64(++ordinal);
			chatInfo.UserIDSender = dataReader.GetInt64(++ordinal);
			chatInfo.userIDReceiver = dataReader.GetInt64(++ordinal);
			chatInfo.SendTime = dataReader.GetInt64(++ordinal);
			chatInfo.LordNameSender = dataReader.GetString(++ordinal);
			chatInfo.GuildNameSender = dataReader.GetString(++ordinal);
			chatInfo.Message = dataReader.GetString(++ordinal);
			
			object orgLanobj = dataReader.GetValue(++ordinal);
			if(orgLanobj != null)
			{
				chatInfo.TransMessage = orgLanobj as string;
			}
			
			object transLanobj = dataReader.GetValue(++ordinal);
			if(transLanobj != null)
			{
				chatInfo.SourceLanguage = transLanobj as string;
			}
			++ordinal;
			++ordinal;
			chatInfo.GuildNameReceiver = dataReader.GetString(++ordinal);
			chatInfo.LordNameReceiver = dataReader.GetString(++ordinal);
			chatInfo.ChatType = dataReader.GetByte(++ordinal);
			chatInfo.Param = dataReader.GetString(++ordinal);
			chatInfo.LordLevel = dataReader.GetInt16(++ordinal);
			chatInfo.LordImage = dataReader.GetInt16(++ordinal);
			chatInfo.LordProfilePath = dataReader.GetString(++ordinal);
			
			return chatInfo;
		}
		
		/// <summary>
		/// The sender and receiver pair is matched in both directions, so messages sent and
		/// received with userID_receive come back together. As in the base query, this filter
		/// applies even when fromChatID is 0.
		/// </summary>
		private void CreateQuery(long userID, long userID_receive, long fromChatID, int chatCnt)
		{
			string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(GameDefine.eCHAT_CATEGORY.PERSONAL, userID);
			StringBuilder queryStringBuilder = new StringBuilder();
			queryStringBuilder.AppendFormat ("SELECT * FROM {0}", tableName);
			// Example: userID 10 and userID_receive 20 match rows sent from 10 to 20 and from 20
			// to 10.
			queryStringBuilder.AppendFormat (" WHERE ((UserID_Send = {0} AND UserID_Receive = {1}) OR (UserID_Send = {2} AND UserID_Receive = {3}))",userID, userID_receive, userID_receive, userID);
			
			if(fromChatID != 0)
			{	
				queryStringBuilder.AppendFormat (" AND ChatID < {0}", fromChatID);
			}
			 
			queryStringBuilder.Append(" ORDER BY ChatID DESC");
			queryStringBuilder.AppendFormat (" LIMIT {0}", chatCnt);
			query = queryStringBuilder.ToString ();
		}
	}
	
	// 단체 채팅 정보
	public class Query_GetGroupChat : IQuery_GetChat
	{
		public Query_GetGroupChat(long userID, long uniqueKey, long fromChatID, int chatCnt)
			:base()
		{
			// The category is always GROUP and the key column is ChatRoomID. When fromChatID is 0,
			// the newest rows of that room are returned.
			CreateQuery(GameDefine.eCHAT_CATEGORY.GROUP, userID, uniqueKey, fromChatID, chatCnt, "ChatRoomID");
		}
		
		/// <summary>
		/// Has its own loop for the same reason as Query_GetPersonalChat, so rows are read with the
		/// group layout. Failures go to NDebug.LogError with a format string instead of Debug.Log.
		/// </summary>
		public override void Excute ()
		{
			try
			{
				hasExcuted = true;
				using (var dbCon = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
				{
					dbCon.Open();
					using (var dbCmd = dbCon.CreateCommand ())
					{
						dbCmd.CommandText = this.query;
						using (IDataReader dataReader = dbCmd.ExecuteReader())
						{
							while (dataReader.Read())
							{
								_chatList.Add (ReadChatInfo(dataReader));
							}
							dataReader.Close();
						}
					}
					dbCon.Close();
				}
			}
			catch(Exception e)
			{
				NDebug.LogError("Excute Exception {0}", e.Message);
			}
		}
		
		/// <summary>
		/// Positions 0 to 10 match the base reader, and positions 11 and 12 are skipped. So
		/// ChatType is at 13, Param 14, LordLevel 15, LordImage 16 and ProfilePath 17.
		/// </summary>
		private CHAT_INFO ReadChatInfo(IDataReader dataReader)
		{
			int ordinal = 0;
			CHAT_INFO chatInfo = new CHAT_INFO();
			chatInfo.ChatID = dataReader.GetInt64(ordinal);
			chatInfo.ServerID = dataReader.GetInt32(++ordinal);
			chatInfo.GuildID = dataReader.GetInt64(++ordinal);
			chatInfo.UserIDSender = dataReader.GetInt64(++ordinal);
			chatInfo.userIDReceiver = dataReader.GetInt64(++ordinal);
			chatInfo.SendTime = dataReader.GetInt64(++ordinal);
			chatInfo.LordNameSender = dataReader.GetString(++ordinal);
			chatInfo.GuildNameSender = dataReader.GetString(++ordinal);
			chatInfo.Message = dataReader.GetString(++ordinal);
			
			// A NULL column yields DBNull.Value, which the as cast turns into null, as in the base
			// reader.
			object orgLanobj = dataReader.GetValue(++ordinal);
			if(orgLanobj != null)
			{
				chatInfo.TransMessage = orgLanobj as string;
			}
			
			object transLanobj = dataReader.GetValue(++ordinal);
			if(transLanobj != null)
			{
				chatInfo.SourceLanguage = transLanobj as string;
			}
			++ordinal;
			++ordinal;
			chatInfo.ChatType = dataReader.GetByte(++ordinal);
			chatInfo.Param = dataReader.GetString(++ordinal);
			chatInfo.LordLevel = dataReader.GetInt16(++ordinal);
			chatInfo.LordImage = dataReader.GetInt16(++ordinal);
			chatInfo.LordProfilePath = dataReader.GetString(++ordinal);
			
			return chatInfo;
		}
	}
}
