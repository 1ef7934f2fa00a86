/*
 * Loads the ship skill table from a FlatBuffers asset in the bundle into a static list, on first
 * use, and serves records by position or by linear search. Every public member calls Load first
 * while isLoaded is false, so the first access of any kind triggers the read.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class ShipSkillInfo
    {
        private static bool isLoaded = false;
        private static List<ShipSkillInfoData> datas = new List<ShipSkillInfoData>();

        public static void Load()
        {
            TextAsset tableAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ShipSkillInfo.bytes");
            var bytes = tableAsset.bytes;
            FlatBuffers.ByteBuffer dataBuffer = new FlatBuffers.ByteBuffer(bytes);
            ShipSkillInfoDatas data = ShipSkillInfoDatas.GetRootAsShipSkillInfoDatas(dataBuffer);
            // Each record is stored as returned by GetShipSkillInfos, in table order, which is the
            // order both Find overloads scan.
            for (int i = 0; i < data.ShipSkillInfosLength; i++)
            {
                var skillData = data.GetShipSkillInfos(i);
                datas.Add(skillData);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Returns the first record whose Index equals tableIndex, or null when none matches, after
        /// one pass over the table.
        /// </summary>
        public static ShipSkillInfoData Find(int tableIndex)
        {
            if (!isLoaded) Load();

            for (int i = 0; i < ShipSkillInfo.Length; i++)
            {
                var data = ShipSkillInfo.Get(i);

                if (data != null && data.Index == tableIndex)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on both Kind and SkillLevel; if the table holds duplicates, the first record in
        /// table order wins.
        /// </summary>
        public static ShipSkillInfoData Find(int iSkillKind, int iSkillLevel)
        {
            if (!isLoaded) Load();

            for (int i = 0; i < ShipSkillInfo.Length; i++)
            {
                var data = ShipSkillInfo.Get(i);

                if (data != null && data.Kind == iSkillKind && data.SkillLevel == iSkillLevel)
                {
                    return data;
                }
            }

            return null;
        }

        public static ShipSkillInfoData Get(int index)
        {
            if (!isLoaded) Load();
            // An index at or past Length yields null rather than an exception.
            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (!isLoaded) Load();
                return datas.Count;
            }
        }
    }
}
