/*
 * Loads the dyeing table from its bundled bytes file into a static list the first time any member
 * needs it. Entries can then be read by list position through Get or by kind through Find.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class DyeingInfo
	{
		static bool isLoaded = false;
		static List<DyeingInfoData> datas = new List<DyeingInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DyeingInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			DyeingInfoDatas dyeinginfos = DyeingInfoDatas.GetRootAsDyeingInfoDatas(bb);
			for (int i = 0; i < dyeinginfos.DyeingInfosLength; i++)
			{
				DyeingInfoData data = dyeinginfos.GetDyeingInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		public static DyeingInfoData Find(int kind)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				DyeingInfoData data = Get(i);
				if(data.Kind == kind)
					return data;
			}
			return null;
		}
		public static DyeingInfoData Get(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
			// Positions at or past Length return null instead of reaching the list indexer.
			if (index >= Length)
			{		
				return null;
			}
			return datas[index];
		}
		public static int Length
		{
			get {
				if (!isLoaded)
				{
					Load();
				}
				return datas.Count;
			}
		}
	}

}
