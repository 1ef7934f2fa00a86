/*
 * Lists recommended players on a guild screen. Each GuildRecommendGridItemInfo copies one
 * MEMBER_RECOMMEND_INFO entry, and GuildRecommendGridItem shows its language, portrait, lord name,
 * level and battle power. Clicking the cell's button fetches the guild member dialog and fills it
 * with that player's data, provided the local player has a guild.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using System;

public class GuildRecommendGridItemInfo : InfinityGridItemInfo
{
	public long UserID;
	public string GuildName = string.Empty;
	public string GuildNickName = string.Empty;
	public long GuildID;
	public string LordName = string.Empty;
	public long WeeklyStartTime;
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

	public GuildRecommendGridItemInfo(MEMBER_RECOMMEND_INFO info)
	{
		this.UserID = info.UserID;
		this.GuildID = info.GuildID;
		this.WeeklyStartTime = info.WeeklyStartTime;
		this.GuildName = info.GuildName;
		this.GuildNickName = info.GuildNickName;
		this.LordName = info.LordName;
		this.IsleLevel = info.IsleLevel;
		this.LordImage = info.LordImage;
		this.LanguageType = info.LanguageType;
		this.CellX = info.CellX;
		this.CellY = info.CellY;
		this.LoginTime = info.LoginTime;
		this.IsOnline = info.IsOnline;
		this.BattlePower = info.BattlePower;
		this.MemberRank = info.MemberRank;
		this.profilePath = info.profilePath;
	}
}

public class GuildRecommendGridItem : InfinityGridItem
{
	private GuildRecommendGridItemInfo info;

	public enum Components
	{
		Button_RecommendMember,
		Sprite_Portraits,
		Label_Language,
		Label_Name,
		Label_Level,
		Label_Power,
	}

	public GuildRecommendGridItem()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<GuildRecommendGridItem.Components>();
		this.BindEvent<UIButton>(GuildRecommendGridItem.Components.Button_RecommendMember, new EventDelegate.Callback(this.OnClick_RecommendMember));
	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		// Without info, the cell keeps whatever its labels showed before.
		this.info = (obj[1] as GuildRecommendGridItemInfo);
		if (this.info != null)
		{
			Datas.LanguageInfoData languageInfoData = Datas.LanguageInfo.Find(this.info.LanguageType);
			// The language label gets a text key from the language table's Type, which is then
			// translated.
			string idx = languageInfoData.Type;
			this.GetControl<UILabel>(GuildRecommendGridItem.Components.Label_Language).text = NTextManager.Instance.GetText(idx);
			// LordImage is padded to two digits, so image 7 uses Lord_pic_07.
			string pSpriteName = "Lord_pic_" + this.info.LordImage.ToString("d2");
			this.SetSprite(GuildRecommendGridItem.Components.Sprite_Portraits, pSpriteName, false);
			this.GetControl<UILabel>(GuildRecommendGridItem.Components.Label_Name).text = this.info.LordName;
			this.GetControl<UILabel>(GuildRecommendGridItem.Components.Label_Level).text = string.Format("Lv.{0}", this.info.IsleLevel);
			// Battle power is printed as a plain integer with no digit grouping.
			this.GetControl<UILabel>(GuildRecommendGridItem.Components.Label_Power).text = string.Format("{0}", this.info.BattlePower);
		}
	}

	private void OnClick_RecommendMember()
	{
		// The dialog is closed, then fetched again and filled by SetData before Open is called, so
		// the member data is in place before it shows.
		UIFormManager.Instance.CloseUIForm<GuildMemberDlg>("GuildMemberDlg");
		GuildMemberDlg memberDlg = UIFormManager.Instance.GetUIForm<GuildMemberDlg>("GuildMemberDlg", "UI Root");
		if (null != memberDlg)
		{
			Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
			// With no guild, the dialog is neither filled nor opened.
			if (guild != null)
			{
				memberDlg.SetData(this.info.UserID, this.info.GuildNickName, this.info.LordName, this.info.MemberRank, this.info.IsleLevel, this.info.LoginTime, this.info.CellX, this.info.CellY, this.info.LordImage, this.info.profilePath);
				memberDlg.Open();
			}
		}
	}
}
