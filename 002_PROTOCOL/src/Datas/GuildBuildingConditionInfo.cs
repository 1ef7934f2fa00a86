/*
 * Caches guild building condition rows read from a bundled FlatBuffers asset and looks them up by
 * a Kind and Order pair. Each accessor loads the table on first use. Find goes through Length and
 * Get in file order and returns the first row matching both keys, or null.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildBuildingConditionInfo
    {
        public GuildBuildingConditionInfo () {}
		
        public static void Load () {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildBuildingConditionInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildBuildingConditionInfoDatas infoDatas = GuildBuildingConditionInfoDatas.GetRootAsGuildBuildingConditionInfoDatas(bb);
            for(int i=0;i<infoDatas.GuildBuildingConditionInfosLength;i++)
            {
                GuildBuildingConditionInfoData data = infoDatas.GetGuildBuildingConditionInfos(i);
                datas.Add(data);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Both keys must match, so a row with the right Kind but a different Order is skipped; for
        /// example, Find(2, 1) passes over (2, 0) and returns (2, 1).
        /// </summary>
        public static GuildBuildingConditionInfoData Find (int kind, int order) 
        {
            if (isLoaded == false) 
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildBuildingConditionInfoData data = Get(i);
                if (data.Kind == kind && data.Order == order) 
                {
                    return data;
                }
            }

            // Null means no row has this Kind and Order together.
            return null;
        }

		
        public static GuildBuildingConditionInfoData Get(int index)
        {
            if (isLoaded == false) {
                Load();
            }
			
            // Indices at or past the end return null.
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
        /// False until Load finishes filling datas.
        /// </summary>
        private static bool isLoaded = false;
        private static List<GuildBuildingConditionInfoData> datas = new List<GuildBuildingConditionInfoData>();
    }
}
