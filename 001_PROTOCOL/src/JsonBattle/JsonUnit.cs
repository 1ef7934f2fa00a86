using System;

namespace JsonBattle
{
	/// <summary>
	/// Per-kind unit counts; the count helpers skip entries whose Kind is zero or less.
	/// </summary>
	[Serializable]
	public class JsonUnit
	{
		public int Kind;           // 유닛 종류
		public int Count;          // 유닛 갯수
		public int TotalCount;     // (이전) 유닛 전체 갯수
		public int DeadCount;      // 유닛 사망 숫자
		public int InjuredCount;   // 유닛 부상 숫자
		public int SurvivedCount;  // 유닛 생존 숫자
		public int PowCount;       // 유닛 포로 숫자
		public int CaveCount;      // 유닛 동굴 숫자
	};
}
