/*
 * Lazily loads monster house rows into a static list and looks them up by position or by house
 * level. Length, Get and Find each run Load the first time they see isLoaded false. Find matches
 * on the row's MonsterHouseLevel rather than on a kind field.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MonsterHouseInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MonsterHouseInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // Each parsed row is added to the static list, keeping table order.
            var datas = MonsterHouseInfoDatas.GetRootAsMonsterHouseInfoDatas(bb);
            for (int i = 0; i < datas.MonsterHouseInfosLength; ++i)
            {
                var data = datas.GetMonsterHouseInfos(i);
                MonsterHouseInfo.datas.Add(data);
            }

            // Load does not test this flag. Only the accessors consult it before loading.
            isLoaded = true;
        }

        public static MonsterHouseInfoData Find(int level)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row whose MonsterHouseLevel equals the argument is returned, or null
                // if no row has that level.
                if (data.MonsterHouseLevel == level)
                    return data;
            }
            return null;
        }

        public static MonsterHouseInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // A high out-of-range index returns null.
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
        private static List<MonsterHouseInfoData> datas = new List<MonsterHouseInfoData>();
        #endregion
    }
}
