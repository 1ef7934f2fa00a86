/*
 * Keyed data table that stores rows of TData in a Dictionary by TKey and saves them to binary
 * files and loads them back with protobuf-net. The dictionary is created lazily: the Table getter,
 * InsertRowData and the after-deserialization hook each create an empty one when none exists.
 * Count, GetTableData, Remove and Clear treat a missing dictionary as empty. CreateIndexer and
 * CreateGroupBy attach helper tables to the inherited m_RefTables list for secondary lookups.
 * EqualTable compares two tables of the same type row by row through TableVarifier and prints the
 * first field that differs.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;

using ProtoBuf;

using System.Collections;

namespace ValtaNix
{
    [Serializable]
    [ProtoContract]
    public class TableT<TData, TKey> : TableBase
    {
        enum eSerializeType { BINARY_FORMATTER = 0, PROTOBUF }

        /// <summary>
        /// Field 1 of this type's contract; stays null until something creates it.
        /// </summary>
        [ProtoMember(1)]
        protected Dictionary<TKey, TData>   m_table = null;

        public TableT() : base()
        {
            // Makes AddTable place this table in the parent's serialized m_Tables list.
            this.m_eType = eTableType.TABLE;
        }

        public IEnumerator<TData> GetEnumerator()
        {
            if (m_table != null)
            {
                foreach (KeyValuePair<TKey, TData> item in m_table)
                {
                    yield return item.Value;
                }
            }
        }

        /// <summary>
        /// Returns false when no dictionary exists; otherwise creates any missing folder and
        /// replaces the file.
        /// </summary>
        public override bool SaveToBinary(string filename)
        {
            if(m_table == null)
            {
                Error("저장할 테이블이 없습니다.");
                return false;
            }

            string directory = System.IO.Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(directory))
                System.IO.Directory.CreateDirectory(directory);

            // Serializes into memory first, then copies the full buffer into the file.
            using (FileStream stream = File.Open(filename, FileMode.Create))
            {
                using (MemoryStream msm = new MemoryStream())
                {
                    Serialize(msm);
                    byte[] data = msm.ToArray();

                    stream.Write(data, 0, data.Length);
                }
            }

            return true;
        }

        public override bool Serialize(Stream stream)
        {
            // The local is set to PROTOBUF, so the dictionary is written with protobuf-net and the
            // caller's stream stays open.
            eSerializeType seralizeType = eSerializeType.PROTOBUF;

            if (seralizeType == eSerializeType.BINARY_FORMATTER)
            {
                var bf = new BinaryFormatter();
                bf.Serialize(stream, m_table);
                stream.Close();
            }
            else if (seralizeType == eSerializeType.PROTOBUF)
            {
                Serializer.Serialize(stream, m_table);
            }

            return true;
        }

        public override bool Deserialize(Stream stream)
        {
            eSerializeType seralizeType = eSerializeType.PROTOBUF;

            if (seralizeType == eSerializeType.BINARY_FORMATTER)
            {
                var bf = new BinaryFormatter();
                m_table = (Dictionary<TKey, TData>)bf.Deserialize(stream);
            }
            else if (seralizeType == eSerializeType.PROTOBUF)
            {
                // Replaces the whole dictionary with the one read from the stream.
                m_table = Serializer.Deserialize<Dictionary<TKey, TData>>(stream);
            }

            return true;
        }

        public override bool LoadFromBinary(string filename)
        {
            try
            {
                // Reads the whole file into a read-only memory stream; a missing file or a
                // protobuf-net error lands in the catch and returns false.
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filename), false))
                {
                    // Example: an existing 0-byte file is reported and returns false without
                    // touching m_table.
                    if (stream.Length == 0)
                    {
                        Error("바이너리 데이터가 0 입니다!!");

                        return false;
                    }

                    Deserialize(stream);

                    if (m_table == null)
                    {
                    }

                    stream.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Error("바이너리 로딩 에러!" + ex.Message);
                return false;
            }
        }

        [ProtoBeforeDeserialization]
        private void OnBeforeDeserialize()
        {
        }

        [ProtoAfterDeserialization]
        private void OnAtferDeserialize()
        {
            // Makes sure the table comes back with a usable dictionary even when none was read
            // from the data.
            if (m_table == null)
            {
                CreateCapacity(0);
            }
        }
        [ProtoAfterSerialization]
        private void OnAtferSerialize()
        {

        }

        /// <summary>
        /// Never returns null; creates an empty dictionary on first access.
        /// </summary>
        public Dictionary<TKey, TData> Table
        {
            get
            {
                if (m_table == null)
                {
                    CreateCapacity(0);
                }
                return m_table;
            }
        }

        public override int Count
        {
            get { return m_table==null ? 0 : m_table.Count; }
        }

        /// <summary>
        /// Zero when there is no dictionary; otherwise defers to _getUsedMemorySize.
        /// </summary>
        public override long UsedMemorySize
        {
            get
            {
                if (this.m_table == null)
                    return 0;
                return _getUsedMemorySize(this.m_table);
            }
        }


        public override bool IsVaild
        {
            get
            {
                if (m_table == null)
                    return false;

                return true;
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(TData);
            }
        }
        public override Type KeyType
        {
            get
            {
                return typeof(TKey);
            }
        }
        /// <summary>
        /// Replaces any existing dictionary, so calling it discards the current rows. A capacity of
        /// 0 uses the default capacity, and a negative value makes the Dictionary constructor
        /// throw.
        /// </summary>
        public void CreateCapacity(int capacity)
        {
            if(capacity != 0)
                m_table = new Dictionary<TKey, TData>(capacity);
            else
                m_table = new Dictionary<TKey, TData>();
        }

        /// <summary>
        /// A missing key and a stored default value both return default(TData), e.g. null for a
        /// class type, so callers cannot tell them apart.
        /// </summary>
        public TData GetTableData(TKey key)
        {
            TData data = default(TData);

            if (m_table != null && m_table.TryGetValue(key, out data))
                return data;

            return default(TData);
        }

        /// <summary>
        /// The first row for a key wins: a duplicate key returns false and keeps the existing row.
        /// The argument order is data before key.
        /// </summary>
        public bool InsertRowData(TData data, TKey key)
        {
            if (m_table == null)
            {
                CreateCapacity(0);
            }

            if (m_table.ContainsKey(key) == false)
            {
                m_table[key] = data;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Forces INDEX kind and stores the new table in m_RefTables, so it is not part of this
        /// table's serialized data.
        /// </summary>
        public T CreateIndexer<T>(string fileName = "")
            where T : TableBase, new()
        {
            TableBase table = CreateTable<T>(fileName);

            table.m_eType = eTableType.INDEX;
            m_RefTables.Add(table);
            
            return table as T;
        }

        /// <summary>
        /// Works like CreateIndexer but with GROUPBY kind.
        /// </summary>
        public T CreateGroupBy<T>(string fileName = "")
            where T : TableBase, new()
        {
            TableBase table = CreateTable<T>(fileName);
            
            table.m_eType = eTableType.GROUPBY;
            m_RefTables.Add(table);

            return table as T;
        }

        /// <summary>
        /// A missing key or a missing dictionary is ignored.
        /// </summary>
        public void Remove(TKey key)
        {
            if (m_table != null && m_table.ContainsKey(key))
            {
                m_table.Remove(key);
            }
        }

        public void Clear()
        {
            if(m_table != null)
                this.m_table.Clear();
        }


        public override bool EqualTable(TableBase other)
        {
            if (typeof(TData).Name.Contains("List"))
            {
            }

            // other must not be null. Different runtime types, even with the same TData and TKey,
            // are never equal, and this check also guarantees the cast below succeeds.
            if(this.GetType() != other.GetType())
            {
                return false;
            }

            bool bResult = true;
            TableT<TData, TKey> other1 = other as TableT<TData, TKey>;

            // A missing dictionary on either side counts as unequal, including when both are
            // missing.
            if (m_table == null || other1.m_table == null)
            {
                bResult = false;
            }
            else
            {
                // Example: 10 rows against 9 returns false at once; with equal counts, every key
                // must be found in other and its value must match.
                if (m_table.Count != other1.m_table.Count)
                    return false;

                foreach (KeyValuePair<TKey, TData> item in m_table)
                {
                    TData targetData;
                    if (other1.m_table.TryGetValue(item.Key, out targetData) == false)
                    {
                        return false;
                    }

                    FieldInfo fieldInfo = null;
                    // On failure, fieldInfo names the mismatching public field. It stays null when
                    // the values differ directly, e.g. two different strings stored as the row
                    // values.
                    if (TableVarifier.ValueEquals(item.Value, targetData, ref fieldInfo) == false)
                    {
                        string strLog = string.Empty;
                        if (fieldInfo == null)
                            strLog = string.Format("데이터 불일치! - {0} 의 멤버 : 멤버를 확인할 수 없음! (바이너리 비교))", item.Value.GetType().Name);
                        else
                            strLog = string.Format("데이터 불일치! - {0} 의 멤버 : {1}({2})", fieldInfo.DeclaringType.FullName, fieldInfo.Name, fieldInfo.FieldType.FullName);
                        System.Console.WriteLine(strLog);
                        return false;
                    }
                }
            }
            
            return bResult;
        }
    }
}
