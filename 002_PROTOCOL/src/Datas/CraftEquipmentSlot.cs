/*
 * Loads the equipment slot table from a bundled FlatBuffers asset into a static list on first use.
 * It serves rows by position, by their Index value, or as the first level whose part slot count
 * reaches a requested number. Each accessor triggers Load through the shared isLoaded flag.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;
using System.Linq;

namespace Datas
{
	public class CraftEquipmentSlot
	{
		private static bool isLoaded = false;
		static List<CraftEquipmentSlotData> datas = new List<CraftEquipmentSlotData> ();

		public CraftEquipmentSlot ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/CraftEquipmentSlot.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = CraftEquipmentSlotDatas.GetRootAsCraftEquipmentSlotDatas(byteBuffer);

			for (int i = 0; i < clazz.CraftEquipmentSlotsLength; ++i) {
				var element = clazz.GetCraftEquipmentSlots (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Compares each row's Index with level and returns the first match, or null.
		/// </summary>
		public static CraftEquipmentSlotData Find(int level) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<CraftEquipmentSlot.Length; ++i)
			{
				CraftEquipmentSlotData info = CraftEquipmentSlot.Get (i);
				if (info.Index == level)
					return info;
			}
			return null;
		}

		public static CraftEquipmentSlotData Get(int index) {
			if (!isLoaded)
				Load ();

			if (index >= datas.Count)
				return null;

			return datas [index];
		}

		public static int Length
		{
			get { 
				if (!isLoaded)
					Load ();
				
				return datas.Count;
			}
		}

		/// <summary>
		/// 강화 최대치 체크 (같은 장비, 사용한 옵션 슬롯)
		/// </summary>
		public static object FindLastSlotLevel(int equip, short optionSlotNum)
		{
			if (!isLoaded)
				Load ();

			// Scans rows in stored order and returns, boxed, the Index of the first row whose
			// GetParts(equip) is at least optionSlotNum. For example, if the rows give parts 1, 2,
			// 3 for equip and optionSlotNum is 2, the second row's Index comes back. If no row
			// qualifies, a boxed int 1 is returned, so callers must unbox the result.
			for (int i = 0; i < CraftEquipmentSlot.Length; ++i) 
			{
				CraftEquipmentSlotData info = CraftEquipmentSlot.Get (i);

				if (info.GetParts (equip) >= optionSlotNum)
					return info.Index;
			}
			return 1;
		}
	}
}
