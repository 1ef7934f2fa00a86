/*
 * Loads HellEventInfoData rows from the "HellEventInfo.bytes" bundle asset into a static list the
 * first time any accessor runs, then serves them by position or by Kind. Find, Get and Length each
 * call Load while isLoaded is false, so callers never call Load themselves.
 */
using UnityEngine;

namespace Datas
{
	public class HellEventInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/HellEventInfo.bytes");
			// Every row read below keeps a reference to this buffer, so the asset bytes stay
			// reachable as long as the list does.
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			HellEventInfoDatas rootDatas = HellEventInfoDatas.GetRootAsHellEventInfoDatas(bb);
			// An empty or missing vector reports length 0, so the list stays empty but isLoaded
			// still becomes true.
			for (int i = 0; i < rootDatas.HellEventInfosLength; ++i)
			{
				HellEventInfoData data = rootDatas.GetHellEventInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		
		/// <summary>
		/// Linear scan that returns the first row whose Kind matches, or null if none does.
		/// </summary>
		public static HellEventInfoData Find(int kind)
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				HellEventInfoData data = HellEventInfo.Get(i);
				if (data.Kind == kind)
					return data;
			}
			return null;
		}
		
		public static HellEventInfoData Get(int index)
		{
			if (isLoaded == false)
				Load();
			// Only indexes at or past the end return null; a negative index goes on to the List
			// indexer.
			if (index >= Length)
				return null;
			return datas[index];
		}
		
		public static int Length
		{
			get
			{
				if (isLoaded == false)
					Load();
				return datas.Count;
			}
		}

		private static bool isLoaded = false;
		private static System.Collections.Generic.List<HellEventInfoData> datas = new System.Collections.Generic.List<HellEventInfoData>();
	}

}
