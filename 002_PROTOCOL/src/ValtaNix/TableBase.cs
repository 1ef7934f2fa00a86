/*
 * Base class for data tables that are filled either from a sectioned text file read through
 * NDataReader or from protobuf-net binary data. Load picks a source, and LoadFromContext first
 * lets LoadFromExtra see the reader. It then moves to the "[Table]" section and calls the subclass
 * LoadFrom. OnLoadCompleted follows a successful text load and also every protobuf-net
 * deserialization. Child tables are split by kind: plain tables go to the serialized m_Tables
 * list, while indexer and group-by tables go to m_RefTables, which is not serialized. Most members
 * are virtual defaults that concrete tables override.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;

namespace ValtaNix
{
    [Serializable]
    [ProtoContract]
    public class TableBase
    {
        /// <summary>
        /// Kind of table; AddTable reads it to decide which child list a new table joins.
        /// </summary>
        public eTableType m_eType = eTableType.TABLE;

        /// <summary>
        /// Serialized as field 1, so plain child tables travel with the parent's binary data.
        /// </summary>
        [ProtoMember(1)]
        protected TableList m_Tables = new TableList();
        /// <summary>
        /// Source file names, serialized as field 2.
        /// </summary>
        [ProtoMember(2)]
        protected List<string> m_files = new List<string>();

        /// <summary>
        /// Has no ProtoMember, so the indexer and group-by tables held here are not part of the
        /// binary data.
        /// </summary>
        protected TableList m_RefTables = new TableList();

        protected bool isUnityResources = false;

        public delegate bool LoadFromExtraDelegate(NDataReader dataReader);
        /// <summary>
        /// Optional hook that receives the reader before the "[Table]" section is selected; its
        /// return value is ignored.
        /// </summary>
        public LoadFromExtraDelegate LoadFromExtra = null;

        public TableBase()
        {
        }

        /// <summary>
        /// Calling OnLoadCompleted here gives binary loading the same completion step as a
        /// successful text load.
        /// </summary>
        [ProtoAfterDeserialization]
        private void OnAtferDeserialize()
        {
            OnLoadCompleted();
        }
        [ProtoAfterSerialization]
        private void OnAtferSerialize()
        {

        }

        public virtual bool SaveToBinary(string filename)
        {
            return false;
        }

        public virtual bool LoadFromBinary(string filename)
        {
            return false;
        }

        public virtual bool Serialize(Stream stream)
        {
            return false;
        }

        public virtual bool Deserialize(Stream stream)
        {
            return false;
        }

        protected long _getUsedMemorySize(object _table)
        {
            long usedMemorySize = 0;
            if(_table != null)
            {
            }
            return usedMemorySize;
        }

        public virtual bool IsVaild
        {
            get { return true; }
        }

        public virtual Type KeyType
        {
            get
            {
                return null;
            }
        }

        public virtual Type ValueType
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Routes the table by the kind its constructor set: a TableT goes to m_Tables, a
        /// Table_Indexer to m_RefTables.
        /// </summary>
        public T AddTable<T>(string fileName = "") where T : TableBase, new()
        {
            TableBase table = CreateTable<T>(fileName);

            if (table.m_eType == eTableType.TABLE)
                m_Tables.Add(table);
            else
                m_RefTables.Add(table);
            return table as T;
        }

        /// <summary>
        /// Reads the first column of each row in the "[FILES]" section. Relative names are resolved
        /// against GameDataManager.Instance.RootDir, so RootDir must be set first. strlist is
        /// always assigned before any reading starts.
        /// </summary>
        public static void LoadFileNames(string filename, out List<string> strlist)
        {
            strlist = new List<string>();

            NDataReader dateReader = new NDataReader();
            if (Path.IsPathRooted(filename) == false)
            {
                filename = Path.Combine(GameDataManager.Instance.RootDir, filename);
            }
            dateReader.Load(filename);
            dateReader.BeginSection("[FILES]");

            foreach (NDataReader.Row row in dateReader)
            {
                string strFileName = string.Empty;
                int nColIndexNo = 0;
                row.GetColumn(nColIndexNo++, out strFileName);

                strlist.Add(strFileName);
            }
        }

        public List<string> Files
        {
            get { return m_files; }
        }


        public virtual int Count
        {
            get { return 0; }
        }

        public virtual long UsedMemorySize
        {
            get { return 0; }
        }

        public virtual void Reset()
        {
        
        }

        public virtual bool CheckConstraint()
        {
            return true;
        }

        public virtual int AllocData(int nDataCount)
        {
            return nDataCount;
        }

        public virtual bool LoadFrom(NDataReader dataReader)
        {
            return true;
        }

        public virtual void OnLoadCompleted()
        {
        }


        public void SetUnityResources()
        {
            this.isUnityResources = true;
        }

        public virtual bool EqualTable(TableBase other)
        {
            return true;
        }

        /// <summary>
        /// Returns false for empty content or for any exception, which is swallowed here, so
        /// callers see a missing file and a malformed one the same way.
        /// </summary>
        public bool Load(string filename)
        {
            try
            {

                string strContext = string.Empty;

                if(isUnityResources == true)
                {
                    strContext = load_from_resources(filename);
                }
                else
                {
                    strContext = load_from_file(filename);
                }

                if (strContext != string.Empty)
                    return LoadFromContext(strContext);
            }
            catch(Exception ex)
            {
                string strMessage = ex.ToString();
            }

            return false;
        }

        private string load_from_file(string filename)
        {
            string strContext = string.Empty;

            // FileShare.ReadWrite lets the file be read while another process holds it open for
            // writing.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Decodes as UTF-16 little-endian unless the file starts with a byte-order mark
                // that names another encoding.
                using (StreamReader reader = new StreamReader(fs, System.Text.Encoding.Unicode))
                {
                    strContext = reader.ReadToEnd();
                }
                return strContext;
            }
        }
        private string load_from_resources(string filename)
        {
            string strContext = string.Empty;
            return strContext;
        }

        public bool LoadFromContext(string context)
        {
            {
                bool bResult = false;
                using (NDataReader dataReader = new NDataReader())
                {
                    // If the reader rejects the content, nothing else runs and the result stays
                    // false.
                    if (dataReader.LoadFrom(context))
                    {
                        if (LoadFromExtra != null)
                        {
                            LoadFromExtra(dataReader);
                        }
                        dataReader.BeginSection("[Table]");

                        // OnLoadCompleted runs only when LoadFrom reports success.
                        bResult = LoadFrom(dataReader);
                        if (bResult)
                            OnLoadCompleted();
                    }
                }
                return bResult;
            }
        }

        protected void Error(string msg)
        {
            string strMessage = string.Format("{0} : {1}", this.GetType().Name, msg);
            System.Console.WriteLine(strMessage);
        }

        /// <summary>
        /// Appends fileName to the new table's file list; the default "" passed from AddTable still
        /// adds one empty entry.
        /// </summary>
        public static TableBase CreateTable<T>(string fileName)
            where T : TableBase, new()
        {
            T tableObj = new T();
            tableObj.m_files.Add(fileName);
            return tableObj;
        }

        /// <summary>
        /// Inserts at the front of a freshly created, empty list, so the given order is kept.
        /// </summary>
        public static TableBase CreateTable<T>(List<string> fileNames)
            where T : TableBase, new()
        {
            T tableObj = new T();
            tableObj.m_files.InsertRange(0, fileNames);
            return tableObj;
        }


    }

}
