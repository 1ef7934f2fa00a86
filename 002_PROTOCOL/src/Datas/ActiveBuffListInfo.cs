/*
 * Reads the ActiveBuffListInfo FlatBuffers table from an asset bundle into a static list the first
 * time any accessor needs it, then serves rows by position. Find, Get and Length each check
 * isLoaded and call Load when it is unset, so no setup call is required.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using Assets;
using Datas;

namespace Datas
{
    public class ActiveBuffListInfo
    {
        static bool isLoaded = false;
        private static List<Datas.ActiveBuffListInfoData> datas = new List<Datas.ActiveBuffListInfoData>();

        public static void Load()
        {
            TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ActiveBuffListInfo.bytes");
            ByteBuffer buf = new ByteBuffer(asset.bytes);
            Datas.ActiveBuffListInfoDatas table = Datas.ActiveBuffListInfoDatas.GetRootAsActiveBuffListInfoDatas(buf);
            for (int i = 0; i < table.ActiveBuffListInfosLength; i++)
            {
                Datas.ActiveBuffListInfoData data = table.GetActiveBuffListInfos(i);
                datas.Add(data);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Takes no key: it returns the first non-null row, or null when the table is empty.
        /// </summary>
        public static ActiveBuffListInfoData Find()
        {
            if (isLoaded == false)
                Load();

            int len = Length;
            for (int i=0; i< len; ++i)
            {
                ActiveBuffListInfoData data = Get(i);
                if (data != null)
                {
                    return data;
                }
            }
            return null;
        }

        public static ActiveBuffListInfoData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Only indexes at or beyond Length yield null; a negative index still reaches the list
            // indexer, which throws.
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
