/*
 * Loads the attendance bonus table from a bundled FlatBuffers asset on first use and serves rows
 * by position or kind. An extension method turns one day of a row into a DailyInfo. DailyInfo
 * holds the icon, atlas, time, type and effect flag, plus three reward item lists copied from the
 * row's parallel per-day arrays. IsLastWeek compares a week number with the table's row count.
 */
using DEFINE;
using FlatBuffers;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Datas
{
	public class DailybonusInfo
	{
		private static bool isLoaded = false;

		/// <summary>
		/// Rows in file order, added only by Load.
		/// </summary>
		static List<DailybonusInfoData> datas = new List<DailybonusInfoData> ();

		/// <summary>
		/// 보상 테이블에서 필요한 데이터만을 정리해둔 클래스
		/// </summary>
		public class DailyInfo
		{
			/// <summary>
			/// Atlas name that goes with IconName, as copied from the row's reward atlas for the
			/// day.
			/// </summary>
			public string	IconName;
			public string	Altas;
			public long		Time;
			public short 	Type;		// eDailybonus_Type;
			public short	Fx1; 		// 0 : off, 1: on

			/// <summary>
			/// Items are the base rewards, ExItems the extra rewards for an unbroken run, and
			/// AnotherItems the other rewards; each starts empty.
			/// </summary>
			public List<Item> Items = new List<Item>();
			public List<Item> ExItems = new List<Item>();
			public List<Item> AnotherItems = new List<Item>();

			/// <summary>
			/// One reward: an item kind and its quantity, taken from an IntPair key and value.
			/// </summary>
			public struct Item
			{
				public int Kind;
				public int Count;
			}	
		}

		public DailybonusInfo ()
		{
		}

		public static void Load() {
			TextAsset asset = Assets.Bundles.Load<TextAsset>("Assets/Bundles/Datas/DailybonusInfo.bytes");
			var byteBuffer = new ByteBuffer(asset.bytes);
			var clazz = DailybonusInfoDatas.GetRootAsDailybonusInfoDatas(byteBuffer);

			for (int i = 0; i < clazz.DailybonusInfosLength; ++i) {
				var element = clazz.GetDailybonusInfos (i);
				datas.Add (element);
			}
			isLoaded = true;
		}

		public static DailybonusInfoData Find(int kind) {
			if (!isLoaded)
				Load ();

			for(int i=0; i<DailybonusInfo.Length; ++i)
			{
				DailybonusInfoData info = DailybonusInfo.Get (i);
				if (info.Kind == kind)
					return info;
			}
			return null;
		}

		public static DailybonusInfoData Get(int index) {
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
		/// 출석부 마지막 일차에 대한 보상 여부 확인 
		/// kind값은 출석부의 주차 정보가 들어감
		/// </summary>
		public static bool IsLastWeek(int dlyKind)
		{
			// True when dlyKind is at least the row count; with 4 rows, dlyKind 4 gives true and 3
			// gives false.
			return DailybonusInfo.Length <= dlyKind;
		}
	}
}

public static class DailybonusInfoDataExtensions
{
	/// <summary>
	/// Builds a new DailyInfo for position day in the row's per-day arrays. It returns null when
	/// day is not below RewardTypeLength, so callers must check the result.
	/// </summary>
	public static Datas.DailybonusInfo.DailyInfo GetDailyInfo(this Datas.DailybonusInfoData data, int day) 
	{
		Datas.DailybonusInfo.DailyInfo dailyInfo = new Datas.DailybonusInfo.DailyInfo();

		// day(순서, 진행도)에 대한 데이터 
		if (data.RewardTypeLength > day) 
		{
			dailyInfo.IconName		= data.GetRewardIcon( day );
			dailyInfo.Altas			= data.GetRewardAtlas( day );
			dailyInfo.Time 	        = data.GetRewardTime( day );
			// The reward type value is narrowed to short to fit DailyInfo.Type.
			dailyInfo.Type 		    = (short)data.GetRewardType( day );

			// ON / OFF
		    dailyInfo.Fx1		    = data.GetRewardFx(day);
			
			// 일일퀘스트 보상
			Datas.IntPairList pair  = data.GetRewardItem(day);
			// Each IntPair becomes an Item with Key as Kind and Value as Count, keeping table
			// order.
			for (int i = 0; i < pair.ValuesLength; ++i)
			{
				Datas.IntPair intpair = pair.GetValues( i );
				dailyInfo.Items.Add( new Datas.DailybonusInfo.DailyInfo.Item(){ Kind = intpair.Key, Count = intpair.Value }  );
			}

			// 연속기록 추가 보상
			pair = data.GetRewardExtraItem(day);
			for (int i = 0; i < pair.ValuesLength; ++i)
			{
				Datas.IntPair intpair = pair.GetValues( i );
				dailyInfo.ExItems.Add( new Datas.DailybonusInfo.DailyInfo.Item(){ Kind = intpair.Key, Count = intpair.Value }  );
			}
			
			// 다른 보상
			pair = data.GetRewardAnotherItem( day );
			for (int i = 0; i < pair.ValuesLength; ++i)
			{
				Datas.IntPair intpair = pair.GetValues( i );
				dailyInfo.AnotherItems.Add( new Datas.DailybonusInfo.DailyInfo.Item(){ Kind = intpair.Key, Count = intpair.Value }  );
			}
			
			return dailyInfo;
		}

		return null;
	}
}
