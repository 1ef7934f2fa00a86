/*
 * Lazily loads the buff package table from its FlatBuffers bytes asset on the first use of Find,
 * Get or Length, and caches the entries in a static list in file order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class BuffPackageInfo
    {
        /// <summary>
        /// Stays false until Load has appended every entry; each public accessor checks it first.
        /// </summary>
        private static bool isLoaded = false;
        private static List<BuffPackageInfoData> datas = new List<BuffPackageInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/BuffPackageInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = BuffPackageInfoDatas.GetRootAsBuffPackageInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.BuffPackageInfosLength; i++)
            {
                var item = loaded.GetBuffPackageInfos(i);
                datas.Add(item);
            }

            isLoaded = true;
        }

        /// <summary>
        /// The first entry with the given Kind wins; returns null when nothing matches.
        /// </summary>
        public static BuffPackageInfoData Find(int kind)
        {
            if(false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                BuffPackageInfoData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static BuffPackageInfoData Get(int index)
        {
            if(false == isLoaded)
            {
                Load();
            }

            // Only indexes at or beyond Length map to null; a negative index still reaches the
            // list indexer and throws.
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
                if(false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}
