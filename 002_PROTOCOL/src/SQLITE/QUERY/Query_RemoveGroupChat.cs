/*
 * Deletes every row of the per-user chat table for the category whose ChatRoomID equals the given
 * group id, running the statement through the ISQLiteQuery base.
 */
using System;

namespace SQLITE.QUERY
{
    public class Query_RemoveGroupChat : ISQLiteQuery
    {
        public Query_RemoveGroupChat(
                DEFINE.GameDefine.eCHAT_CATEGORY category
                , long userid
                , long groupid
            )
        {
            string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userid);
            query = string.Format(
                "DELETE FROM {0} where ChatRoomID = {1}"
                , tableName
                , groupid
                );
        }




        //! @brief excute query
        public override void Excute()
        {
            // Exceptions are logged as warnings and not rethrown.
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
