/*
 * Lazily loads the restoration table from its FlatBuffers bundle asset into a static list and
 * exposes its rows by position. Find takes no key and returns the first non-null row, and Find,
 * Get and Length perform the load on first use through the isLoaded flag.
 */
using System.Collections.Generic;

using FlatBuffers;

using Assets;
using UnityEngine;

namespace Datas
{
    public class RestorationInfo
    {
        private static bool isLoaded = false;

        private static List<Datas.RestorationInfoData> datas = new List<Datas.RestorationInfoData>();

        public static void Load()
        {
            TextAsset ta = Bundles.Load<TextAsset>("Assets/Bundles/Datas/RestorationInfo.bytes");
            ByteBuffer bb = new ByteBuffer(ta.bytes);
            Datas.RestorationInfoDatas data = Datas.RestorationInfoDatas.GetRootAsRestorationInfoDatas(bb);
            for (int i = 0; i < data.RestorationInfosLength; i++)
            {
                Datas.RestorationInfoData restorationInfo = data.GetRestorationInfos(i);
                datas.Add(restorationInfo);
            }

            isLoaded = true;
        }

        public static RestorationInfoData Find()
        {
            if (!isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; i++)
            {
                RestorationInfoData restoration = Get(i);
                // No field is compared, so any non-null row qualifies; the result is the first
                // such row, or null when the table has none.
                if (restoration != null)
                {
                    return restoration;
                }
            }

            return null;
        }

        public static RestorationInfoData Get(int index)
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
