/*
 * Loads the field speed table from its bundled bytes file into a static list on first access. Get,
 * Length and Find then read from that list.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class FieldSpeedInfo
	{
		static bool isLoaded = false;
		static List<FieldSpeedInfoData> datas = new List<FieldSpeedInfoData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/FieldSpeedInfo.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			FieldSpeedInfoDatas fieldspeedinfos = FieldSpeedInfoDatas.GetRootAsFieldSpeedInfoDatas(bb);
			for (int i = 0; i < fieldspeedinfos.FieldSpeedInfosLength; i++)
			{
				FieldSpeedInfoData data = fieldspeedinfos.GetFieldSpeedInfos(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// No key is compared. The first non-null entry is returned, and an empty list gives null.
		/// </summary>
		public static FieldSpeedInfoData Find()
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				FieldSpeedInfoData data = Get(i);
				if(data != null)
					return data;
			}
			return null;
		}
		public static FieldSpeedInfoData Get(int index)
		{
			if (!isLoaded)
			{
				Load();
			}
			// Positions at or past Length give null.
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
