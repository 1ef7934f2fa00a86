/*
 * Loads the daily event point table from a bundled FlatBuffers asset. Alongside the raw rows, it
 * builds per condition kind a list of point entries in which rows with the same point value are
 * merged into one tier range. Both structures are filled in one pass of Load. Lookups either
 * return raw rows or the grouped list for a condition kind.
 */
using UnityEngine;
using System.Collections.Generic;
using FlatBuffers;

namespace Datas
{
	/// <summary>
	/// One display entry for a point condition: its description, points, target value and the tier
	/// span it covers.
	/// </summary>
	public class DailyEventPointListInfo
	{
		public string MethodName = string.Empty;
		public string Desc = string.Empty;
		public int Point = 0;
		public int MinTier = 0;
		public int MaxTier = 0;
		public int TargetValue = 0;
		public bool IsTierCollect = false;

		/// <summary>
		/// _t sets TargetValue and comes before the optional _max, so MaxTier starts at 0 unless
		/// passed.
		/// </summary>
		public DailyEventPointListInfo(string _m, string _d, int _p, int _min, int _t, int _max = 0, bool _isCollect = false)
		{
			MethodName = _m;
			Desc = _d;
			Point = _p;
			MinTier = _min;
			MaxTier = _max;
			TargetValue = _t;
			IsTierCollect = _isCollect;
		}
	}

	public class DailyEventPointInfo
	{
		private static bool isLoaded = false;
		static List<DailyEventPointInfoData> datas = new List<DailyEventPointInfoData> ();
		/// <summary>
		/// Maps EventConditionKind to its merged entries; it is filled only inside Load.
		/// </summary>
		static Dictionary<int, List<DailyEventPointListInfo>> dicDatas = new Dictionary<int, List<DailyEventPointListInfo>> ();

		public DailyEventPointInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DailyEventPointInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DailyEventPointInfoDatas.GetRootAsDailyEventPointInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DailyEventPointInfosLength; ++i) {
				var element = clazz.GetDailyEventPointInfos (i);
				datas.Add (element);

				// The first row of a condition kind starts a new list holding one entry for that
				// row.
				List<DailyEventPointListInfo> conditionEntries = null;

				if ( dicDatas.TryGetValue(element.EventConditionKind, out conditionEntries) == false )
				{
					conditionEntries = new List<DailyEventPointListInfo> ();
					dicDatas.Add (element.EventConditionKind, conditionEntries);					
					DailyEventPointListInfo info = new DailyEventPointListInfo (element.EventConditionDesc, element.GetDesc, element.GetPoint, element.TargetTier, element.TargetValue);
					conditionEntries.Add ( info );

				} else {			
					bool isExsit = false;

					// A later row merges into the first entry that has a nonzero MinTier and the
					// same Point. The row's TargetTier becomes MaxTier and the entry is marked as
					// a tier range. For example, rows for kind 5 at tiers 1, 2 and 3, all worth 10
					// points, end as one entry with MinTier 1 and MaxTier 3.
					for (int j = 0; j < conditionEntries.Count; j++) {

						if (conditionEntries [j].MinTier != 0 && conditionEntries [j].Point == element.GetPoint) {							
							conditionEntries [j].MaxTier = element.TargetTier;
							conditionEntries [j].IsTierCollect = true;
							isExsit = true;
							break;
						}
					}

					// A row with no matching entry is added as its own entry.
					if (isExsit == false) {
						DailyEventPointListInfo info = new DailyEventPointListInfo (element.EventConditionDesc, element.GetDesc, element.GetPoint, element.TargetTier, element.TargetValue);
						conditionEntries.Add ( info );							
					}
				}
			}
			isLoaded = true;
		}

		/// <summary>
		/// Returns the first non-null row, or null for an empty table.
		/// </summary>
		public static DailyEventPointInfoData Find() {
			if (!isLoaded)
				Load ();

			for(int i=0; i<DailyEventPointInfo.Length; ++i)
			{
				DailyEventPointInfoData info = DailyEventPointInfo.Get (i);
				if (info != null)
					return info;
			}
			return null;
		}

		/// <summary>
		/// Returns the cached list itself, so changes made by the caller persist for later lookups.
		/// It returns null when the kind has no rows.
		/// </summary>
		public static List<DailyEventPointListInfo> Find(int kind) {
			if (!isLoaded)
				Load ();
					
			if (dicDatas.ContainsKey (kind) == true)
				return dicDatas [kind];			

			return null;
		}

		public static DailyEventPointInfoData Get(int index) {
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
