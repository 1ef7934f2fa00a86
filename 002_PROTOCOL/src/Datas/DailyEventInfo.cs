/*
 * Loads the daily event table from a bundled FlatBuffers asset on first use. It serves rows by
 * position or as the first row with a given kind, and each accessor loads the table through the
 * isLoaded flag.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class DailyEventInfo
	{
		private static bool isLoaded = false;
		static List<DailyEventInfoData> datas = new List<DailyEventInfoData> ();

		public DailyEventInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DailyEventInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DailyEventInfoDatas.GetRootAsDailyEventInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DailyEventInfosLength; ++i) {
				var element = clazz.GetDailyEventInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Linear search in file order; null when no Kind matches.
		/// </summary>
		public static DailyEventInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<DailyEventInfo.Length; ++i)
			{
				DailyEventInfoData info = DailyEventInfo.Get (i);
				if (info.Kind == kind)
					return info;
			}
			return null;
		}

		public static DailyEventInfoData Get(int index) {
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
	}
}
