/*
 * Runs queries on a per-user story table whose name is built from the user id: adding one script
 * index, reading all stored indexes, and deleting every row. The add and delete statements run
 * through the base SimpleExcute. The read opens its own connection from SQLiteManager and fills a
 * list. None of these classes catch exceptions, so failures reach the caller.
 */
using System.Collections.Generic;
using System.Data;

namespace SQLITE.QUERY
{
    public class IQuery_Stroy : ISQLiteQuery
    {
        protected string tableName;

        public IQuery_Stroy(long userID)
        {
            // The id is formatted in lowercase hex, so 255 gives "T_Stroy_ff" and a negative id
            // such as -1 gives sixteen f digits.
            tableName = string.Format("T_Stroy_{0:x}", userID);
        }
    }

    public class Query_AddStoryScript : IQuery_Stroy
    {
        public Query_AddStoryScript(long userID, int scriptIndex) : base(userID)
        {
            this.CreateQuery(userID, scriptIndex);
        }

        //! @brief excute query
        public override void Excute()
        {
            base.Excute();
            base.SimpleExcute();
        }

        void CreateQuery(long userID, int scriptIndex)
        {
            // INSERT OR IGNORE skips the row instead of failing when a table constraint rejects
            // it.
            query = string.Format("INSERT OR IGNORE INTO {0} VALUES({1})", tableName, scriptIndex);
        }
    }

    public class Query_GetStoryScript : IQuery_Stroy
    {
        List<int> _indexs = new List<int>();

        public Query_GetStoryScript(long userID) : base(userID)
        {
            this.CreateQuery();
        }

        public List<int> Indexes
        {
            get{
                return _indexs;
            }
        }

        //! @brief excute query
        public override void Excute()
        {
            base.Excute();
            using (IDbConnection dbConnection = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
            {
                dbConnection.Open();
                using (IDbCommand dbCommand = dbConnection.CreateCommand())
                {
                    dbCommand.CommandText = query;
                    IDataReader dataReader = dbCommand.ExecuteReader();
                    // Only the first column is read, as an Int32. Results are appended, so calling
                    // Excute twice on one object repeats every index.
                    while (dataReader.Read())
                    {
                        _indexs.Add(dataReader.GetInt32(0));
                    }
                }
            }
        }

        void CreateQuery()
        {
            query = string.Format("SELECT * FROM {0}", tableName);
        }
    }

    public class Query_InitStoryTable : IQuery_Stroy
    {
        public Query_InitStoryTable(long userID) : base(userID)
        {
            this.CreateQuery();
        }

        //! @brief excute query
        public override void Excute()
        {
            base.Excute();
            base.SimpleExcute();
        }

        void CreateQuery()
        {
            // Removes all rows but keeps the table.
            query = string.Format("DELETE FROM {0}", tableName);
        }
    }
}
