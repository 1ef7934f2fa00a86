/*
 * Serializable record holding a sender's lord level, names, title and UID.
 */
using System;

namespace JSONMAIL
{
    [Serializable]
	public class JsonPersonalTitle
	{
		public int		LordLevel;
		public string	GuildNickname;
		public string	LordName;
		public string	Title;
		public long		SenderUID;
	}
}
