/*
 * Lazily loads the battle-power reward table from its FlatBuffers bytes asset on the first call to
 * Find, Get or Length, and serves later lookups from the cached static list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
    public class BattlepowerReward
    {
        private static bool isLoaded = false;
        private static List<BattlepowerRewardData> datas = new List<BattlepowerRewardData>();

        public static void Load()
        {
            var handle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/BattlepowerReward.bytes");
            var byteBuffer = new FlatBuffers.ByteBuffer(handle.bytes);
            var loaded = BattlepowerRewardDatas.GetRootAsBattlepowerRewardDatas(byteBuffer);
            for (var i = 0; i < loaded.BattlepowerRewardsLength; i++)
            {
                var item = loaded.GetBattlepowerRewards(i);
                datas.Add(item);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Scans in file order and returns the first entry whose Kind equals the argument. Returns
        /// null when no entry matches or the table is empty.
        /// </summary>
        public static BattlepowerRewardData Find(int kind)
        {
            if(false == isLoaded)
            {
                Load();
            }

            for (int i = 0; i < Length; ++i)
            {
                BattlepowerRewardData q = Get(i);
                if (q.Kind == kind) { return q; }
            }

            return null;
        }

        public static BattlepowerRewardData Get(int index)
        {
            if(false == isLoaded)
            {
                Load();
            }

            // An index at or past Length gives null; a negative index reaches the list indexer and
            // throws.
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
