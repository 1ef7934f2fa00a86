/*
 * Lazily loads monster rows from a bytes asset into a static list that serves indexed and by-kind
 * lookups. Length, Get and Find call Load on first use. GetMonsters hands out the list itself. An
 * extension method derives a recycler kind from a row by checking LegendEmperorInfo.IsEmperor.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MonsterInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MonsterInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The root is read once, and its rows are appended to the static list in order.
            var datas = MonsterInfoDatas.GetRootAsMonsterInfoDatas(bb);
            for (int i = 0; i < datas.MonsterInfosLength; ++i)
            {
                var data = datas.GetMonsterInfos(i);
                MonsterInfo.datas.Add(data);
            }

            // Load never checks this flag. The accessors' guards are what prevent a second load.
            isLoaded = true;
        }

        public static MonsterInfoData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The scan stops at the first row whose Kind matches and returns null if none
                // does.
                if (data.Kind == kind)
                    return data;
            }
            return null;
        }

        public static MonsterInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or beyond Length yields null.
            if (index >= Length)
                return null;

            return datas[index];
        }

        public static List<MonsterInfoData> GetMonsters()
        {
            // Returns the shared list object without calling Load, so it is empty until some other
            // accessor has loaded the table. Changes the caller makes to it affect every lookup.
            return datas;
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
        private static List<MonsterInfoData> datas = new List<MonsterInfoData>();
        #endregion
    }
}

public static class MonsterInfoDataExtensions
{
    public static int GetRecyclerKind(this Datas.MonsterInfoData data)
    {
        // Rows whose kind IsEmperor accepts are offset by 1000, and all others by 1100. For
        // example, RecyclerKind 5 gives 1005 for an emperor and 1105 otherwise.
        if (Datas.LegendEmperorInfo.IsEmperor(data.Kind))
            return 1000 + data.RecyclerKind;

        return 1100 + data.RecyclerKind;
    }
}
