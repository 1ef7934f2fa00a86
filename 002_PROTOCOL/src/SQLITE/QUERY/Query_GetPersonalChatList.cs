using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DEFINE;
using PROTOCOL.COMMON;
using UnityEngine;

namespace SQLITE.QUERY
{
    /// <summary>
    /// Builds one entry per conversation between this user and another player. Each entry holds the
    /// newest message and the number of unread rows.
    /// </summary>
    public class Query_GetPersonalChatList : ISQLiteQuery
    {
        long _senderID;
        Dictionary<string, NewCntInfo> _chatList  = new Dictionary<string, NewCntInfo>();

         public Query_GetPersonalChatList(long userIDSender)
        {
            _senderID = userIDSender;
            this.CreateQuery(userIDSender);
        }

        public Dictionary<string, NewCntInfo> ChatList
        {
            get{
                return _chatList;
            }
        }

        //! @brief excute query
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
                        using (IDataReader dataReader = dbCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                NewCntInfo info = new NewCntInfo();
                                CHAT_INFO chatInfo = new CHAT_INFO();

                                // Columns are read by position, with i moving one column per read,
                                // so the order must match the table's column order.
                                int i = 0;
                                chatInfo.ChatID = dataReader.GetInt64(i);
                                chatInfo.ServerID = dataReader.GetInt32(++i);
                                chatInfo.GuildID = dataReader.GetInt64(++i);
                                chatInfo.UserIDSender = dataReader.GetInt64(++i);
                                chatInfo.userIDReceiver = dataReader.GetInt64(++i);
                                chatInfo.SendTime = dataReader.GetInt64(++i);
                                chatInfo.LordNameSender = dataReader.GetString(++i);
                                chatInfo.GuildNameSender = dataReader.GetString(++i);
                                chatInfo.Message = dataReader.GetString(++i);
                                {
                                    // A NULL column comes back as DBNull, which "as String" turns
                                    // into null instead of throwing.
                                    object columnValue = dataReader.GetValue(++i);
                                    if (columnValue != null)
                                    {
                                        chatInfo.TransMessage = columnValue as String;
                                    }

                                    columnValue = dataReader.GetValue(++i);
                                    if (columnValue != null)
                                    {
                                        chatInfo.SourceLanguage = columnValue as String;
                                    }

                                	// Columns 11 and 12 are not copied into CHAT_INFO. Column 12
                                	// is read below as the read flag.
                                	++i;
                                	++i;
                                }
                                chatInfo.GuildNameReceiver = dataReader.GetString(++i);
                                chatInfo.LordNameReceiver = dataReader.GetString(++i);
                                chatInfo.ChatType = dataReader.GetByte(++i);
                                chatInfo.Param = dataReader.GetString(++i);
                                chatInfo.LordLevel = dataReader.GetInt16(++i);
                                chatInfo.LordImage = dataReader.GetInt16(++i);
                                chatInfo.LordProfilePath = dataReader.GetString(++i);

                                info.lastChat = chatInfo;

                                // A row adds 1 to the unread count only when column 12 is false.
                                int newCnt = 0;
                                if (dataReader.GetBoolean(12))
                                {
                                    newCnt = 0;
                                }
                                else
                                {
                                    ++newCnt;                                    
                                }

                                // The larger ID goes first so both directions of a conversation
                                // share one key. For example, sender 31 and receiver 10 give
                                // "1Fa", and so do sender 10 and receiver 31.
                                String key = String.Empty;
                                if (chatInfo.UserIDSender > chatInfo.userIDReceiver)
                                {
                                    key = String.Format("{0:X}{1:x}", chatInfo.UserIDSender, chatInfo.userIDReceiver);
                                }
                                else
                                {
                                    key = String.Format("{0:X}{1:x}", chatInfo.userIDReceiver, chatInfo.UserIDSender);
                                }

                                // Rows arrive newest ChatID first, but lastChat is replaced
                                // whenever a row has a later SendTime. Sender and receiver always
                                // take the current row's values.
                                if (_chatList.ContainsKey(key))
                                {
                                    if (chatInfo.SendTime > _chatList[key].lastChat.SendTime)
                                    {
                                        _chatList[key] = info;
                                    }
                                    NewCntInfo tempInfo = _chatList[key];
                                    tempInfo.userID_Sender = chatInfo.UserIDSender;
                                    tempInfo.userID_Receiver = chatInfo.userIDReceiver;
                                    tempInfo.newCnt += newCnt;
                                    _chatList[key] = tempInfo;
                                }
                                else
                                {
                                    info.newCnt = newCnt;
                                    info.userID_Sender = chatInfo.UserIDSender;
                                    info.userID_Receiver = chatInfo.userIDReceiver;
                                    _chatList.Add(key, info);
                                }                                
                            }
                            
                            dataReader.Close();
                        }
                    }
                    dbConnection.Close();
                }
            }
            catch (Exception e)
            {
                // The error is only logged. ChatList keeps the entries built before the failure.
                Debug.Log(e.Message);
            }
        }

        /// <summary>
        /// Matches rows where the user is either sender or receiver, newest ChatID first.
        /// </summary>
        private void CreateQuery(long userIDSender)
        {
            string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(DEFINE.GameDefine.eCHAT_CATEGORY.PERSONAL, userIDSender);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM {0}", tableName);
            sb.AppendFormat(" WHERE UserID_Send = {0} or UserID_Receive = {1}", userIDSender, userIDSender);
            sb.Append(" ORDER BY ChatID DESC");

            query = sb.ToString();
        }
    }
}
