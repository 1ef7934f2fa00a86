/*
 * Lazily copies the monster fleet table into a static list and looks rows up either by position or
 * by monster kind. Whichever of Length, Get or Find is called first triggers Load through the
 * isLoaded check. Find is a linear scan over Get.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MonsterFleetInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MonsterFleetInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // Rows are read from the FlatBuffers root and appended to the shared list in table
            // order.
            var datas = MonsterFleetInfoDatas.GetRootAsMonsterFleetInfoDatas(bb);
            for (int i = 0; i < datas.MonsterFleetInfosLength; ++i)
            {
                var data = datas.GetMonsterFleetInfos(i);
                MonsterFleetInfo.datas.Add(data);
            }

            // The flag flips only after all rows are in the list. Load itself never reads it.
            isLoaded = true;
        }

        public static MonsterFleetInfoData Find(int monsterKind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The row Kind is compared with the monster kind, and the earliest match in table
                // order is returned. No match gives null.
                if (data.Kind == monsterKind)
                    return data;
            }
            return null;
        }

        public static MonsterFleetInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Asking for an index at or past Length returns null.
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
        private static List<MonsterFleetInfoData> datas = new List<MonsterFleetInfoData>();
        #endregion
    }
}
