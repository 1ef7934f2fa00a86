/*
 * Index helper table that maps each unique key to one TData value for secondary lookups; Count is
 * the number of keys.
 */
using System.Collections.Generic;

namespace  ValtaNix
{
    /// <summary>
    /// The indexer.
    /// </summary>
    public class Table_Indexer<TData, TKey> : TableBase
    {
        public Dictionary<TKey, TData> m_table = new Dictionary<TKey, TData>();

        public Table_Indexer() : base()
        {
            this.m_eType = eTableType.INDEX;
        }

        public override int Count
        {
            get { return (m_table == null) ? 0 : m_table.Count; }
        }

        /// <summary>
        /// An unknown key returns default(TData), e.g. null for a class type.
        /// </summary>
        public TData GetTableData(TKey key)
        {
            if (m_table.ContainsKey(key))
            {
                return m_table[key];
            }

            return default(TData);
        }

        /// <summary>
        /// Keeps the first value for a key; a duplicate returns false instead of throwing as
        /// Dictionary.Add would.
        /// </summary>
        public bool Add(TKey key, TData data)
        {
            if (m_table.ContainsKey(key))
            {
                return false;
            }

            m_table.Add(key, data);
            return true;
        }

        //@note 항목제거
        public void Remove(TKey key)
        {
            if (m_table.ContainsKey(key))
            {
                m_table.Remove(key);
            }
        }
    }
}
