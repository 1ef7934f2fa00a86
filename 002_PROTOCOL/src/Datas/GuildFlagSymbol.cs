/*
 * Reads guild flag symbol rows from a bundled FlatBuffers asset into a static list on first use.
 * Find scans them through Get, skips null entries, and returns the first row whose Kind matches,
 * or null.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas {
	public class GuildFlagSymbol {
		public GuildFlagSymbol () {}
		
		public static void Load () {
			UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuildFlagSymbol.bytes");
			ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
			GuildFlagSymbolDatas infoDatas = GuildFlagSymbolDatas.GetRootAsGuildFlagSymbolDatas(bb);
			// Appended in file order, so list positions match the asset's vector positions.
			for(int i=0;i<infoDatas.GuildFlagSymbolsLength;i++)
			{
				GuildFlagSymbolData data = infoDatas.GetGuildFlagSymbols(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		public static GuildFlagSymbolData Find (int kind) {
			if (isLoaded == false) {
				Load();
			}
            
            for (int i = 0; i < Length; i++)
            {
	            GuildFlagSymbolData data = Get(i);
				// A null entry is skipped so that Kind is only read from real rows.
				if (data == null)
				{
					continue;
				}
                if (data.Kind == kind) {
                    return data;
                }
            }

			return null;
		}

		
		public static GuildFlagSymbolData Get(int index)
		{
			if (isLoaded == false) {
				Load();
			}
			
			// Returns null for indices at or past Length.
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
		/// Read by each accessor; Load sets it once the list is filled.
		/// </summary>
		private static bool isLoaded = false;
		private static List<GuildFlagSymbolData> datas = new List<GuildFlagSymbolData>();
	}
}
