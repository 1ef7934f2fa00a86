/*
 * Lazily loads the hell event point table from a FlatBuffers asset and keeps it twice: a flat list
 * in file order and a dictionary grouping the same rows by EventPointKind. Load fills both in one
 * pass, so Get, Length and Find(kind) see the same rows. Every accessor loads on first use.
 */
using UnityEngine;

namespace Datas
{
	class HellEventPointCondition
	{
		int conditionKind;
		string desc;
		string getDesc;
		int targetValue;
		int targetTier;
	}

	public class HellEventPointInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/HellEventPointInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			HellEventPointInfoDatas rootDatas = HellEventPointInfoDatas.GetRootAsHellEventPointInfoDatas(bb);
			for (int i = 0; i < rootDatas.HellEventPointInfosLength; ++i)
			{
				HellEventPointInfoData data = rootDatas.GetHellEventPointInfos(i);
				datas.Add(data);

				// Groups rows by EventPointKind: the first row of a kind creates its list and
				// later rows append to it, so each group keeps file order.
				System.Collections.Generic.List<HellEventPointInfoData> dataList = null;
				if (dicDatas.TryGetValue(data.EventPointKind, out dataList) == false)
				{
					dataList = new System.Collections.Generic.List<HellEventPointInfoData>();
					dicDatas.Add(data.EventPointKind, dataList);
				}

				dataList.Add(data);

			}
			isLoaded = true;
		}
		
		public static HellEventPointInfoData Find()
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				HellEventPointInfoData data = HellEventPointInfo.Get(i);
				if (data != null)
					return data;
			}
			return null;
		}

		/// <summary>
		/// Returns the cached group list itself, not a copy, so any change a caller makes to it
		/// persists in later lookups. An unknown kind gives null, not an empty list.
		/// </summary>
		public static System.Collections.Generic.List<HellEventPointInfoData> Find(int kind)
		{
			if (isLoaded == false)
				Load();

			if(dicDatas.ContainsKey(kind))
			{
				return dicDatas[kind];
			}

			return null;
		}

		public static HellEventPointInfoData Get(int index)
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
		private static System.Collections.Generic.List<HellEventPointInfoData> datas = new System.Collections.Generic.List<HellEventPointInfoData>();
		private static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<HellEventPointInfoData>> dicDatas
			= new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<HellEventPointInfoData>>();
	}
}
