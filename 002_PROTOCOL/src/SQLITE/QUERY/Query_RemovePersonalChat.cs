/*
 * Deletes rows from the per-user chat table for the category where either the sender or the
 * receiver column equals userID_send.
 */
using System;

namespace SQLITE.QUERY
{
    public class Query_RemovePersonalChat : ISQLiteQuery
    {
        public Query_RemovePersonalChat(
                DEFINE.GameDefine.eCHAT_CATEGORY category
                , long userid
                , long userID_send
                , long userID_receive
            )
        {
            string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userid);
            // With userID_send 10 the statement ends in "UserID_Send = 10 or UserID_Receive = 10".
            query = string.Format(
                "DELETE FROM {0} where UserID_Send = {1} or UserID_Receive = {2}"
                , tableName
                , userID_send
                , userID_send
                );
        }




        //! @brief excute query
        public override void Excute()
        {
            // Errors are logged as warnings and swallowed.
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
    }
}
