/*
 * Builds an UPDATE that sets HasRead to 1 on every row exchanged in either direction between two
 * users. It targets the chat table that SQLiteManager names for the category and owning user, and
 * runs through the ISQLiteQuery base.
 */
using System;

namespace SQLITE.QUERY
{
    //! @brief 채팅 읽음 표시
    //!        두 사용자 사이의 대화 내용을 읽음으로 표시(HasRead == 1)
    public class Query_ReadAllChat : ISQLiteQuery
    {
        public Query_ReadAllChat(
             DEFINE.GameDefine.eCHAT_CATEGORY category
            , long userID
            , long userID_send
            , long userID_reveive
            )
        {
            this.CreateQuery(category, userID, userID_send, userID_reveive);
        }

        //! @brief excute query
        public override void Excute()
        {
            // Failures are logged as warnings and swallowed, so the caller gets no error signal.
            try
            {
                base.Excute();
                base.SimpleExcute();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning(e.Message);
            }
        }

        void CreateQuery(
              DEFINE.GameDefine.eCHAT_CATEGORY category
            ,long userID
            ,long userID_send
            ,long userID_reveive
            )
        {
            string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userID);
            // With userID_send 10 and userID_reveive 20 the condition becomes (UserID_Send = 10
            // AND UserID_Receive = 20) OR (UserID_Send = 20 AND UserID_Receive = 10).
            query = string.Format(
                  "UPDATE {0} SET HasRead = 1 WHERE (UserID_Send = {1} AND UserID_Receive = {2}) OR (UserID_Send = {3} AND UserID_Receive = {4})"
                , tableName
                , userID_send
                , userID_reveive
                , userID_reveive
                , userID_send);
        }

    }
}
