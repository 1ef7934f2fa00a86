/*
 * Group-by helper table that maps each key to a list of TData values, for one-to-many lookups
 * beside a keyed table; its map is excluded from protobuf-net serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace  ValtaNix
{
    public class Table_GroupBy<TData, TKey> : TableBase
    {
        [ProtoIgnore]
        public Dictionary<TKey, List<TData>> m_table = new Dictionary<TKey, List<TData>>();

        public Table_GroupBy() : base()
        {
            this.m_eType = eTableType.GROUPBY;
        }

        public override int Count
        {
            get { return (m_table == null) ? 0 : m_table.Count; }
        }

        /// <summary>
        /// Returns the live list, so changes to it change the table; returns null for an unknown
        /// key.
        /// </summary>
        public List<TData> GetTableData(TKey key)
        {
            if (m_table.ContainsKey(key))
            {
                return m_table[key];
            }

            return null;
        }

        /// <summary>
        /// Null data is rejected; the same value can be added twice under one key.
        /// </summary>
        public bool Add(TKey key, TData data)
        {
            if(data == null)
            {
                return false;
            }
            
            if (m_table.ContainsKey(key))
            {
                m_table[key].Add(data);
            }
            else
            {
                List<TData> lstInit = new List<TData>();
                lstInit.Add(data);
                m_table.Add(key, lstInit);
            }

            return true;
        }

        //@note 항목제거
        public void Remove(TKey key, TData data)
        {
            if (data == null)
            {
                return;
            }

            // List.Remove drops only the first equal entry, and an emptied list stays under its
            // key, so Count still includes that key.
            if (m_table.ContainsKey(key))
            {
                if (m_table[key].Contains(data) == true)
                {
                    m_table[key].Remove(data);
                }
            }
        }
    }
}
