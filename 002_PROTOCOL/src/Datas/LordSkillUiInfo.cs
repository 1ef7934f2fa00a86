/*
 * Lazily loads the lord skill UI table into a static list, looks rows up by Kind and reports
 * whether a skill's row is flagged as the last skill.
 */
using System.Collections.Generic;

using FlatBuffers;

namespace Datas
{
	public class LordSkillUiInfo
	{
		private static bool isLoaded = false;
		private static List<LordSkillUiInfoData> datas = new List<LordSkillUiInfoData>();
		
		public LordSkillUiInfo()
		{
		}
		
		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LordSkillUiInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			LordSkillUiInfoDatas buGraph = LordSkillUiInfoDatas.GetRootAsLordSkillUiInfoDatas(bu);
			
			for (int i=0; i<buGraph.LordSkillUiInfosLength; ++i)
			{
				LordSkillUiInfoData data = buGraph.GetLordSkillUiInfos(i);
				datas.Add(data);
			}
			
			isLoaded = true;
		}
		
		/// <summary>
		/// Linear scan for the first row with this Kind; null when there is none.
		/// </summary>
		public static LordSkillUiInfoData Find(int kind)
		{
			if (!isLoaded)
				Load();
			
			for (int i=0; i<Length; ++i)
			{
				LordSkillUiInfoData data = Get(i);
				if (data.Kind == kind)
					return data;
			}
			
			return null;
		}
		
		public static LordSkillUiInfoData Get(int index)
		{
			if (!isLoaded)
				Load();
			
			// Only indices at or past Length map to null; reading Length also triggers the load if
			// needed.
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
		
		public static bool IsLastSkill(int kind)
		{
			LordSkillUiInfoData data = Find(kind);
			if ( data == null )
				return false;
			
			// True only when LastSkill equals eLAST_SKILL.IS_LAST_SKILLl; a kind with no row also
			// gives false.
			return ((int)DEFINE.GameDefine.eLAST_SKILL.IS_LAST_SKILLl == data.LastSkill) ? true : false;
		}
	}
}
