/*
 * Lazily reads the guild shop table from a FlatBuffers asset in the bundles into a static list,
 * then serves rows by list position, by Index, or as a price. Every public member first calls Load
 * while the isLoaded flag is still false, so callers need no setup step.
 */
using UnityEngine;

namespace Datas
{
	public class GuildShopListInfo
	{
		public static void Load()
		{
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/GuildShopListInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(asset.bytes);
			GuildShopListInfoDatas rootDatas = GuildShopListInfoDatas.GetRootAsGuildShopListInfoDatas(bb);
			for (int i = 0; i < rootDatas.GuildShopListInfosLength; ++i)
			{
				GuildShopListInfoData data = rootDatas.GetGuildShopListInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		
		/// <summary>
		/// Scans the rows in list order and returns the first whose Index equals the key, or null
		/// when none matches or the table is empty.
		/// </summary>
		public static GuildShopListInfoData Find(long index)
		{
			if (isLoaded == false)
				Load();
			for (int i = 0; i < Length; ++i)
			{
				GuildShopListInfoData data = GuildShopListInfo.Get(i);
				if (data.Index == index)
					return data;
			}
			return null;
		}
		
		public static GuildShopListInfoData Get(int index)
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

		/// <summary>
		/// The int kind widens to long for Find, and a missing row gives a price of 0 instead of
		/// null.
		/// </summary>
		public static int GetOrgPrice(int kind)
		{
			if (isLoaded == false)
				Load();

			GuildShopListInfoData data = Find(kind);
			if (data == null)
				return 0;
			
			return data.Price;
		}

		private static bool isLoaded = false;
		private static System.Collections.Generic.List<GuildShopListInfoData> datas = new System.Collections.Generic.List<GuildShopListInfoData>();
	}
}
