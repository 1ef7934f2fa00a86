/*
 * Loads the equipment appearance table from a bundled FlatBuffers bytes asset into a static list
 * the first time any accessor runs. Callers then read rows by position or search them by kind.
 * Every public accessor checks the shared isLoaded flag before touching the list, so no explicit
 * setup call is needed.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class CraftEquipmentAppearanceInfo
	{
		private static bool isLoaded = false;
		/// <summary>
		/// Holds the rows in file order; it is filled by Load and only read by the other members.
		/// </summary>
		static List<CraftEquipmentAppearanceInfoData> datas = new List<CraftEquipmentAppearanceInfoData> ();

		public CraftEquipmentAppearanceInfo ()
		{
		}

		/// <summary>
		/// Reads the asset, takes the root table, and appends each row in order before setting the
		/// flag.
		/// </summary>
		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/CraftEquipmentAppearanceInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = CraftEquipmentAppearanceInfoDatas.GetRootAsCraftEquipmentAppearanceInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.CraftEquipmentAppearanceInfosLength; ++i) {
				var element = clazz.GetCraftEquipmentAppearanceInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Linear scan that returns the first row whose Kind equals kind, or null if no row
		/// matches.
		/// </summary>
		public static CraftEquipmentAppearanceInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<CraftEquipmentAppearanceInfo.Length; ++i)
			{
				CraftEquipmentAppearanceInfoData info = CraftEquipmentAppearanceInfo.Get (i);
				if (info.Kind == kind)
					return info;
			}
			return null;
		}

		public static CraftEquipmentAppearanceInfoData Get(int index) {
			if (!isLoaded)
				Load ();

			// An index at or past the row count yields null instead of an exception.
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
	}
}
