/*
 * Lazily loads lord skill rows and, in the same pass, derives two static indexes. One counts rows
 * per skill kind and is used as a level count; the other lists kind-to-group pairs for skills
 * whose SkillGroup is above zero. Find matches kind and level by linear scan, GetMaxLevel reads
 * the row count, and GetSkillGroup collects the kinds sharing a group number, each loading the
 * table on first use.
 */
using System.Collections.Generic;

using FlatBuffers;

namespace Datas
{
	public class LordSkillGroup
	{
		/// <summary>스킬 상위 그룹이 달라도 적용될 스킬 종류</summary>
		public int SkillKind;
		/// <summary>동일한 그룹 값을 가진 스킬종류는 리스트된 한개만 적용될 수 있다. 0이면 항상 적용이 가능한 스킬임. </summary>
		public int SkillGroupNum;
	}
	
	public class LordSkillInfo
	{
		private static bool isLoaded = false;
		private static List<LordSkillInfoData> datas = new List<LordSkillInfoData>();

		/// <summary>
		/// Counts rows per Kind; it equals the number of levels only if each level of a kind has
		/// exactly one row.
		/// </summary>
		private static Dictionary<int, int> dicMaxLevelWithKind = new Dictionary<int, int>();
        /// <summary>
        /// Keyed by a running counter starting at eLoop.START_INDEX, so the keys only keep entries
        /// distinct.
        /// </summary>
        private static Dictionary<int, LordSkillGroup> dicSkillGrpList = new Dictionary<int, LordSkillGroup>();

		public LordSkillInfo()
		{
		}

		public static void Load()
		{
			UnityEngine.TextAsset binAsset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/LordSkillInfo.bytes");
			ByteBuffer bu = new ByteBuffer(binAsset.bytes);
			int dicListIndex = (int)DEFINE.GameDefine.eLoop.START_INDEX;
			LordSkillInfoDatas buGraph = LordSkillInfoDatas.GetRootAsLordSkillInfoDatas(bu);
			for (int i=0; i<buGraph.LordSkillInfosLength; ++i)
			{
				LordSkillInfoData data = buGraph.GetLordSkillInfos(i);
				datas.Add(data);

                // Each row adds one to its kind's count; e.g. three rows of kind 12 leave 3.
                if (dicMaxLevelWithKind.ContainsKey(data.Kind))
                {
                    // 스킬 킨드별 레벨 정보 구하기
                    int maxLevel = dicMaxLevelWithKind[data.Kind];
                    maxLevel++;
                    dicMaxLevelWithKind[data.Kind] = maxLevel;
                }
                    
                else    
                    dicMaxLevelWithKind.Add(data.Kind, 1);

                // 스킬 그룹 리스트 구하기
                if(0 < data.SkillGroup)
                {
                    LordSkillGroup sGroup = new LordSkillGroup();
                    sGroup.SkillKind = data.Kind;
                    sGroup.SkillGroupNum = data.SkillGroup;
                    dicSkillGrpList.Add(dicListIndex++, sGroup);
                }               
			}

			isLoaded = true;
		}

		public static LordSkillInfoData Find(int kind, int level)
		{
			if (!isLoaded)
				Load();

			for (int i=0; i<Length; ++i)
			{
				LordSkillInfoData data = Get(i);
				if (data.Kind == kind && data.Level == level)
				    return data;
			}

			return null;
		}

		public static LordSkillInfoData Get(int index)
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

		public static int GetMaxLevel(int kind)
		{
			if (!isLoaded)
				Load();

			if(LordSkillInfo.dicMaxLevelWithKind.ContainsKey(kind))
				return LordSkillInfo.dicMaxLevelWithKind[kind] - (int)DEFINE.GameDefine.eLoop.LOOP_INCREASE;

			return 0;
		}

        /// <summary>
        /// Appends every skill kind in GroupNum to the caller's list without clearing it. It loads
        /// the table first if it has not been loaded yet.
        /// </summary>
        public static void GetSkillGroup(int GroupNum, List<int> skillGroups)
        {
            if (!isLoaded)
                Load();

            var KeyValue = LordSkillInfo.dicSkillGrpList.GetEnumerator();
            while (KeyValue.MoveNext())
            {
                var skillGroup = KeyValue.Current.Value;
                if (null == skillGroup)
                    continue;
                if (skillGroup.SkillGroupNum == GroupNum)
                {
                    skillGroups.Add(skillGroup.SkillKind);
                }
            }       
        }
	}
}
