/*
 * Loads guild rank authority rows from a bundled FlatBuffers asset into a static list on first
 * access and looks them up by GuildAuthority. Find goes through Length and Get and skips null
 * entries. It returns the first row whose GuildAuthority equals the argument, or null when none
 * does.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildRankAuthorityInfo
    {
        public GuildRankAuthorityInfo () {}
		
        public static void Load () {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildRankAuthorityInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildRankAuthorityInfoDatas infoDatas = GuildRankAuthorityInfoDatas.GetRootAsGuildRankAuthorityInfoDatas(bb);
            for(int i=0;i<infoDatas.GuildRankAuthorityInfosLength;i++)
            {
                GuildRankAuthorityInfoData data = infoDatas.GetGuildRankAuthorityInfos(i);
                datas.Add(data);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Keyed on GuildAuthority rather than Kind; for example, with rows holding authorities 1,
        /// 2 and 3 in that order, Find(2) returns the second row.
        /// </summary>
        public static GuildRankAuthorityInfoData Find (int guildAuthority) {
            if (isLoaded == false) 
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildRankAuthorityInfoData data = Get(i);
                // Null entries are passed over so that the field read below only happens on real
                // rows.
                if (data == null)
                {
                    continue;
                }

                if (data.GuildAuthority == guildAuthority) 
                {
                    return data;
                }
            }

            return null;
        }

		
        public static GuildRankAuthorityInfoData Get(int index)
        {
            if (isLoaded == false) {
                Load();
            }
			
            // Indices at or past Length return null.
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
        /// Set by Load once every row has been appended.
        /// </summary>
        private static bool isLoaded = false;
        private static List<GuildRankAuthorityInfoData> datas = new List<GuildRankAuthorityInfoData>();
    }
}
