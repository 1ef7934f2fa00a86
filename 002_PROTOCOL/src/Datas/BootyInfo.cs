/*
 * Lazily loads the booty table from its FlatBuffers bytes asset and looks entries up by tier. The
 * extension reads each entry's ReturnGold key/value pairs to find a gold amount for a slot count.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class BootyInfo
    {
        private static bool isLoaded = false;
        private static List<BootyInfoData> datas = new List<BootyInfoData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/BootyInfo.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = BootyInfoDatas.GetRootAsBootyInfoDatas(byteBuffer);
            for (var i = 0; i < loaded.BootyInfosLength; i++)
            {
                var item = loaded.GetBootyInfos(i);
                datas.Add(item);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Matches on Tier, not Kind, and returns the first entry with that tier in file order, or
        /// null if none has it.
        /// </summary>
        public static BootyInfoData Find(int tier)
        {
            if(false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                BootyInfoData q = Get(i);
                if (q.Tier == tier) { return q; }
            }

            return null;
        }

        public static BootyInfoData Get(int index)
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


public static class BootyInfoDataExtensions
{

    /// <summary>
    /// Scans the ReturnGold pairs for a Key equal to slotCnt and returns its Value. With pairs (1,
    /// 100) and (2, 250), slotCnt 2 gives 250 and slotCnt 3 gives -1, so callers must treat -1 as
    /// not found.
    /// </summary>
    public static int GetNeedGold(this Datas.BootyInfoData data, int slotCnt)
    {
        for( var i = 0; i < data.ReturnGoldLength; ++i)
        {
            var mapping = data.GetReturnGold(i);
            if( mapping.Key == slotCnt)
            {
                return mapping.Value;
            }
        }

        return -1;
    }
}
