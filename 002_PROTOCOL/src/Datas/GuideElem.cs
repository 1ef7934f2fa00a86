/*
 * Caches guide element rows read from a bundled FlatBuffers asset and offers index access and a
 * lookup by Kind. Load runs lazily on the first Find, Get or Length call and then sets isLoaded.
 */
using System.Collections.Generic;
using Assets;
using Datas;
using FlatBuffers;

namespace Datas {
	public class GuideElem {
		public GuideElem () {}
		
		public static void Load () {
			UnityEngine.TextAsset asset = Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/GuideElem.bytes");
			ByteBuffer bb = new ByteBuffer(asset.bytes);	
			
			GuideElemDatas infoDatas = GuideElemDatas.GetRootAsGuideElemDatas(bb);
			// Each vector entry is appended in file order, so Get(i) maps to the i-th row of the
			// asset.
			for(int i=0;i<infoDatas.GuideElemsLength;i++)
			{
				GuideElemData data = infoDatas.GetGuideElems(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		public static GuideElemData Find (int kind) {
			if (isLoaded == false) {
				Load();
			}
            
            for (int i = 0; i < Length; i++)
            {
	            GuideElemData data = Get(i);
				// Null entries are passed over, so the scan continues with the next row instead of
				// reading Kind from nothing.
				if (data == null)
				{
					continue;
				}
                if (data.Kind == kind) {
                    return data;
                }
            }

			// Reached when no row has the requested Kind, including when the table is empty.
			return null;
		}

		
		public static GuideElemData Get(int index)
		{
			if (isLoaded == false) {
				Load();
			}
			
			// An index equal to or beyond Count yields null rather than throwing.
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
		private static List<GuideElemData> datas = new List<GuideElemData>();
	}
}
