/*
 * Lazily caches guild national flag rows from a bundled FlatBuffers asset and looks them up by
 * Kind. The first Find, Get or Length call runs Load, which fills the static list and sets
 * isLoaded, and later calls use the list directly. Find returns the first row in file order with a
 * matching Kind, or null.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas
{
    public class GuildNationalFlagInfo
    {
        public GuildNationalFlagInfo () {}
		
        public static void Load () {
            UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildNationalFlagInfo.bytes");
            ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
            GuildNationalFlagInfoDatas infoDatas = GuildNationalFlagInfoDatas.GetRootAsGuildNationalFlagInfoDatas(bb);
            // The count comes from the FlatBuffers vector, so an empty vector leaves the list
            // empty and every Find returns null.
            for(int i=0;i<infoDatas.GuildNationalFlagInfosLength;i++)
            {
                GuildNationalFlagInfoData data = infoDatas.GetGuildNationalFlagInfos(i);
                datas.Add(data);
            }

            isLoaded = true;
        }

        public static GuildNationalFlagInfoData Find (int kind) 
        {
            if (isLoaded == false)
            {
                Load();
            }
            
            for (int i = 0; i < Length; i++)
            {
                GuildNationalFlagInfoData data = Get(i);
                // The first match wins, so rows later in the file with the same Kind are never
                // returned.
                if (data.Kind == kind) 
                {
                    return data;
                }
            }

            return null;
        }

        public static GuildNationalFlagInfoData Get(int index)
        {
            if (isLoaded == false) {
                Load();
            }
			
            // An index at or past Length gives null.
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
        /// <summary>
        /// Owned by this class and filled only by Load.
        /// </summary>
        private static List<GuildNationalFlagInfoData> datas = new List<GuildNationalFlagInfoData>();
    }
}
