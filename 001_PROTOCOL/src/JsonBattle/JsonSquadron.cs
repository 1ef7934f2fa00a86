using System;
using System.Collections.Generic;

namespace JsonBattle
{
	/// <summary>
	/// One crowd control a squadron can cast, as the battle report names it.
	/// </summary>
	[Serializable]
	public class Crowd
	{
		public int CrowdIndex;     // 군중 제어 순번
		public int CrowdKind;      // 군중 제어 종류
	}

	/// <summary>
	/// One aircraft of a squadron after the battle; Durability is what it has left.
	/// </summary>
	[Serializable]
	public class JsonAircraft
	{
		public Int64 UID;
		public Int64 UserID;       // 주인 유저
		public int Kind;           // 기체 종류
		public int Level;          // 기체 레벨
		public int Durability;     // 남은 내구도
		public int MaxDurability;  // 최대 내구도
	}

	/// <summary>
	/// A squadron of the battle report: its aircraft and the crowd controls it casts.
	/// </summary>
	[Serializable]
	public class JsonSquadron
	{
		public Int64 UID;
		public int Priority;       // 출격 순서
		public List<Crowd> CCList;
		public List<JsonAircraft> Aircrafts;
	}
}
