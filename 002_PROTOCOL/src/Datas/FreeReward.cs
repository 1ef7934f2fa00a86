/*
 * Loads the free reward table from its bundled bytes file into a static list on first access.
 * Entries are found by list position or by kind.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class FreeReward
	{
		static bool isLoaded = false;
		static List<FreeRewardData> datas = new List<FreeRewardData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/FreeReward.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			FreeRewardDatas freerewards = FreeRewardDatas.GetRootAsFreeRewardDatas(bb);
			for (int i = 0; i < freerewards.FreeRewardsLength; i++)
			{
				FreeRewardData data = freerewards.GetFreeRewards(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// A linear scan returns the first entry whose Kind matches. Later entries with the same
		/// kind are never returned.
		/// </summary>
		public static FreeRewardData Find(int kind)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				FreeRewardData data = Get(i);
				if(data.Kind == kind)
					return data;
			}
			return null;
		}
		public static FreeRewardData Get(int index)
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
