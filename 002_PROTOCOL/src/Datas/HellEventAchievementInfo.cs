/*
 * Lazily loads the hell event achievement table from a FlatBuffers asset into a static list, which
 * is read back by position or through Find. Each accessor runs Load on first use through the
 * isLoaded flag.
 */
using UnityEngine;

namespace Datas
{
	public class HellEventAchievementInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/HellEventAchievementInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			HellEventAchievementInfoDatas rootDatas = HellEventAchievementInfoDatas.GetRootAsHellEventAchievementInfoDatas(bb);
			for (int i = 0; i < rootDatas.HellEventAchievementInfosLength; ++i)
			{
				HellEventAchievementInfoData data = rootDatas.GetHellEventAchievementInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		
		/// <summary>
		/// Takes no key: it returns the first non-null row in list order, which is row 0 whenever
		/// that row is present, and null for an empty table.
		/// </summary>
		public static HellEventAchievementInfoData Find()
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				HellEventAchievementInfoData data = HellEventAchievementInfo.Get(i);
				if (data != null)
					return data;
			}
			return null;
		}
		
		public static HellEventAchievementInfoData Get(int index)
		{
			if (isLoaded == false)
				Load();
			// An index equal to or above Length gives null instead of reaching the list indexer.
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
		private static System.Collections.Generic.List<HellEventAchievementInfoData> datas = new System.Collections.Generic.List<HellEventAchievementInfoData>();
	}
}
