using System;

namespace JSONMAIL
{
	/// <summary>
	/// Title of a recon mail: whom or which cell was scouted (UserID, CellX and CellY) and what was
	/// found there.
	/// </summary>
	[Serializable]
	public class JsonReconTitle
	{
		public int		BattleType;
		public int		EnemyType;
		public long		UserID;
		public int		CellX;
		public int		CellY;
		public string	GuildName;
		public string	LordName;
		public int		LordLevel;
		public int		LordImage;
		public string	ProfilePath;
		public int		CastleLevel;
		public int		ResourceType;
		public int		ResourceLevel;
		public int		GuildBuildKind;
		public int		GuildFragID;
		public int		GuildSymbolID;
	}
}
