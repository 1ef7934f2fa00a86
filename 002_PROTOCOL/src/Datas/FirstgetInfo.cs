/*
 * Loads the first-get table from its bundled bytes file into a static list on first use. Entries
 * are looked up by list position or by unit type and kind together.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class FirstgetInfo
	{
		static bool isLoaded = false;
		static List<FirstgetInfoData> datas = new List<FirstgetInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/FirstgetInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			FirstgetInfoDatas firstgetinfos = FirstgetInfoDatas.GetRootAsFirstgetInfoDatas(bb);
			for (int i = 0; i < firstgetinfos.FirstgetInfosLength; i++)
			{
				FirstgetInfoData data = firstgetinfos.GetFirstgetInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// Both UnitType and UnitKind must match. The first such entry in list order wins, and no
		/// match returns null.
		/// </summary>
		public static FirstgetInfoData Find(int type , int kind)
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				FirstgetInfoData data = Get(i);
				if(data.UnitType == type && data.UnitKind == kind)
					return data;
			}
			return null;
		}
		public static FirstgetInfoData Get(int index)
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
