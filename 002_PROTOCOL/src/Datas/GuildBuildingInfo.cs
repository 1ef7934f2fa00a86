/*
 * Loads guild building rows from a bundled FlatBuffers asset into a static list on first access
 * and offers two linear lookups. One Find matches on Kind alone and the other on Kind and Level.
 * Both return the first matching row in file order, or null. Get and Length back both scans and
 * carry the same lazy-load check.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildBuildingInfo
    {
        public GuildBuildingInfo () {}
		
        public static void Load () {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildBuildingInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildBuildingInfoDatas infoDatas = GuildBuildingInfoDatas.GetRootAsGuildBuildingInfoDatas(bb);
            for(int i=0;i<infoDatas.GuildBuildingInfosLength;i++)
            {
                GuildBuildingInfoData data = infoDatas.GetGuildBuildingInfos(i);
                datas.Add(data);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Ignores Level, so it returns whichever row of this Kind comes first in the file; for
        /// example, with rows (Kind 5, level 1) and (Kind 5, level 2) in that order, Find(5)
        /// returns the level 1 row.
        /// </summary>
        public static GuildBuildingInfoData Find (int kind) 
        {
            if (isLoaded == false) 
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildBuildingInfoData data = Get(i);
                if (data.Kind == kind) 
                {
                    return data;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Exact match on both Kind and Level; this overload is the one to use when a specific
        /// level is needed.
        /// </summary>
        public static GuildBuildingInfoData Find (int kind, int level) 
        {
            if (isLoaded == false) 
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
	            GuildBuildingInfoData data = Get(i);
                if (data.Kind == kind && data.Level == level) 
                {
                    return data;
                }
            }

            // Null when that Kind has no row at this Level.
            return null;
        }

		
        public static GuildBuildingInfoData Get(int index)
        {
            if (isLoaded == false) {
                Load();
            }
			
            // An index at or past Length yields null.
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
        /// Shared lazy-load flag for all accessors in this class.
        /// </summary>
        private static bool isLoaded = false;
        private static List<GuildBuildingInfoData> datas = new List<GuildBuildingInfoData>();
    }
}
