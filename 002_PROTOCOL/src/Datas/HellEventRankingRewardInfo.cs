/*
 * Lazily loads the hell event ranking reward table from a FlatBuffers asset into a static list.
 * Get reads by position, Length counts rows, and Find hands back the first row; the isLoaded flag
 * makes whichever runs first trigger Load.
 */
using UnityEngine;

namespace Datas
{
	public class HellEventRankingRewardInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/HellEventRankingRewardInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			HellEventRankingRewardInfoDatas rootDatas = HellEventRankingRewardInfoDatas.GetRootAsHellEventRankingRewardInfoDatas(bb);
			for (int i = 0; i < rootDatas.HellEventRankingRewardInfosLength; ++i)
			{
				HellEventRankingRewardInfoData data = rootDatas.GetHellEventRankingRewardInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		
		/// <summary>
		/// With no key, this yields the first non-null row in list order, or null when the table
		/// has no rows.
		/// </summary>
		public static HellEventRankingRewardInfoData Find()
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				HellEventRankingRewardInfoData data = HellEventRankingRewardInfo.Get(i);
				if (data != null)
					return data;
			}
			return null;
		}
		
		public static HellEventRankingRewardInfoData Get(int index)
		{
			if (isLoaded == false)
				Load();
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
		private static System.Collections.Generic.List<HellEventRankingRewardInfoData> datas = new System.Collections.Generic.List<HellEventRankingRewardInfoData>();
	}
}
