using System;

namespace JSONMAIL
{
	/// <summary>
	/// A guild as a guild mail describes it (invitation or recommendation): its sign, size, power,
	/// message and master.
	/// </summary>
	[Serializable]
	public class JsonGuild
	{
		public long		GuildID;
		public string	GuildName;
		public string	GuildNickName;
		public long		GuildFlagID;
		public long		GuildFlagSymbol;
		public int		GuildLanguageID;
		public int		GuildCurNum;
		public int		GuildMaxNum;
		public long		GuildBattlePower;
		public string	GuildMsg;
		public string	MasterName;
		public int		MasterLevel;
		public int		CastleLevel;
		public long		SenderID;
	}
}
