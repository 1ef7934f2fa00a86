using System;
using System.Collections.Generic;

namespace JsonBattle
{
	/// <summary>
	/// Resources a participant carried off or lost in a battle.
	/// </summary>
	[Serializable]
	public struct BATTLE_ASSET
	{
		public Int64 Food;
		public Int64 Iron;
		public Int64 Oil;
		public Int64 Silver;
	}

	/// <summary>
	/// A participant's carrier in the report; Units stays null when the report has no carrier.
	/// </summary>
	[Serializable]
	public struct BATTLE_CARRIER
	{
		public Int64 UID;
		public int Kind;
		public int MaxDurability;
		public int OriginDurability;
		public int CurDurability;
		public int MaxRepairDurability;
		public int DamageReductionRatio;
		public List<JsonUnit> Units;
	}

	/// <summary>
	/// A battle report as MailContents_Battle rebuilds it from the server's report: the header,
	/// both sides' kill tallies and every participant of each side.
	/// </summary>
	[Serializable]
	public struct JsonBattleData
	{
		public Int64 BattleID;
		public Int64 AttackerLeaderID;
		public Int64 DefenderLeaderID;
		public bool IsAttackerWin;
		/// <summary>Only squadrons attacked, no ship: an air strike.</summary>
		public bool IsStrikeBattle;
		public byte AttackerType;
		public byte DefenderType;
		public short TrophyReward;
		public BATTLE_KILLCOUNT AttKillCount;
		public BATTLE_KILLCOUNT DefKillCount;
		public List<BATTLE_RESULT> Attackers;
		public List<BATTLE_RESULT> Defenders;
	}
}
