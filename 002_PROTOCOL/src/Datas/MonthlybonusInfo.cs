/*
 * Lazily loads the monthly bonus table from its bytes asset into a static list for lookups by
 * position or kind. Length, Get and Find each call Load when isLoaded is still false, so the first
 * access of any kind fills the list. Find works by calling Get across the whole range.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class MonthlybonusInfo
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/MonthlybonusInfo.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // Every row from the parsed root is appended to the static list in table order.
            var datas = MonthlybonusInfoDatas.GetRootAsMonthlybonusInfoDatas(bb);
            for (int i = 0; i < datas.MonthlybonusInfosLength; ++i)
            {
                var data = datas.GetMonthlybonusInfos(i);
                MonthlybonusInfo.datas.Add(data);
            }

            // The flag is set only after the copy loop finishes. Load itself does not look at it.
            isLoaded = true;
        }

        public static MonthlybonusInfoData Find(int kind)
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // The first row with a matching Kind is returned, and the result is null when
                // there is no match.
                if (data.Kind == kind)
                    return data;
            }
            return null;
        }

        public static MonthlybonusInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // An index at or past Length gives null.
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
        private static List<MonthlybonusInfoData> datas = new List<MonthlybonusInfoData>();
        #endregion
    }
}
