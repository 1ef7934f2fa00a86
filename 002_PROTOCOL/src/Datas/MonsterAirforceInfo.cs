/*
 * Lazily loads the monster airforce table into a static list. Find takes no key: it returns the
 * first row that is not null, so callers get the table's leading row. Length, Get and Find each
 * run Load on first use through the isLoaded check.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MonsterAirforceInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MonsterAirforceInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The FlatBuffers root is used only while loading. Its rows are copied into the static
            // list and the root is discarded.
            var datas = MonsterAirforceInfoDatas.GetRootAsMonsterAirforceInfoDatas(bb);
            for (int i = 0; i < datas.MonsterAirforceInfosLength; ++i)
            {
                var data = datas.GetMonsterAirforceInfos(i);
                MonsterAirforceInfo.datas.Add(data);
            }

            // Load does not check this flag itself. The accessors rely on it to avoid loading
            // again.
            isLoaded = true;
        }

        public static MonsterAirforceInfoData Find()
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // Rows that come back null are skipped. An empty table makes Find return null.
                if (data == null)
                    continue;
                
                return data;
            }
            return null;
        }

        public static MonsterAirforceInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or past Length gives null rather than throwing.
            if (index >= Length)
                return null;

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false)
                    Load();

                return datas.Count;
            }
        }
        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static bool isLoaded = false;
        private static List<MonsterAirforceInfoData> datas = new List<MonsterAirforceInfoData>();
        #endregion
    }
}
