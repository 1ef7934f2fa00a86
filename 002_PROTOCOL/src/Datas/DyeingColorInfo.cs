/*
 * Loads the dyeing color table from its bundled bytes file into a static list on first use. It
 * serves lookups by list position or by kind. Get, Length and Find each call Load while isLoaded
 * is false.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class DyeingColorInfo
	{
		static bool isLoaded = false;
		static List<DyeingColorInfoData> datas = new List<DyeingColorInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DyeingColorInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			DyeingColorInfoDatas dyeingcolorinfos = DyeingColorInfoDatas.GetRootAsDyeingColorInfoDatas(bb);
			for (int i = 0; i < dyeingcolorinfos.DyeingColorInfosLength; i++)
			{
				DyeingColorInfoData data = dyeingcolorinfos.GetDyeingColorInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// A linear scan returns the first entry with a matching Kind, so later duplicates are
		/// never reached. No match returns null.
		/// </summary>
		public static DyeingColorInfoData Find(int kind)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				DyeingColorInfoData data = Get(i);
				if(data.Kind == kind)
					return data;
			}
			return null;
		}
		public static DyeingColorInfoData Get(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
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
