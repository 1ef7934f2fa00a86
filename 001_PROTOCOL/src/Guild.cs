/*
 * Holds the client's copy of one guild's state, filled from server protocol messages and queried
 * by game screens. AddGuildInfo and AddUpdateInfo load scalar data, and the Add/Set methods merge
 * per-item messages into lists of members, applicants, buildings, battle reports, notices, logs,
 * buffs and skills. Most merges match on an ID, or on cell plus ID, and overwrite or skip
 * duplicates. Member changes can re-parent the local user's BuffStatManager and raise the static
 * OnChangeMember event. Research skills are pushed into the guild's BuffStatManager. Read notice
 * IDs are kept in PlayerPrefs. m_RessptManager is only set by Clear or AddGuildInfo, so one of
 * them must run before the resource support methods.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using Datas;
using PROTOCOL;
using UnityEngine.Events;

using PROTOCOL.COMMON;

using UnityEngine;
using Vector2 = UnityEngine.Vector2;


//길드 정보
public class Guild
{
	/// <summary>
	/// Static, so every Guild instance shares these handlers; it is raised after member additions
	/// and removals.
	/// </summary>
	public static UnityAction	OnChangeMember;				
	private string				m_strGuildName = string.Empty;			//길드이름
	private string				m_strGuildNickName = string.Empty;		//길드애칭	

	/// <summary>
	/// Bound to the shared ResourceSupportManager.Instance by Clear and AddGuildInfo; it stays null
	/// until one of them runs.
	/// </summary>
	public ResourceSupportManager m_RessptManager { get; private set; }
	private long				m_lGuildID;					//길드ID
	private short				m_iLevel;					//길드레벨
	private long				m_lExp;						//길드경험치
	private long				m_lCreateDate;				//길드생성일
	private byte				m_bySetImage;				//이미지
	private string				m_strGuildMessage = string.Empty;		//길드소개
	private bool				isRecruit;
	private string				m_RecruitMessage = string.Empty;

	private long				m_lMasterID;				//길드장ID	
	private string				m_strMasterName = string.Empty;			//길드장이름
	private int					m_iMaxMeberNum;				//맥스길드멤버수
	private int					m_iGuildPoint;				//길드점수
	private bool				m_bImmediateJoin;			//즉시가입여부
	private int					m_iLevelCondition;			//가입조건-레벨
	private long				m_iPointCondition;			//가입조건-점수
	/// <summary>
	/// Indexed by rank; SetRankTag, GetRankTag and AddGuildInfo only touch indices 0 to
	/// GuildDefine.RANK_MAX - 1.
	/// </summary>
	private string[]			m_strRankTag = new string[5];		//길드직급 호칭!
	private short				m_iRank = 0;				//길드설립순위
	private DEFINE.GameDefine.eLanguage_TYPE	m_eLanguageID;				//길드언어타입
	private short				m_iFlagID = 0;				//길드배경
	private short				m_iSymbolID = 0;			//길드문장
	private string				m_NoticeTitle = string.Empty;			//최근공지사항 제목 CHAT_JOIN_GUILDMEMBER_RES_NOTICE
	private string				m_NoticeContent = string.Empty;		//최근공지사항 내용
	private long				m_Funds;					// 자금
	private long				m_GuildHonor;						//명예 점수
	/// <summary>
	/// Stored point total at m_RelocationTime; GetRelocationPoint adds the points earned since
	/// then.
	/// </summary>
	private int					m_RelocationPoint;					// 재배치 포인트
	private long				m_RelocationTime;					//재배치 포인트 쌓이기 시작한 시간
	/// <summary>
	/// -1 until AddGuildInfo sets it; Clear does not reset it.
	/// </summary>
	private int					m_regionMove = -1;			//지역제한
	private short				m_iNationalFlag;			//지역 국기
	/// <summary>
	/// Recomputed from scratch by CheckNewNotice and decremented by ReadNoticePrefs.
	/// </summary>
	private int					m_NewNoticeCount;			//읽지 않은 공지사항 수

	private List<GuildMember>		m_GuildMemberList = new List<GuildMember>();			//길드멤버 리스트
	private List<GuildApplicant>	m_GuildApplicantList = new List<GuildApplicant>();		//길드가입신청자 리스트
	/// <summary>
	/// Support requests from members, keyed by WorkID for lookups and removal.
	/// </summary>
	private List<GUILD_WORK_INFO>	m_GuildWorkSupportList = new List<GUILD_WORK_INFO>();   //길드 지원 요청 리스트
	private List<GUILD_WORK>		m_GuildWorkList = new List<GUILD_WORK>();				//길드 워크 리스트
	/// <summary>
	/// Buildings are matched by FieldObjectID together with Cell_X and Cell_Y when merging updates.
	/// </summary>
	private List<FIELD_GUILD_INFO>	m_GuildBuildList = new List<FIELD_GUILD_INFO>();		//길드 건설 리스트
	/// <summary>
	/// Holds skill kinds of 20000 and above; SetSkill, GetSkill and DisableCategory route smaller
	/// kinds to m_GuildBuffSkillList.
	/// </summary>
	private List<GUILD_SKILL_INFO>	m_GuildSkillList = new List<GUILD_SKILL_INFO>();		//길드 연구 리스트
	private List<GUILD_SKILL_INFO>	m_GuildBuffSkillList = new List<GUILD_SKILL_INFO>();	//길드 버프 리스트
	private List<GuildBattleReport> m_GuildBattleList = new List<GuildBattleReport>();		//길드 전투 보고 리스트
	private List<GuildNotice>		m_GuildNoticeList = new List<GuildNotice>();			//길드 공지사항 리스트
	private List<GuildLog>			m_GuildLogList = new List<GuildLog>();					//길드 로그 리스트
	private List<Buff>				m_BuffList = new List<Buff>();							// 버프 리스트
	/// <summary>
	/// Loaded from and saved to PlayerPrefs under one key that does not include the guild ID.
	/// </summary>
	private List<long>				m_NoticeIDList = new List<long>();						//읽은 공지사항 ID 리스트

	//시세 트레이딩 // 도시 건설
	public Dictionary<int, QuotesTradeCity> _dicQuotesTradeCityInfo = new Dictionary<int, QuotesTradeCity>();
	/// <summary>
	/// Order matters: GetOccupationCityKind() returns the first entry and the indexed overload
	/// counts from 1.
	/// </summary>
	public List<int> _occupationCityKindList = new List<int>();

	private List<MEMBER_RECOMMEND_INFO>	m_MemberRecommemdList = new List<MEMBER_RECOMMEND_INFO>();	//추천 멤버 리스트

	// 탭
	public GuildTree _guildResearchTree = new GuildTree(); //길드 연구탭 에서 포인트 현황을 나타내는 트리
	public GuildTree _guildSkillTree = new GuildTree(); // 길드 스킬탭 에서 포인트 현황을 나타내는 트리.....

	public Guild()
	{
		
	}

	//길드버프매니져 가져오기	
	public BuffStatManager GetBuffStatManager()
	{
		// The manager is looked up by the current guild ID, so before SetGuildID or AddGuildInfo
		// it is looked up with ID 0.
		return BuffStatManager.Get(GetGuildID(), GameLogic.BuffEx.eBUFF_HOLDER.GUILD);
	}

	//길드id가져오기
	public long GetGuildID()
	{
		return m_lGuildID;
	}
	public long GuildID{get {return GetGuildID();}}	// 프로퍼티
	//길드id설정하기
	public void SetGuildID(long id)
	{
		m_lGuildID = id;
	}

	//길드레벨가져오기
	public short GetLevel()
	{
		return m_iLevel;
	}

	//길드경험치가져오기
	public long GetExp()
	{
		return m_lExp;
	}
	
	//길드이름가져오기
	public string GetGuildName()
	{
		return m_strGuildName;
	}
	
	//길드애칭가져오기
	public string GetGuildNickName()
	{
		return m_strGuildNickName;
	}

	//길드생성일가져오기
	public long GetCreateDate()
	{
		return m_lCreateDate;
	}
	
	//길드이미지가져오기
	public byte GetSetImage()
	{
		return m_bySetImage;
	}
	public void SetImage(byte bySetImage)
	{
		m_bySetImage = bySetImage;
	}
	
	//길드소개가져오기
	public string GetGuildMessage()
	{
		return m_strGuildMessage;
	}
	
	//길드장이름가져오기
	public string GetMasterName()
	{
		return m_strMasterName;
	}
	public void SetMasterName(string name)
	{
		m_strMasterName = name;
	}
	
	//길드장id가져오기
	public long GetMasterID()
	{
		return m_lMasterID;
	}

	
	//맥스길드멤버수가져오기
	public int GetMaxMemberNum()
	{
		return m_iMaxMeberNum;
	}
	
	//길드점수가져오기
	public int GetGuildPoint()
	{
		return m_iGuildPoint;
	}

	//길드명예점수가져오기
	public long GetGuildHonorPoint()
	{
		return m_GuildHonor;
	}
		
	//즉시가입여부가져오기
	public bool GetIsImmediateJoin()
	{
		return m_bImmediateJoin;
	}
	public void SetImmediateJoin(bool bImm)
	{
		m_bImmediateJoin = bImm;
	}
	
	//가입조건-레벨가져오기
	public int GetJoinCondition_Level()
	{
		return m_iLevelCondition;
	}
	public void SetJoinCondition_Level(int level)
	{
		m_iLevelCondition = level;
	}
	
	//가입조건-점수가져오기
	public long GetJoinCondition_Point()
	{
		return m_iPointCondition;
	}
	public void SetJoinCondition_Point(long point)
	{
		m_iPointCondition = point;
	}
	

	//길드설립순위가져오기
	public short GetGuildRank()
	{
		return m_iRank;
	}
	public void SetGuildRank(short rank)
	{
		m_iRank = rank;
	}
	
	//길드언어타입가져오기
	public GameDefine.eLanguage_TYPE GetGuildLanguageID()
	{
		return m_eLanguageID;
	}
	
	//길드배경가져오기
	public short GetGuildFlagBG()
	{
		return m_iFlagID;
	}
	public void SetGuildFlag(short flagID)
	{
		m_iFlagID = flagID;
	}
	public void SetGuildSymbol(short symbol)
	{
		m_iSymbolID = symbol;
	}
	//길드문장가져오기
	public short GetGuildSymbol()
	{
		return m_iSymbolID;
	}

	//전투보고 리스트 가져오기
	public List<GuildBattleReport> GetGuildBattleList()
	{
		return m_GuildBattleList;
	}

	// 공지사항 리스트 가져오기
	public List<GuildNotice> GetGuildNoticeList()
	{
		return m_GuildNoticeList;
	}

	// 길드 동향 리스트 가져오기
	public List<GuildLog> GetGuildLogList()
	{
		return m_GuildLogList;
	}
	public List<Buff> GetBuffList()
	{
		return m_BuffList;
	}
	public void		SetFunds(long funds)	{m_Funds = funds;}
	public long		GetFunds(){return m_Funds;}
	public void		SetGuildHonor(long honor){m_GuildHonor = honor;}
	public long		GetGuildHonor(){return m_GuildHonor;}

	//서버 길드멤버 리스트 가져오기
	public List<GuildMember> GetGuildMemberList()
	{
		return m_GuildMemberList;
	}

	// 서버 길드멤버 재배치 올 지급된 포인트
	public void SetRelocationPoint(int point)
	{
		m_RelocationPoint = point;
	}

	// 서버 길드멤버 재배치 포인트 쌓이기 시작한 시간
	public void SetRelocationTime(long time)
	{
		m_RelocationTime = time;
	}

	public long GetRelocationTime()
	{
		return m_RelocationTime;
	}

	// 공지사항 제목
	public void SetNoticeTitle(string title)
	{
		m_NoticeTitle = title;
	}
	public string GetNoticeTitle()
	{
		return m_NoticeTitle;
	}

	// 공지사항
	public void SetNoticeContent(string content)
	{
		m_NoticeContent = content;
	}
	public string GetNoticeContent()
	{
		return m_NoticeContent;
	}

	// 지역제한
	public int GetRegionMove()
	{
		return m_regionMove;
	}

	// 길드원 추천 리스트
	public List<MEMBER_RECOMMEND_INFO> GetMemberRecommemdList()
	{
		return m_MemberRecommemdList;
	}

	/// <summary>
	/// Derives the current relocation points lazily instead of storing a ticking value, capped at
	/// 200. One point accrues per 180 units of the difference between PublicMethod.GetUTCDueDay(0)
	/// and m_RelocationTime. For example, a stored 50 points with 900 units elapsed gives 50 + 5 =
	/// 55. A stored 190 with 3600 elapsed gives 190 + 20 = 210, which is clamped to 200.
	/// </summary>
	public int GetRelocationPoint()
	{
		// An already full stored value skips the time calculation.
		if(m_RelocationPoint == 200)
		{
			return m_RelocationPoint;
		}
		long currTime	= PublicMethod.GetUTCDueDay(0);
		long calcTime	= currTime - m_RelocationTime;
		// Integer division drops partial intervals, so 179 elapsed units add nothing.
		int calcPoint	= (int)(calcTime / 180);
		if(m_RelocationPoint + calcPoint > 200)
		{
			return 200;
		}
		return m_RelocationPoint + calcPoint;
	}

	/// <summary>
	/// Returns the first occupied city kind, or 0 when the guild holds none.
	/// </summary>
	public int GetOccupationCityKind()
	{
		if(_occupationCityKindList.Count > 0)
			return _occupationCityKindList[0];
		return 0;
	}
	public List<int> GetOccupationCityList()
	{
		return _occupationCityKindList;
	}

	/// <summary>
	/// One-based index: index 1 returns element 0. Index 0, a negative index, or one above Count
	/// returns -1. With two cities, index 2 is valid and index 3 returns -1.
	/// </summary>
	public int GetOccupationCityKind(int index)
	{
		if(1 > index)
			return -1;
		if(_occupationCityKindList.Count < index)
			return -1;

		return _occupationCityKindList[index-1];
	}

	/// <summary>
	/// Out-of-range ranks are ignored silently rather than throwing.
	/// </summary>
	public void SetRankTag(int iRank, string strTag)
	{
		if (0 > iRank || GuildDefine.RANK_MAX <= iRank)
		{
			return;
		}

		m_strRankTag[iRank] = strTag;
	}

	public string GetRankTag(int iRank)
	{ 
		// Out-of-range ranks read as an empty string.
		if(0 > iRank || GuildDefine.RANK_MAX <= iRank)
		{
			return string.Empty;
		}

		return m_strRankTag[iRank];
	}

	public void SetNationalFlag(short i_flag)
	{
		m_iNationalFlag = i_flag;
	}

	public short GetNationalFlag()
	{
		return m_iNationalFlag;
	}
	
	//Clear
	public void Clear()
	{
		m_lGuildID = 0;
		m_iLevel = 0;
		m_lExp = 0;
		m_strGuildName = string.Empty;
		m_strGuildNickName = string.Empty;
		m_lCreateDate = 0;
		m_bySetImage = 0;
		m_strGuildMessage = string.Empty;
		m_lMasterID = 0;
		m_strMasterName = string.Empty;
		m_iMaxMeberNum = 0;
		m_iGuildPoint = 0;

		isRecruit = false;
		m_RecruitMessage = string.Empty;
		m_bImmediateJoin = false;
		m_iLevelCondition = 0;
		m_iPointCondition = 0;
		m_iRank = 0;
		// L_NONE marks the language as unset, instead of the enum's default.
		m_eLanguageID = global::DEFINE.GameDefine.eLanguage_TYPE.L_NONE;
		m_iFlagID = 0;
		m_iSymbolID = 0;
		m_iNationalFlag = 0;
		
		m_GuildMemberList.Clear();
		m_GuildApplicantList.Clear();
		m_GuildBattleList.Clear();
		m_GuildNoticeList.Clear();
		m_GuildLogList.Clear();
		m_BuffList.Clear();
		m_NoticeIDList.Clear();
		
		m_GuildBuildList.Clear();
		m_GuildWorkList.Clear();
		m_GuildWorkSupportList.Clear();
		m_NewNoticeCount = 0;

		m_GuildHonor = 0;

		m_RelocationPoint = 0;
		m_RelocationTime = 0;
		_occupationCityKindList.Clear();
		_guildResearchTree.Clear(); //길드 연구탭 에서 포인트 현황을 나타내는 트리
		_guildSkillTree.Clear(); // 길드 스킬탭 에서 포인트 현황을 나타내는 트리.....

		m_GuildSkillList.Clear();
		m_GuildBuffSkillList.Clear();

		m_MemberRecommemdList.Clear();
		m_NoticeContent = string.Empty;

		// Rebinds to the shared singleton and empties it, which clears resource support data for
		// every holder of that instance.
		m_RessptManager = ResourceSupportManager.Instance;
		m_RessptManager.Clear();

		RemoveAllWork();
	}
	
	//길드정보 추가하기
	public void AddGuildInfo(long guildID, long createDate, byte setImage, int point, short rank, byte immediateJoin, int levelCondition, 
		long pointCondition, int maxMemberNum, short languageID, short flagID, short symbolID, string guildName, string guildNickName, 
		long masterID, string masterName, string guildMessage, string recruitMessage, long funds, long guildHonor, int relocationpoint, long relocationtime,
		short nationalflag, string guildNoticeTitle, string guildNoticeContent, string[] RankTags = null, int regionMove = -1)
	{
		// Every scalar field is overwritten from the message. The list fields are left alone and
		// are filled by the separate Add methods.
		m_lGuildID = guildID;
		m_lCreateDate = createDate;
		m_bySetImage = setImage;
		m_iGuildPoint = point;
		m_iRank = rank;
		// Any nonzero byte becomes true.
		m_bImmediateJoin = System.Convert.ToBoolean(immediateJoin);
		m_iLevelCondition = levelCondition;
		m_iPointCondition = pointCondition;
		m_iMaxMeberNum = maxMemberNum;
		m_eLanguageID = (DEFINE.GameDefine.eLanguage_TYPE)languageID;
		m_iFlagID = flagID;
		m_iSymbolID = symbolID;
		m_strGuildName = guildName;
		m_strGuildNickName = guildNickName;
		m_lMasterID = masterID;
		m_strMasterName = masterName;
		m_strGuildMessage = guildMessage;	
		m_RecruitMessage = recruitMessage;
		m_Funds = funds;
		m_GuildHonor = guildHonor;
		m_RelocationPoint = relocationpoint;
		m_RelocationTime = relocationtime;
		m_iNationalFlag = nationalflag;
		m_regionMove = regionMove;

		// Read-notice history is only loaded when the local user belongs to this guild, so
		// browsing another guild's info does not disturb it.
		if (User.Instance.IsInGuild(m_lGuildID))
		{
			LoadNoticeIDPrefs();
		}

		// A tag array shorter than RANK_MAX, or null, is not partly copied: every tag is reset to
		// empty instead.
		if (null != RankTags && global::DEFINE.GuildDefine.RANK_MAX <= RankTags.Length)
		{
			for (int i = 0; i < global::DEFINE.GuildDefine.RANK_MAX; ++i )
			{
				m_strRankTag[i] = RankTags[i];
			}
		}
		else 
		{
			for (int i = 0; i < global::DEFINE.GuildDefine.RANK_MAX; ++i )
			{
				m_strRankTag[i] = string.Empty;
			}
		}

		// Null title or content from the message are stored as empty strings so getters never
		// return null.
		if (null != guildNoticeTitle)
		{
			m_NoticeTitle = guildNoticeTitle;
		}
		else 
		{
			m_NoticeTitle = string.Empty;
		}

		if (null != guildNoticeContent)
		{
			m_NoticeContent = guildNoticeContent;
		}
		else 
		{
			m_NoticeContent = string.Empty;			
		}

		// Binds the resource support manager, which AddRessptRequestInfo and
		// UpdateRessptRequestInfo depend on.
		m_RessptManager = ResourceSupportManager.Instance;
	}

	//길드멤버 추가하기
	public void AddMemberInfo(GUILDMEMBER_INFO GuildMemberInfo)
	{
		// Null slots are skipped, and a PersonID already in the list makes the call a no-op.
		for(int i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{
			if( m_GuildMemberList[i] == null ) continue;
	
			// 이미 가입된 회원이라면 추가 하지 않는다.
			if (m_GuildMemberList[i].GetPersonID() == GuildMemberInfo.PersonID)
			{
				return;
			}

		}
		
		GuildMember member = new GuildMember(GuildMemberInfo);
		m_GuildMemberList.Add(member);

		// From here on, only the local user's own entry continues. Its buff manager is parented to
		// the guild's so guild buffs apply to it, and only then is OnChangeMember raised. Adding
		// another member through this overload raises no event.
		if (User.Instance.UID != member.GetPersonID()) return;

		User.Instance.GetBuffStatManager().Parent = this.GetBuffStatManager();

		if (null != OnChangeMember)
		{
			OnChangeMember();
		}
	}

	/// <summary>
	/// Unlike the other overload, this one returns false on a duplicate PersonID, raises
	/// OnChangeMember for any newly added member, and does not touch the local user's buff manager.
	/// </summary>
	public bool AddMemberInfo(PROTOCOL.FLATBUFFERS.GUILDMEMBER guildmember)
	{
		for (int i = 0; i < m_GuildMemberList.Count; ++i)
		{
			if (m_GuildMemberList[i] == null) continue;
		
			if (m_GuildMemberList[i].GetPersonID() == guildmember.PersonID)
			{
				return false;
			}
		}
		
		GuildMember member = new GuildMember(guildmember);
		m_GuildMemberList.Add(member);
		if (null != OnChangeMember)
		{
			OnChangeMember();
		}
		return true;
	}

	/// <summary>
	/// Upserts a member: an existing entry with the same PersonID is updated field by field,
	/// keeping the same GuildMember object. If none exists, it is added through AddMemberInfo. Only
	/// the add path raises OnChangeMember.
	/// </summary>
	public void SetMemberInfo(PROTOCOL.FLATBUFFERS.GUILDMEMBER guildmember)
	{
		for (int i = 0; i < m_GuildMemberList.Count; ++i)
		{
			if (m_GuildMemberList[i] == null) continue;
		
			if (m_GuildMemberList[i].GetPersonID() == guildmember.PersonID)
			{
				m_GuildMemberList[i].CellX = guildmember.CellX;
				m_GuildMemberList[i].CellY = guildmember.CellY;
				m_GuildMemberList[i].m_i64BattlePower = guildmember.BattlePower;
				m_GuildMemberList[i].m_i64LastFundsReceiveTime = guildmember.LastFundsReceiveTime;
				m_GuildMemberList[i].m_i64LastFunds = guildmember.LastFunds;
				m_GuildMemberList[i].m_i8IsOnline = guildmember.IsOnline;
				m_GuildMemberList[i].m_iLevel = guildmember.Level;
				m_GuildMemberList[i].m_eRank = (GuildDefine.eGUILD_MEMBER_RANK)guildmember.Rank;
				m_GuildMemberList[i].m_lLoginDate = guildmember.LoginDate;
				m_GuildMemberList[i].m_iFaceCharKind = guildmember.FaceCharKind;
				// The character name bytes are decoded by TKString.BytesStringDiscard0 before
				// being stored.
				m_GuildMemberList[i].m_strCharName = TKString.BytesStringDiscard0(guildmember.GetCharNameBytes());
				m_GuildMemberList[i].m_i64BuildCoolTime = guildmember.BuildCoolTime;
				m_GuildMemberList[i].m_i64BuildLastCoolTime = guildmember.BuildLastCoolTime;
				m_GuildMemberList[i].m_i64SkillCoolTime = guildmember.SkillCoolTime;
				m_GuildMemberList[i].m_i64SkillLastCoolTime = guildmember.SkillLastCoolTime;
				m_GuildMemberList[i].m_i64Contribution = guildmember.Contribution;
				m_GuildMemberList[i].m_i64LastFundsReceiveTime = guildmember.LastFundsReceiveTime;
				m_GuildMemberList[i].m_i64LastFunds = guildmember.LastFunds;
				m_GuildMemberList[i].m_i64Comradeship = guildmember.Comradeship;

				m_GuildMemberList[i].m_resAssetKind		= guildmember.ResAssetKind;
				m_GuildMemberList[i].m_resTodayRecv		= guildmember.ResTodayReceived;
				m_GuildMemberList[i].m_resLastReq		= guildmember.ResLastReqTime;
				m_GuildMemberList[i].m_resResetTime		= guildmember.ResResetTime;
				return;
			}
		}
		AddMemberInfo(guildmember);
	}

	/// <summary>
	/// Sums the m_i64BattlePower field of every non-null member. GetTotalGuildBattlePower sums
	/// GetBattlePower() instead.
	/// </summary>
	public long GetBattlePower()
	{
		long battlePower = 0;
		for(int i=0; i<m_GuildMemberList.Count; ++i)
		{
			if( m_GuildMemberList[i] == null ) continue;
			battlePower += m_GuildMemberList[i].m_i64BattlePower;
		}

		return battlePower;
	}
		//길드가입신청자 추가하기
	public void AddApplicantInfo(PROTOCOL.FLATBUFFERS.GUILDMEMBER_APPLICANT applicantinfo)
	{
		// An applicant already present only gets battle power and online state refreshed; other
		// fields keep their first values.
		for(int i = 0 ; i < m_GuildApplicantList.Count ; ++i )
		{
			if( m_GuildApplicantList[i] == null ) continue;
			
			if(m_GuildApplicantList[i].GetPersonID() == applicantinfo.PersonID)
			{
				m_GuildApplicantList[i].SetBattlePower(applicantinfo.BattlePower);
				m_GuildApplicantList[i].SetOnline((byte)applicantinfo.IsOnline);
				return;
			}
		}
		
		GuildApplicant member = new GuildApplicant(applicantinfo);
		m_GuildApplicantList.Add(member);
	}

		//길드가입신청자 추가하기
	public void AddApplicantInfo(GUILDMEMBER_APPLICANT_INFO GuildApplicantInfo)
	{				
		// This overload appends without checking for an existing applicant with the same PersonID.
		GuildApplicant member = new GuildApplicant(GuildApplicantInfo);
		m_GuildApplicantList.Add(member);
	}

	//길드 지원 요청 리스트 추가
	public void AddWorkInfo(GUILD_WORK_INFO work_info)
	{
		// Stores the passed object itself, with no duplicate check on WorkID.
		m_GuildWorkSupportList.Add(work_info);
	}
	//길드 건설 리스트 추가
	public void AddBuildInfo(FIELD_GUILD_INFO build_info)
	{
		// Matches on FieldObjectID and cell together. A match is updated in place, so the list
		// keeps its original object and the argument is discarded; otherwise the argument object
		// itself is stored.
		FIELD_GUILD_INFO search_info = GetBuildInfoFromCell(build_info.FieldObjectID, build_info.Cell_X, build_info.Cell_Y);
		if(null != search_info)
		{
			search_info.FieldObjectID = build_info.FieldObjectID;
			search_info.GuildID = build_info.GuildID;				
			search_info.Cell_X = build_info.Cell_X;
			search_info.Cell_Y = build_info.Cell_Y;
			search_info.Kind = build_info.Kind;
			search_info.Level = build_info.Level;
			search_info.HP = build_info.HP;
			search_info.Status = build_info.Status;
		}
		else
		{
			m_GuildBuildList.Add(build_info);
		}
		
	}

	// 버프 리스트 추가
	public void AddBuff(Buff buff)
	{
		// Buffs are unique by m_iBuffkind: a matching entry is replaced by the new object,
		// otherwise the buff is appended.
		for(int i = 0 ; i < m_BuffList.Count ; ++i )
		{
			if( m_BuffList[i] == null ) continue;
	
			if( m_BuffList[i].m_iBuffkind == buff.m_iBuffkind )
			{
				m_BuffList[i] = buff;
				return;
			}
		}
		m_BuffList.Add(buff);
	}
	
	//길드 건설 리스트 추가
	public void AddBuildInfo(PROTOCOL.FLATBUFFERS.FIELD_OBJECT_GUILD build_info)
	{
		// Same match rule as the FIELD_GUILD_INFO overload. This one also copies the three Value
		// slots and DisposTime. GuildNickName is only written when a new entry is created, so
		// updates keep the name first received.
		FIELD_GUILD_INFO search_info = GetBuildInfoFromCell(build_info.FieldObjectID, build_info.CellX, build_info.CellY);
		if(null != search_info)
		{
			search_info.FieldObjectID = build_info.FieldObjectID;
			search_info.GuildID = build_info.GuildID;				
			search_info.Cell_X = build_info.CellX;
			search_info.Cell_Y = build_info.CellY;
			search_info.Kind = build_info.Kind;
			search_info.Level = build_info.Level;
			search_info.HP = build_info.HP;
			search_info.Status = (byte)build_info.Status;
		
			search_info.Value[0] = build_info.Value1;
			search_info.Value[1] = build_info.Value2;
			search_info.Value[2] = build_info.Value3;
			search_info.DisposTime = build_info.DisposTime;
		}
		else
		{
			FIELD_GUILD_INFO build_data = new FIELD_GUILD_INFO();
			TKString.StringChar(TKString.BytesString(build_info.GetGuildNickNameBytes()), ref build_data.GuildNickName);
			
			build_data.FieldObjectID = build_info.FieldObjectID;
			build_data.GuildID = build_info.GuildID;				
			build_data.Cell_X = build_info.CellX;
			build_data.Cell_Y = build_info.CellY;
			build_data.Kind = build_info.Kind;
			build_data.Level = build_info.Level;
			build_data.HP = build_info.HP;
			build_data.Status = (byte)build_info.Status;
		
			build_data.Value[0] = build_info.Value1;
			build_data.Value[1] = build_info.Value2;
			build_data.Value[2] = build_info.Value3;
			build_data.DisposTime = build_info.DisposTime;

			m_GuildBuildList.Add(build_data);
		}
	}

	//길드 지원 요청 리스트 추가
	public void AddWorkInfo(PROTOCOL.FLATBUFFERS.GUILD_SUPPORT_WORK work_info)
	{
		// Converts the protocol record into a GUILD_WORK_INFO and appends it; repeated WorkIDs are
		// not merged.
		GUILD_WORK_INFO temp_info = new GUILD_WORK_INFO();
		TKString.StringChar(TKString.BytesString(work_info.GetLordNameBytes()), ref temp_info.LordName);
		temp_info.WorkID = work_info.WorkID;
		temp_info.GuildID = work_info.GuildID;
		temp_info.UserID = work_info.UserID;
		temp_info.LordImage = work_info.LordImage;
		temp_info.WorkType = (byte)work_info.WorkType;
		temp_info.WorkKind = work_info.WorkKind;
		temp_info.StartTime = work_info.StartTime;
		temp_info.CompleteTime = work_info.CompleteTime;
		temp_info.SupportCount = work_info.SupportCount;
		temp_info.MaxSupportCount = work_info.MaxSupportCount;
		temp_info.profilePath = TKString.BytesString(work_info.GetProfilePathBytes());

		m_GuildWorkSupportList.Add(temp_info);
	}

	/// <summary>
	/// Overwrites only the editable profile fields; recruit flag, join conditions and member data
	/// are untouched.
	/// </summary>
	public void AddUpdateInfo(PROTOCOL.FLATBUFFERS.GS_GUILD_UPDATE_ACK update_info)
	{
		m_strGuildName = TKString.BytesString(update_info.GetGuildNameBytes());
		m_strGuildNickName = TKString.BytesString(update_info.GetGuildNickNameBytes());
		m_strGuildMessage = TKString.BytesString(update_info.GetGuildMessageBytes());
		m_RecruitMessage = TKString.BytesString(update_info.GetRecruitMessageBytes());
		m_eLanguageID = (DEFINE.GameDefine.eLanguage_TYPE)update_info.LanguageID;
		m_iFlagID = update_info.FlagInfo.FlagID;
		m_iSymbolID = update_info.FlagInfo.SymbolID;
	}
	
	// GUILD_WORK 추가
	public void AddGuildWork(PROTOCOL.FLATBUFFERS.GUILD_WORK guild_work)
	{
		// Appends without checking for an existing Kind and Level pair; GetGuildWork returns the
		// first match.
		GUILD_WORK gwork = new GUILD_WORK();
		gwork.Set(guild_work);
		m_GuildWorkList.Add(gwork);
	}

	/// <summary>
	/// Asks the main field map's object at the report's MyCellX and MyCellY to refresh its info.
	/// Nothing happens when the report, map, manager or object is missing.
	/// </summary>
	public void RefreshCastleInfoDlg(GuildBattleReport report)
	{
		if(null  == report)
			return;
		
		FieldMapMono mapMono = FieldMapManager.Get(GameLogic.Field.FieldType.MAIN);
		if (mapMono != null && mapMono.fManager != null)
		{
			FieldObject fieldObject = mapMono.fManager.GetFieldObject(report.MyCellX, report.MyCellY);
			if(null != fieldObject)
			{
				fieldObject._UpdateInfo();
			}
		}
	}

	/// <summary>
	/// 전투보고 추가하기
	/// </summary>
	/// <param name="ack"></param>
	public void AddBattleReport(PROTOCOL.FLATBUFFERS.GS_GUILD_BATTLE_REPORT_ACK ack)
	{
		// Page 0 starts a fresh list; later pages merge into what earlier pages loaded.
		if (ack.CurPageNum == 0)
		{
			m_GuildBattleList.Clear();
		}

		for (int i = 0; i < ack.BattleReportLength; i++)
        {
			PROTOCOL.FLATBUFFERS.GUILD_BATTLE_REPORT report = ack.GetBattleReport(i);
			// Reports flagged as not IsCorrectData are dropped.
			if (!report.IsCorrectData)
				continue;

			bool bExist = false;
			// ShipGroupID is the duplicate key, so a report repeated across pages is kept once.
			for (int j = 0; j < m_GuildBattleList.Count; j++) 
			{
				if (m_GuildBattleList[j].ShipGroupID == report.ShipGroupID) 
				{
					bExist = true;
					break;
				}
			}

			if (bExist) continue;

            GuildBattleReport gbr = new GuildBattleReport();
            gbr.Set(report);
			m_GuildBattleList.Add(gbr);
        }

		// The list ends sorted by ascending StartTime, and every report then refreshes its castle
		// object on the map.
		m_GuildBattleList.Sort((GuildBattleReport a, GuildBattleReport b) =>{return a.StartTime.CompareTo(b.StartTime);});
		m_GuildBattleList.ForEach(x => { RefreshCastleInfoDlg(x);});
    }

	/// <summary>
	/// Appends without a duplicate check or re-sort, then refreshes the castle object at the
	/// report's position.
	/// </summary>
	public void AddBattleReport(PROTOCOL.FLATBUFFERS.GUILD_BATTLE_REPORT report)
	{
		GuildBattleReport gbr =  new GuildBattleReport();
		gbr.Set(report);
		m_GuildBattleList.Add(gbr);

		RefreshCastleInfoDlg(gbr);
	}

	/// <summary>
	/// 길드전투 보고리스트
	/// </summary>
	/// <param name="leaderID"></param>
	/// <returns></returns>
	public List<GuildBattleReport> GetUserRallyWaitList(long leaderID)
	{
		// Keeps RALLY reports by USER or MONSTER types whose LeaderUserID equals leaderID; the
		// result is a new list in current order.
		List<GuildBattleReport> returnList = new List<GuildBattleReport>();
		for (int i = 0; i < m_GuildBattleList.Count; i++)
		{
			GuildBattleReport report = m_GuildBattleList[i];
			if (null == report)
				continue;

			if (report.userType == GameDefine.eWT_USER_TYPE.USER || report.userType == GameDefine.eWT_USER_TYPE.MONSTER)
			{
				if (report.actionType == GameDefine.eWT_ACTION_TYPE.RALLY && report.LeaderUserID == leaderID)
					returnList.Add(report);
			}
		}

		return returnList;
	}

	/// <summary>
	/// 집결병력 수 구하기
	/// </summary>
	/// <param name="rallyID"></param>
	/// <returns></returns>
	public int GetRallyCount(long rallyID)
	{
		// Counts the same report types as GetUserRallyWaitList, but matched by rallyID instead of
		// leader.
		int rallyCount = 0;
		for (int i = 0; i < m_GuildBattleList.Count; i++)
		{
			GuildBattleReport report = m_GuildBattleList[i];
			if (null == report)
				continue;

			if (report.userType == GameDefine.eWT_USER_TYPE.USER || report.userType == GameDefine.eWT_USER_TYPE.MONSTER)
			{
				if (report.actionType == GameDefine.eWT_ACTION_TYPE.RALLY && report.rallyID == rallyID)
					rallyCount++;
			}
		}

		return rallyCount;
	}
	/// <summary>
	/// 마지막 출병유저의 집결부대 찾기
	/// </summary>
	/// <returns></returns>
	public GuildBattleReport GetFirstRallyReport()
	{
		// Returns the first non-null report. After the paged AddBattleReport this is the one with
		// the earliest StartTime; single appends are not sorted in.
		for (int i = 0; i < m_GuildBattleList.Count; i++)
		{
			GuildBattleReport report = m_GuildBattleList[i];
			if (null == report)
				continue;
			return report;
		}

		return null;
	}

	/// <summary>
	/// 해당 위치에 한부대 찾기
	/// </summary>
	/// <param name="myPosX"></param>
	/// <param name="myPosY"></param>
	/// <param name="isRallyOnly"></param>
	/// <returns></returns>
	public GuildBattleReport GetRallyReportFromMyPos(int myPosX, int myPosY, bool isRallyOnly = false)
	{
		// Returns the first report at the given cell. With isRallyOnly, non-rally-attack reports
		// at that cell are skipped and the search continues.
		for (int i = 0; i < m_GuildBattleList.Count; i++)
		{
			GuildBattleReport report = m_GuildBattleList[i];
			if (null == report)
				continue;

			if (report.MyCellX == myPosX && report.MyCellY == myPosY)
			{
				if(isRallyOnly && !report.IsRallyAttack())
					continue;

				return report;
			}
		}

		return null;
	}


	// 공격 집결
	public int GetAttackRallyCount()
	{
		// Counts rally attacks whose OtherUserType is GUILD_MEMBER.
		int attackRallyCount = 0;
		for (int i = 0; i < m_GuildBattleList.Count; i++)
		{
			GuildBattleReport report = m_GuildBattleList[i];
			if (null == report)
				continue;
			
			if (!report.IsRallyAttack())
			{
				continue;
			}
			
			if (report.OtherUserType == GameDefine.eWT_USER_TYPE.GUILD_MEMBER)
			{
				attackRallyCount++;
			}
		}
		return attackRallyCount;
	}
	/// <summary>
	/// 방어 출병횟수 구하기
	/// </summary>
	/// <param name="rallyOnly"></param>
	/// <returns></returns>
	public int GetDefenceAttackCount(bool rallyOnly = false)
	{
		// Counts attack reports that are not IsMemberAttack and whose userType is GUILD_MEMBER.
		// With rallyOnly, only the four rally action types listed below pass.
		int attackCnt = 0;
		for (int i = 0; i < m_GuildBattleList.Count; i++)
		{
			GuildBattleReport report = m_GuildBattleList[i];
			if (null == report)
				continue;

			if (report.IsMemberAttack())
			{
				continue;
			}

			if (!report.IsAttackAction())
				continue;

			if (rallyOnly)
			{
				switch (report.actionType)
				{
				case GameDefine.eWT_ACTION_TYPE.RALLY:
				case GameDefine.eWT_ACTION_TYPE.RALLY_MERGE:
				case GameDefine.eWT_ACTION_TYPE.RALLY_REINFORCE:
				case GameDefine.eWT_ACTION_TYPE.RALLY_ALLY_MINE:
					break;
				default:
					continue;
				}
			}
			
			if (report.userType == GameDefine.eWT_USER_TYPE.GUILD_MEMBER)
			{
				attackCnt++;
			}
		}
		return attackCnt;
	}

	/// <summary>
	/// 공격받았는지 체크하기
	/// </summary>
	/// <param name="posX"></param>
	/// <param name="posY"></param>
	/// <returns></returns>
	public bool IsMemberAttacked(int posX, int posY)
	{
		bool isAttacked = false;
		// True when a GUILD_MEMBER report at this cell is an attack action and not the local
		// user's own action; the first such report ends the search.
		foreach (GuildBattleReport report in m_GuildBattleList)
		{
			if (report.MyCellX != posX || report.MyCellY != posY)
				continue;

			if (!report.IsAttackAction())
				continue;

			if (report.userType == GameDefine.eWT_USER_TYPE.GUILD_MEMBER && !report.isMyAction)
			{
				isAttacked = true;
				break;
			}
		}
		return isAttacked;
	}

	//전투보고 리스트
	public int GetBattleStatusCount()
	{		
		return m_GuildBattleList.Count;		
	}		

	//전투보고 유효한 갯수 얻기
	public int GetValidBattleStatusCount()
	{
		// A report counts while PublicMethod.leftUTCDueDay reports time left before its
		// CompleteTime.
		int count = 0;

		foreach (GuildBattleReport info in m_GuildBattleList)
		{
			if(PublicMethod.leftUTCDueDay(info.CompleteTime) > 0)
				count++;
		}

		return count;
	}		

	public int GetValidRallyCount()
	{
		// Same time rule as GetValidBattleStatusCount, limited to reports with a positive rallyID.
		int count = 0;

		foreach (GuildBattleReport info in m_GuildBattleList)
		{
			if (PublicMethod.leftUTCDueDay(info.CompleteTime) > 0 && info.rallyID > 0)
				count++;
		}

		return count;
	}

	//해당 유저가 길드장인지 확인
	public bool IsMaster(long lPersonID)
	{	
		// Returns true only when the PersonID is found and its rank equals MASTER exactly.
		// IsSubMaster and IsOfficer below follow the same pattern with their ranks.
		int i = 0;			
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{			
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{													
				if(m_GuildMemberList[i].GetRank() == GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER)							
					return true;
			}				
		}
		
		return false;
	}
	
	//해당 유저가 부길드장인지 확인
	public bool IsSubMaster(long lPersonID)
	{	
		int i = 0;			
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{			
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{													
				if(m_GuildMemberList[i].GetRank() == GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SUB_MASTER)							
					return true;
			}				
		}
		
		return false;
	}
	
	//해당 유저가 장로인지 확인
	public bool IsOfficer(long lPersonID)
	{	
		int i = 0;			
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{			
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{													
				if(m_GuildMemberList[i].GetRank() == GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_OFFICER)							
					return true;
			}				
		}
		
		return false;
	}
	
	//해당 유저가 직급변경이 가능한지 확인
	public bool IsRankChange(long lPersonID)
	{	
		// Uses >= on the rank enum, so it depends on the numeric order of eGUILD_MEMBER_RANK; any
		// rank at or above SOLDIER passes.
		int i = 0;			
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{			
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{													
				if(m_GuildMemberList[i].GetRank() >= GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SOLDIER)							
					return true;
			}				
		}
		
		return false;
	}
		
	//해당 유저가 내보내기가 가능한지 확인
	public bool IsDischargeMember(long lPersonID)
	{	
		// Same test as IsRankChange: SOLDIER or a higher enum value.
		int i = 0;			
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{			
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{													
				if(m_GuildMemberList[i].GetRank() >= GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_SOLDIER)							
					return true;
			}				
		}
		
		return false;
	}
	
	//해당 유저가 초대가 가능한지 확인
	public bool IsInviteMember(long lPersonID)
	{
		// Requires OFFICER or a higher enum value, the same test as IsOverRank_Officer.
		int i = 0;			
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{			
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{													
				if(m_GuildMemberList[i].GetRank() >= GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_OFFICER)							
					return true;
			}				
		}
		
		return false;
	}
	
	// 장로 이상인지 확인
	public bool IsOverRank_Officer(long lPersonID)
	{
		int i = 0;			
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i )
		{			
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{													
				if(m_GuildMemberList[i].GetRank() >= GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_OFFICER)							
					return true;
			}				
		}
		
		return false;
	}
						
	//길드멤버수가져오기
	public int GetMemberCount()
	{
		return m_GuildMemberList.Count;
	}		
	
	/// <summary>
	/// A member counts as new when the join date is 0 or less than 86400 before now, in the units
	/// of the now argument. With now = 100000 and a join date of 20000, the difference of 80000 is
	/// below the limit, so the member is new.
	/// </summary>
	public bool isMember(long now, GuildMember member)
	{
		if (0 == member.GetJoinDate()) return true;

		// 가입 후 24시간
		long critical = 86400;
		if ((now - member.GetJoinDate()) < critical)
			return true;
		return false;
	}

	//신규멤버수가져오기
	public int GetNewMemberCount()
	{		
		// Takes one timestamp for the whole loop so every member is judged against the same
		// moment.
		long time = PublicMethod.time();

		int cnt = 0;
		
		for (int i = 0; i < m_GuildMemberList.Count; ++i)
		{
			if (isMember(time, m_GuildMemberList[i])) cnt++;
		}			
							
		return cnt;
	}
		
	//길덤버가져오기(Index)
	public GuildMember GetMemberInfoFromIndex(int iIndex)
	{
		// Returns null instead of throwing for an out-of-range index.
		if(iIndex < 0 || iIndex >= m_GuildMemberList.Count)		
			return null;
		
		return m_GuildMemberList[iIndex];
	}	
	
	//길멤버가져오기(Personid)	
	public GuildMember GetMemberInfoFromPersonID(long lPersonID)
	{
		int i = 0;
		
		for(i = 0 ; i < m_GuildMemberList.Count ; ++i)
		{
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{
				return m_GuildMemberList[i];						
			}			
		}
		
		return null;		
	}
	public GuildMember GetMemberInfoFromPos(short _x, short _y)
	{
		// List.Find returns null when no member is at the cell; the first match wins.
		return m_GuildMemberList.Find(x => (x.CellX == _x && x.CellY == _y));
	}
	public GuildMember GetMemberInfoFromUserName( string userName )
	{
		return m_GuildMemberList.Find( x => x.m_strCharName == userName );
	}

			//길드가입신청자수가져오기
	public int GetApplicantCount()
	{
		return m_GuildApplicantList.Count;
	}

	// 유효한 버프리스트가져오기
	public List<Buff> GetActiveBuffList()
	{
		// Builds a new list of buffs with time left before m_lCompleteTime; the stored list is not
		// pruned.
		List<Buff> buffList = new List<Buff>();

		for (int i = 0; i < m_BuffList.Count; i++)
		{
			if(PublicMethod.leftUTCDueDay(m_BuffList[i].m_lCompleteTime) > 0)
				buffList.Add(m_BuffList[i]);
		}

		return buffList;
	}
		
	//길드가입신청자가져오기(Index)
	public GuildApplicant GetApplicantInfoFromIndex(int iIndex)
	{
		if(iIndex < 0 || iIndex >= m_GuildApplicantList.Count)		
			return null;
		
		return m_GuildApplicantList[iIndex];
	}	
	
	//길드신청자가져오기(Personid)	
	public GuildApplicant GetApplicantInfoFromPersonID(long lPersonID)
	{
		int i = 0;
		
		for(i = 0 ; i < m_GuildApplicantList.Count ; ++i)
		{
			if(lPersonID == m_GuildApplicantList[i].GetPersonID())
			{
				return m_GuildApplicantList[i];						
			}			
		}
		
		return null;		
	}

	//길드메세지변경
	public void ChangeGuildMessage(string strGuildMessage, bool _isRecruit, string _GuildMessage)
	{
		// The third argument becomes the recruit message.
		m_strGuildMessage = strGuildMessage;
		isRecruit = _isRecruit;
		m_RecruitMessage = _GuildMessage;
	}

	public int GetWorkCount()
	{
		return m_GuildWorkSupportList.Count;
	}

	// 요청한 길드 지원 리스트 수 반환
	public int GetGuildWorkCount()
	{
		return  m_GuildWorkList.Count;
	}
	//길드 지원 요청 리스트 지원 하기 가능?
	public bool IsThereSupportWork(long uid)
	{
		// True when at least one request belongs to someone other than uid and still has
		// SupportCount below MaxSupportCount.
		int cnt = 0;

		for (int i = 0; i < m_GuildWorkSupportList.Count; i++ )
		{
			GUILD_WORK_INFO info = m_GuildWorkSupportList[i];
			if(info.UserID == uid)
				continue;
			if(info.MaxSupportCount <= info.SupportCount)
				continue;
			++cnt;
		}
		return  (cnt>0?true:false);
	}
	public int	GetSupportWorkCnt(long uid)
	{
		// Counts requests not owned by uid, including ones already at their support limit.
		int cnt = 0;
		for (int i = 0; i < m_GuildWorkSupportList.Count; i++ )
		{
			if ( uid != m_GuildWorkSupportList[i].UserID )
			{
				++cnt;
			}
		}
		return cnt;
	}
	
	public GUILD_WORK_INFO	GetWorkInfoFromIndex(int iIndex)
	{
		if(iIndex < 0 || iIndex >= m_GuildWorkSupportList.Count)		
			return null;
		
		return m_GuildWorkSupportList[iIndex];
	}

	//work ID
	public GUILD_WORK_INFO	GetWorkInfoFromWorkID(long workidx)
	{
		for (int i = 0; i < m_GuildWorkSupportList.Count ; ++i)
		{
			if(workidx == m_GuildWorkSupportList[i].WorkID)
			{
				return m_GuildWorkSupportList[i]; 
			}
		}
		
		return null;		
	}
	
	public void RemoveAllWork()
	{
		for (int i = 0; i < m_GuildWorkSupportList.Count ; ++i)
		{
			m_GuildWorkSupportList.RemoveAt(i);
		}
		m_GuildWorkSupportList.Clear();
	}

	public void RemoveWork(long workidx)
	{
		// Removes only the first entry with this WorkID.
		for (int i = 0; i < m_GuildWorkSupportList.Count ; ++i)
		{
			if(workidx == m_GuildWorkSupportList[i].WorkID)
			{
				m_GuildWorkSupportList.RemoveAt(i);
				break;
			}
		}
	}
	// 광산 공격 찾기
	public List<long> GetMineAttackPower()
	{
		// For each built mine with level above 0 and a table row, appends two values: the row's
		// GetValue1(0), then the total for stat 7318 with GetValue1(1) as base. The result length
		// is twice the number of qualifying mines, in pairs. The local user's BuffStatManager is
		// used, not the guild's.
		List<long> mineAttack = new List<long>();
		BuffStatManager buffStatManager = NrTSingleton<User>.Instance.GetBuffStatManager();
		for (int i = 0; i < m_GuildBuildList.Count; i++)
		{
			if (m_GuildBuildList[i].Kind != BuildingKind.GUILD_RESOURCE_MINE || m_GuildBuildList[i].Level == 0)
				continue;

			GuildBuildingInfoData buildInfo = Datas.GuildBuildingInfo.Find(BuildingKind.GUILD_RESOURCE_MINE, m_GuildBuildList[i].Level);
			if (null == buildInfo)
				continue;

			int statKind = 7318;		// GuildMineAtk
			double addDefault = buildInfo.GetValue1(1);

			long attack = (long)buffStatManager.GetTotal(statKind, addDefault);

			mineAttack.Add(buildInfo.GetValue1(0));		//광산 공격력
			mineAttack.Add(attack);						//광산 보유 자원
		}

		return mineAttack;
	}

	/// <summary>
	/// 일간 자산 확보 가능량
	/// </summary>
	/// <returns></returns>
	public long GetMaxDayDepotAsset()
	{
		// Sums, over every built depot with a table row, the total for stat 7301 on the row's
		// GetValue1(1). GetMaxDepotAsset uses stat 7308 on GetValue1(0) instead.
		long holdAsset = 0;
		BuffStatManager buffStatManager = NrTSingleton<User>.Instance.GetBuffStatManager();
		for (int i = 0; i < m_GuildBuildList.Count; i++)
		{
			if (m_GuildBuildList[i].Kind != BuildingKind.GUILD_RESOURCE_DEPOT || m_GuildBuildList[i].Level == 0)
				continue;

			GuildBuildingInfoData bInfo = Datas.GuildBuildingInfo.Find(BuildingKind.GUILD_RESOURCE_DEPOT, m_GuildBuildList[i].Level);
			if (null == bInfo)
				continue;

			int statKind = 7301;	//GuildDepotDayAsset
			double addDefault = bInfo.GetValue1(1);

			long asset = (long)buffStatManager.GetTotal(statKind, addDefault);
			holdAsset += asset;
		}

		return holdAsset;
	}

	/// <summary>
	/// 최대 자산 확보 가능량
	/// </summary>
	/// <returns></returns>
	public long GetMaxDepotAsset()
	{
		long holdAsset = 0;
		BuffStatManager buffStatManager = NrTSingleton<User>.Instance.GetBuffStatManager();
		for (int i = 0; i < m_GuildBuildList.Count; i++)
		{
			if (m_GuildBuildList[i].Kind != BuildingKind.GUILD_RESOURCE_DEPOT || m_GuildBuildList[i].Level == 0)
				continue;

			GuildBuildingInfoData bInfo = Datas.GuildBuildingInfo.Find(BuildingKind.GUILD_RESOURCE_DEPOT, m_GuildBuildList[i].Level);
			if (null == bInfo)
				continue;

			int statKind = 7308;	//GuildDepotHoldAsset
			double addDefault = bInfo.GetValue1(0);

			long asset = (long)buffStatManager.GetTotal(statKind, addDefault);
			holdAsset += asset;
		}

		return holdAsset;
	}

	//길드 건설리스트 건물 갯수 구하기
	public int GetBuildCount()
	{
		return m_GuildBuildList.Count;
	}
	//길드 건설리스트 건물 갯수 구하기(종류)
	public int GetBuildCountFromKind(int kind)
	{
		int cnt = 0;
		for (int i = 0; i < m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == kind)
				cnt++;
		}
		return cnt;
	}

	//길드 건설리스트 가져오기
	public List<FIELD_GUILD_INFO> GetGuildBuildList()
	{
		return m_GuildBuildList;
	}
	
	/// <summary>
	/// Returns 0 when the local user is not a member or the build cooldown has more than 14400
	/// left. Otherwise it adds the COMPLETE buildings, one unplaced level-0 fortress with positive
	/// cell coordinates, and the damaged count. For example, 3 COMPLETE, such a fortress, and 2
	/// damaged give 3 + 1 + 2 = 6.
	/// </summary>
	public int GetCountSupportableBuilding()
	{
		GuildMember myGuildMemberInfo = GetMemberInfoFromPersonID(User.Instance.UID);
		if (myGuildMemberInfo == null) 
		{
			return 0;
		}
		
		long sec = myGuildMemberInfo.GetBuildCoolTime_RemainSec();
		if (sec > 14400L) 
		{
			return 0;
		}

		int attackCount = m_GuildBuildList.FindAll(x => x.Status == (int)FIELD_OBJECT_GUILD_STATUS.COMPLETE).Count;
		FIELD_GUILD_INFO fortressInfo = GetFortressInfo();
		if(fortressInfo != null && fortressInfo.Level == 0 && fortressInfo.Cell_X > 0 && fortressInfo.Cell_Y > 0)
		{
			attackCount++;
		}
		return attackCount + GetDamagedBuildingCnt();
	}
	//길드성 가져오기
	public FIELD_GUILD_INFO GetFortressInfo()
	{
		// Returns the first GUILD_FORTRESS entry.
		int i = 0;
		
		for(i = 0 ; i < m_GuildBuildList.Count ; ++i)
		{
			if(BuildingKind.GUILD_FORTRESS == m_GuildBuildList[i].Kind) // 길드성
			{
				return m_GuildBuildList[i];						
			}			
		}
		
		return null;
	}
	//길드 건설리스트 가져오기(index)
	public FIELD_GUILD_INFO GetBuildInfoFromIndex(int kind, int iIndex)
	{
		// iIndex is the position among entries of the given kind, not in the whole list. With
		// kinds [A, B, A], kind A and index 1 return the third entry. The early bounds check is
		// against the full list length.
		if(iIndex < 0 || iIndex >= m_GuildBuildList.Count)		
			return null;

		int kindIdx = 0;
		for (int i = 0; i < m_GuildBuildList.Count; ++i)
		{
			if (m_GuildBuildList[i].Kind == kind)	// kind 찾기
			{
				if (kindIdx == iIndex)				// kind 의 index 찾기
					return m_GuildBuildList[i];
				else
					kindIdx++;

			}
		}
		return null;
	}

	public void RemoveBuild(short cellx, short celly)
	{
		int i = 0;
		
		for(i = 0 ; i < m_GuildBuildList.Count ; ++i)
		{
			if(cellx == m_GuildBuildList[i].Cell_X && celly == m_GuildBuildList[i].Cell_Y)
			{
				m_GuildBuildList.RemoveAt(i);
			}			
		}
	}
	/// <summary>
	/// Unlike GetBuildInfoFromCell, this ignores FieldObjectID and skips entries still in
	/// NO_LOCATION status.
	/// </summary>
	public FIELD_GUILD_INFO GetLocationBuildInfoFromCell(short cellx, short celly)
	{
		for(int i = 0 ; i < m_GuildBuildList.Count ; ++i)
		{
			if(cellx == m_GuildBuildList[i].Cell_X && celly == m_GuildBuildList[i].Cell_Y 
					&& (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION != m_GuildBuildList[i].Status)	// 장소 정해지지 않음
			{
				return m_GuildBuildList[i];						
			}			
		}
		
		return null;		
	}

	//길드 건설리스트 가져오기(cell)	
	public FIELD_GUILD_INFO GetBuildInfoFromCell(long fieldobjectid, short cellx, short celly)
	{
		int i = 0;
		
		for(i = 0 ; i < m_GuildBuildList.Count ; ++i)
		{
			if(cellx == m_GuildBuildList[i].Cell_X && celly == m_GuildBuildList[i].Cell_Y && fieldobjectid == m_GuildBuildList[i].FieldObjectID)
			{
				return m_GuildBuildList[i];						
			}			
		}
		
		return null;		
	}

	//길드 건설리스트 가져오기(FieldObjectID)	
	public FIELD_GUILD_INFO GetBuildInfoFromFieldObjectID(long fieldobjectid)
	{
		int i = 0;

		for (i = 0; i < m_GuildBuildList.Count; ++i)
		{
			if (fieldobjectid == m_GuildBuildList[i].FieldObjectID)
			{
				return m_GuildBuildList[i];
			}
		}

		return null;
	}

	//길드 건설리스트 가져오기(광산 배치할곳 없음)	
	public FIELD_GUILD_INFO GetBuildMineNoLocation()
	{
		// Returns the first mine still waiting for a location; the overload taking an index picks
		// the n-th such mine instead.
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_RESOURCE_MINE
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				return m_GuildBuildList[i];
			}
		}
		return null;
	}
	//길드 건설리스트 가져오기(해자 배치할곳 없음)	
	public FIELD_GUILD_INFO GetBuildFenseNoLocation()
	{
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				return m_GuildBuildList[i];
			}
		}
		return null;
	}
	//길드 건설리스트 가져오기(광산 배치할곳 없음)	
	public FIELD_GUILD_INFO GetBuildMineNoLocation(int index)
	{
		int itreraiveIndex = 0;
		for (int i = 0; i < m_GuildBuildList.Count; ++i)
		{
			if (m_GuildBuildList[i].Kind == BuildingKind.GUILD_RESOURCE_MINE
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				if (itreraiveIndex == index)
					return m_GuildBuildList[i];
				else
					itreraiveIndex++;
			}
		}

		return null;
	}
	//길드 건설리스트 가져오기(해자 배치할곳 없음)	
	public FIELD_GUILD_INFO GetBuildFenseNoLocation(int index)
	{
		// Counts only moats in NO_LOCATION; index 0 is the first such moat.
		int itreraiveIndex = 0;
		for (int i = 0; i < m_GuildBuildList.Count; ++i )
		{
			if (m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				if (itreraiveIndex == index)
					return m_GuildBuildList[i];
				else
					itreraiveIndex++;
			}
		}

		return null;
	}

	public FIELD_GUILD_INFO GetBuildMineBuilding()
	{
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_RESOURCE_MINE
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.COMPLETE)
			{
				return m_GuildBuildList[i];
			}
		}
		return null;
	}

	//길드 건설리스트 가져오기(해자 건설중)
	public FIELD_GUILD_INFO GetBuildFenseBuilding()
	{
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.COMPLETE)
			{
				return m_GuildBuildList[i];
			}
		}
		return null;
	}
	//길드 건설리스트 가져오기(해자 손상)
	public FIELD_GUILD_INFO GetBuildFenseRepair()
	{
		// A moat needs repair when it is in WAIT status and its HP is below the Durability of the
		// table row for its level.
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT)
			{
				GuildBuildingInfoData M_data = Datas.GuildBuildingInfo.Find(BuildingKind.GUILD_MOAT, m_GuildBuildList[i].Level);
				if(m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.WAIT && m_GuildBuildList[i].HP < M_data.Durability)
				{
					return m_GuildBuildList[i];
				}
			}
		}
		return null;
	}
	//길드 건설 배치한 갯수
	public int GetMine_LocationCnt()
	{
		int cnt = 0;
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_RESOURCE_MINE
				&& m_GuildBuildList[i].Status != (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				++cnt;
			}
		}
		return cnt;		
	}
	
	public int GetFense_LocationCnt()
	{
		int cnt = 0;
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT
				&& m_GuildBuildList[i].Status != (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				++cnt;
			}
		}
		return cnt;		
	}

	//길드 건설 건설중 갯수
	public int GetMine_BuildingCnt()
	{
		int cnt = 0;
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_RESOURCE_MINE
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.COMPLETE)	//건설중
			{
				++cnt;
			}
		}
		return cnt;		
	}
	
	public int GetFense_BuildingCnt()
	{
		int cnt = 0;
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.COMPLETE)	//건설중
			{
				++cnt;
			}
		}
		return cnt;		
	}
	// 손상된 길드요새, 부표, 해자 갯수
	public int GetDamagedBuildingCnt()
	{
		// Applies the same WAIT and HP-below-Durability rule to fortresses, kind 1431 and moats,
		// looking up each row by the building's own kind and level.
		int cnt = 0;

		for (int i = 0; i < m_GuildBuildList.Count; i++)
		{
			// 길드요새, 부표, 해자
			if ((m_GuildBuildList[i].Kind == BuildingKind.GUILD_FORTRESS
				|| m_GuildBuildList[i].Kind == 1431
				|| m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT)
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.WAIT)
			{
				GuildBuildingInfoData M_data = Datas.GuildBuildingInfo.Find(m_GuildBuildList[i].Kind, m_GuildBuildList[i].Level);
				if (m_GuildBuildList[i].HP < M_data.Durability)
				{
					cnt++;
				}
			}
		}
		return cnt;
	}
	// 해자 수리 갯수
	public int GetFense_RepairCnt()
	{
		int cnt=0;
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT)
			{
				GuildBuildingInfoData M_data = Datas.GuildBuildingInfo.Find(BuildingKind.GUILD_MOAT, m_GuildBuildList[i].Level);
				if(m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.WAIT && m_GuildBuildList[i].HP < M_data.Durability)
				{
					++cnt;
				}
			}
		}
		return cnt;		
	}
	
	public int GetMine_NoLocationCnt()
	{
		int cnt = 0;
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_RESOURCE_MINE
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				++cnt;
			}
		}
		return cnt;		
	}
	
	public int GetFense_NoLocationCnt()
	{
		int cnt = 0;
		for(int i=0; i<m_GuildBuildList.Count; ++i)
		{
			if(m_GuildBuildList[i].Kind == BuildingKind.GUILD_MOAT
				&& m_GuildBuildList[i].Status == (int)FIELD_OBJECT_GUILD_STATUS.NO_LOCATION)
			{
				++cnt;
			}
		}
		return cnt;		
	}
	//해당 레벨 건설물 갯수 확인
	public bool IsBuildCountFormUpperLevel(int kind, int level)
	{
		// True when any building of this kind has level at or above the given level.
		int cnt = 0;
		for (int i = 0; i < m_GuildBuildList.Count; ++i)
		{
			if (m_GuildBuildList[i].Kind == kind && m_GuildBuildList[i].Level >= level)
				++cnt;
		}
		return (cnt > 0 ? true : false);	//해당 레벨의 건설물이 있으면 true, 없으면 false
	}
	//건물 종류와 레벨로 건물 찾기
	public FIELD_GUILD_INFO GetBuildInfoFromKind(int kind, int level)
	{
		for (int i = 0; i < m_GuildBuildList.Count; i++)
		{
			if ((m_GuildBuildList[i].Kind == kind) && (m_GuildBuildList[i].Level == level))
				return m_GuildBuildList[i];
		}
		return null;
	}

	//길드가입신청자 삭제
	public void RemoveApplicant(long lPersonID)
	{
		// Removes only the first applicant with this PersonID.
		int i = 0;
		
		for(i = 0 ; i < m_GuildApplicantList.Count ; ++i)
		{
			if(lPersonID == m_GuildApplicantList[i].GetPersonID())
			{
				m_GuildApplicantList.RemoveAt(i);
				break;
			}
		}
	}
	
	// 길드멤버 삭제
	public void RemoveGuildMember(long lPersonID)
	{
		int i = 0;

		// Every entry with this PersonID is removed. When it is the local user, its buff manager's
		// Parent is replaced with the guild manager's own Parent. OnChangeMember is raised even
		// when nothing was removed.
		for(i = 0 ; i < m_GuildMemberList.Count ; ++i)
		{
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{
				m_GuildMemberList.RemoveAt(i);

				if (User.Instance.UID == lPersonID)
				{
					User.Instance.GetBuffStatManager().Parent = this.GetBuffStatManager().Parent;
				}
			}
		}

		if (null != OnChangeMember)
		{
			OnChangeMember();
		}
	}
	
	/// <summary>
	/// A PersonID not in the list reads as eGUILD_MEMBER_RANK_NONE.
	/// </summary>
	public GuildDefine.eGUILD_MEMBER_RANK GetMemberRank(long lPersonID)
	{
		int i = 0;
		
		for(i = 0 ; i < m_GuildMemberList.Count ; ++i)
		{
			if(lPersonID == m_GuildMemberList[i].GetPersonID())
			{
				return m_GuildMemberList[i].GetRank();						
			}			
		}
		
		return GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_NONE;		
	}
		
	public void ChangeMemberRank(long lPersonID, GuildDefine.eGUILD_MEMBER_RANK eRank)
	{
		int i = 0;			
		
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i)
		{
			if( lPersonID == m_GuildMemberList[i].GetPersonID())
			{
				m_GuildMemberList[i].SetRank(eRank);						
				return;
			}			
		}				
	}

	//직급별맴버수
	public int GetMemberNumByRank(GuildDefine.eGUILD_MEMBER_RANK eRank)
	{
		int i = 0;			
		int nNum = 0;
		
		for ( i = 0 ; i < m_GuildMemberList.Count ; ++i)
		{
			if( m_GuildMemberList[i].GetRank() == eRank)
			{
				nNum++;
			}			
		}	
		
		return nNum;			
	}
	
	//리쿠르트여부
	public bool IsRecruit()
	{
		return isRecruit;
	}
	
	//구인구직 메세지
	public string GetRecruitMessage()
	{
		return m_RecruitMessage;
	}

	public QuotesTradeCity GetQuotesTradingCityInfo(int cityKind)
	{
		// Kinds of 0 or below and unknown kinds both return null.
		if(0 >= cityKind)
			return null;

		QuotesTradeCity tempQuotesTradeCity;
		if (_dicQuotesTradeCityInfo.TryGetValue(cityKind, out tempQuotesTradeCity))
		{
			return tempQuotesTradeCity;
		}
		return null;
	}
	// 도시건설 정보 설정
	public void SetQuotesTradingCityInfo(int cityKind, short position_X, short position_Y, float tradingTax, long guildID, string userName)
	{		
		// Upsert keyed by cityKind: an existing entry is updated in place, otherwise a new one is
		// created and stored.
		if(0 >= cityKind)
			return;

		QuotesTradeCity tempQuotesTradeCity;
		if (_dicQuotesTradeCityInfo.TryGetValue(cityKind, out tempQuotesTradeCity))
		{
			tempQuotesTradeCity.SetQuotesTradingCityInfo(cityKind, position_X, position_Y, tradingTax, guildID, userName);
		}
		else 
		{
			tempQuotesTradeCity = new QuotesTradeCity();
			tempQuotesTradeCity.SetQuotesTradingCityInfo(cityKind, position_X, position_Y, tradingTax, guildID, userName);
			_dicQuotesTradeCityInfo.Add(cityKind, tempQuotesTradeCity);
		}
	}

	public void InitQuotesTradeCityInfo()
	{
		// Each city's item dictionary is emptied before the map is cleared, then it is rebuilt
		// from the tables.
		Dictionary<int, QuotesTradeCity>.Enumerator iter = _dicQuotesTradeCityInfo.GetEnumerator();
		while (iter.MoveNext())
		{
			QuotesTradeCity qtei = iter.Current.Value;
			if (null == qtei)
				continue;

			qtei.m_dicTradeItemInfo.Clear();
		}
		_dicQuotesTradeCityInfo.Clear();
		DefaultSetQuotesTradeCityInfo();
	}

	public void DefaultSetQuotesTradeCityInfo()
	{
		// Creates an entry for each city kind 1 to 60 that has a TradecityInfo row. The position
		// comes from the main field map's trade port, the tax from the table, the guild ID is 0
		// and the user name is empty. Each item in the row gets a zero value. The main field map
		// must already be loaded.
		for (int i = 1; i <= 60; i++)
		{
			TradecityInfoData tradecityInfoData = TradecityInfo.Find(i);
			if (null == tradecityInfoData)
				continue;
			
			QuotesTradeCity qtc = new QuotesTradeCity();

			Vector2 pos = FieldMapManager.Get(GameLogic.Field.FieldType.MAIN).fMap.GetTradePortPosition(i);
			qtc.SetQuotesTradingCityInfo(i, (short)(pos.x), (short)(pos.y), tradecityInfoData.Tax, 0, string.Empty);		// 길드 설정 세율
			_dicQuotesTradeCityInfo.Add(i, qtc);

			for (int j = 0; j < tradecityInfoData.ValueLength; j++)
			{
				IntTriple it = tradecityInfoData.GetValue(j);
				qtc.SetQuotesTradeItemInfo(tradecityInfoData.Kind, it.First, 0, 0, 0);	// item.value = 0 
			}
		}
	}
	
	// 연구, 버프 수정(ADD) :: 적용하기를 누를경우 적용됨. 임시 저장소
	public void SetSkill(int i_kind, short i_level, byte i_state)
	{
		// Kinds of 20000 and above go to the research list and research tree; smaller kinds go to
		// the buff skill list and skill tree.
		List<GUILD_SKILL_INFO> target = null;
		if (20000 <= i_kind)
		{
			target = m_GuildSkillList;
		}
		else
		{
			target = m_GuildBuffSkillList;
		}

		// An existing kind gets its level and state overwritten, the matching tree is updated, and
		// buff stats are recomputed.
		for (int i = 0; i < target.Count; ++i)
		{
			if (target[i]._info.SkillKind != i_kind)
				continue;

			target[i]._info.SkillLevel = i_level;
			target[i]._state = i_state;
			if (20000 <= i_kind)
			{
				_guildResearchTree.AddSkill(i_kind, i_level, false);
			}
			else
			{
				_guildSkillTree.AddSkill(i_kind, i_level, false);
			}
			RefreshStatTables();
			return;
		}

		// A new kind takes its category from the GuildResearchInfo row at this level, staying 0
		// when there is no row. It is then appended, and the stats are recomputed.
		GUILD_SKILL_INFO info = new GUILD_SKILL_INFO();
		info._info.SkillKind = i_kind;
		info._info.SkillLevel = i_level;
		info._state = i_state;
		info._category = 0;
		if (20000 <= i_kind)
		{
			GuildResearchInfoData gridResearch = GuildResearchInfo.Find(i_kind, i_level);
			if (null != gridResearch)
			{
				info._category = gridResearch.Category;
			}

			_guildResearchTree.AddSkill(i_kind, i_level, false);
		}							
		else						
		{							
			GuildResearchInfoData gridSkill = GuildResearchInfo.Find(i_kind, i_level);
			if (null != gridSkill)	
			{						
				info._category = gridSkill.Category;
			}						
								
			_guildSkillTree.AddSkill(i_kind, i_level, false);
		}							
							
		target.Add(info);

		RefreshStatTables();
	}

	// 연구, 버프 break
	public GUILD_SKILL_INFO GetSkill(int i_kind)
	{
		// Never returns null: when the kind is missing, a placeholder is added with level 0, state
		// 2, and a category from the level-1 row. That placeholder stays in the list afterwards.
		List<GUILD_SKILL_INFO> target = null;
		if (20000 <= i_kind)
		{
			target = m_GuildSkillList;
		}
		else
		{
			target = m_GuildBuffSkillList;
		}

		for (int i = 0; i < target.Count; ++i)
		{
			if (target[i]._info.SkillKind != i_kind)
				continue;

			return target[i];
		}

		// 없다면 신규로 추가
		GUILD_SKILL_INFO info = new GUILD_SKILL_INFO();
		info._info.SkillKind = i_kind;
		info._info.SkillLevel = 0;
		info._category = 0;
		if (20000 <= i_kind)
		{
			GuildResearchInfoData gridResearch = GuildResearchInfo.Find(i_kind, 1);
			if (null != gridResearch)
			{
				info._category = gridResearch.Category;
			}
		}
		else
		{
			GuildResearchInfoData gridSkill = GuildResearchInfo.Find(i_kind, 1);
			if (null != gridSkill)
			{
				info._category = gridSkill.Category;
			}
		}
		target.Add(info);

		info._state = 2;

		return info;
	}

	public void DisableCategory(int category, int kind)
	{
		// Sets state 2 on every other skill of the same category in the list chosen by kind; the
		// given kind itself is left as it is.
		List<GUILD_SKILL_INFO> target = null;
		if (20000 <= kind)
		{
			target = m_GuildSkillList;
		}
		else
		{
			target = m_GuildBuffSkillList;
		}
		if (null == target)
			return;

		for (int i = 0; i < target.Count; ++i)
		{
			if (null == target[i])
				continue;
			if (target[i]._info.SkillKind == kind)
				continue;

			if (target[i]._category == category)
			{
				target[i]._state = 2;	// disable
			}
		}
	}

	/// <summary>
	/// 해당 카테고리 오픈된 스킬의 숫자를 리턴
	/// </summary>
	/// <param name="category"></param>
	/// <returns></returns>
	public int GetCurrentOpenSkillCount(int category)
	{
		// Counts research-list skills of this category whose state is 1.
		int resultCount = 0;
		for (int i = 0; i < m_GuildSkillList.Count; ++i)
		{
			if (null == m_GuildSkillList[i])
				continue;
			if (m_GuildSkillList[i]._category != category)
				continue;
			if (m_GuildSkillList[i]._state != 1)
				continue;

			++resultCount;
		}

		return resultCount;
	}

	/// <summary>
	/// 길드 스킬정보 중 개인에게 배울수 있는 스킬의 숫자
	/// </summary>
	/// <returns></returns>
	public int GetCurrentOpenSkillCountAll() 
	{
		// Counts research-list skills with state 1 while the local user's cooldown has 14400 or
		// less left. Kinds of 20000 and above use the skill cooldown, others the buff skill
		// cooldown. Returns 0 when the user is not a member.
		int resultCount = 0;
		for (int i = 0; i < m_GuildSkillList.Count; ++i) 
		{
			if (null == m_GuildSkillList[i])
				continue;
			GuildMember memberInfo = GetMemberInfoFromPersonID(User.Instance.UID);
			if (null == memberInfo)
				continue;
			SKILL_INFO info = m_GuildSkillList[i]._info;
			if (null == info)
				continue;

			long sec = 0;
			if (20000 <= info.SkillKind)
			{
				sec = memberInfo.GetSkillCoolTime_RemainSec();
			}
			else
			{
				sec = memberInfo.GetBuffSkillCoolTime_RemainSec();
			}
			
			if (sec > 14400L) 
			{
				continue;
			}
			
			if (m_GuildSkillList[i]._state != 1)
				continue;
			
			++resultCount;
		}
		
		return resultCount;
	}
	
	// 해당 카테고리 오픈된 버프의 숫자를 리턴
	public int GetCurrentOpenBuffSkillCount(int category)
	{
		// Same count as GetCurrentOpenSkillCount, over the buff skill list.
		int resultCount = 0;
		for (int i = 0; i < m_GuildBuffSkillList.Count; ++i)
		{
			if (null == m_GuildBuffSkillList[i])
				continue;
			if (m_GuildBuffSkillList[i]._category != category)
				continue;
			if (m_GuildBuffSkillList[i]._state != 1)
				continue;

			++resultCount;
		}

		return resultCount;
	}

	// 연구, 버프 레벨이 1이상인 스킬의 숫자를 리턴
	public int GetLearnedSkillCount()
	{
		// Counts only entries in m_GuildSkillList whose level is at least 1.
		int resultCount = 0;
		for (int i = 0; i < m_GuildSkillList.Count; ++i)
		{
			if (0 >= m_GuildSkillList[i]._info.SkillLevel)
				continue;
			++resultCount;
		}

		return resultCount;
	}

	public bool IsPossibleToSkillLearn(int i_kind, short i_level)
	{
		// Fails when the row's RequireResearchCount exceeds the number of entries in
		// m_GuildSkillList, placeholders included. For example, a requirement of 3 with 2 entries
		// returns false.
		GuildResearchInfoData gridTemp = GuildResearchInfo.Find(i_kind, i_level);

		if (null != gridTemp && gridTemp.RequireResearchCount > m_GuildSkillList.Count)
		{
			// 레벨 보다 스킬 종류가 적다면 검증 실패
			return false;
		}

		// GetSkill adds a placeholder in state 2 for an unknown kind, so an unknown kind returns
		// false here and stays in the list afterwards.
		GUILD_SKILL_INFO guildSkill = GetSkill(i_kind);

		if (null != guildSkill)
		{
			if (guildSkill._state == 2 || guildSkill._state == 3)
			{	// disable or level max
				return false;
			}
		}

		return true;
	}

	// 길드 건물 정보 가져오기
	public GUILD_WORK GetGuildWork(int kind, int level)
	{
		for(int i=0; i<m_GuildWorkList.Count; ++i)
		{
			if(m_GuildWorkList[i].Kind == kind && m_GuildWorkList[i].Level == level)
				return m_GuildWorkList[i];
		}
		return null;
	}
	// 버프 재계산
	private void RefreshStatTables()
	{
		// Pushes each research-list skill's buff into the guild BuffStatManager, choosing the slot
		// by the buff's owner type. Skills without a research or buff row are skipped, and the
		// buff skill list is not read here.
		BuffStatManager buffMgr = GetBuffStatManager();
		for (int i = 0; i < m_GuildSkillList.Count; ++i)
		{
			GUILD_SKILL_INFO target = m_GuildSkillList[i];
			GuildResearchInfoData info = GuildResearchInfo.Find(target._info.SkillKind, target._info.SkillLevel);
			if (null == info)
				continue;

			int buffUID = info.BuffUid;
			BuffInfoData buffInfo = BuffInfo.Find(buffUID);
			if (null == buffInfo) continue;
			
			buffMgr[buffInfo.GetOwnerType(buffInfo.OwnerType)].AddBuff(buffUID, target._info.SkillLevel);
		}
	}
	// 레포트 수정
	public void RefreshBattleReport(PROTOCOL.FLATBUFFERS.GUILD_BATTLE_REPORT report)
	{
		GuildBattleReport result = null;
		bool bDataRefresh = false;

		// Matches on ShipGroupID, or on RallyID when the incoming RallyID is nonzero. Every match
		// is overwritten, and the last one is the one refreshed on the map.
		for (int i = 0; i < m_GuildBattleList.Count; ++i)
		{
			if (null == m_GuildBattleList[i])
				continue;

			if (m_GuildBattleList[i].ShipGroupID == report.ShipGroupID
				|| (0 != report.RallyID && m_GuildBattleList[i].rallyID == report.RallyID))
			{
				bDataRefresh = true;
				m_GuildBattleList[i].Set(report);
				result = m_GuildBattleList[i];
			}
		}
		
		if (!bDataRefresh)
		{
			// With no match, the report is appended unsorted through the single-report
			// AddBattleReport, which refreshes the map itself.
			AddBattleReport(report);
		}
		
		if (null != result && bDataRefresh)
		{
			RefreshCastleInfoDlg(result);
		}
	}
	
	// 레포트 삭제
	public void DeleteBattleReport(PROTOCOL.FLATBUFFERS.GUILD_BATTLE_REPORT report)
	{
		// Uses the same match rule as RefreshBattleReport but removes only the first match, then
		// refreshes the map object at its position.
		for(int i = 0; i < m_GuildBattleList.Count; ++i)
		{
			if (null == m_GuildBattleList[i])
				continue;
			
			if(m_GuildBattleList[i].ShipGroupID == report.ShipGroupID
				|| (0 != report.RallyID && m_GuildBattleList[i].rallyID == report.RallyID))
			{
				GuildBattleReport data = m_GuildBattleList[i];
				m_GuildBattleList.Remove(m_GuildBattleList[i]);
		
				RefreshCastleInfoDlg(data);
				break;
			}
		}
	}
	
	// 버프 삭제
	public void DeleteBuff(int buffkind)
	{
		// Removes only the first buff with this kind.
		for(int i = 0 ; i < m_BuffList.Count ; ++i )
		{
			if( m_BuffList[i] == null ) continue;
	
			if( m_BuffList[i].m_iBuffkind == buffkind )
			{
				m_BuffList.Remove(m_BuffList[i]);
				break;
			}
		}
	}

	/// <summary>
	/// 공지사항 리스트 추가
	/// </summary>
	/// <param name="ack"></param>
	public void AddGuildNoticeBoardList(PROTOCOL.FLATBUFFERS.GS_GUILD_NOTICE_BOARD_LIST_GET_ACK ack)
	{
		// Adds each notice without per-item updates, then sorts, trims and recounts once at the
		// end.
		for(int i=0 ; i<ack.NoticeListLength ; ++i)
		{
			AddNoticeBoard(ack.GetNoticeList(i), false);
		}

		UpdateNotice();
	}

	/// <summary>
	/// 공지사항 추가
	/// </summary>
	/// <param name="notice"></param>
	public void AddNoticeBoard(PROTOCOL.FLATBUFFERS.GUILD_NOTICE notice, bool bIsNew)
	{
		bool canAddNotice = true;
		// noticeID is the duplicate key; a repeated notice is skipped, but bIsNew still triggers
		// an update.
		for(int i=0 ; i<m_GuildNoticeList.Count ; ++i)
		{
			if(m_GuildNoticeList[i].noticeID == notice.NoticeID)
			{
				canAddNotice = false;
				break;
			}
		}

		if (canAddNotice)
		{
			m_GuildNoticeList.Add(new GuildNotice(notice));
		}
		
		if (bIsNew)
		{
			UpdateNotice();
		}
	}

	/// <summary>
	/// 공지사항 삭제
	/// </summary>
	/// <param name="noticeID"></param>
	public void DeleteNoticeBoard(long noticeID)
	{
		// Also drops the notice's read mark from PlayerPrefs, and re-sorts even when the ID was
		// not found.
		for(int i=0 ; i<m_GuildNoticeList.Count ; ++i)
		{
			if(m_GuildNoticeList[i].noticeID == noticeID)
			{
				m_GuildNoticeList.Remove(m_GuildNoticeList[i]);
				DeleteNoticePrefs(noticeID);
				break;
			}
		}

		UpdateNotice();
	}

	public void SortNoticeList()
	{
		// Sorts by descending noticeID, keeps the first 10 and removes the rest. The kept IDs are
		// then passed to CheckNewNotice so the unread count matches what is kept.
		m_GuildNoticeList.Sort((GuildNotice a, GuildNotice b) => {return b.noticeID.CompareTo(a.noticeID);});
		List<GuildNotice> deleteList = new List<GuildNotice>();
		List<long> idList = new List<long>();
		for (int i = 0; i < m_GuildNoticeList.Count; i++)
		{
			if (i >= 10)
				deleteList.Add(m_GuildNoticeList[i]);
			else
				idList.Add(m_GuildNoticeList[i].noticeID);
		}

		for (int i = 0; i < deleteList.Count; i++)
		{
			m_GuildNoticeList.Remove(deleteList[i]);
		}

		CheckNewNotice(idList);
	}

	/// <summary>
	/// 공지사항 정보 새로고침
	/// </summary>
	public void UpdateNotice()
	{
		// Sorting must come first, because LatestNoticeContent reads index 0 as the newest notice.
		SortNoticeList(); //최신순으로 정렬
		LatestNoticeContent(); //최신 공지내역 업데이트
	}

	/// <summary>
	/// 최신 공지사항 내용 설정
	/// </summary>
	public void LatestNoticeContent()
	{
		// The content is cleared first, so an empty list leaves empty content while the old title
		// is kept.
		SetNoticeContent(string.Empty);

		if(m_GuildNoticeList.Count <= 0)
			return;
		
		GuildNotice recentNotice = m_GuildNoticeList[0];
		if(null == recentNotice)
			return;
		
		SetNoticeTitle(recentNotice.title);
		SetNoticeContent(recentNotice.contents);
	}

	/// <summary>
	/// 버프 하나 반환
	/// </summary>
	/// <param name="buffkind"></param>
	/// <returns></returns>
	public Buff GetBuff(int buffkind)
	{
		for(int i = 0 ; i < m_BuffList.Count ; ++i )
		{
			if( m_BuffList[i].m_iBuffkind == buffkind )
			{
				return m_BuffList[i];
			}
		}

		return null;
	}

	/// <summary>
	/// 해당 공지사항id의 index를 리턴
	/// </summary>
	/// <param name="noticeID"></param>
	/// <returns></returns>
	public int GetIndexOfGuildNotice(long noticeID)
	{
		// Returns 0 when the ID is not found, the same value as for the first notice.
		int index = 0;
		for(int i=0; i<m_GuildNoticeList.Count; ++i)
		{
			if(m_GuildNoticeList[i].noticeID == noticeID)
			{
				index = i;
				break;
			}
		}

		return index;
	}

	/// <summary>
	/// 길드 동향 리스트 추가
	/// </summary>
	/// <param name="ack"></param>
	public void AddGuildLogList(PROTOCOL.FLATBUFFERS.GS_GUILD_LOG_GET_ACK ack)
	{
		// Adds each log, skipping duplicate logID values, then sorts by descending time so the
		// newest entry is first.
		for(int i=0 ; i<ack.LogListLength ; ++i )
		{
			AddGuildLog(ack.GetLogList(i));
		}
		SortGuildLIst();
	}

	public void SortGuildLIst()
	{
		// 시간 기준 정렬
		m_GuildLogList.Sort((GuildLog a, GuildLog b) => { return b.time.CompareTo(a.time); });
	}

	/// <summary>
	/// 길드 동향 리스트에 추가
	/// </summary>
	/// <param name="log"></param>
	public void AddGuildLog(PROTOCOL.FLATBUFFERS.GUILD_LOG log)
	{
		if(null == log)
			return;
		
		bool canAddGuildLog = true;
		for(int i=0; i<m_GuildLogList.Count; ++i)
		{
			if(m_GuildLogList[i].logID == log.LogID)
			{
				canAddGuildLog = false;
				break;
			}
		}
		
		if(canAddGuildLog)
		{
			m_GuildLogList.Add(new GuildLog(log));
		}
	}

	public void	SetLanguage_GuildLog()
	{
		if (null == m_GuildLogList)
			return;

		// Rebuilds every log's text, letting a language change show without reloading the logs.
		for (int i = 0; i < m_GuildLogList.Count; ++i)
		{
			m_GuildLogList[i].SetLogText();
		}
	}

	/// <summary>
	/// 전투보고 리스트로부터 길드전투보고 찾기
	/// </summary>
	/// <returns></returns>
	public GuildBattleReport GetGuildBattleReportByRallyID(long rallyID)
	{
		// Returns the first report with this rallyID, or null.
		for (int i = 0; i < m_GuildBattleList.Count; i++)
		{
			if (m_GuildBattleList[i].rallyID == rallyID)
				return m_GuildBattleList[i];
		}
		return null;
	}
	
	// -------------------------------------------------
	// 공지사항 PlayerPrefs 설정

	private void LoadNoticeIDPrefs()
	{
		m_NoticeIDList.Clear();

		// The stored value is a comma-separated ID list; entries that fail long.TryParse, such as
		// empty ones, are skipped.
		string[] idList = PlayerPrefs.GetString("READED_GUILD_NOTICE").Split(',');
		
		for (int i = 0; i<idList.Length; ++i )
		{
			long ID = 0;
			if (long.TryParse(idList[i], out ID))
			{
				m_NoticeIDList.Add(ID);
			}
		}
	}

	private void SaveNoticeIDPrefs()
	{
		// Writes the whole read list back as comma-separated text and calls PlayerPrefs.Save.
		string idString = string.Empty;
		for (int i = 0; i < m_NoticeIDList.Count; ++i)
		{
			idString += m_NoticeIDList[i].ToString();

			if (i < m_NoticeIDList.Count)
				idString += ","; 
		}

		PlayerPrefs.SetString("READED_GUILD_NOTICE", idString);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Read marks for IDs no longer in the kept list are dropped from memory here but not saved
	/// until the next save. Then every kept ID without a read mark is counted. For example, kept
	/// IDs [9, 8, 7] and read marks [8, 5] leave read marks [8] and a new count of 2.
	/// </summary>
	public void CheckNewNotice(List<long> idList)
	{
		//삭제된 공지 idList에서 읽음처리된 noticeID 삭제하기
		List<long> deleteReadIDList = new List<long>();
		for (int i = 0; i < m_NoticeIDList.Count; i++)
		{
			if (!idList.Contains(m_NoticeIDList[i]) && !deleteReadIDList.Contains(m_NoticeIDList[i]))
				deleteReadIDList.Add(m_NoticeIDList[i]);
		}

		for (int i = 0; i < deleteReadIDList.Count; i++)
		{
			m_NoticeIDList.Remove(deleteReadIDList[i]);
		}

		m_NewNoticeCount = 0;
		for (int i = 0; i < idList.Count; i++)
		{
			if (!m_NoticeIDList.Contains(idList[i]))
				m_NewNoticeCount++;
		}
	}

	/// <summary>
	/// 읽지 않은 공지사항 판별
	/// </summary>
	/// <param name="noticeID"></param>
	/// <returns></returns>
	public bool IsNewNotice(long noticeID)
	{
		return !m_NoticeIDList.Contains(noticeID);
	}

	/// <summary>
	/// 공지사항 읽음 처리
	/// </summary>
	/// <param name="noticeID"></param>
	public void ReadNoticePrefs(long noticeID)
	{
		// Only an ID not yet marked as read lowers the count and is saved.
		if (!m_NoticeIDList.Contains(noticeID))
		{
			m_NoticeIDList.Add(noticeID);
			m_NewNoticeCount--;

			SaveNoticeIDPrefs();
		}
	}

	/// <summary>
	/// 만료된 공지사항 저장목록에서 제거하기
	/// </summary>
	/// <param name="noticeID"></param>
	public void DeleteNoticePrefs(long noticeID)
	{
		if (m_NoticeIDList.Contains(noticeID))
		{
			m_NoticeIDList.Remove(noticeID);

			SaveNoticeIDPrefs();
		}
	}

	public int GetNewNoticeCount()
	{
		return m_NewNoticeCount;
	}

	/// <summary>
	/// 길드총기여도 (길드자금 분배에 사용됨)
	/// </summary>
	/// <returns></returns>
	public long GetTotalContribute()
	{
		// Sums only positive contributions.
		long totalContribute = 0;

		for (int i = 0; i < m_GuildMemberList.Count; i++)
		{
			if (null == m_GuildMemberList[i])
				continue;

			if (m_GuildMemberList[i].GetContribution() > 0)
				totalContribute += m_GuildMemberList[i].GetContribution();
		}

		return totalContribute;
	}

	/// <summary>
	/// 길드원의 기여도 (길드자금 분배에 사용됨)
	/// </summary>
	/// <returns></returns>
	public long GetMemberContribute(long uid)
	{
		// Returns 0 when uid is not a member.
		long memberContribute = 0;

		for (int i = 0; i < m_GuildMemberList.Count; i++)
		{
			if (m_GuildMemberList[i] == null)
				continue;

			if (m_GuildMemberList[i].GetPersonID() == uid)
			{
				memberContribute = m_GuildMemberList[i].GetContribution();
				break;
			}
		}

		return memberContribute;
	}
	
	public void SetMemberContribute(long uid, long contribute)
	{
		for (int i = 0; i < m_GuildMemberList.Count; i++)
		{
			if (m_GuildMemberList[i] == null)
				continue;

			if (m_GuildMemberList[i].GetPersonID() == uid)
			{
				m_GuildMemberList[i].SetContribution(contribute);
				break;
			}
		}
	}

	/// <summary>
	/// 길드 총 전투력 반환
	/// </summary>
	/// <returns></returns>
	public long GetTotalGuildBattlePower()
	{
		long totalBattlePower = 0;

		for (int i = 0; i < m_GuildMemberList.Count; i++)
		{
			if(null == m_GuildMemberList[i])
				continue;

			totalBattlePower = totalBattlePower + m_GuildMemberList[i].GetBattlePower();
		}

		return totalBattlePower;
	}

	/// <summary>
	/// 지원 비율
	/// </summary>
	/// <returns></returns>
	public double GetMemberContributeRate(long uid)
	{
		// Sums every member's contribution and divides the member's share by it. Returns 0 when
		// either value is 0. For example, 30 out of 120 gives 0.25.
		double contributeRate = 0.0;
		long memberContribute = 0;
		long guildTotalContribute = 0;

		for (int i = 0; i < m_GuildMemberList.Count; i++)
		{
			if (null == m_GuildMemberList[i])
				continue;

			guildTotalContribute += m_GuildMemberList[i].GetContribution();

			if (m_GuildMemberList[i].GetPersonID() == uid)
			{
				memberContribute = m_GuildMemberList[i].GetContribution();
			}
		}

		if (0 == guildTotalContribute || 0 == memberContribute)
			return 0.0;

		contributeRate = memberContribute / (double)guildTotalContribute;

		return contributeRate;
	}

	/// <summary>
	/// 길드원 수령자산 반환
	/// </summary>
	public long GetMemberFunds(long uid)
	{
		// The share of m_Funds is rounded up. With funds of 1001 and a rate of 0.25, 250.25
		// becomes 251.
		double totalFunds = this.m_Funds;
		double memberFunds = totalFunds * GetMemberContributeRate(uid);

		return (long)(System.Math.Ceiling(memberFunds));
	}

	/// <summary>
	/// 길드 자금 받기(배분)로 모든 길드원이 자금 받은 경우에 실행
	/// </summary>
	public void ClearFunds()
	{
		// Zeroes the fund and every member's contribution, so later rates read as 0 until
		// contributions come back.
		this.m_Funds = 0;

		for (int i = 0; i < m_GuildMemberList.Count; i++)
		{
			if (null == m_GuildMemberList[i])
				continue;

			m_GuildMemberList[i].SetContribution(0);
		}
	}

	/// <summary>
	/// 도시 건설로 건설된 도시 타입을 도시 리스트에 추가
	/// </summary>
	/// <param name="cityKind"></param>
	public void AddOccupationCityKind(int cityKind)
    {
        // Duplicate kinds are ignored; a new kind also refreshes the reward buff of the user's
        // matching TradeCity, if present.
        for (int i = 0; i < _occupationCityKindList.Count; i++)
        {
			if(_occupationCityKindList[i] == cityKind)
				return;
		}

		_occupationCityKindList.Add(cityKind);

		TradeCity tc = User.Instance.GetTradeCity(cityKind);
		if(null != tc)
			tc.UpdateBuffData(); //도시의 보상버프 업데이트
	}

	/// <summary>
	/// 도시 건설 유효시간 끝나서 도시 삭제된 경우 도시 타입을 도시 리스트에서 제거
	/// </summary>
	/// <param name="cityKind"></param>
	public void RemoveOccupationCityKind(int cityKind)
    {
        for (int i = 0; i < _occupationCityKindList.Count; i++)
        {
			if(_occupationCityKindList[i] == cityKind)
				_occupationCityKindList.Remove(_occupationCityKindList[i]);
	    }

		// The TradeCity reward buff is deleted whether or not the kind was in the list.
		TradeCity tc = User.Instance.GetTradeCity(cityKind);
		if(null != tc)
			tc.DeleteBuffData(); //도시의 보상버프에서 삭제
	}

	/// <summary>
	/// 점령중인 도시 갯수
	/// </summary>
	/// <returns></returns>
	public int GetOccupationCityNum()
	{
		return _occupationCityKindList.Count;
	}

	/// <summary>
	///  해당 종류의 도시를 점령하고 있는지 확인
	/// </summary>
	/// <param name="cityKind"></param>
	/// <returns></returns>
	public bool IsOccupationCity(int cityKind)
	{
		for (int i = 0; i < _occupationCityKindList.Count; i++)
        {
			if(_occupationCityKindList[i] == cityKind)
				return true;
		}
		return false;
	}

	/// <summary>
	/// 로그인 시 점령중인 모든 도시의 보상버프 추가
	/// </summary>
	public void AddBuffOccupationRewardBuff()
	{
		// Re-applies reward buffs for every held city, in list order.
		for (int i = 0; i < _occupationCityKindList.Count; i++ )
		{
			TradeCity tc = User.Instance.GetTradeCity(_occupationCityKindList[i]);
			if(null != tc)
				tc.UpdateBuffData(); //도시의 보상버프 업데이트
		}
	}

	/// <summary>
	/// 로그아웃 시 점령중인 모든 도시의 보상버프 삭제
	/// </summary>
	public void DeleteOccupationRewardBuff()
	{
		for (int i = 0; i < _occupationCityKindList.Count; i++ )
		{
			TradeCity tc = User.Instance.GetTradeCity(_occupationCityKindList[i]);
			if(null != tc)
				tc.DeleteBuffData(); //도시의 보상버프에서 삭제
		}
	}

	/// <summary>
	/// 건물 건설 제한 걸리는지 체크
	/// </summary>
	/// <param name="buildKind"></param>
	/// <param name="curCount"></param>
	/// <returns></returns>
	public bool CheckBuildLimit(int buildKind, int curCount)
	{
		// Returns true while the cap is above curCount, meaning another building of this kind
		// fits. Most kinds get their cap from the local user's BuffStatManager total for the
		// paired stat on the table constant. Kind 1701 uses the constant directly. Unknown kinds
		// keep int.MaxValue. For example, a cap of 5 with curCount 4 returns true, and with 5
		// returns false.
		bool isLimit = true;
		//1431 부표			//7302
		//1421 요새 포탑	//7300
		//1411 물자 창고	//7304
		//1441 해자			//7306
		//1601 광산			//7317
		//1701 길드레이더	//
		int nBuffStatKind = -1;					//버프 계산시 계산규칙 타입(예 7300~)
		double calcStatValue = 0;				//계산할 스텟기준 수치
		int iLimitCount = int.MaxValue;			//설치가능 최대 수 (버프로 계산)

		switch (buildKind)
		{
		case 1431: //부표
			nBuffStatKind = 7302;
			calcStatValue = Datas.ConstInfo.GuildBuildCountBuoy;
			break;
		case 1421: //요새포탑
			nBuffStatKind = 7300;
			calcStatValue = Datas.ConstInfo.GuildBuildCountCannon;
			break;
		case 1411: //물자창고
			nBuffStatKind = 7304;
			calcStatValue = Datas.ConstInfo.GuildBuildCountDepot;
			break;
		case 1441: //해자
			nBuffStatKind = 7306;
			calcStatValue = Datas.ConstInfo.GuildBuildCountRampart;
			break;
		case 1601: //광산
			nBuffStatKind = 7317;
			calcStatValue = Datas.ConstInfo.GuildBuildCountMine;
			break;
		case 1701: //길드레이더
			calcStatValue = Datas.ConstInfo.GuildBuildCountRadar;
			iLimitCount = (int)calcStatValue;
			break;
		}

		if (0 < nBuffStatKind)
		{
			BuffStatManager mgr = NrTSingleton<User>.Instance.GetBuffStatManager();
			iLimitCount = (int)mgr.GetTotal(nBuffStatKind, calcStatValue);
		}
		
		if (iLimitCount > curCount)
			isLimit = true;
		else
			isLimit = false;

		return isLimit;
	}

	/// <summary>
	/// 도시 건설 가능한지 체크
	/// </summary>
	/// <returns></returns>
	public bool CheckOccupyTradecityLimit()
	{
		//서버 칼같다. 여유를 둘 수 없다.(듀얼판이..)
		int currCount = GetOccupationCityNum();
		BuffStatManager mgr = NrTSingleton<User>.Instance.GetBuffStatManager();
		int maxCount = (int)mgr.GetTotal(7307, Datas.ConstInfo.TradecityStatCaptureCount);
		if (currCount >= maxCount)	// 획득 수가 이미 제한 이상이면 제한
		{
			return true;
		}

		return true;
	}
	
	/// <summary>
	/// 길버 라벨링 체크(CR_527)
	/// </summary>
	/// <param name="newFlagID"></param>
	/// <param name="newSymbolID"></param>
	/// <returns></returns>
	public bool CheckFlagChange(short newFlagID, short newSymbolID)
	{
		// True when either the flag or the symbol differs from the stored one.
		if (newFlagID != m_iFlagID || newSymbolID != m_iSymbolID)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 길드원 추천 리스트 추가
	/// </summary>
	public void AddMemberRecommendInfo(PROTOCOL.COMMON.MEMBER_RECOMMEND_INFO InMemberRecommendInfo)
	{
		// Appends without duplicate checks; ClearMemberRecommndInfo empties the list before a new
		// batch.
		m_MemberRecommemdList.Add(InMemberRecommendInfo);
	}

	public void ClearMemberRecommndInfo()
	{
		m_MemberRecommemdList.Clear();
	}
	
	/// <summary>
	/// 길드원 순위(길드 지원에 기여도 순위로 사용됨)
	/// </summary>
	/// <returns></returns>
	public int GetComradeshipRank(long comradeship)
	{
		// The rank is 1 plus the number of members with strictly higher comradeship, so ties share
		// a rank; non-positive input gives 0. With values [50, 80, 80, 20], 80 ranks 1 and 50
		// ranks 3.
		int contributeRank = 1;

		if (comradeship <= 0)
		{
			return 0;
		}

		for (int i= 0; i < m_GuildMemberList.Count; i++)
		{
			if (null == m_GuildMemberList[i])
				continue;

			if (comradeship < m_GuildMemberList[i].GetComradeship())
			{
				contributeRank++;
			}
		}

		return contributeRank;
	}

	// 길드원 보충지원 요청리스트 받기
	internal void AddRessptRequestInfo(PROTOCOL.FLATBUFFERS.MILITARY_SUPPORT_USER_REQUEST_MEMBER reqMemberInfo)
	{
		// Copies the protocol fields into a RequestInfo and hands it to the shared manager.
		// m_RessptManager must already be set by Clear or AddGuildInfo.
		long uid			= reqMemberInfo.UserID;
		short assetKind		= reqMemberInfo.RequestAsset;
		short receive_cnt	= reqMemberInfo.TodayRequest;
		long last_rtime		= reqMemberInfo.LastReqTime;
		long reset_time		= reqMemberInfo.ResetTime;
		ResourceSupportManager.RequestInfo requestInfo = new ResourceSupportManager.RequestInfo(uid, assetKind, receive_cnt, last_rtime, reset_time);
		m_RessptManager.UpdateRequestInfo(requestInfo);	
	}

	// 보충 지원 요청 상태 변화
	internal void UpdateRessptRequestInfo(long reqMemberID, short assetKind, short TodayReceived, long lastReqTime, long resetTime)
	{
		// Same as AddRessptRequestInfo but from loose values, again needing m_RessptManager to be
		// set.
		ResourceSupportManager.RequestInfo requestInfo = new ResourceSupportManager.RequestInfo(reqMemberID, assetKind, TodayReceived, lastReqTime, resetTime);
		m_RessptManager.UpdateRequestInfo( requestInfo );
	}
}
