/// <summary>
/// Adds guild active-skill buffs to the user's buff table at index 41. The table is fetched on
/// every access and never cached here.
/// </summary>
public class GuildActiveSkillBuffTableContainer
{
	// 원정단 버프 테이블
	private GameLogic.BuffEx.BuffTable Buffs { get { return NrTSingleton<User>.Instance.GetBuffStatManager()[41]; } }

    /** 원정단 활성화 스킬 버프 호출 */
    public void AddGuildActiveBuff(int buffKind, short buffLevel, long completeTime)
	{
		// 원정단 버프 완료시간 체크
		long leftTime = PublicMethod.leftUTCDueDay(completeTime);
		
		// 시간이 지났으면 추가에 실패.
		if (leftTime <= 0)
		{
			return;
		}
		
		// An expired buff is dropped before any lookup. An unknown kind/level pair or missing buff
		// info adds nothing.
		Datas.GuildResearchInfoData buffElem = Datas.GuildResearchInfo.Find(buffKind, buffLevel);
		
		if (null == buffElem)
		{
			return;
		}

		Datas.BuffInfoData buffInfoData = Datas.BuffInfo.Find(buffElem.BuffUid);

		if (null == buffInfoData)
		{
			UnityEngine.Debug.Log("buffElem null");
			return;
		}

		// 버프 추가
		Buffs.AddBuff(buffElem.BuffUid, buffLevel);
	}

	/** 원정단 활성화 스킬 버프 삭제  */
	public void RemoveGuildActiveBuff(int buffkind)
	{
		// Removal uses the level-1 row's BuffUid, so it only deletes an added buff whose level
		// maps to that same uid.
		Datas.GuildResearchInfoData buffElem = Datas.GuildResearchInfo.Find(buffkind, 1);

		if (null == buffElem)
		{
			return;
		}

		Datas.BuffInfoData buffInfoData = Datas.BuffInfo.Find(buffElem.BuffUid);

		if (null == buffInfoData)
		{
			UnityEngine.Debug.Log("buffElem null");
			return;
		}

		// 버프 삭제
		Buffs.DeleteBuff(buffElem.BuffUid);
	}

	public void Clear()
	{
		((GameLogic.BuffEx.IStatBuff)Buffs).Clear();
	}
}
