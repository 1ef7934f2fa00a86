/*
 * Lazily loads the scout table from its FlatBuffers bundle asset into a static list and exposes
 * its rows by position, with Find returning the first non-null row. The isLoaded flag lets the
 * first call to Find, Get or Length perform the load.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public class ScoutInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.ScoutInfoData> datas = new List<Datas.ScoutInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/ScoutInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.ScoutInfoDatas data = Datas.ScoutInfoDatas.GetRootAsScoutInfoDatas(bb);
            for (int i = 0; i < data.ScoutInfosLength; i++)
            {
                Datas.ScoutInfoData scoutInfo = data.GetScoutInfos(i);
                datas.Add(scoutInfo);
            }

            isLoaded = true;
        }

        public static ScoutInfoData Find()
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                ScoutInfoData scout = Get(i);
                // No field is compared: any non-null row qualifies, so the result is the first
                // non-null row in file order, or null when the table is empty.
                if (scout != null)
                {
                    return scout;
                }
            }

            return null;
        }

        public static ScoutInfoData Get(int index)
        {
            if (!isLoaded)
            {
                Load();
            }

            // Indexes of Length or more return null rather than throwing.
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
                if (!isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}
