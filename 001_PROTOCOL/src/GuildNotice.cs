/// <summary>
/// Copies one flatbuffer guild notice into public fields. guildName is not read from the notice. It
/// comes from GuildManager's current guild nickname, so it holds whatever that manager has when the
/// constructor runs.
/// </summary>
public class GuildNotice
{
	public long noticeID;
	public string guildName;
	public DEFINE.GuildDefine.eGUILD_MEMBER_RANK eRank;
	public string lordName;
	public int lordImgID;
	public string title;
	public string contents;
	public long time;
	public string profilePath;

	public GuildNotice(PROTOCOL.FLATBUFFERS.GUILD_NOTICE notice)
	{
		noticeID = notice.NoticeID;
		guildName = NrTSingleton<GuildManager>.Instance.GetGuildNickName();
		eRank = (DEFINE.GuildDefine.eGUILD_MEMBER_RANK)notice.UserRank;
		lordName = TKString.BytesStringDiscard0(notice.GetUserNameBytes());
		lordImgID = notice.UserImg;
		title = TKString.BytesStringDiscard0(notice.GetTitleBytes());
		contents = TKString.BytesStringDiscard0(notice.GetContentsBytes());
		time = notice.Time;
		profilePath = TKString.BytesString(notice.GetProfilePathBytes());
	}
}
