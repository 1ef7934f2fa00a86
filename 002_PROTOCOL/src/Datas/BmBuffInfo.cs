/*
 * Lazily loads the BmBuffInfo table from its FlatBuffers bytes asset on the first access through
 * Find, Get or Length, then answers lookups from the cached static list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class BmBuffInfo
    {
        private static bool isLoaded = false;
        private static List<BmBuffInfoData> datas = new List<BmBuffInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/BmBuffInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = BmBuffInfoDatas.GetRootAsBmBuffInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.BmBuffInfosLength; i++)
            {
                var item = loaded.GetBmBuffInfos(i);
                datas.Add(item);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Scans in file order and returns the first entry with a matching Kind, so duplicates
        /// after it are never returned. A missing kind returns null.
        /// </summary>
        public static BmBuffInfoData Find(int kind)
        {
            if(false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                BmBuffInfoData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static BmBuffInfoData Get(int index)
        {
            if(false == isLoaded)
            {
                Load();
            }

            if (index >= Length)
            {
                return null;
            }

            return datas[index];
        }

        /// <summary>
        /// The getter loads the table when needed, so reading it before anything else also triggers
        /// the load.
        /// </summary>
        public static int Length
        {
            get
            {
                if(false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}
