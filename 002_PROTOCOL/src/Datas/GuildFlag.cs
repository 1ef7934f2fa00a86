/*
 * Caches guild flag rows from a bundled FlatBuffers asset in a static list, filled the first time
 * any accessor runs. Find returns the first row whose Kind matches, scanning in file order through
 * Length and Get.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas {
	public class GuildFlag {
		public GuildFlag () {}
		
		public static void Load () {
			UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildFlag.bytes");
			ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
			GuildFlagDatas infoDatas = GuildFlagDatas.GetRootAsGuildFlagDatas(bb);
			// Rows keep the asset's order, which is also the order Find searches in.
			for(int i=0;i<infoDatas.GuildFlagsLength;i++)
			{
				GuildFlagData data = infoDatas.GetGuildFlags(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		public static GuildFlagData Find (int kind) {
			if (isLoaded == false) {
				Load();
			}
            
            for (int i = 0; i < Length; i++)
            {
	            GuildFlagData data = Get(i);
                if (data.Kind == kind) 
                {
                    return data;
                }
            }

			// Returned when no row carries this Kind.
			return null;
		}

		
		public static GuildFlagData Get(int index)
		{
			if (isLoaded == false) {
				Load();
			}
			
			// An index at or beyond the row count returns null.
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
		private static List<GuildFlagData> datas = new List<GuildFlagData>();
	}
}
