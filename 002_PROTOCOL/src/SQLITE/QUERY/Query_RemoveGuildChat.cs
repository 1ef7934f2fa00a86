/*
 * Deletes every row of the per-user chat table for the category whose GuildID equals the given
 * guild id, running the statement through the ISQLiteQuery base.
 */
using System;

namespace SQLITE.QUERY
{
    public class Query_RemoveGuildChat : ISQLiteQuery
    {
        public Query_RemoveGuildChat(
                DEFINE.GameDefine.eCHAT_CATEGORY category
                , long userid
                , long guildid
            )
        {
            string tableName = NrTSingleton<SQLiteManager>.Instance.GetChatTableName(category, userid);
            query = string.Format(
                "DELETE FROM {0} where GuildID = {1}"
                , tableName
                , guildid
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
