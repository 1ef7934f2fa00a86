using System;

namespace JSONMAIL
{
	/// <summary>
	/// Title of a guild mail (invite, join, kick, rank change): the lord concerned and the guild.
	/// </summary>
	[Serializable]
	public class JsonGuildTitle
	{
		[Serializable]
		public class GuildInfo
		{
			public string	Name;
			public string	NickName;
		}

		public string		LordName;
		public GuildInfo	Guild;
		public int			RankChange;
	}
}
