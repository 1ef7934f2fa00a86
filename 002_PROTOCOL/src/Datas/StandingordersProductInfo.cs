/*
 * Holds the StandingordersProductInfo rows, read lazily from their FlatBuffers asset into a static
 * list that lasts for the rest of the run. The first call to Get, Find or Length triggers Load,
 * and after that all three only read the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of StandingordersProductInfo rows, filled from StandingordersProductInfo.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class StandingordersProductInfo
    {
        private static bool isLoaded = false;
        private static List<StandingordersProductInfoData> datas = new List<StandingordersProductInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/StandingordersProductInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = StandingordersProductInfoDatas.GetRootAsStandingordersProductInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.StandingordersProductInfosLength; i++)
            {
                datas.Add(loaded.GetStandingordersProductInfos(i));
            }

            isLoaded = true;
        }

        public static StandingordersProductInfoData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                StandingordersProductInfoData q = Get(i);
                // The first row whose Kind matches is returned, so when a Kind is duplicated, Find
                // never returns the later rows.
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static StandingordersProductInfoData Get(int index)
        {
            if (false == isLoaded)
            {
                Load();
            }

            // Only an index at or past the end gives null; a negative index reaches the List
            // indexer, which throws ArgumentOutOfRangeException.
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
                if (false == isLoaded)
                {
                    Load();
                }

                return datas.Count;
            }
        }
    }
}
