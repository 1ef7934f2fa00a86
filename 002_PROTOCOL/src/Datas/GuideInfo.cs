/*
 * Loads guide rows from a bundled FlatBuffers asset into a static list on first use and answers
 * lookups by Kind and by ItemKind. Both lookups are linear scans over Get that skip null entries
 * and stop at the first match in file order.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas {
	public class GuideInfo {
		public GuideInfo () {}
		
		public static void Load () {
			UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuideInfo.bytes");
			ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
			GuideInfoDatas infoDatas = GuideInfoDatas.GetRootAsGuideInfoDatas(bb);
			for(int i=0;i<infoDatas.GuideInfosLength;i++)
			{
				GuideInfoData data = infoDatas.GetGuideInfos(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		public static GuideInfoData Find (int kind) {
			if (isLoaded == false) {
				Load();
			}
          
            for (int i = 0; i < Length; i++)
            {
	            GuideInfoData data = Get(i);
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
		
		/// <summary>
		/// Maps an ItemKind to the Kind of the first row that carries it; for example, if rows
		/// (Kind 3, ItemKind 50) and (Kind 7, ItemKind 50) exist in that order, 3 is returned.
		/// </summary>
		public static int FindKindByItemKind (int kind) {
			if (isLoaded == false) {
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				GuideInfoData data = Get(i);
				if (data == null)
				{
					continue;
				}
				if (data.ItemKind == kind) {
					return data.Kind;
				}
			}

			// 0 is the result when no row's ItemKind matches.
			return 0;
		}

		
		public static GuideInfoData Get(int index)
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
		/// Checked by every accessor so that Load runs only on the first access.
		/// </summary>
		private static bool isLoaded = false;
		private static List<GuideInfoData> datas = new List<GuideInfoData>();
	}
}
