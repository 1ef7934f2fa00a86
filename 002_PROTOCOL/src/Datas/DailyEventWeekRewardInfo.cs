/*
 * Loads the weekly reward table for daily events from a bundled FlatBuffers asset on first use. It
 * serves rows by position or by kind, and each accessor checks the isLoaded flag and loads the
 * table if needed.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class DailyEventWeekRewardInfo
	{
		private static bool isLoaded = false;
		static List<DailyEventWeekRewardInfoData> datas = new List<DailyEventWeekRewardInfoData> ();

		public DailyEventWeekRewardInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DailyEventWeekRewardInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DailyEventWeekRewardInfoDatas.GetRootAsDailyEventWeekRewardInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DailyEventWeekRewardInfosLength; ++i) {
				var element = clazz.GetDailyEventWeekRewardInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Linear scan returning the first row with a matching Kind; null if none.
		/// </summary>
		public static DailyEventWeekRewardInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<DailyEventWeekRewardInfo.Length; ++i)
			{
				DailyEventWeekRewardInfoData info = DailyEventWeekRewardInfo.Get (i);
				if (info.Kind == kind)
					return info;
			}
			return null;
		}

		public static DailyEventWeekRewardInfoData Get(int index) {
			if (!isLoaded)
				Load ();

			// Indexes at or past the number of rows return null.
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
