/*
 * Caches guild research UI rows from a bundled FlatBuffers asset and links them to the research
 * table. Find and Get work on this class's own list, which is loaded on first use. FindFirstInfo
 * walks the UI rows for a category and asks GuildResearchInfo for the level 0 research row of each
 * row's Kind, so it also causes that table to load.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildResearchUiInfo
    {
        public GuildResearchUiInfo () {}
		
        public static void Load () 
        {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildResearchUiInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildResearchUiInfoDatas infoDatas = GuildResearchUiInfoDatas.GetRootAsGuildResearchUiInfoDatas(bb);
            for (int i = 0; i < infoDatas.GuildResearchUiInfosLength; i++)
            {
                GuildResearchUiInfoData data = infoDatas.GetGuildResearchUiInfos(i);
                datas.Add(data);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Returns a GuildResearchInfoData, not a UI row: the level 0 research entry for the first
        /// UI row in this category whose Kind has one. For example, if UI rows (Kind 10, category
        /// 1) and (Kind 11, category 1) come in that order and Kind 10 has no level 0 entry, the
        /// level 0 entry of Kind 11 is returned.
        /// </summary>
        public static GuildResearchInfoData FindFirstInfo (int category) 
        {
            if (isLoaded == false) 
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildResearchUiInfoData data = Get(i);
                if (data.Category == category) 
                {
                    GuildResearchInfoData kindData = GuildResearchInfo.Find(data.Kind, 0);
                    // A UI row whose Kind lacks a level 0 entry in the research table is skipped,
                    // so the scan moves on to the next row in the category.
                    if ( kindData == null ) { continue; }
                    return kindData;
                }
            }

            // Null when no row in this category has a level 0 research entry.
            return null;
        }


        /// <summary>
        /// Plain lookup that returns the first UI row with this Kind.
        /// </summary>
        public static GuildResearchUiInfoData Find (int kind) 
        {
            if (isLoaded == false) 
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildResearchUiInfoData data = Get(i);
                if (data.Kind == kind) 
                {
                    return data;
                }
            }

            return null;
        }

        public static GuildResearchUiInfoData Get(int index)
        {
            if (isLoaded == false) {
                Load();
            }
			
            // Null for indices at or past Length.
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

        private static bool isLoaded = false;
        private static List<GuildResearchUiInfoData> datas = new List<GuildResearchUiInfoData>();
    }
}
