/*
 * Holds guild active skill rows read from a bundled FlatBuffers asset, loaded lazily into a static
 * list. Find scans that list through Length and Get and returns the first row whose Kind matches,
 * or null.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas {
	public class GuildActiveskillInfo {
		public GuildActiveskillInfo () {}
		
		public static void Load () {
			UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildActiveskillInfo.bytes");
			// The raw asset bytes are wrapped so the generated accessors can read rows from them.
			ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
			GuildActiveskillInfoDatas infoDatas = GuildActiveskillInfoDatas.GetRootAsGuildActiveskillInfoDatas(bb);
			for(int i=0;i<infoDatas.GuildActiveskillInfosLength;i++)
			{
				GuildActiveskillInfoData data = infoDatas.GetGuildActiveskillInfos(i);
				datas.Add(data);
			}

			// Marks the cache ready; until then each accessor calls Load itself.
			isLoaded = true;
		}

		public static GuildActiveskillInfoData Find (int kind) {
			if (isLoaded == false) {
				Load();
			}
            
            for (int i = 0; i < Length; i++)
            {
	            GuildActiveskillInfoData data = Get(i);
                // The first matching row in file order is returned, so later rows with the same
                // Kind are never reached.
                if (data.Kind == kind) {
                    return data;
                }
            }

			return null;
		}

		
		public static GuildActiveskillInfoData Get(int index)
		{
			if (isLoaded == false) {
				Load();
			}
			
			// Indices at or beyond Length give null instead of an exception.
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
		private static List<GuildActiveskillInfoData> datas = new List<GuildActiveskillInfoData>();
	}
}
