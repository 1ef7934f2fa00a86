/*
 * Maintains a user's block list in the shared T_Block table. Query_AddBlock inserts a row of owner
 * id, blocked id, guild name and lord name, and Query_RemoveBlock deletes the row for one owner
 * and blocked id. Query_GetBlockList reads every row of one owner into BlockMember objects. The
 * numeric ids are formatted into the SQL text and the two names are bound as parameters. Each
 * Excute logs exceptions instead of throwing, so a failed call is visible only in the log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace SQLITE.QUERY
{
    public class Query_AddBlock : ISQLiteQuery
    {
        string _guildName;
        string _lordName;

        public Query_AddBlock( long userID,
                                long blockID,
                                string guildname,
                                string lordname )
        {
            this.CreateQuery(userID, blockID, guildname, lordname);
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
                        AddParameter(dbCommand, "@GuildName", _guildName);
                        AddParameter(dbCommand, "@LordName", _lordName);
                        dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                }
            }
            catch (Exception e)
            {
                NDebug.LogError("Excute Exception {0}", e.Message);
            }
        }

        void CreateQuery(long userID, long blockID, string guildname, string lordname)
        {
            // Null names are stored as empty strings, so the GetString calls in Query_GetBlockList
            // read a string for rows written here.
            _guildName = guildname ?? string.Empty;
            _lordName = lordname ?? string.Empty;
            // VALUES without a column list must match the table's column count and order. INSERT
            // OR IGNORE drops the row without an error when a constraint rejects it, such as a
            // repeated pair if the table declares one unique.
            query = string.Format("INSERT OR IGNORE INTO T_Block VALUES({0}, {1}, @GuildName, @LordName);",
                userID, blockID);
        }

        static void AddParameter(IDbCommand dbCommand, string name, string value)
        {
            IDbDataParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            dbCommand.Parameters.Add(parameter);
        }
    }

    public class Query_RemoveBlock : ISQLiteQuery
    {
        public Query_RemoveBlock(long userID,
                                 long blockID)
        {
            this.CreateQuery(userID, blockID);
        }
        void CreateQuery(long userID, long blockID)
        {
            // For userID 1 and blockID 2 this deletes only the row pairing those two ids.
            query = string.Format("DELETE FROM T_Block Where userID = {0} AND blockID = {1}", userID, blockID);
        }
        public override void Excute()
        {
            try
            {
                base.Excute();
                base.SimpleExcute();
            }
            catch (Exception e)
            {
                NDebug.LogError("Excute Exception {0}", e.Message);
            }
        }
    }

    public class Query_GetBlockList : ISQLiteQuery
    {
        public class BlockMember
        {
            public BlockMember(long userID, string guildname, string lordname)
            {
                this.userID = userID;
                this.guildName = guildname;
                this.lordName = lordname;
            }

            public long userID { get; private set; }
            public string guildName { get; private set; }
            public string lordName { get; private set; }
        }
        /// <summary>
        /// Filled by Excute and never cleared, so each call appends to what earlier calls found.
        /// </summary>
        public List<BlockMember> blockMembers = new List<BlockMember>();

        public Query_GetBlockList(long userID)
        {
            this.CreateQuery(userID);
        }
        
        void CreateQuery(long userID)
        {
            query = string.Format("SELECT * FROM T_Block Where UserID = {0}", userID);
        }

        public override void Excute()
        {
            try
            {
                base.Excute();
                using (System.Data.IDbConnection dbConnection = NrTSingleton<SQLiteManager>.Instance.CreateConnection())
                {
                    dbConnection.Open();
                    using (System.Data.IDbCommand dbCommand = dbConnection.CreateCommand())
                    {
                        dbCommand.CommandText = query;
                        using (System.Data.IDataReader dataReader = dbCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Columns are read by position. Index 0 is the owner id already
                                // fixed by the WHERE clause, and indexes 1 to 3 follow the order
                                // of the VALUES list in Query_AddBlock.
                                long userID = dataReader.GetInt64(1);
                                string guildName = dataReader.GetString(2);
                                string lordName = dataReader.GetString(3);

                                blockMembers.Add(new BlockMember(userID, guildName, lordName));
                            }

                            dataReader.Close();
                        }
                    }
                    dbConnection.Close();
                }
            }
            catch (Exception e)
            {
                // Rows read before an error stay in blockMembers.
                UnityEngine.Debug.Log(e.Message);
            }
        }
    }

}
