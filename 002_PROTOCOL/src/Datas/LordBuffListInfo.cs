/*
 * Lazily loads the lord buff list table from a FlatBuffers asset into a static list. Lookups scan
 * it linearly and return the first matching row or null, matching rows by BuffStatKind alone or
 * together with target and situation type.
 */
using System.Collections.Generic;

using FlatBuffers;

namespace Datas
{
	public class LordBuffListInfo
	{
		private static bool isLoaded = false;
		private static List<LordBuffListInfoData> datas = new List<LordBuffListInfoData>();

		public LordBuffListInfo()
		{
		}

		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LordBuffListInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			LordBuffListInfoDatas buGraph = LordBuffListInfoDatas.GetRootAsLordBuffListInfoDatas(bu);
			
			for (int i=0; i<buGraph.LordBuffListInfosLength; ++i)
			{
				LordBuffListInfoData data = buGraph.GetLordBuffListInfos(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		/// <summary>
		/// Matches on BuffStatKind only, so when several rows share one stat kind the earliest
		/// listed row is returned, whatever its target or situation.
		/// </summary>
		public static LordBuffListInfoData Find(int kind)
		{
			if (!isLoaded)
				Load();

			for (int i=0; i<Length; ++i)
			{
				LordBuffListInfoData data = Get(i);
				if (data != null && data.BuffStatKind == kind)
				    return data;
			}

			return null;
		}
		
		/// <summary>
		/// All three columns must equal the arguments.
		/// </summary>
		public static LordBuffListInfoData Find(int kind, int target, int situation)
		{
			if (!isLoaded)
				Load();

			for (int i=0; i<Length; ++i)
			{
				LordBuffListInfoData data = Get(i);
				if (data != null && data.BuffStatKind == kind && data.TargetType == target && data.SituationType == situation)
				    return data;
			}
			
			return null;
		}
		
		public static LordBuffListInfoData Get(int index)
		{
			if (!isLoaded)
				Load();

			if (index >= Length)
				return null;

			return datas[index];
		}

		public static int Length
		{
			get
			{
				if (!isLoaded)
					Load();

				return datas.Count;
			}
		}
	}
}
