/*
 * Loads the daily event mission table from a bundled FlatBuffers asset on first use. It picks a
 * mission row by mission key and level, relying on rows of one mission sitting next to each other.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	public class DailyEventMissionInfo
	{
		private static bool isLoaded = false;
		static List<DailyEventMissionInfoData> datas = new List<DailyEventMissionInfoData> ();

		public DailyEventMissionInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DailyEventMissionInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DailyEventMissionInfoDatas.GetRootAsDailyEventMissionInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DailyEventMissionInfosLength; ++i) {
				var element = clazz.GetDailyEventMissionInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		/// <summary>
		/// Walks adjacent pairs of rows, and Get returns null one past the end. Within a run of
		/// rows sharing firstKey, it returns the first row whose SetNum is at least level. If none
		/// qualifies, it returns the run's last row, where the next row's Mission differs. For
		/// example, with SetNum values 1, 3, 5 and level 4, it returns the row with SetNum 5; with
		/// level 6 it returns that same last row.
		/// </summary>
		public static DailyEventMissionInfoData Find(int firstKey, int level) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<Length; ++i)
			{
				DailyEventMissionInfoData info = DailyEventMissionInfo.Get (i);
				DailyEventMissionInfoData next = DailyEventMissionInfo.Get (i+1);

				if (info != null && next != null && info.Mission == firstKey && next.Mission == firstKey) {
					if ( info.SetNum >= level )
						return info;				
				} else if (info != null && next != null && info.Mission == firstKey && next.Mission != firstKey)
					return info;				
				else if (info != null && next == null)
					return info;				
			}
			return null;
		}

		public static DailyEventMissionInfoData Get(int index) {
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
