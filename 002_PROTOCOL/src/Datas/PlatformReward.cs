/*
 * Lazily loads the platform reward table into a static list. Find takes no key and returns the
 * first row that is not null, giving callers the table's leading entry. Length, Get and Find each
 * call Load on first use via the isLoaded check.
 */
using System.Collections.Generic;
using UnityEngine;
using ValtaNix;
using Assets;

namespace Datas
{
    public class PlatformReward
    {
        #region Static Functions
        public static void Load()
        {
            var textAsset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/PlatformReward.bytes");

            var bb = new FlatBuffers.ByteBuffer(textAsset.bytes);
            // The parsed root is used only here. Its rows are copied into the static list in
            // order.
            var datas = PlatformRewardDatas.GetRootAsPlatformRewardDatas(bb);
            for (int i = 0; i < datas.PlatformRewardsLength; ++i)
            {
                var data = datas.GetPlatformRewards(i);
                PlatformReward.datas.Add(data);
            }

            // Load does not test this flag. Only the accessors consult it before calling Load.
            isLoaded = true;
        }

        public static PlatformRewardData Find()
        {
            if (isLoaded == false)
                Load();

            for (int index = 0; index < Length; ++index)
            {
                var data = Get(index);
                // Null rows are skipped. If the table has no usable row, Find returns null.
                if (data == null)
                    continue;
                
                return data;
            }
            return null;
        }

        public static PlatformRewardData Get(int index)
        {
            if (isLoaded == false)
                Load();

            // Indexes at or past Length return null.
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
        #endregion

        #region Fields /////////////////////////////////////////////////////////////
        private static bool isLoaded = false;
        private static List<PlatformRewardData> datas = new List<PlatformRewardData>();
        #endregion
    }
}
