/*
 * Lazily loads the monster airforce unit table from its bytes asset into a static list. Find takes
 * no argument and returns the first non-null row, so it serves callers that need one row of this
 * table. Length, Get and Find all run Load on first access by checking isLoaded.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MonsterAirforceUnitInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MonsterAirforceUnitInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The root exists only inside Load. Each of its rows is appended to the static list in
            // order.
            var datas = MonsterAirforceUnitInfoDatas.GetRootAsMonsterAirforceUnitInfoDatas(bb);
            for (int i = 0; i < datas.MonsterAirforceUnitInfosLength; ++i)
            {
                var data = datas.GetMonsterAirforceUnitInfos(i);
                MonsterAirforceUnitInfo.datas.Add(data);
            }

            // Load is not guarded by this flag itself. Only the accessors test it before calling
            // Load.
            isLoaded = true;
        }

        public static MonsterAirforceUnitInfoData Find()
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // Null rows are passed over. If the table is empty or every row is null, Find
                // returns null.
                if (data == null)
                    continue;
                
                return data;
            }
            return null;
        }

        public static MonsterAirforceUnitInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Indexes at or beyond Length return null.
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
        private static List<MonsterAirforceUnitInfoData> datas = new List<MonsterAirforceUnitInfoData>();
        #endregion
    }
}
