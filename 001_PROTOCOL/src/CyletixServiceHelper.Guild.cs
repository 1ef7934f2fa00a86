/*
 * Models one guild member as the client holds it, plus two small holders for guild skill entries
 * and guild asset requirements. A GuildMember is built from a common-protocol GUILDMEMBER_INFO,
 * from a FlatBuffers GUILDMEMBER, or from loose values. After that, callers read and change it
 * through public fields, get/set methods and properties. Each cooldown kind stores a length and a
 * last-used value, and the helper getters turn that pair into a clamped remaining amount. Clear
 * zeroes most identity, cooldown, funds and request fields so an instance can be reused.
 */
using DEFINE;
using PROTOCOL.COMMON;

/// <summary>
/// Fields are public, so callers can change state directly as well as through the accessors below;
/// neither path validates values.
/// </summary>
public class GuildMember
{
    public long m_lPersonID; // 멤버 PK
    public long m_lGuildID; // 길드 PK
    public short m_iLevel; // 멤버 레벨
    public GuildDefine.eGUILD_MEMBER_RANK m_eRank; // 멤버 계급
    public long m_lJoinDate; // 길드원이 된 날짜
    public long m_lLoginDate; // 로그인 날짜
    public int m_iFaceCharKind; // 캐릭터의 종류
    public string m_strCharName = string.Empty; // 캐릭터 이름
    /// <summary>
    /// Build, skill and buff-skill cooldowns each come as a pair of a cooldown length and a
    /// last-cooldown value; the LeftCoolTime properties and the RemainSec methods both combine
    /// these pairs.
    /// </summary>
    public long m_i64BuildCoolTime; // 길드 건물 쿨타임
    public long m_i64BuildLastCoolTime; // 길드 건물 마지막 쿨타임
    public long m_i64SkillCoolTime; // 길드 스킬 쿨타임
    public long m_i64SkillLastCoolTime; // 길드 스킬 마지막 쿨타임
    public long m_i64BuffSkillCoolTime; // 길드 버프스킬 쿨타임
    public long m_i64BuffSkillLastCoolTime; // 길드 버프스킬 마지막 쿨타임
    public long m_i64Contribution; // 기여도
    public long m_i64LastFundsReceiveTime; // 최근 지원금 받은시간
    public long m_i64LastFunds; // 지원금
    /// <summary>
    /// The online state is kept as the raw byte from the packet rather than converted to a bool.
    /// </summary>
    public byte m_i8IsOnline; // 접속 상태
    public short CellX; // 셀 X 위치
    public short CellY; // 셀 Y 위치
    public long m_i64BattlePower; // 전투력
    public long m_i64Comradeship; // 전우애
    public string m_profilePath = string.Empty; // 프로필 사진
	public short m_resAssetKind; // 길드요청타입
	public short m_resTodayRecv; // 오늘받은양
	public long m_resLastReq; // 마지막 요청시간
	public long m_resResetTime; // 초기화 시간


	/// <summary>
	/// Depot assets and the support option start as new instances, so their properties return a
	/// usable object until a caller assigns something else through a setter.
	/// </summary>
	public PROTOCOL.COMMON.ASSET m_DepotAsset = new PROTOCOL.COMMON.ASSET(); //보유 길드 자원 정보
    public PROTOCOL.COMMON.ASSET m_DepotDayTotalAsset = new PROTOCOL.COMMON.ASSET(); //일일 기부 정보
    public PROTOCOL.COMMON.ASSET_SUPPORT_OPTION m_AssetSupportOption = new PROTOCOL.COMMON.ASSET_SUPPORT_OPTION(); //자원 지원 보상 옵션(봉쇄 구매)

    public bool m_checkNoticeReserch; // 연구 완료 노티 확인 여부
    public bool m_checkNoticeBuilding; // 건물 건설 완료 노티 확인 여부

    /// <summary>
    /// Builds from the common-protocol info by copying it field by field; the name goes through
    /// TKString.NEWString, while profilePath is stored as given.
    /// </summary>
    public GuildMember( PROTOCOL.COMMON.GUILDMEMBER_INFO GuildMemberInfo )
	{
        m_lPersonID = GuildMemberInfo.PersonID;
        m_lGuildID = GuildMemberInfo.GuildID;
        m_iLevel = GuildMemberInfo.Level;
        // A plain enum cast does no range check, so a rank number outside eGUILD_MEMBER_RANK is
        // kept as that number.
        m_eRank = (GuildDefine.eGUILD_MEMBER_RANK)GuildMemberInfo.Rank;
        m_lLoginDate = GuildMemberInfo.LoginDate;
        m_iFaceCharKind = GuildMemberInfo.FaceCharKind;
        m_strCharName = TKString.NEWString(GuildMemberInfo.CharName);
        m_i64BuildCoolTime = GuildMemberInfo.BuildCoolTime;
        m_i64BuildLastCoolTime = GuildMemberInfo.BuildLastCoolTime;
        m_i64SkillCoolTime = GuildMemberInfo.SkillCoolTime;
        m_i64SkillLastCoolTime = GuildMemberInfo.SkillLastCoolTime;
        m_i64Contribution = GuildMemberInfo.Contribution;
        m_i64LastFundsReceiveTime = GuildMemberInfo.LastFundsReceiveTime;
        m_i64LastFunds = GuildMemberInfo.LastFunds;
        m_i8IsOnline = GuildMemberInfo.IsOnline;
        m_i64BattlePower = GuildMemberInfo.BattlePower;
        m_i64BuffSkillCoolTime = GuildMemberInfo.BuffSkillCoolTime;
        m_i64BuffSkillLastCoolTime = GuildMemberInfo.BuffSkillLastCoomTime;
        m_profilePath = GuildMemberInfo.profilePath;
		m_resAssetKind= GuildMemberInfo.resAssetKind;
		m_resTodayRecv= GuildMemberInfo.resTodayRecv;
		m_resLastReq= GuildMemberInfo.resLastReq;
		m_resResetTime= GuildMemberInfo.resResetTime;
    }

 
    /// <summary>
    /// Builds from a FlatBuffers table; string fields are read as byte arrays and converted with
    /// TKString.BytesStringDiscard0. Of the three constructors, only this one fills CellX, CellY
    /// and m_i64Comradeship.
    /// </summary>
    public GuildMember( PROTOCOL.FLATBUFFERS.GUILDMEMBER memberinfo )
	{
        m_lPersonID = memberinfo.PersonID;
        m_lGuildID = memberinfo.GuildID;
        m_iLevel = memberinfo.Level;
        m_eRank = (GuildDefine.eGUILD_MEMBER_RANK)memberinfo.Rank;
        m_lLoginDate = memberinfo.LoginDate;
        m_iFaceCharKind = memberinfo.FaceCharKind;
        m_i64BuildCoolTime = memberinfo.BuildCoolTime;
        m_i64BuildLastCoolTime = memberinfo.BuildLastCoolTime;
        m_i64SkillCoolTime = memberinfo.SkillCoolTime;
        m_i64SkillLastCoolTime = memberinfo.SkillLastCoolTime;
        m_i64Contribution = memberinfo.Contribution;
        m_strCharName = TKString.BytesStringDiscard0(memberinfo.GetCharNameBytes());
        CellX = memberinfo.CellX;
        CellY = memberinfo.CellY;
        m_i64BattlePower = memberinfo.BattlePower;
        m_i64LastFundsReceiveTime = memberinfo.LastFundsReceiveTime;
        m_i64LastFunds = memberinfo.LastFunds;
        m_i8IsOnline = memberinfo.IsOnline;
        m_i64BattlePower = memberinfo.BattlePower;
        m_i64BuffSkillCoolTime = memberinfo.BuffSkillCoolTime;
        m_i64BuffSkillLastCoolTime = memberinfo.BuffSkillLastCoolTime;
        m_i64Comradeship = memberinfo.Comradeship;
        m_profilePath = TKString.BytesStringDiscard0(memberinfo.GetProfilePathBytes());
		m_resAssetKind=memberinfo.ResAssetKind;
		m_resTodayRecv=memberinfo.ResTodayReceived;
		m_resLastReq=memberinfo.ResLastReqTime;
		m_resResetTime=memberinfo.ResResetTime;
    }

    /// <summary>
    /// Builds from loose values; charName and profilePath are stored as passed, so a null argument
    /// stays null.
    /// </summary>
    public GuildMember(long personID, long guildID, short level, GuildDefine.eGUILD_MEMBER_RANK eRank, long loginDate, int faceCharKind,
        int honorPoint, long buildcooltime, long buildlastcooltime, long skillcooltime, long skilllastcooltime, string charName,
        long contribution, long lastfundsreceivetime, long lastfunds, byte isonline , long battlepower, 
        long buffskillcooltime, long buffskilllastcooltime,string profilePath ,short resAssetKind  ,short resTodayReceived  ,long resLastReqTime  ,long resResetTime  )
    {
        m_lPersonID = personID;
        m_lGuildID = guildID;
        m_iLevel = level;
        m_eRank = eRank;
        m_lLoginDate = loginDate;
        m_iFaceCharKind = faceCharKind;
        m_i64BuildCoolTime = buildcooltime;
        m_i64BuildLastCoolTime = buildlastcooltime;
        m_i64SkillCoolTime = skillcooltime;
        m_i64SkillLastCoolTime = skilllastcooltime;
        m_strCharName = charName;
        m_i64Contribution = contribution;
        m_i64BattlePower = battlepower;
        m_i64LastFundsReceiveTime = lastfundsreceivetime;
        m_i64LastFunds = lastfunds;
        m_i8IsOnline = isonline;
        m_i64BuffSkillCoolTime = buffskillcooltime;
        m_i64BuffSkillLastCoolTime = buffskilllastcooltime;
        m_profilePath = profilePath;
		m_resAssetKind=resAssetKind;
		m_resTodayRecv=resTodayReceived;
		m_resLastReq=resLastReqTime;
		m_resResetTime=resResetTime;
    }

    #region 길드원 부가 정보

    /// <summary>
    /// 길드 지원 자원 정보 설정
    /// </summary>
    public void SetAssetBonusOption( PROTOCOL.FLATBUFFERS.ASSET_SUPPORT_OPTION option )
    {
        // Copies each FlatBuffers option field into the member's existing m_AssetSupportOption, so
        // that object must not have been replaced with null through the AssetSupportOption setter.
        this.m_AssetSupportOption.i32UpdateCount = option.UpdateCount;
        this.m_AssetSupportOption.i32Food_Gold_Require_Amount = option.FoodGoldRequireAmount;
        this.m_AssetSupportOption.i16Food_Multiple = option.FoodMultiple;
        this.m_AssetSupportOption.i32Food_RewardItemKind = option.FoodRewardItemKind;
        this.m_AssetSupportOption.i32Oil_Gold_Require_Amount = option.OilGoldRequireAmount;
        this.m_AssetSupportOption.i16Oil_Multiple = option.OilMultiple;
        this.m_AssetSupportOption.i32Oil_RewardItemKind = option.OilRewardItemKind;
        this.m_AssetSupportOption.i32Iron_Gold_Require_Amount = option.IronGoldRequireAmount;
        this.m_AssetSupportOption.i16Iron_Multiple = option.IronMultiple;
        this.m_AssetSupportOption.i32Iron_RewardItemKind = option.IronRewardItemKind;
        this.m_AssetSupportOption.i32Silver_Gold_Require_Amount = option.SilverGoldRequireAmount;
        this.m_AssetSupportOption.i16Silver_Multiple = option.SilverMultiple;
        this.m_AssetSupportOption.i32Silver_RewardItemKind = option.SilverRewardItemKind;
        this.m_AssetSupportOption.i64InitTime = option.InitTime;
    }

    #endregion 길드원 부가 정보

    #region Clear
    /// <summary>
    /// Puts identity, level, rank (to NONE), dates, cooldowns, contribution, battle power, funds
    /// and request fields back to zero or empty so the instance can be refilled.
    /// </summary>
    public void Clear()
    {
        m_lPersonID = 0;
        m_lGuildID = 0;
        m_iLevel = 0;
        m_eRank = GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_NONE;
        m_lJoinDate = 0;
        m_lLoginDate = 0;
        m_iFaceCharKind = 0;
        m_i64BuildCoolTime = 0;
        m_i64BuildLastCoolTime = 0;
        m_i64SkillCoolTime = 0;
        m_i64SkillLastCoolTime = 0;
        m_i64Contribution = 0;
        m_strCharName = string.Empty;
        m_i64BattlePower = 0;
        m_i64LastFundsReceiveTime = 0;
        m_i64LastFunds = 0;
        m_i64BuffSkillCoolTime = 0;
        m_i64BuffSkillLastCoolTime = 0;
		m_resAssetKind=0;
		m_resTodayRecv=0;
		m_resLastReq=0;
		m_resResetTime=0;
    }
    #endregion


    #region Property

    /// <summary>
    /// 자원 정보
    /// </summary>
    public PROTOCOL.COMMON.ASSET DepotAsset
    {
        get { return m_DepotAsset; }
        set { m_DepotAsset = value; }
    }

    /// <summary>
    /// 일일 자원 집계 정보
    /// </summary>
    public PROTOCOL.COMMON.ASSET DepotDayTotalAsset
    {
        get { return m_DepotDayTotalAsset; }
        set { m_DepotDayTotalAsset = value; }
    }

    /// <summary>
    /// 길드 지원금 정보
    /// </summary>
    public PROTOCOL.COMMON.ASSET_SUPPORT_OPTION AssetSupportOption
    {
        get { return m_AssetSupportOption; }
        set { m_AssetSupportOption = value; }
    }

    public long BuildCoolTime
    {
        get { return m_i64BuildCoolTime; }
        set { m_i64BuildCoolTime = value; }
    }

    public long BuildLastCoolTime
    {
        get { return m_i64BuildLastCoolTime; }
        set { m_i64BuildLastCoolTime = value; }
    }

    public long SkillCoolTime
    {
        get { return m_i64SkillCoolTime; }
        set { m_i64SkillCoolTime = value; }
    }

    public long SkillLastCoolTime
    {
        get { return m_i64SkillLastCoolTime; }
        set { m_i64SkillLastCoolTime = value; }
    }

    public long BuffSkillCoolTime
    {
        get { return m_i64BuffSkillCoolTime; }
        set { m_i64BuffSkillCoolTime = value; }
    }

    public long BuffSkillLastCoolTime
    {
        get { return m_i64BuffSkillLastCoolTime; }
        set { m_i64BuffSkillLastCoolTime = value; }
    }

    /// <summary>
    /// 지원금을 마지막으로 받은 시간
    /// </summary>
    public long LastFundsReceiveTime
    {
        get { return m_i64LastFundsReceiveTime; }
        set { m_i64LastFundsReceiveTime = value; }
    }

    /// <summary>
    /// 오늘 지원금을 마지막으로 받은때의 지원금
    /// </summary>
    public long LastFunds
    {
        get { return m_i64LastFunds; }
        set { m_i64LastFunds = value; }
    }

    /// <summary>
    /// 건물 건설 지원 잔여 쿨타임
    /// </summary>
    public long BuildLeftCoolTime
    {
        get
        {
            // The two stored values are added, not subtracted: last 1000 with cooldown 600 gives
            // 1600. A sum of zero or below is returned as 0, so last -5 with cooldown 0 gives 0.
            long remaincooltimesec = m_i64BuildLastCoolTime + m_i64BuildCoolTime;
            if (0 >= remaincooltimesec)
            {
                return 0;
            }
            return remaincooltimesec;
        }
    }    

    /// <summary>
    /// 건물 지원스킬 잔여 쿨타임
    /// </summary>
    public long SkillLeftCoolTime
    {
        get
        {
            // Same rule as BuildLeftCoolTime, applied to the skill cooldown pair.
            long remaincooltimesec = m_i64SkillLastCoolTime + m_i64SkillCoolTime;
            if (0 >= remaincooltimesec)
            {
                return 0;
            }
            return remaincooltimesec;
        }
    }

    /// <summary>
    /// 건물 버프스킬 잔여 쿨타임
    /// </summary>
    public long BuffSkillLeftCoolTime
    {
        get
        {
            // Same rule as BuildLeftCoolTime, applied to the buff-skill cooldown pair.
            long remaincooltimesec = m_i64BuffSkillLastCoolTime + m_i64BuffSkillCoolTime;
            if (0 >= remaincooltimesec)
            {
                return 0;
            }
            return remaincooltimesec;
        }
    }

    /// <summary>
    /// 건물 건설 남은 시간
    /// </summary>
    public long GetBuildCoolTime_RemainSec()
    {
        // Takes the cooldown length and subtracts the gap between PublicMethod.GetUTCDueDay(0) and
        // the last cooldown value. With cooldown 600, last 1000 and a returned value of 1200, the
        // gap is 200, so 400 remains. With 1700, the result is -100 and is clamped to 0.
        long remainSec = BuildCoolTime - ( PublicMethod.GetUTCDueDay(0) - BuildLastCoolTime );
        // A zero cooldown length counts as no cooldown even when the subtraction is positive. For
        // example, cooldown 0, last 1300 and a returned value of 1200 would give 100, which is
        // forced to 0.
        if ( remainSec < 0 || BuildCoolTime == 0 )
            remainSec = 0;
        return remainSec;
    }

    /// <summary>
    /// 건물 지원스킬 남은 시간
    /// </summary>
    public long GetSkillCoolTime_RemainSec()
    {
        // Same calculation and clamping as GetBuildCoolTime_RemainSec, using the skill cooldown
        // pair.
        long remainSec = SkillCoolTime - ( PublicMethod.GetUTCDueDay(0) - SkillLastCoolTime );
        if ( remainSec < 0 || SkillCoolTime == 0 )
            remainSec = 0;
        return remainSec;
    }

    /// <summary>
    /// 건물 버프스킬 남은 시간
    /// </summary>
    public long GetBuffSkillCoolTime_RemainSec()
    {
        // Same calculation and clamping as GetBuildCoolTime_RemainSec, using the buff-skill
        // cooldown pair.
        long remainSec = BuffSkillCoolTime - ( PublicMethod.GetUTCDueDay(0) - BuffSkillLastCoolTime );
        if ( remainSec < 0 || BuffSkillCoolTime == 0 )
            remainSec = 0;
        return remainSec;
    }

    /// <summary>
    /// 길드원 PK
    /// </summary>
    public long GetPersonID()
    {
        return m_lPersonID;
    }

    /// <summary>
    /// 길드원 PK
    /// </summary>
    public void SetPersonID(long id)
    {
        m_lPersonID = id;
    }

    /// <summary>
    /// 길드 PK
    /// </summary>
    public long GetGuildID()
    {
        return m_lGuildID;
    }

    /// <summary>
    /// 길드 PK
    /// </summary>
    public void SetGuildID(long id)
    {
        m_lGuildID = id;
    }

    /// <summary>
    /// 길드원 레벨 
    /// </summary>
    public short GetLevel()
    {
        return m_iLevel;
    }

    /// <summary>
    /// 길드원 등급
    /// </summary>
    public GuildDefine.eGUILD_MEMBER_RANK GetRank()
    {
        return m_eRank;
    }

    /// <summary>
    /// 길드원 등급
    /// </summary>
    public void SetRank( GuildDefine.eGUILD_MEMBER_RANK eRank )
    {
        m_eRank = eRank;
    }

    /// <summary>
    /// 길드 가입일
    /// </summary>
    public long GetJoinDate()
    {
        return m_lJoinDate;
    }

    /// <summary>
    /// 마지막 로그인 시간
    /// </summary>
    public long GetLoginDate()
    {
        return m_lLoginDate;
    }

    /// <summary>
    /// 캐릭터 종류
    /// </summary>
    public int GetFaceCharKind()
    {
        return m_iFaceCharKind;
    }

    /// <summary>
    /// 캐릭터 닉네임
    /// </summary>
    public string GetCharName()
    {
        return m_strCharName;
    }

    public bool IsNpc()
    {
        // Both bounds are exclusive, so only guild IDs 2 through 1999 count: 1 and 2000 return
        // false, while 2 and 1999 return true.
        if ( 1 < m_lGuildID && 2000 > m_lGuildID )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 기여도
    /// </summary>
    public long GetContribution()
    {
        return m_i64Contribution;
    }

    /// <summary>
    /// 기여도
    /// </summary>
    public void SetContribution(long contribution)
    {
        m_i64Contribution = contribution;
    }

    /// <summary>
    /// 전투력
    /// </summary>
    public long GetBattlePower()
    {
        return m_i64BattlePower;
    }

    /// <summary>
    /// 전우애
    /// </summary>
    public long GetComradeship()
    {
        return m_i64Comradeship;
    }

    #endregion property
}

public class GUILD_SKILL_INFO
{
    /// <summary>
    /// The byte is stored as received; no conversion or check happens here.
    /// </summary>
    public byte _state; // 보유 유무. 참고. 미보유 정보는 보유 정보에 포함 안되서 없음
    public int _category;
    /// <summary>
    /// Starts as a new SKILL_INFO, so _info is non-null until someone assigns over it.
    /// </summary>
    public PROTOCOL.COMMON.SKILL_INFO _info = new PROTOCOL.COMMON.SKILL_INFO();
}

/// <summary>
/// Plain data holder pairing a guild, type, kind and field object ID with an asset amount; it has
/// no behavior of its own.
/// </summary>
public class GuildRequireAsset
{
    public long _guildID;
    public byte _type;
    public int _kind;
    public long _fieldObjectID;

    /// <summary>
    /// Starts as a new ASSET, so readers get an object even before any amounts are filled in.
    /// </summary>
    public PROTOCOL.COMMON.ASSET _asset = new PROTOCOL.COMMON.ASSET();
}
