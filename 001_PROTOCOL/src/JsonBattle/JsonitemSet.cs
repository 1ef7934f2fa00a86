using System;

namespace JsonBattle
{
	/// <summary>
	/// Per-kind missile counts; MissileCount and GetMissilePower skip entries whose Kind is zero or
	/// less.
	/// </summary>
	[Serializable]
	public class JsonMissile
	{
		public int Kind;        // 미사일 종류
		public int Count;       // 미사일 갯수
		public int TotalCount;  // (이전) 미사일 전체 갯수
		public int DeadCount;   // 미사일 사망 숫자
		public int SurvivedCount;   // 미사일 생존 숫자
		public int AttackedCount;   // 미사일 발사 수
		public int Power;           // 미사일 공격파워
	}

	[Serializable]
	public class JsonSkill
	{
		public int Kind;    // 스킬 종류
		public int Level;   // 스킬 레벨
	}
}
