/*
 * Loads the forest table from its bundled bytes file into a static list the first time any member
 * runs. Entries are served by list position or by their Index field.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class ForestInfo
	{
		static bool isLoaded = false;
		static List<ForestInfoData> datas = new List<ForestInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/ForestInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			ForestInfoDatas forestinfos = ForestInfoDatas.GetRootAsForestInfoDatas(bb);
			for (int i = 0; i < forestinfos.ForestInfosLength; i++)
			{
				ForestInfoData data = forestinfos.GetForestInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// Compares the entry's Index field, not its list position. The first match is returned, or
		/// null if none.
		/// </summary>
		public static ForestInfoData Find(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				ForestInfoData data = Get(i);
				if(data.Index == index)
					return data;
			}
			return null;
		}
		public static ForestInfoData Get(int index)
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
