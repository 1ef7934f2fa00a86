/*
 * Loads the depot table from a bundled FlatBuffers asset on first use and serves rows by position
 * or by level. Each accessor checks isLoaded and loads the table when needed.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class DepotInfo
	{
		private static bool isLoaded = false;
		static List<DepotInfoData> datas = new List<DepotInfoData> ();

		public DepotInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DepotInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DepotInfoDatas.GetRootAsDepotInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DepotInfosLength; ++i) {
				var element = clazz.GetDepotInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Matches on the row's Level field rather than its position, returning the first hit or
		/// null.
		/// </summary>
		public static DepotInfoData Find(int level) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<DepotInfo.Length; ++i)
			{
				DepotInfoData info = DepotInfo.Get (i);
				if (info.Level == level)
					return info;
			}
			return null;
		}

		public static DepotInfoData Get(int index) {
			if (!isLoaded)
				Load ();

			// Indexes at or above the row count return null.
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
