/*
 * Writes a translated message and its source language into one row, picked by ChatID, of the
 * per-user chat table for the category. The table name and chat id are formatted into the SQL
 * text, while the two strings go in as command parameters rather than as SQL text.
 */
using System;
using System.Data;
using UnityEngine;

namespace SQLITE.QUERY
{
    //! @brief 특정 row에 번역 데이터 입력
    public class Query_UpdateTranslate : ISQLiteQuery
    {
        string _sourceLanguage;
        string _transText;

        public Query_UpdateTranslate(
             DEFINE.GameDefine.eCHAT_CATEGORY category
            , long userID
            , long chatID
            , string sourceLanguage
            , string transText)
        {
            this.CreateQuery(category, userID, chatID, sourceLanguage, transText);
        }


        void CreateQuery(
             DEFINE.GameDefine.eCHAT_CATEGORY category
            , long userID
            , long chatID
            , string sourceLanguage
            , string transText)
        {
            string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
            // Null inputs become empty strings, so the bound parameter values are never null.
            _sourceLanguage = sourceLanguage ?? string.Empty;
            _transText = transText ?? string.Empty;
            // For chatID 42 the condition is "WHERE ChatID = 42"; a chatID that matches no row
            // updates nothing and raises no error.
            query = string.Format(
                "UPDATE {0} SET TransMessage = @TransMessage, OriginalLan = @OriginalLan WHERE ChatID = {1}"
                , tableName
                , chatID);
        }

        public override void Excute()
        {
            try
            {
                base.Excute();
                using (IDbConnection dbConnection = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
                {
                    dbConnection.Open();
                    using (IDbCommand dbCommand = dbConnection.CreateCommand())
                    {
                        dbCommand.CommandText = query;
                        AddParameter(dbCommand, "@TransMessage", _transText);
                        AddParameter(dbCommand, "@OriginalLan", _sourceLanguage);
                        dbCommand.ExecuteNonQuery();
                    }
                    // Close runs only when the command succeeds; on an exception the using blocks
                    // still dispose the connection.
                    dbConnection.Close();
                }
            }
            catch (Exception e)
            {
                // Errors, including failure to open the connection, are logged and swallowed.
                UnityEngine.Debug.LogError(e.Message);
            }
        }

        static void AddParameter(IDbCommand dbCommand, string name, string value)
        {
            IDbDataParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            dbCommand.Parameters.Add(parameter);
        }
    }
}
