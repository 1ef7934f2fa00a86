/*
 * Loads guild attendance reward rows from a bundled FlatBuffers asset into a static list when
 * first needed. Find takes no key. It walks the list through Get and hands back the first non-null
 * row, which with a normal table is row 0, and null when the table has no rows. Get and Length
 * share the same lazy-load check.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildAttendanceReward
    {
        public GuildAttendanceReward () {}
		
        public static void Load () {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildAttendanceReward.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildAttendanceRewardDatas infoDatas = GuildAttendanceRewardDatas.GetRootAsGuildAttendanceRewardDatas(bb);
            for(int i=0;i<infoDatas.GuildAttendanceRewardsLength;i++)
            {
                GuildAttendanceRewardData data = infoDatas.GetGuildAttendanceRewards(i);
                datas.Add(data);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Used when the table is treated as a single record; rows after the first non-null one are
        /// never read.
        /// </summary>
        public static GuildAttendanceRewardData Find ()
        {
            if (isLoaded == false) 
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildAttendanceRewardData data = Get(i);
                if (data != null)
                {
                    return data;
                }
            }

            // Only reached when there are no rows or every row is null.
            return null;
        }

		
        public static GuildAttendanceRewardData Get(int index)
        {
            if (isLoaded == false) {
                Load();
            }
			
            // An index at or past Length returns null.
            if (index >= Length) {
                return null;
            }

            return datas[index];
        }

        public static int Length
        {
            get
            {
                if (isLoaded == false) {
                    Load();
                }
				
                return datas.Count;
            }
        }

        /// <summary>
        /// Flipped to true once by Load and read by all accessors.
        /// </summary>
        private static bool isLoaded = false;
        private static List<GuildAttendanceRewardData> datas = new List<GuildAttendanceRewardData>();
    }
}
