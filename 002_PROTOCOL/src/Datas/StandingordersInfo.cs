/*
 * Keeps the StandingordersInfo rows in a static list read once from a FlatBuffers asset in the
 * bundle. Get, Find and Length each call Load while isLoaded is false, so whichever of them is
 * used first fills the list. Find walks the rows in table order through Length and Get.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    /// <summary>
    /// Static table of StandingordersInfo rows, filled from StandingordersInfo.bytes on first access; written from its
    /// callers in the form of the loaders beside it.
    /// </summary>
    public class StandingordersInfo
    {
        private static bool isLoaded = false;
        private static List<StandingordersInfoData> datas = new List<StandingordersInfoData>();

        /// <summary>
        /// Appends every row without clearing the list, so calling Load again directly adds each
        /// row a second time.
        /// </summary>
        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/StandingordersInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = StandingordersInfoDatas.GetRootAsStandingordersInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.StandingordersInfosLength; i++)
            {
                datas.Add(loaded.GetStandingordersInfos(i));
            }

            // Set only after the loop, so if reading the asset throws, the flag stays false and
            // the next access tries to load again.
            isLoaded = true;
        }

        public static StandingordersInfoData Find(int kind)
        {
            if (false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                StandingordersInfoData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static StandingordersInfoData Get(int index)
        {
            if (false == isLoaded)
            {
                Load();
            }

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
