/*
 * Holds one member-recommendation entry with guild, lord, position, online state, rank and battle
 * power. Every value is set through a single constructor.
 */
using DEFINE;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
	public class MEMBER_RECOMMEND_INFO
	{
		public long UserID;
		public long GuildID;
		public long WeeklyStartTime;
		public string GuildName = string.Empty;
		public string GuildNickName = string.Empty;
		public string LordName = string.Empty;
		public int IsleLevel;
		public short LordImage;
		public short LanguageType;
		public short CellX;
		public short CellY;
		public long LoginTime;
		public bool IsOnline;
		public byte MemberRank;
		public long BattlePower;
		public string profilePath = string.Empty;
		
		/// <summary>
		/// Copies each argument into the field of the same meaning. A null string argument replaces
		/// the string.Empty initializer, so callers that want empty text must pass an empty string.
		/// </summary>
		public MEMBER_RECOMMEND_INFO(long InUserID, long InGuildID, long InWeeklyStartTime, string InGuildName, string InGuildNickName, string InLordName, int InIsleLevel,
									short InLordImage, short InLanguageType, short InCellX, short InCellY, long InLoginTime, bool InIsOnline, byte InMemberRank, long InBattlePower, string InprofilePath)
		{
			UserID = InUserID;
			GuildID = InGuildID;
			WeeklyStartTime = InWeeklyStartTime;
			GuildName = InGuildName;
			GuildNickName = InGuildNickName;
			LordName = InLordName;
			IsleLevel = InIsleLevel;
			LordImage = InLordImage;
			LanguageType = InLanguageType;
			CellX = InCellX;
			CellY = InCellY;
			LoginTime = InLoginTime;
			IsOnline = InIsOnline;
			MemberRank = InMemberRank;
			BattlePower = InBattlePower;
			profilePath = InprofilePath;
		}
	}
}
