/*
 * Turns mail-list records into title objects for display, choosing a subclass from the numeric
 * mail type. JSON list entries are first re-encoded into a FlatBuffers MAILTITLE, so both sources
 * go through the same factory switch. The base constructor copies the shared fields and keeps
 * read, keep, selection, appending and share-mail state. The shown subclass constructors then
 * parse the JSON title text and call RefreshTitle to fill title and summary. MailTitle_System
 * resolves localized text from the mail type and JSON flags, and it discards any parse error.
 */
using DEFINE;
using Datas;
using JSONMAIL;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System;
using System.Linq;
using UnityEngine;

public static class MailTitleFactory
{
	/// <summary>
	/// Types are grouped by explicit case lists, and any value not listed falls to MailTitle_System
	/// through default. For example, type 14 gives MailTitle_Personal, while type 8 or 46 gives
	/// MailTitle_System.
	/// </summary>
	public static IMailTitle CreateMailTitle(MAILTITLE titlebuffer)
	{
		IMailTitle result = null;
		switch (titlebuffer.MailType)
		{
		case 0:
		case 1:
		case 20:
		case 32:
		case 33:
			result = new MailTitle_Battle(titlebuffer);
			break;
		case 2:
		case 3:
		case 39:
		case 40:
		case 41:
		case 138:
		case 139:
		case 140:
			result = new MailTitle_Recon(titlebuffer);
			break;
		case 4:
		case 5:
		case 6:
		case 15:
			result = new MailTitle_Guild(titlebuffer);
			break;
		case 7:
			result = new MailTitle_Event(titlebuffer);
			break;
		case 9:
			result = new MailTitle_Common(titlebuffer);
			break;
		case 10:
		case 11:
		case 12:
		case 13:
		case 16:
		case 18:
		case 19:
		case 21:
		case 23:
		case 24:
		case 25:
		case 26:
		case 27:
		case 29:
		case 31:
		case 34:
		case 35:
		case 36:
		case 37:
		case 38:
		case 42:
		case 43:
		case 44:
		case 45:
			result = new MailTitle_System(titlebuffer);
			break;
		case 14:
			result = new MailTitle_Personal(titlebuffer);
			break;
		case 17:
		case 22:
			result = new MailTitle_Shop(titlebuffer);
			break;
		default:
			result = new MailTitle_System(titlebuffer);
			break;
		}
		return result;
	}

	public static IMailTitle CreateMailTitleFromJson(Assets.Scripts.Network.WAS.MailListInfo jsontitle)
	{
		// The builder is a shared instance, so it must be cleared first to drop whatever a
		// previous use left in it.
		FlatBuffers.FlatBufferBuilder flatBufferBuilder = FlatBuffers.NFlatBufferBuilder.FBB;
		flatBufferBuilder.Clear();
		FlatBuffers.VectorOffset titleOffset = MAILTITLE.CreateTitleVector(flatBufferBuilder, TKString.StringBytes(jsontitle.Title));
		FlatBuffers.VectorOffset summaryOffset = MAILTITLE.CreateTitleVector(flatBufferBuilder, TKString.StringBytes(jsontitle.Summary));
		FlatBuffers.Offset<MAILTITLE> mailTitleOffset = MAILTITLE.CreateMAILTITLE(flatBufferBuilder, jsontitle.MailID, jsontitle.SendTime, jsontitle.ExpireTime, jsontitle.IsKeep, jsontitle.IsRead, jsontitle.HasAppendings, jsontitle.MailType, jsontitle.MailCategory, titleOffset, summaryOffset);
		flatBufferBuilder.Finish(mailTitleOffset.Value);
		// FlatBufferBuilder fills its buffer from the end, so the finished data starts at
		// DataBuffer.Position and spans Offset bytes. Copying from there into a fresh array puts
		// the root at index 0 for GetRootAsMAILTITLE. The result is also detached from the shared
		// builder's storage, which the next call clears and refills.
		byte[] titleBytes = new byte[flatBufferBuilder.Offset + 1];
		Buffer.BlockCopy(flatBufferBuilder.DataBuffer.Data, flatBufferBuilder.DataBuffer.Position, titleBytes, 0, flatBufferBuilder.Offset);
		return MailTitleFactory.CreateMailTitle(MAILTITLE.GetRootAsMAILTITLE(new FlatBuffers.ByteBuffer(titleBytes, 0)));
	}
}
public class IMailTitle
{
	/// <summary>
	/// title is left empty for subclasses to fill. jsonTitle stays null when the buffer has no
	/// title bytes, which RefreshTitle overrides must tolerate. Summary is decoded unconditionally
	/// here, and subclasses may replace it afterwards.
	/// </summary>
	public IMailTitle(MAILTITLE title)
	{
		this.title = string.Empty;
		this.summary = TKString.BytesString(title.GetSummaryBytes());
		this.sendTime = title.SendTime;
		this.expireTime = title.ExpireTime;
		this.mailID = title.MailID;
		this.IsKeep = title.IsKeep;
		this.IsRead = title.IsRead;
		this.hasAppendings = title.HasAppendings;
		this.category = (GameDefine.eMAIL_CATEGORY)title.MailCategory;
		this.mailType = (GameDefine.eMAIL_TYPE)title.MailType;
		this.IsShareMail = false;
		this.shareUserName = string.Empty;
		if (title.TitleLength > 0)
		{
			this.jsonTitle = TKString.BytesString(title.GetTitleBytes());
		}
		// For RECONNO mail the summary is split on '&', and the first two parts become the share
		// user name. For example, "A&B&C" merges A and B and leaves the summary itself unchanged.
		// With fewer than two parts, IsShareMail stays false.
		if (this.category == GameDefine.eMAIL_CATEGORY.RECONNO)
		{
			string[] shareNameParts = this.summary.Split(new char[]
			{
				'&'
			});
			if (2 <= shareNameParts.Length)
			{
				this.SetShareUserName(PublicUIMethod.MergeGuildAndLordName(shareNameParts[0], shareNameParts[1]));
			}
		}
	}

    public long mailID
    {
        get;
        protected set;
    }

    public string title
    {
        get;
        protected set;
    }

    public long sendTime
    {
        get;
        protected set;
    }

    public long expireTime
    {
        get;
        protected set;
    }

    public string summary
    {
        get;
        protected set;
    }

    public GameDefine.eMAIL_CATEGORY category
    {
        get;
        protected set;
    }

    public GameDefine.eMAIL_TYPE mailType
    {
        get;
        protected set;
    }

    public int subtype
    {
        get;
        protected set;
    }

    public bool IsRead
    {
        get;
        set;
    }

    public bool IsKeep
    {
        get;
        set;
    }

    public bool hasAppendings
    {
        get;
        protected set;
    }

    public string jsonTitle
    {
        get;
        private set;
    }

    public bool IsSelected
    {
        get;
        set;
    }

    public bool IsShareMail
    {
        get;
        private set;
    }

    public string shareUserName
    {
        get;
        private set;
    }

	public virtual void RefreshTitle()
	{
	}

	/// <summary>
	/// Returns true only on an unread-to-read transition, so the caller can tell whether the state
	/// actually changed. A second call returns false.
	/// </summary>
	public bool Read()
	{
		bool result = false;
		if (!this.IsRead)
		{
			this.IsRead = true;
			result = true;
		}
		return result;
	}

	public bool ToggleSelect()
	{
		this.IsSelected = !this.IsSelected;
		return this.IsSelected;
	}

	/// <summary>
	/// Clears only the local flag. Afterwards, CheckableItem returns false for shop mail.
	/// </summary>
	public void GetAppending()
	{
		this.hasAppendings = false;
	}

	/// <summary>
	/// A null or empty name turns share mode off and stores an empty string rather than null.
	/// </summary>
	public void SetShareUserName(string shareUserName)
	{
		if (string.IsNullOrEmpty(shareUserName))
		{
			this.IsShareMail = false;
			this.shareUserName = string.Empty;
		}
		else
		{
			this.IsShareMail = true;
			this.shareUserName = shareUserName;
		}
	}

	/// <summary>
	/// Non-shop mail is always checkable, while shop mail is checkable only while it still has
	/// appendings.
	/// </summary>
	public bool CheckableItem()
	{
		bool isShopMail = this is MailTitle_Shop;
		return !isShopMail || (isShopMail && this.hasAppendings);
	}

	/// <summary>
	/// Each call prepends the name again. For example, name "X" and summary "S" give "X S", and a
	/// second call gives "X X S".
	/// </summary>
	public void UpdateSummary_ForShareMail()
	{
		this.summary = string.Format("{0} {1}", this.shareUserName, this.summary);
	}

	public void ChangeMailType(GameDefine.eMAIL_TYPE mailType)
	{
		this.mailType = mailType;
	}

	protected void SetTime(long sendTime)
	{
		this.sendTime = sendTime;
	}
}

public class MailTitle_Common : IMailTitle
{
	public JsonCommonTitle titleInfo;

	public MailTitle_Common(MAILTITLE titlebuffer) : base(titlebuffer)
	{
		// Parsed from the JSON title text held by the base class. RefreshTitle reads LordName and
		// Title from this object.
		this.titleInfo = fastJSON.JSON.ToObject<JsonCommonTitle>(base.jsonTitle);
		this.RefreshTitle();
	}

    public override void RefreshTitle()
    {
        // The title is the lord name after AiNameInfo.Parse, followed by the JSON title text.
        title = string.Format("{0} {1}", AiNameInfo.Parse(titleInfo.LordName), titleInfo.Title);
    }
}

public class MailTitle_Personal : IMailTitle
{
	public JsonPersonalTitle titleInfo;

	public MailTitle_Personal(MAILTITLE titlebuffer) : base(titlebuffer)
	{
		this.titleInfo = fastJSON.JSON.ToObject<JsonPersonalTitle>(base.jsonTitle);
		this.RefreshTitle();
	}

    public override void RefreshTitle()
    {
        title = titleInfo.Title;
        // The summary decoded by the base constructor is replaced here with the sender's level
        // string plus the merged guild and lord name.
        summary = string.Format("{0} {1}", PublicUIMethod.GetLevelString(titleInfo.LordLevel), PublicUIMethod.MergeGuildAndLordName(titleInfo.GuildNickname, titleInfo.LordName));
    }

    public bool IsBlocked()
    {
        // Looks up the sender UID from the parsed JSON in the BlockList singleton.
        return NrTSingleton<BlockList>.Instance.HasBlocked(titleInfo.SenderUID);
    }
}

public class MailTitle_System : IMailTitle
{
    public JsonSystemTitle TitleInfo;

    public MailTitle_System(MAILTITLE titlebuffer) : base(titlebuffer)
    {
        // RefreshTitle runs first, so when the buffer carries summary bytes, that raw summary
        // overwrites any summary ParseTitle set from LordNameKey.
        this.RefreshTitle();
        if (titlebuffer.SummaryLength > 0)
        {
            summary = TKString.BytesString(titlebuffer.GetSummaryBytes());
        }
    }

    public override void RefreshTitle()
    {
        GameDefine.eMAIL_TYPE eMAIL_TYPE = this.mailType;
        // Scout and weekly guild types get fixed localized titles and never look at jsonTitle.
        switch (eMAIL_TYPE)
        {
            case GameDefine.eMAIL_TYPE.SCOUT_NPC_RECON:
            case GameDefine.eMAIL_TYPE.SCOUT_NPC_RECON_USER:
            case GameDefine.eMAIL_TYPE.SCOUT_REINFORCEMENT:
                {
                    base.title = NTextManager.Instance.GetText("UI_MAIL_SCOUT_BLOCKED_TITLE");
                    return;
                }
            case GameDefine.eMAIL_TYPE.GUILD_RANKING_WEEK:
            case GameDefine.eMAIL_TYPE.GUILD_REWARD_WEEK:
                {
                    base.title = string.Format(NTextManager.Instance.GetText("UI_MAIL_COMRADESHIP_WEEK_TITLE"), NrTSingleton<User>.Instance.LORD.GetName());
                    return;
                }
        }

        // Text starting with "{" is treated as JSON. Any other text is used as the title directly,
        // and a null title becomes empty.
        if (this.jsonTitle != null && this.jsonTitle.StartsWith("{"))
        {
            this.ParseTitle(this.jsonTitle);
        }
        else
        {
            base.title = this.jsonTitle ?? string.Empty;
        }
    }

    /// <summary>
    /// Any exception, from JSON parsing, formatting or lookups, is caught and ignored. In that case
    /// title keeps its earlier value, which is empty on first construction.
    /// </summary>
    private void ParseTitle(string jsonstring)
    {

        try
        {
            this.TitleInfo = JsonUtility.FromJson<JsonSystemTitle>(jsonstring);
            // A TitleKey takes precedence over every IsTextKey branch. Both title and summary then
            // come from text keys.
            if (!string.IsNullOrEmpty(this.TitleInfo.TitleKey))
            {
                title = NTextManager.Instance.GetText(this.TitleInfo.TitleKey);
                summary = NTextManager.Instance.GetText(this.TitleInfo.LordNameKey);
            }
            else
            {
                // IsTextKey 0 means Text is not a text key. Its meaning depends on the mail type:
                // a quest kind, an event index, a reward period or a literal format string.
                if (this.TitleInfo.IsTextKey == 0)
                {
                    if (this.mailType == GameDefine.eMAIL_TYPE.ADVENTURE_MISSION)
                    {
                        int questKind = 0;
                        if (int.TryParse(this.TitleInfo.Text, out questKind))
                        {
                            QuestInfoData questInfoData = QuestInfo.Find(questKind);
                            if (questInfoData != null)
                            {
                                // Only the first ';'-separated segment of the quest subject is
                                // used as the text key. For example, "KEY_A;KEY_B" gives
                                // GetText("KEY_A"). A quest that is not found leaves the title
                                // unchanged.
                                string[] subjectKeys = questInfoData.Subject.Split(new char[]
                                {
                                    ';'
                                });
                                if (subjectKeys.Length > 0)
                                {
                                    title = NTextManager.Instance.GetText(subjectKeys[0]);
                                }
                            }
                        }
                    }
                    else if (this.mailType == GameDefine.eMAIL_TYPE.UPPERENCHANT_EVENT_RANKING_REWARD)
                    {
                        int eventIndex = 0;
                        if (int.TryParse(this.TitleInfo.Text, out eventIndex))
                        {
                            // Index 1 selects the first event title, and every other parsed number
                            // selects the second.
                            if (eventIndex == 1)
                            {
                                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_HELL_EVENT_RANKING_REWARD_TITLE"), NTextManager.Instance.GetText("EVENT_HELL_TITLE_1"));
                            }
                            else
                            {
                                title = string.Format(NTextManager.Instance.GetText("UI_MAIL_HELL_EVENT_RANKING_REWARD_TITLE"), NTextManager.Instance.GetText("EVENT_HELL_TITLE_2"));
                            }
                        }
                    }
                    else if (this.mailType == GameDefine.eMAIL_TYPE.DAILY_EVENT_RANKING_REWARD)
                    {
                        int rewardPeriod = 0;
                        if (int.TryParse(this.TitleInfo.Text, out rewardPeriod))
                        {
                            // 0 selects the weekly title and any other number the daily one. Text
                            // that does not parse as a number leaves the title unchanged.
                            if (rewardPeriod == 0)
                            {
                                title = string.Format(NTextManager.Instance.GetText("MAIL_EVENT_DAILY_RANKING_REWARD_WEEKLY_TITLE"));
                            }
                            else
                            {
                                title = string.Format(NTextManager.Instance.GetText("MAIL_EVENT_DAILY_RANKING_REWARD_DAILY_TITLE"));
                            }
                        }
                    }
                    else
                    {
                        // Text itself is the format string, filled with Params.
                        title = string.Format(this.TitleInfo.Text, this.TitleInfo.Params.ToArray());
                    }
                }
                else if (this.TitleInfo.IsTextKey == 1)
                {
                    // Here Text is a text key whose localized value is formatted with Params.
                    title = string.Format(NTextManager.Instance.GetText(this.TitleInfo.Text), this.TitleInfo.Params.ToArray());
                }
                else if (this.TitleInfo.IsTextKey > 100)
                {
                    // Values above 100 carry a trade city kind offset by 100, so 105 looks up kind
                    // 5. Values from 2 to 100, and negative values, leave the title unchanged.
                    int tradeCityKind = this.TitleInfo.IsTextKey - 100;
                    TradecityInfoData tradecityInfoData = TradecityInfo.Find(tradeCityKind);
                    if (tradecityInfoData == null)
                    {
                        // An unknown trade city leaves the title as it was.
                        return;
                    }
                    title = string.Format(NTextManager.Instance.GetText(this.TitleInfo.Text), NTextManager.Instance.GetText(tradecityInfoData.Name));
                }
            }
        }
        catch (Exception)
        {
        }
    }
}
