/*
 * Loads the daily event reward table from a bundled FlatBuffers asset on first use and serves rows
 * by position or by kind. The shared isLoaded flag makes each accessor trigger Load when needed.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class DailyEventRewardInfo
	{
		private static bool isLoaded = false;
		static List<DailyEventRewardInfoData> datas = new List<DailyEventRewardInfoData> ();

		public DailyEventRewardInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DailyEventRewardInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DailyEventRewardInfoDatas.GetRootAsDailyEventRewardInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DailyEventRewardInfosLength; ++i) {
				var element = clazz.GetDailyEventRewardInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Returns the first row whose Kind equals kind, scanning in file order, or null.
		/// </summary>
		public static DailyEventRewardInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<DailyEventRewardInfo.Length; ++i)
			{
				DailyEventRewardInfoData info = DailyEventRewardInfo.Get (i);
				if (info.Kind == kind)
					return info;
			}
			return null;
		}

		public static DailyEventRewardInfoData Get(int index) {
			if (!isLoaded)
				Load ();

			// Out-of-range indexes at or above the count give null.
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
