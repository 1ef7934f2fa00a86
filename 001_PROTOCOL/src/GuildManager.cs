/*
 * Holds the client's copy of the player's own guild, a separately searched guild, a deduplicated
 * list of guild summaries and a table of required assets keyed by guild, type, kind and field
 * object. Most public methods forward straight to the own-guild object; the rest check names and
 * join conditions with alarm popups, update members' depot totals, and decide UI states such as
 * whether a work can take support or whether to show the guild red point. Clearing the own guild
 * also refreshes the guild flag on the main bottom dialog if that dialog is open. The searched
 * guild is never touched by the own-guild forwards.
 */
using System;
using System.Collections.Generic;
using PROTOCOL.COMMON;
using Datas;
using GameLogic.Field;
using DEFINE;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;
using ASSET = PROTOCOL.COMMON.ASSET;
using GUILD_WORK = PROTOCOL.COMMON.GUILD_WORK;

/// <summary>
/// Reached as a singleton through NrTSingleton, so every caller shares the same guild objects and
/// tables.
/// </summary>
public class GuildManager : NrTSingleton<GuildManager>
{
    long m_lCreateMoney;        // 길드 생성 비용
    short m_iLevelForCreate;    // 길드 생성 조건 레벨
    /// <summary>
    /// Like the two fields above, this is set to zero in the constructor and only read through its
    /// getter in this class.
    /// </summary>
    int m_iMaxGuildNum;
    int m_iMaxApplicantsNum;
    /// <summary>
    /// The player's own guild; nearly every forwarding method reads or changes this one object, and
    /// it is created once and reset with Clear rather than replaced.
    /// </summary>
    Guild m_Guild = new Guild();
    Guild m_SearchedGuild = new Guild();           // 검색된 길드

    /// <summary>
    /// Guild summaries; AddGuildListInfo keeps at most one non-null entry per _id.
    /// </summary>
    List<GuildListInfo> m_listGuildListInfo = new List<GuildListInfo>();
    /// <summary>
    /// Entries are matched on all four of _guildID, _type, _kind and _fieldObjectID; the Set and
    /// ReSet methods upsert on that key.
    /// </summary>
    List<GuildRequireAsset> m_requireAssets = new List<GuildRequireAsset>();

    GuildManager()
    {
        m_lCreateMoney = 0;
        m_iLevelForCreate = 0;
        m_iMaxGuildNum = 0;
        m_iMaxApplicantsNum = 0;
    }

    public void ClearMyGuild()
    {
        // The guild object is cleared in place, so references taken earlier through GetGuild stay
        // valid but see empty data.
        m_Guild.Clear();

        // Redraws the flag on the main bottom dialog so it no longer shows the cleared guild.
        SetGuildFlag();
    }

    public void ClearSearchedGuild()
    {
        m_SearchedGuild.Clear();
    }

    // 모든 길드 정보를 지움.
    public void Clear()
    {
        // Only the own guild is reset; the searched guild, the guild list and the required-asset
        // table keep their contents.
        ClearMyGuild();
    }

    public void AddUpdateInfo(GS_GUILD_UPDATE_ACK ACK)
    {
        m_Guild.AddUpdateInfo(ACK);
    }
    public Guild GetGuild()
    {
        return m_Guild;
    }

    public Guild GetSearchedGuild()
    {
        return m_SearchedGuild;
    }
    public long GetCreateMoney()
    {
        return m_lCreateMoney;
    }

    public short GetLevelForCreate()
    {
        return m_iLevelForCreate;
    }

    public int GetMaxGuildNum()
    {
        return m_iMaxGuildNum;
    }

    public int GetMaxApplicantsNum()
    {
        return m_iMaxApplicantsNum;
    }

    public void AddMemberInfo(GUILDMEMBER_INFO GuildMemberInfo)
    {
        m_Guild.AddMemberInfo(GuildMemberInfo);
    }

    public void AddApplicantInfo(GUILDMEMBER_APPLICANT_INFO GuildApplicantInfo)
    {
        m_Guild.AddApplicantInfo(GuildApplicantInfo);
    }

	public void AddBuildInfo(FIELD_OBJECT_GUILD buildinfo)
	{
		m_Guild.AddBuildInfo(buildinfo);
	}

	public FIELD_GUILD_INFO GetBuildInfoFromCell(long filedobjectid, short cellx, short celly)
	{
		return m_Guild.GetBuildInfoFromCell(filedobjectid, cellx, celly);
	}

	// 작업 가능한 건물인지 테스트
	public FIELD_GUILD_INFO GetLocationBuildInfoFromCell(short cellx, short celly)
	{
		return m_Guild.GetLocationBuildInfoFromCell(cellx, celly);
	}

	public FIELD_GUILD_INFO GetBuildInfoFromFieldObjectID(long fieldobjectid)
	{
		return m_Guild.GetBuildInfoFromFieldObjectID(fieldobjectid);
	}

	public FIELD_GUILD_INFO GetBuildInfoFromKind(int kind)
	{
		// Index 0 picks the first building of this kind, as the two-argument overload would with
		// index 0.
		return m_Guild.GetBuildInfoFromIndex(kind, 0);
	}

	public FIELD_GUILD_INFO GetBuildInfoFromKind(int kind, int index)
	{
		return m_Guild.GetBuildInfoFromIndex(kind, index);
	}

	public FIELD_GUILD_INFO GetFortressInfo()
	{
		return m_Guild.GetFortressInfo();
	}

	public int GetFense_LocationCnt()
	{
		return m_Guild.GetFense_LocationCnt();
	}

	public int GetFense_BuildingCnt()
	{
		return m_Guild.GetFense_BuildingCnt();
	}

	public int GetFense_RepairCnt()
	{
		return m_Guild.GetFense_RepairCnt();
	}

	public int GetFense_NoLocationCnt()
	{
		return m_Guild.GetFense_NoLocationCnt();
	}

	public FIELD_GUILD_INFO GetBuildFenseRepair()
	{
		return m_Guild.GetBuildFenseRepair();
	}

	public FIELD_GUILD_INFO GetBuildFenseNoLocation()
	{
		return m_Guild.GetBuildFenseNoLocation();
	}

	public int GetMine_LocationCnt()
	{
		return m_Guild.GetMine_LocationCnt();
	}

	public int GetMine_BuildingCnt()
	{
		return m_Guild.GetMine_BuildingCnt();
	}

	public int GetMine_NoLocationCnt()
	{
		return m_Guild.GetMine_NoLocationCnt();
	}

	public List<FIELD_GUILD_INFO> GetGuildBuildList()
	{
		return m_Guild.GetGuildBuildList();
	}

	public void RemoveBuild(short cellx, short celly)
	{
		m_Guild.RemoveBuild(cellx, celly);
	}

	public int GetBuildCountFromKind(int kind)
	{
		return m_Guild.GetBuildCountFromKind(kind);
	}


	public void AddWorkInfo(GUILD_WORK_INFO work_info)
	{
		m_Guild.AddWorkInfo(work_info);
	}

	public void AddWorkInfo(GUILD_SUPPORT_WORK work_info)
	{
		m_Guild.AddWorkInfo(work_info);
	}

	public void AddGuildWork(PROTOCOL.FLATBUFFERS.GUILD_WORK work_info)
	{
		m_Guild.AddGuildWork(work_info);

	}

	public long GetGuildID()
	{
		return m_Guild.GetGuildID();
	}

	public short GetLevel()
	{
		return m_Guild.GetLevel();
	}

	public long GetExp()
	{
		return m_Guild.GetExp();
	}

	public string GetGuildName()
	{
		return m_Guild.GetGuildName();
	}

	public string GetGuildNickName()
	{
		return m_Guild.GetGuildNickName();
	}

	public long GetCreateDate()
	{
		return m_Guild.GetCreateDate();
	}

	public byte GetSetImage()
	{
		return m_Guild.GetSetImage();
	}

	public string GetGuildMessage()
	{
		return m_Guild.GetGuildMessage();
	}

	public string GetMasterName()
	{
		return m_Guild.GetMasterName();
	}

	public long GetMasterID()
	{
		return m_Guild.GetMasterID();
	}

	public int GetPoint()
	{
		return m_Guild.GetGuildPoint();
	}

	public string GetNoticeTitle()
	{
		return m_Guild.GetNoticeTitle();
	}

	public string GetNoticeContent()
	{
		return m_Guild.GetNoticeContent();
	}

	public long GetGuildHonorPoint()
	{
		return m_Guild.GetGuildHonorPoint();
	}

	public int GetMaxMemberNum()
	{
		return m_Guild.GetMaxMemberNum();
	}

	public bool IsMaster(long lPersonID)
	{
		return m_Guild.IsMaster(lPersonID);
	}
	public bool IsSubMaster(long lPersonID)
	{
		return m_Guild.IsSubMaster(lPersonID);
	}

	public bool IsOfficer(long lPersonID)
	{
		return m_Guild.IsOfficer(lPersonID);
	}

	public bool IsRankChange( long lPersonID )
	{
		return m_Guild.IsRankChange(lPersonID);
	}

	public bool IsDischargeMember( long lPersonID )
	{
		return m_Guild.IsDischargeMember(lPersonID);
	}

	public bool IsInviteMember(long lPersonID)
	{
		return m_Guild.IsInviteMember(lPersonID);
	}

	/// <summary>
	/// Forwards to the same guild check as IsInviteMember, so both methods return the same answer
	/// for a person.
	/// </summary>
	public bool IsOverRank_Officer(long lPersonID)
	{
		return m_Guild.IsInviteMember(lPersonID);
	}

	public int GetMemberCount()
	{
		return m_Guild.GetMemberCount();
	}

	public GuildMember GetMemberInfoFromIndex(int iIndex)
	{
		return m_Guild.GetMemberInfoFromIndex(iIndex);
	}

	public GuildMember GetMemberInfoFromPersonID(long lPersonID)
	{
		return m_Guild.GetMemberInfoFromPersonID(lPersonID);
	}

	public int GetApplicantCount()
	{
		return m_Guild.GetApplicantCount();
	}

	public int GetWorkCount()
	{
		return m_Guild.GetWorkCount();
	}

	public GUILD_WORK GetGuildWork(int kind, int level)
	{
		return m_Guild.GetGuildWork(kind, level);
	}

	public int GetGuildWorkCount()
	{
		return m_Guild.GetGuildWorkCount();
	}

	public int GetSupportWorkCnt(long uid)
	{
		return m_Guild.GetSupportWorkCnt(uid);
	}

	public bool IsThereSupportWork(long uid)
	{
		return m_Guild.IsThereSupportWork(uid);
	}

	public GuildApplicant GetApplicantInfoFromIndex(int iIndex)
	{
		return m_Guild.GetApplicantInfoFromIndex(iIndex);
	}

	public GuildApplicant GetApplicantInfoFromPersonID(long lPersonID)
	{
		return m_Guild.GetApplicantInfoFromPersonID(lPersonID);
	}

	public void RemoveApplicant(long lPersonID)
	{
		m_Guild.RemoveApplicant(lPersonID);
	}

	public void RemoveGuildMember(long lPersonID)
	{
		m_Guild.RemoveGuildMember(lPersonID);
	}

	public GUILD_WORK_INFO GetWorkInfoFromIndex(int iIndex)
	{
		return m_Guild.GetWorkInfoFromIndex(iIndex);
	}

	public GUILD_WORK_INFO GetWorkInfoFromWorkID(long workidx)
	{
		return m_Guild.GetWorkInfoFromWorkID(workidx);
	}

	public void RemoveWork(long workidx)
	{
		m_Guild.RemoveWork(workidx);
	}

	public void RemoveAllWork()
	{
		m_Guild.RemoveAllWork();
	}

	public void SetImage(byte bySetImage)
	{
		m_Guild.SetImage(bySetImage);
	}

	public bool isMember(long now, GuildMember member)
	{
		return m_Guild.isMember(now , member);
	}

	public bool isRecruit()
	{
		return m_Guild.IsRecruit();
	}

	public string GetRecruitMessage()
	{
		return m_Guild.GetRecruitMessage();
	}

	public int GetMemberNumByRank(GuildDefine.eGUILD_MEMBER_RANK eRank)
	{
		return m_Guild.GetMemberNumByRank(eRank);
	}

	/// <summary>
	/// Decides whether a running work may receive guild support. Nothing is supportable when the
	/// work is already flagged as supported or when the player is the only member. Build, upgrade
	/// and the trap variants are supportable only while more time is left than freeWorkTime: with
	/// 300 left and freeWorkTime 600 the result is false, with 900 left it is true. Repair,
	/// reinforce, cancel, delete and the support-gather or radar commands never are. Trade works
	/// need any time left. Every other command type returns true.
	/// </summary>
	public bool IsPossibleWorkSupport(WORK_INFO workInfo, long freeWorkTime)
	{
		if(workInfo == null) return false;

		if (workInfo.ISSUPPORT == 0 && GetMemberCount() > 1)
		{
			if ( workInfo.COMMANDTYPE == (int)eWORK_COMMAND.BUILD || workInfo.COMMANDTYPE == (int)eWORK_COMMAND.UPGRADE)
			{
				if ((PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) <= freeWorkTime))
					return false;
				else
					return true;
			}
			else if (workInfo.COMMANDTYPE == (int)eWORK_COMMAND.REPAIR
				|| workInfo.COMMANDTYPE == (int)eWORK_COMMAND.REINFORCE
				|| workInfo.COMMANDTYPE == (int)eWORK_COMMAND.BUILD_CANCEL
				|| workInfo.COMMANDTYPE == (int)eWORK_COMMAND.DELETE)
			{
				return false;
			}
			else if (workInfo.COMMANDTYPE == (int)eWORK_COMMAND.TRAP_GUILD_BUILD || workInfo.COMMANDTYPE == (int)eWORK_COMMAND.TRAP_GUILD_UPGRADE)
			{
				if ((PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) <= freeWorkTime))
					return false;
				else
					return true;
			}
			else if (workInfo.COMMANDTYPE == (int)eWORK_COMMAND.GUILD_SUPPORT_GATHER || workInfo.COMMANDTYPE == (int)eWORK_COMMAND.GUILD_SUPPORT_RADAR)
			{
				return false;
			}
			else if (workInfo.COMMANDTYPE == (int)eWORK_COMMAND.TRADE || workInfo.COMMANDTYPE == (int)eWORK_COMMAND.TRADE_BADAK)
			{
				// A trade with no time left skips this return and falls through to the final
				// false.
				if (PublicMethod.leftUTCDueDay(workInfo.COMPLETETIME) > 0) return true;
			}
			else
			{
				return true;
			}
		}

		return false;
	}

	#region LIST
	public List<GuildListInfo> GetGuildInfoList() { return m_listGuildListInfo; }

	public void ClearGuildInfoList() { m_listGuildListInfo.Clear(); }

	/// <summary>
	/// Linear scan on _id; a duplicate is dropped and the first stored entry is kept. Null slots
	/// are skipped during the check.
	/// </summary>
	public void AddGuildListInfo(GuildListInfo info)
	{
		for (int i = 0; i < m_listGuildListInfo.Count; i++)
		{
			// Dereferences info._id for each non-null entry, so passing a null info fails as soon
			// as the list holds a non-null item.
			if (m_listGuildListInfo[i] != null && m_listGuildListInfo[i]._id == info._id)
				return;
		}

		m_listGuildListInfo.Add(info);
	}

	/// <summary>
	/// Scans the whole list without stopping early, so a later matching entry would replace an
	/// earlier one; it returns null when nothing matches.
	/// </summary>
	public GuildListInfo GetGuildInfo(long id)
	{
		GuildListInfo ret = null;

		for (int i = 0; i < m_listGuildListInfo.Count; i++)
		{
			if (m_listGuildListInfo[i] == null) continue;

			if (m_listGuildListInfo[i]._id == id)
			{
				ret = m_listGuildListInfo[i];
			}
		}

		return ret;
	}
	#endregion
	#region 시설물 정보
	/// <summary>
	/// Upserts a building by field object id and cell. A match is updated in place, so anything
	/// already holding that object sees the new values. Otherwise a fresh object is filled and
	/// stored, and the caller's instance is not kept by the guild.
	/// </summary>
	public void AddBuildInfo(FIELD_GUILD_INFO build)
	{
		FIELD_GUILD_INFO findInfo = m_Guild.GetBuildInfoFromCell(build.FieldObjectID, build.Cell_X, build.Cell_Y);

		if (findInfo != null)
		{
			findInfo.FieldObjectID = build.FieldObjectID;
			findInfo.GuildID = build.GuildID;
			findInfo.Cell_X = build.Cell_X;
			findInfo.Cell_Y = build.Cell_Y;
			findInfo.Kind = build.Kind;
			findInfo.Level = build.Level;
			findInfo.HP = build.HP;
			findInfo.Status = build.Status;
		}
		else
		{
			FIELD_GUILD_INFO newinfo = new FIELD_GUILD_INFO();
			newinfo.FieldObjectID = build.FieldObjectID;
			newinfo.GuildID = build.GuildID;
			newinfo.Cell_X = build.Cell_X;
			newinfo.Cell_Y = build.Cell_Y;
			newinfo.Kind = build.Kind;
			newinfo.Level = build.Level;
			newinfo.HP = build.HP;
			newinfo.Status = build.Status;

			m_Guild.AddBuildInfo(newinfo);
		}
	}

	#endregion

	public void ChangeGuildMessage(string strGuildMessage, bool isRecruit, string recruitMessage)
	{
		m_Guild.ChangeGuildMessage(strGuildMessage, isRecruit, recruitMessage);
	}

	public void ChangeMemberRank(long lPersonID, GuildDefine.eGUILD_MEMBER_RANK eRank)
	{
		m_Guild.ChangeMemberRank(lPersonID, eRank);
	}

	/// <summary>
	/// Wraps the raw applicant record in an info object through Set before passing it to the same
	/// guild call that the other AddApplicantInfo overload uses.
	/// </summary>
	public void AddApplicantInfo(GUILDMEMBER_APPLICANT applicantinfo)
	{
		GUILDMEMBER_APPLICANT_INFO ginfo = new GUILDMEMBER_APPLICANT_INFO();
		ginfo.Set(applicantinfo);

		m_Guild.AddApplicantInfo(ginfo);
	}

	/// <summary>
	/// Walks backward and removes only one matching entry, the one nearest the end, then stops;
	/// when nothing matches the table is left as it was.
	/// </summary>
	public void DeleteRequireAsset(long i_guildID, byte i_type, int i_kind, long i_fieldObjectID)
	{
		int count = m_requireAssets.Count - 1;
		for (int i = count; i >= 0; --i)
		{
			if (i_guildID != m_requireAssets[i]._guildID) continue;
			if (i_type != m_requireAssets[i]._type) continue;
			if (i_kind != m_requireAssets[i]._kind) continue;
			if (i_fieldObjectID != m_requireAssets[i]._fieldObjectID) continue;

			m_requireAssets.RemoveAt(i);
			break;
		}
	}

	/// <summary>
	/// Upsert that zeroes all five resources for the key. An existing entry is zeroed in place and
	/// the method returns at once; otherwise a new zeroed entry is appended.
	/// </summary>
	public void ReSetRequireAsset(long i_guildID, byte i_type, int i_kind, long i_fieldObjectID)
	{
		int count = m_requireAssets.Count;
		for (int i = 0; i < count; ++i)
		{
			if (i_guildID != m_requireAssets[i]._guildID) continue;
			if (i_type != m_requireAssets[i]._type) continue;
			if (i_kind != m_requireAssets[i]._kind) continue;
			if (i_fieldObjectID != m_requireAssets[i]._fieldObjectID) continue;

			m_requireAssets[i]._asset.i64Food = 0;
			m_requireAssets[i]._asset.i64Oil = 0;
			m_requireAssets[i]._asset.i64Iron = 0;
			m_requireAssets[i]._asset.i64Silver = 0;
			m_requireAssets[i]._asset.i64Gold = 0;

			return;
		}

		GuildRequireAsset requireAsset = new GuildRequireAsset();

		// The new entry's _asset is written to right after construction, so GuildRequireAsset has
		// to create its asset object itself.
		requireAsset._guildID = i_guildID;
		requireAsset._type = i_type;
		requireAsset._kind = i_kind;
		requireAsset._fieldObjectID = i_fieldObjectID;
		requireAsset._asset.i64Food = 0;
		requireAsset._asset.i64Oil = 0;
		requireAsset._asset.i64Iron = 0;
		requireAsset._asset.i64Silver = 0;
		requireAsset._asset.i64Gold = 0;

		m_requireAssets.Add(requireAsset);
	}

	/// <summary>
	/// Upsert that copies the five resource amounts from the flatbuffer asset onto the stored
	/// common asset. An existing key is overwritten in place and no second entry is added.
	/// </summary>
	public void SetRequireAsset(long i_guildID, byte i_type, int i_kind, long i_fieldObjectID, PROTOCOL.FLATBUFFERS.ASSET i_asset)
	{
		int count = m_requireAssets.Count;
		for(int i = 0; i < count; ++i)
		{
			if (i_guildID != m_requireAssets[i]._guildID) continue;
			if (i_type != m_requireAssets[i]._type) continue;
			if (i_kind != m_requireAssets[i]._kind) continue;
			if (i_fieldObjectID != m_requireAssets[i]._fieldObjectID) continue;

			m_requireAssets[i]._asset.i64Food = i_asset.Food;
			m_requireAssets[i]._asset.i64Oil = i_asset.Oil;
			m_requireAssets[i]._asset.i64Iron = i_asset.Iron;
			m_requireAssets[i]._asset.i64Silver = i_asset.Silver;
			m_requireAssets[i]._asset.i64Gold = i_asset.Gold;

			return;
		}

		GuildRequireAsset requireAsset = new GuildRequireAsset();

		requireAsset._guildID = i_guildID;
		requireAsset._type = i_type;
		requireAsset._kind = i_kind;
		requireAsset._fieldObjectID = i_fieldObjectID;
		requireAsset._asset.i64Food = i_asset.Food;
		requireAsset._asset.i64Oil = i_asset.Oil;
		requireAsset._asset.i64Iron = i_asset.Iron;
		requireAsset._asset.i64Silver = i_asset.Silver;
		requireAsset._asset.i64Gold = i_asset.Gold;

		m_requireAssets.Add(requireAsset);
	}

	/// <summary>
	/// Returns the stored asset object itself, so a caller that changes it changes the table. With
	/// no match it returns a new ASSET that is not stored. Leaving out the field object id matches
	/// only entries stored with id 0.
	/// </summary>
	public ASSET GetRequreAsset(long i_guildID, byte i_type, int i_kind, long i_fieldObjectID = 0)
	{
		int count = m_requireAssets.Count;
		for (int i = 0; i < count; ++i)
		{
			if (i_guildID != m_requireAssets[i]._guildID) continue;
			if (i_type != m_requireAssets[i]._type) continue;
			if (i_kind != m_requireAssets[i]._kind) continue;
			if (i_fieldObjectID != m_requireAssets[i]._fieldObjectID) continue;

			return m_requireAssets[i]._asset;
		}
		ASSET asset_result = new ASSET();
		return asset_result;
	}


	/// <summary>
	/// Checks the guild name, the abbreviation and an optional message in a fixed order and stops
	/// at the first failure, opening an alarm and returning false. The order is placeholder text,
	/// bad characters, length without spaces, the abbreviation pattern, name length, abbreviation
	/// length and the message filter. True means every check passed.
	/// </summary>
	public bool NameCheck(string name, string nickname, string guildmsg = null)
	{
		string strBlackText = string.Empty;
		
		string strDefaultName = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CREATE_NAME_INPUT_DESC");
		string strDefaultNickName = ValtaNix.NTextManager.Instance.GetText("UI_GUILD_CREATE_ABBREVIATION_INPUT_DESC");

		// Refuses input still equal to the localized placeholder text of the name or abbreviation
		// fields, so an unedited field is rejected before any format check.
		if(strDefaultName.CompareTo(name) == 0)
		{
			PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popupdlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_NAME_FORMAT_CONDITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return false;
		}
		else if (strDefaultNickName.CompareTo(nickname) == 0)
		{
			PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popupdlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_ABBREVIATION_FORMAT_CONDITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return false;
		}

		if (PublicMethod.CheckingEmojiText(name) ||	//이모티콘포함
			PublicMethod.CheckingSpecialCharcater(name) ||	//특문포함
			PublicMethod.CheckingNameExcludeCharcater(name) //화살표포함
			)
		{
			PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popupdlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_NAME_USE_NUMBER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return false;
		}
		// Runs before the raw length check. For example "ab cd" has length 5, but with its space
		// removed it is 4 long and passes, while "a b c" is reduced to 3 and is rejected here.
		if (!CheckEmptySpace(name))
		{
			PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popupdlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_NAME_FORMAT_CONDITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return false;
		}
		
		// The pattern accepts 3 to 20 letters or digits, but the length test below also demands
		// exactly 3, so only three ASCII letters or digits get through both.
		if (!AbbreviationCheck(nickname))
		{
			PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popupdlg.Set(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_ACRONYM_USE_NUMBER"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return false;
		}

		// Counts the name including spaces: 4 to 20 UTF-16 characters are allowed.
		if (4 > name.Length || 20 < name.Length)
		{
			PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popupdlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_NAME_FORMAT_CONDITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return false;
		}
		if (nickname.Length != 3)
		{
			PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popupdlg.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_ABBREVIATION_FORMAT_CONDITION"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			return false;
		}
		// The message is filtered only when one is given; the word the filter found is written to
		// strBlackText but not shown.
		if (guildmsg != null && !PublicMethod.CheckNickNameFilteringText(guildmsg, out strBlackText))
		{
			MessageBoxDlg pop = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			pop.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING")
				, ValtaNix.NTextManager.Instance.GetText("ERROR_ENTER_BLACKLIST")
				, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
				, null, null, null
				, MessageBoxDlg.DlgTypeFlag.None, null);
			return false;
		}

		return true;
	}

	private bool CheckEmptySpace(string name)
	{
		// Removes only ordinary space characters; tabs and other whitespace still count toward the
		// length.
		string trimmedName = name.Replace(" ", string.Empty);
		if (trimmedName.Length >= 4)
			return true;

		return false;
	}

	private bool AbbreviationCheck(string name)
	{
		System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[0-9a-zA-Z]{3,20}$");
		bool ret = r.IsMatch(name);

		return ret;
	}

	/// <summary>
	/// Compares the applicant's level and point with the guild's join conditions, checking level
	/// first. If both fail, only the level warning opens. A value equal to the condition passes.
	/// </summary>
	public bool ApplyCheck(int level, long point)
	{
		int condition_Level = m_Guild.GetJoinCondition_Level();
		long condition_Point = m_Guild.GetJoinCondition_Point();

		if (level < condition_Level)
		{
			MessageBoxDlg pop = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			pop.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING")
				, ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_JOIN_CONDITION_LIMIT_CASTLE")
				, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
				, null, null, null
				, MessageBoxDlg.DlgTypeFlag.None, null);
			return false;
		}
		if (point < condition_Point)
		{
			MessageBoxDlg pop = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
			pop.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_WARNING")
				, ValtaNix.NTextManager.Instance.GetText("ERROR_GUILD_JOIN_CONDITION_LIMIT_POWER")
				, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")
				, null, null, null
				, MessageBoxDlg.DlgTypeFlag.None, null);
			return false;
		}

		return true;
	}

	public bool IsBuildCountFormUpperLevel(int kind , int level)
	{
		return m_Guild.IsBuildCountFormUpperLevel(kind, level);
	}

	


	/// <summary>
	/// Adds all five resources of sendasset to the member's depot asset and returns the member's
	/// own object, not a copy. It returns null, changing nothing, when the person is not a member.
	/// </summary>
	public ASSET AddDepotAsset(long uid, ASSET sendasset)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			member.DepotAsset.i64Food += sendasset.i64Food;
			member.DepotAsset.i64Oil += sendasset.i64Oil;
			member.DepotAsset.i64Iron += sendasset.i64Iron;
			member.DepotAsset.i64Silver += sendasset.i64Silver;
			member.DepotAsset.i64Gold += sendasset.i64Gold;

			return member.DepotAsset;
		}

		return null;
	}

	public void DepotAssetAllClear()
	{
	}

	/// <summary>
	/// Plays the select sound, then for each guild building of kind 1701 finds the field object at
	/// that building's cell and gives it battle-type timing. For example STARTTIME 1000 and
	/// COMPLETETIME 1600 give a total of 600. The sound plays even when no such building exists.
	/// </summary>
	public void SetRadarsWork(WORK_INFO work)
	{
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		// The build list is fetched again through the guild on each pass and each access rather
		// than held in a local.
		for (int i = 0; i < m_Guild.GetGuildBuildList().Count; i++)
		{
			if (m_Guild.GetGuildBuildList()[i].Kind == 1701)
			{
				FieldObject fieldObject = FieldMapManager.Get(default(FieldType)).fManager.GetFieldObject(m_Guild.GetGuildBuildList()[i].Cell_X, m_Guild.GetGuildBuildList()[i].Cell_Y);

				if (fieldObject != null)
				{
					TimeInfo timeInfo = new TimeInfo();
					timeInfo.timeType = TimeInfo.TimeType.BATTLE;
					timeInfo.progressCompleateTime = work.COMPLETETIME;
					timeInfo.progressTotalSecond = (work.COMPLETETIME - work.STARTTIME);

					fieldObject.SetTimeInfo(timeInfo);

					// The radar is shown only when the field object has a real object; a field
					// object without one keeps just the time info.
					if(fieldObject.GetRealObject() != null)
						fieldObject.GetRealObject().GetComponentInChildren<RadarController>().SetVisible(true, timeInfo.progressTotalSecond);
				}
			}
		}
	}
	/// <summary>
	/// Overwrites the member's depot amounts with the given values. The parameter order is food,
	/// iron, oil, silver, gold, but the fields are assigned by name, so oil and iron still land in
	/// the right places.
	/// </summary>
	public ASSET SetDepotAsset(long uid, long food, long iron, long oil, long silver, long gold)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			member.DepotAsset.i64Food = food;
			member.DepotAsset.i64Oil = oil;
			member.DepotAsset.i64Iron = iron;
			member.DepotAsset.i64Silver = silver;
			member.DepotAsset.i64Gold = gold;

			return member.DepotAsset;
		}

		return null;
	}

	public ASSET AddDepotAsset(long uid, long food, long iron, long oil, long silver, long gold)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			member.DepotAsset.i64Food += food;
			member.DepotAsset.i64Oil += oil;
			member.DepotAsset.i64Iron += iron;
			member.DepotAsset.i64Silver += silver;
			member.DepotAsset.i64Gold += gold;

			return member.DepotAsset;
		}

		return null;
	}

	public ASSET GetDepotAsset(long uid)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			return member.DepotAsset;
		}

		return null;
	}

	public long GetDepotDayMaxAsset()
	{
		Guild guild = GetGuild();
		return guild.GetMaxDayDepotAsset();
	}

	/// <summary>
	/// Weighted total of the member's depot: food and iron count once, oil six times, silver 24
	/// times, and gold is not counted. For example food 100, iron 50, oil 10 and silver 2 give 100
	/// + 50 + 60 + 48 = 258. A non-member gives 0.
	/// </summary>
	public long GetDepotAssetAmount(long uid)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			return member.DepotAsset.i64Food + member.DepotAsset.i64Iron + (member.DepotAsset.i64Oil * 6L) + (member.DepotAsset.i64Silver * 24L);
		}

		return 0;
	}


	/// <summary>
	/// Adds food, oil, iron and silver to the member's daily depot total; gold in asset is not
	/// added by this overload.
	/// </summary>
	public ASSET AddDayDepotAsset(long uid, ASSET asset)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			member.DepotDayTotalAsset.i64Food += asset.i64Food;
			member.DepotDayTotalAsset.i64Oil += asset.i64Oil;
			member.DepotDayTotalAsset.i64Iron += asset.i64Iron;
			member.DepotDayTotalAsset.i64Silver += asset.i64Silver;
			return member.DepotDayTotalAsset;
		}

		return null;
	}

	public ASSET SetDepotDayAsset(long uid, long food, long iron, long oil, long silver, long gold)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			member.DepotDayTotalAsset.i64Food = food;
			member.DepotDayTotalAsset.i64Oil = oil;
			member.DepotDayTotalAsset.i64Iron = iron;
			member.DepotDayTotalAsset.i64Silver = silver;
			member.DepotDayTotalAsset.i64Gold = gold;

			return member.DepotDayTotalAsset;
		}

		return null;
	}

	public ASSET AddDayDepotAsset(long uid, long food, long iron, long oil, long silver, long gold)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			member.DepotDayTotalAsset.i64Food += food;
			member.DepotDayTotalAsset.i64Oil += oil;
			member.DepotDayTotalAsset.i64Iron += iron;
			member.DepotDayTotalAsset.i64Silver += silver;
			member.DepotDayTotalAsset.i64Gold += gold;
			return member.DepotDayTotalAsset;
		}

		return null;
	}
	public ASSET GetDepotDayAsset(long uid)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			return member.DepotDayTotalAsset;
		}

		return null;
	}

	/// <summary>
	/// Uses the same weights as GetDepotAssetAmount, applied to the daily total instead of the
	/// depot: oil times 6, silver times 24, gold left out.
	/// </summary>
	public long GetDepotDayAssetAmount(long uid)
	{
		GuildMember member = GetMemberInfoFromPersonID(uid);
		if (member != null)
		{
			long food = member.DepotDayTotalAsset.i64Food;
			long oil = member.DepotDayTotalAsset.i64Oil;
			long iron = member.DepotDayTotalAsset.i64Iron;
			long silver = member.DepotDayTotalAsset.i64Silver;
			return food + iron + (oil * 6) + (silver * 24);
		}

		return 0;
	}

	/// <summary>
	/// Does nothing when the main bottom dialog is not open, so the flag is only redrawn on a
	/// dialog that exists.
	/// </summary>
	public void SetGuildFlag()
	{
		MainBottomDlg mainBottomDlg = UIFormManager.Instance.FindUIForm<MainBottomDlg>("MainBottomDlg");
		if(null != mainBottomDlg)
		{
			mainBottomDlg.SetGuildFlag();
		}
	}

	/// <summary>
	/// True means the level is below the leave limit level, so the leave restriction does not
	/// apply.
	/// </summary>
	public bool CheckGuildLimitLevel(int level)
	{
		if (level < ConstInfo.GuildLeaveLimitLevel)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Below the limit level the time check is skipped. Otherwise it passes only once the time
	/// since leavedTime is greater than GuildLeaveLimitTime multiplied by 60; a difference exactly
	/// equal to that still returns false.
	/// </summary>
	public bool CheckGuildLimitTime(int level, long leavedTime)
	{
		if (level < ConstInfo.GuildLeaveLimitLevel)
		{
			return true;
		}

		if (PublicMethod.GetDueDay_UTC(0L) - leavedTime > ConstInfo.GuildLeaveLimitTime * 60L)
		{
			return true;
		}

		return false;
	}

	public void ShowGuildJoinLimitTimePopup(long leavedTime)
	{
		PopUpAlarmDlg popupdlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
		popupdlg.Set(GuildJoinLimitTimeMsg(leavedTime), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
	}

	public string GuildJoinLimitTimeMsg(long leavedTime)
	{
		// The time shown is the end of the waiting period, leavedTime plus GuildLeaveLimitTime
		// times 60, the same bound CheckGuildLimitTime tests against.
		return string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_JOIN_LIMIT_TIME"), PublicMethod.leftUTCString(leavedTime + ConstInfo.GuildLeaveLimitTime * 60));
	}

	/// <summary>
	/// Acts only when the effect belongs to the local user, closing the fort buff dialog if it is
	/// open; effects for other users are ignored.
	/// </summary>
	public void GuildBuffSkillEffect(long userID)
	{
		if (userID == NrTSingleton<User>.Instance.UID)
		{
			GuildFortBuffDlg pop = UIFormManager.Instance.FindUIForm<GuildFortBuffDlg>("GuildFortBuffDlg");
			if (null != pop)
			{
				pop.Close();
			}
		}
	}

	bool IsValidByRank(byte InRank)
	{
		// Valid ranks are 1 to 5; 0 and anything from 6 up are refused.
		if (0 >= InRank || 6 <= InRank)
		{
			return false;
		}

		return true;
	}

	bool IsValidByAuthorizationType(GameDefine.eGUILD_RANK_AUTHORITH InAuthType)
	{
		// Valid authority types are 1 to 30 as integers.
		if (0 >= (int)InAuthType || 31 <= (int)InAuthType)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Looks up the authority row for the type and reads the column for the rank, which is one
	/// lower than the rank. For example rank 3 reads column 2. Only a stored value of 1 grants the
	/// authority; an invalid rank, an invalid type or a missing row gives false.
	/// </summary>
	public bool CheckAuthorization(GameDefine.eGUILD_RANK_AUTHORITH InAuthType, byte InRank)
	{
		if (!IsValidByRank(InRank))
		{
			return false;
		}

		if (!IsValidByAuthorizationType(InAuthType))
		{
			return false;
		}

		GuildRankAuthorityInfoData info = GuildRankAuthorityInfo.Find((int)InAuthType);
		if (null == info)
		{
			return false;
		}

		int rank = InRank - 1;
		if (info.GetGuildRank(rank) == 1)
		{
			return true;
		}

		return false;
	}

	// 내가 보낸 지원 작업이 하나라도 있는지
	public bool AnyGuildSupportWork()
	{
		// Counts support works recorded for the local user's UID in the own guild.
		if (GetSupportWorkCnt(NrTSingleton<User>.Instance.UID) > 0)
			return true;

		return false;
	}

	/// <summary>
	/// Decides whether the guild red point shows, trying each reason in turn and returning true at
	/// the first hit. Without a guild (ID 0 or less) or when the local user is not a member it is
	/// false.
	/// </summary>
	public bool IsGuildRedpoint()
	{
		if (m_Guild.GetGuildID() <= 0)
			return false;

		GuildMember mem = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
		if (mem == null)
			return false;

		// Skill reason: some skill must be open and the member's skill cooldown must be under the
		// donation-hours cap. It then counts if the research notice is still unchecked or the
		// cooldown has reached zero.
		if (GetGuild().GetCurrentOpenSkillCountAll() > 0 && mem.GetSkillCoolTime_RemainSec() < Datas.ConstInfo.GuildMemberDonationHourMax)
		{
			if (mem.m_checkNoticeReserch == false || mem.GetSkillCoolTime_RemainSec() == 0)
				return true;
		}

		if (NrTSingleton<User>.Instance.GuildShop.IsShowRedPoint())
		{
			return true;
		}

		// Building reason: a supportable building exists and either the building notice is
		// unchecked or the build cooldown is zero.
		if (GetGuild().GetCountSupportableBuilding() > 0)
		{
			if (mem.m_checkNoticeBuilding == false || mem.GetBuildCoolTime_RemainSec() == 0)
				return true;
		}

		// Pending applicants count only when the guild rank value from the guild object is 4 or
		// higher.
		if (GetGuild().GetApplicantCount() > 0 && GetGuild().GetGuildRank() >= 4)
		{
			return true;
		}

		return false;
	}
}
