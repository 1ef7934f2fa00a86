/*
 * Lazily loads the lord level table into a static list, finds a row by level and reports the
 * highest level present; an extension method also sums a row's skill points.
 */
using System.Collections.Generic;

using FlatBuffers;

using Datas;

public static class LordInfoDataExtensions
{
	/// <summary>
	/// Adds every entry of the row's SkillPoint vector; a row with an empty vector gives 0.
	/// </summary>
	public static int TotalPoint(this Datas.LordInfoData data)		
	{
		int totalPoint = 0;
		for (int i=0; i<data.SkillPointLength; ++i)
			totalPoint += data.GetSkillPoint(i);
		return totalPoint;
	}
}

namespace Datas
{
	public class LordInfo
	{
		private static bool isLoaded = false;
		private static List<LordInfoData> datas = new List<LordInfoData>();

		public LordInfo()
		{
		}

		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LordInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			LordInfoDatas buGraph = LordInfoDatas.GetRootAsLordInfoDatas(bu);
			
			for (int i=0; i<buGraph.LordInfosLength; ++i)
			{
				LordInfoData data = buGraph.GetLordInfos(i);
				datas.Add(data);
			}

			isLoaded = true;
		}

		/// <summary>
		/// Returns the first row whose Level equals the argument, or null.
		/// </summary>
		public static LordInfoData Find(short level)
		{
			if (!isLoaded)
				Load();

			for (int i=0; i<Length; ++i)
			{
				LordInfoData data = Get(i);
				if (data.Level == level)
				    return data;
			}

			return null;
		}

		public static LordInfoData Get(int index)
		{
			if (!isLoaded)
				Load();

			if (index >= Length)
				return null;

			return datas[index];
		}

		/// <summary> 로드된 파일에서 최대 레벨을 반환한다. </summary>
		public static int MaxLevel()
		{
			if (!isLoaded)
				Load();

			// Starting at 0 means an empty table reports 0, and only positive levels can raise the
			// result.
			int maxLevel = 0;
			for (int i=0; i<Length; ++i)
			{
				LordInfoData data = Get(i);
				if (data == null)
					continue;

				if (data.Level > maxLevel)
					maxLevel = data.Level;
			}
			
			return maxLevel;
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
