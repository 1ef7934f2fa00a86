/*
 * Caches the rows of the AiInfo FlatBuffers table, read from an asset bundle, in a static list.
 * The list is filled the first time Find, Get or Length is used, and rows are then served by
 * position.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using Assets;
using Datas;

namespace Datas
{
    public class AiInfo
    {
        static bool isLoaded = false;
        private static List<Datas.AiInfoData> datas = new List<Datas.AiInfoData>();

        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/AiInfo.bytes");
            ByteBuffer buf = new ByteBuffer(asset.bytes);
            Datas.AiInfoDatas table = Datas.AiInfoDatas.GetRootAsAiInfoDatas(buf);
            for (int i = 0; i < table.AiInfosLength; i++)
            {
                Datas.AiInfoData data = table.GetAiInfos(i);
                datas.Add(data);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Matches any non-null row, so it returns the first one, or null for an empty table.
        /// </summary>
        public static AiInfoData Find()
        {
            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i=0; i< len; ++i)
            {
                AiInfoData data = Get(i);
                if (data != null)
                {
                    return data;
                }
            }
            return null;
        }

        public static AiInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // The index is checked only against the upper bound, so Get(Length) returns null
            // rather than throwing.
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
    }
}
