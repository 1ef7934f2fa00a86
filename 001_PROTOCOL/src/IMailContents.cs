using System.Collections.Generic;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// The body of one mail, read from the server's MAILCONTENTS: the text, the attached items and the
/// sender. Each kind of mail derives its own and reads its Param bytes (see MailContentsFactory).
/// </summary>
public class IMailContents
{
	public IMailContents(MAILCONTENTS contents)
	{
		MailID = contents.MailID;
		Contents = contents.ContentsLength > 0 ? TKString.BytesString(contents.GetContentsBytes()) : string.Empty;
		LordName = contents.LordNameLength > 0 ? TKString.BytesString(contents.GetLordNameBytes()) : string.Empty;
		GuildName = contents.GuildNameLength > 0 ? TKString.BytesString(contents.GetGuildNameBytes()) : string.Empty;
		profilePath = contents.ProfilePathLength > 0 ? TKString.BytesString(contents.GetProfilePathBytes()) : string.Empty;
		LordImageID = contents.LordImageID;
		// The attached items come as text, read the same way as those of the report notes.
		if (contents.AppendingsLength > 0)
		{
			PublicMethod.ParseAppedings(TKString.BytesString(contents.GetAppendingsBytes()), Appendings);
		}
	}

	public long MailID { get; private set; }
	public string Contents { get; private set; }
	public string LordName { get; private set; }
	public string GuildName { get; private set; }
	public string profilePath { get; private set; }
	public int LordImageID { get; private set; }
	public List<PROTOCOL.COMMON.ITEM_INFO> Appendings = new List<PROTOCOL.COMMON.ITEM_INFO>();
}

/// <summary>
/// Builds the contents class that fits the mail's type, following the title classes of
/// MailTitleFactory.
/// </summary>
public static class MailContentsFactory
{
	public static IMailContents CreateMailContents(MAILCONTENTS contents, DEFINE.GameDefine.eMAIL_TYPE mailType)
	{
		IMailTitle title = NrTSingleton<User>.Instance.mailBox.GetTitle(contents.MailID);
		if (title is MailTitle_Battle) return new MailContents_Battle(contents);
		if (title is MailTitle_Recon) return new MailContents_Recon(contents);
		if (title is MailTitle_Guild) return new MailContents_Guild(contents);
		if (title is MailTitle_Event) return new MailContents_Event(contents);
		if (title is MailTitle_Common) return new MailContents_Common(contents);
		if (title is MailTitle_Personal) return new MailContents_Personal(contents);
		if (title is MailTitle_Shop) return new MailContents_Shop(contents);
		return new MailContents_System(contents);
	}
}
