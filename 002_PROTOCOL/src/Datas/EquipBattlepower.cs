/*
 * Loads the equipment battle power table from its bundled bytes file into a static list on first
 * access. Get, Length and Find share the isLoaded check, so any of them may trigger the load.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Datas
{
	public class EquipBattlepower
	{
		static bool isLoaded = false;
		static List<EquipBattlepowerData> datas = new List<EquipBattlepowerData>();
		public static void Load()
		{
			TextAsset bundle = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/EquipBattlepower.bytes");
			FlatBuffers.ByteBuffer bb = new FlatBuffers.ByteBuffer(bundle.bytes);
			EquipBattlepowerDatas equipbattlepowers = EquipBattlepowerDatas.GetRootAsEquipBattlepowerDatas(bb);
			for (int i = 0; i < equipbattlepowers.EquipBattlepowersLength; i++)
			{
				EquipBattlepowerData data = equipbattlepowers.GetEquipBattlepowers(i);
				datas.Add(data);
			}
			isLoaded = true;
		}
		/// <summary>
		/// Takes no key. It returns the first non-null entry in list order, or null when the list
		/// is empty.
		/// </summary>
		public static EquipBattlepowerData Find()
		{
			if (!isLoaded)
			{
				Load();
			}
			for (int i = 0; i < Length; i++)
			{
				EquipBattlepowerData data = Get(i);
				if(data != null)
					return data;
			}
			return null;
		}
		public static EquipBattlepowerData Get(int index)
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
