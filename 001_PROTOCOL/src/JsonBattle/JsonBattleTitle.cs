using System;

namespace JsonBattle
{
	/// <summary>
	/// Title of a battle report mail. Phase1Win to Phase3Win give the air, sea and landing phases:
	/// 0 skipped, 1 won, 2 lost, 3 drawn.
	/// </summary>
	[Serializable]
	public class JsonBattleTitle
	{
		public long		BattleID;
		public int		BattleType;
		public bool		IsWin;
		public int		Phase1Win;
		public int		Phase2Win;
		public int		Phase3Win;
		public string	GuildName;
		public string	LordName;
		public int		LordLevel;
		public int		CastleLevel;
		public int		ResourceType;
		public int		ResourceLevel;
		public int		TradeCityKind;
		public int[]	BattleReward;
	}
}
