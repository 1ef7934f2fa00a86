/*
 * Loads guild shop rows from a bundled FlatBuffers asset into a static list when first needed and
 * looks them up by shop level. Find scans in file order through Length and Get and returns the
 * first row whose ShopLevel equals the argument, or null.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildShopInfo
    {
        public GuildShopInfo () {}
		
        public static void Load () {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildShopInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildShopInfoDatas infoDatas = GuildShopInfoDatas.GetRootAsGuildShopInfoDatas(bb);
            for(int i=0;i<infoDatas.GuildShopInfosLength;i++)
            {
                GuildShopInfoData data = infoDatas.GetGuildShopInfos(i);
                datas.Add(data);
            }

            isLoaded = true;
        }

        /// <summary>
        /// The parameter is compared with ShopLevel; for example, Find(3) returns the first row
        /// whose ShopLevel is 3.
        /// </summary>
        public static GuildShopInfoData Find (int level) {
            if (isLoaded == false) {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildShopInfoData data = Get(i);
                if (data.ShopLevel == level) {
                    return data;
                }
            }

            // Returned when no row has this shop level.
            return null;
        }

		
        public static GuildShopInfoData Get(int index)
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
        /// False until Load has filled datas; every accessor checks it.
        /// </summary>
        private static bool isLoaded = false;
        private static List<GuildShopInfoData> datas = new List<GuildShopInfoData>();
    }
}
