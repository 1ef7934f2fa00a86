/*
 * Keeps the registered GameData instances in registration order and drives their setup, loading,
 * binary save and load, and a size report. Regist_GameDataT must be called once for each GameData
 * subtype first. It adds an instance to the list and also registers the subtype with protobuf-net,
 * so the whole list can be written to one file and read back. Initialize then runs each item's
 * dependency and initialize hooks in list order. After that, LoadAll loads every item from its own
 * source, or LoadFromBinaryAll replaces the entire list with what SaveToBinaryAll wrote. Both load
 * paths record their duration in ElapsedLoadTime.
 */
using System;
using UnityEngine;

using Debug = UnityEngine.Debug;
using System.IO;
using System.Diagnostics;

using ProtoBuf;
using System.Collections;
using System.Collections.Generic;

using System.Text;

namespace ValtaNix
{
    public class GameDataManager
    {
        /// <summary>
        /// Backing field for Instance, created on first access.
        /// </summary>
        protected static GameDataManager _instance = null;
        private GameDataList m_gameDatas;

        /// <summary>
        /// Next order number handed to GameData.Regist; it only counts up, so the first registered
        /// type gets 0, the second 1, and so on.
        /// </summary>
        private int m_regist_order_count;

        public TableList m_tables = new TableList();
        public GameDataManager()
        {
            m_gameDatas = new GameDataList();
            m_regist_order_count = 0;
        }

        public static GameDataManager Instance
        {
            get
            {
                // Creates the shared manager on first use; every later access through Instance
                // returns the same object.
                if (_instance == null)
                    _instance = new GameDataManager();

                return _instance;
            }
        }

        public string ElapsedLoadTime { get; set; }
        public string RootDir { get; set; }


        /// <summary>
        /// Creates one default instance of T, appends it, and passes the current order number
        /// before incrementing it. The subtype registration lets protobuf-net write and read T
        /// inside the GameDataList that _bin_gamedata_all serializes.
        /// </summary>
        public void Regist_GameDataT<T>()
            where T : GameData, new()
        {
            var item = new T();
            m_gameDatas.Add(item);
            
            item.Regist<T>(this, m_regist_order_count++);

            UtilProtoBuf.RegistProtoBufSubType<GameData>(typeof(T));
        }


        /// <summary>
        /// Matches the exact runtime type, so a subclass of T does not match; returns the first
        /// match, or null when T was never registered.
        /// </summary>
        public T GetGameData<T>()
            where T : GameData
        {
            for (int i = 0; i < m_gameDatas.Count; ++i)
            {
                if (m_gameDatas[i].GetType() == typeof(T))
                    return m_gameDatas[i] as T;
            }

            return null;
        }

        // Game DataManager의 모든 GameData에 대하여 강제로 종속성을 설정한다
        // 테이블로딩순서가 단순 생성순서보다 우선되기 때문에 종속성을 강제로 추가하는 작업
        public bool Initialize()
        {
            // Unity types are added to the protobuf-net default model before any GameData runs its
            // hooks.
            UtilProtoBuf.RegistUnityType();

            if (m_gameDatas.Count == 0)
                return false;

            // Each item runs both hooks before the next item starts, in registration order.
            for (int i = 0; i < m_gameDatas.Count; ++i)
            {
                m_gameDatas[i].OnDependencySettings();
                m_gameDatas[i].OnInitialize();
            }
            return true;
        }

        /// <summary>
        /// Lets foreach over the manager skip null entries, which LoadAll relies on.
        /// </summary>
        public System.Collections.Generic.IEnumerator<GameData> GetEnumerator()
        {
            for (int i = 0; i < m_gameDatas.Count; ++i)
            {
                if(m_gameDatas[i] != null)
                    yield return m_gameDatas[i];
            }
        }

        /// <summary>
        /// Always returns true; the per-item result of Load reaches callers only through cbFunc,
        /// for example to log which GameData failed.
        /// </summary>
        public bool LoadAll(Action<GameData, bool> cbFunc = null)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            foreach (GameData gdata in this)
            {
                bool bResult = gdata.Load();
                if(cbFunc != null)
                    cbFunc(gdata, bResult);
            }
            watch.Stop();
            // Stored as TimeSpan text such as "00:00:01.2500000".
            ElapsedLoadTime = watch.Elapsed.ToString();
            return true;
        }

        /// <summary>
        /// Builds "&lt;type name&gt;.dat", e.g. "ItemData.dat", placed under RootDir when it is set
        /// and left relative otherwise.
        /// </summary>
        private string _binary_filename(GameData gamedata)
        {
            string filename = gamedata.GetType().Name + ".dat";
            if (RootDir != null && RootDir != string.Empty)
            {
                filename = Path.Combine(RootDir, filename);
            }

            return filename;
        }

        enum eBinaryDriection { Serialize = 0, Deserialize = 1}
        private bool _bin_gamedata_all(eBinaryDriection eDirection)
        {
            // RootDir is used here without a null check; a null RootDir throws, and the public
            // callers catch and log the exception.
            string filename = Path.Combine(RootDir, "gdall.bin");
            if (eDirection == eBinaryDriection.Serialize)
            {
                // Creates the folder when the path has one, so File.Open does not fail on a
                // missing directory.
                if (Path.GetDirectoryName(filename) != string.Empty)
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));

                using (FileStream stream = File.Open(filename, FileMode.Create))
                {
                    // Serializes into memory first, then writes the whole buffer into the file
                    // that FileMode.Create truncated.
                    using (MemoryStream msm = new MemoryStream())
                    {
                        Serializer.Serialize(msm, m_gameDatas);
                        byte[] data = msm.ToArray();

                        stream.Write(data, 0, data.Length);
                    }
                }
            }
            else
            {
                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // An empty file counts as failure and leaves the current list untouched.
                    if (stream.Length == 0)
                        return false;

                    // Replaces the registered list with the deserialized one, so instances
                    // registered earlier are no longer returned by GetGameData.
                    m_gameDatas = Serializer.Deserialize<GameDataList>(stream);
                    stream.Close();
                }
            }

            return true;
        }

        public enum eBinaryType { GD = 0, GD_ALL, TABLE, TABLEALL };
        /// <summary>
        /// Only GD_ALL is handled; every other type returns false.
        /// </summary>
        private bool _bin(eBinaryType eBinType, eBinaryDriection e)
        {
            if (eBinType == eBinaryType.GD_ALL)
                return _bin_gamedata_all(e);


            return false;
        }

        public bool LoadFromBinaryAll(eBinaryType eBinType = eBinaryType.GD_ALL)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            bool bResult = false;
            // Exceptions such as a missing file are logged and turned into a false result; the
            // finally block records the time either way.
            try
            {
                bResult = _bin(eBinType, eBinaryDriection.Deserialize);
            }
            catch(Exception e)
            {
                string strMsg = e.Message;
                UnityEngine.Debug.LogError("GameData Bin Load Error! ");
                UnityEngine.Debug.LogError(strMsg);
            }
            finally
            {
                watch.Stop();
                ElapsedLoadTime = watch.Elapsed.ToString();
            }
            return bResult;
        }


        public bool SaveToBinaryAll(eBinaryType eBinType = eBinaryType.GD_ALL)
        {

            bool bResult = false;
            try
            {
                bResult = _bin(eBinType, eBinaryDriection.Serialize);
            }
            catch(Exception e)
            {
                string strMsg = e.Message;
                UnityEngine.Debug.LogError("GameData Bin Save Error! ");
                UnityEngine.Debug.LogError(strMsg);
            }
            return bResult;
        }

        /// <summary>
        /// Writes one tab-separated line per table of every GameData with the GameData type name,
        /// table type name, table kind and row count, then a separator line and a total.
        /// </summary>
        public bool SaveReport(string filename)
        {
            StringBuilder report = new StringBuilder();
            long nTotalUsedMemorySize = 0;
            foreach (GameData gamedata in this.m_gameDatas)
            {
                foreach(TableBase table in gamedata.Tables)
                {
                    report.AppendFormat("{0}\t{1}\t{2}\t{3}",
                        gamedata.GetType().Name,
                        table.GetType().Name,
                        table.m_eType.ToString(),
                        table.Count,
                        table.UsedMemorySize / (1024.0));
                    report.AppendLine();

                    nTotalUsedMemorySize += table.UsedMemorySize;
                }
            }

            report.AppendFormat("------------------------------");
            report.AppendLine();

            // Example: a sum of 3,145,728 is divided by 1024 twice and printed as "3.00 MB".
            report.AppendFormat("Total Used Memory Size : {0:##0.#0} MB", (nTotalUsedMemorySize / 1024.0) / 1024.0);
            report.AppendLine();

            // Any existing file at filename is overwritten.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filename))
            {
                writer.WriteLine(report.ToString());
            }

            return true;
        }
    }
}
