using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class User : NrTSingleton<User>
{

    private User()
    {
    }


    public System.Collections.Generic.List<System.Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>> onChangeResource = new System.Collections.Generic.List<System.Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>>();

    public event System.Action<long, string> onChangeShipName;

    #region Variables

    private bool _isterritoryloadcomplete = true;

    private long _uid;
    private long _carrierID;
    private String _charname = String.Empty;


    public String _dradevoEncUserKey = String.Empty;


    private long _userSN;
    private int _level;
    private long _exp;
    private long _gold;
    private long _playtIme;
    private int _masterlevel;
    private int _vipExp;

    private long _SeasonEventFreeItemRewardedTime;
    private long _GuildLeavedTime;
    private bool _isNoticeGoldFirstPurchase = true;
    private bool _isNoticeFirstPurchase = true;

    public int _tempPoint;
    private int _score;

    private long _food;
    private long _iron;
    private long _oil;
    private long _silver;

    private long _needFood;
    private long _needIron;
    private long _needOil;
    private long _needSilver;

    private long _honorPoint;

    private Int64 _bac;

    public Int16 _field_Pos_X;
    public Int16 _field_Pos_Y;

    public long TutorialStatus;
    public bool isReadTuto_Intro;

    public bool isSkipOpenGuildList;
    public bool isReserveRestorationGuide;
    public bool isFirstGuildJoinApproved;
    public long reserveFocusShipGroupID = -1;
    public Vector3 reserveFieldObjectPosition = Vector3.zero;
    public Int16 battleRewardStart;

    public bool bSetShipData = false;
    public bool bSetCarrierData = false;
    public bool bSetSquadronData = false;

    public bool IsTerritoryLoadingComplete
    {
        get { return _isterritoryloadcomplete; }
        set { _isterritoryloadcomplete = value; }
    }

    private int _region;

    public int Region
    {
        get { return _region; }
        set { _region = value; }
    }

    private int _blockMode;
    public int _recentlyMonsterIndex;
    public int _recentlyEmpireIndex;
    private long _unblockDate;

    public bool isNoticeUsesOfBlueprint;
    public bool isUserWithdraw;
    public bool isLockPurchase;
    public DradevoShopStatus ShopStatus;
    public int ShopStatusTryCount;

    public int FacebookStatus { get; set; }

    public bool FindMonsterFromTerritory { get; set; }

    public int FriendSupportRewardCount { get; set; }
    public int FriendActivityRewardCount { get; set; }
    public long _guildAttendanceTimeRequestLimit = 0;
    public long _guildBuildingGuideOneDayTime = 0;
    public long _shopNextOpenUrlTime = 0;
    public bool IsShopResetComplete;

    private bool _bGetBookmarkInfos = false;

    public bool isEventRewardExist;

    public bool IsEventRewardExist
    {
        get { return isEventRewardExist; }
        set { isEventRewardExist = value; }
    }

    public bool WasShopStatus = false;
    public bool CheckDradevoShopQueryInventory = false;
    public bool IsShopOpenDataGet;
    public int ShopOpenCastleLevel;
    public DateTime ShopOpenStartTime = default(DateTime);
    public DateTime ShopOpenEndTime = default(DateTime);
    public bool stopGoldBuySound = false;
    public bool IsProgressTradeCityOccupation = false;
    private bool _isForceField_Pos = false;
    private Int16 _ForceField_Pos_X;
    private Int16 _ForceField_Pos_Y;

    public bool useServerMaxDurability = false;
    public bool useServerCarrierDurability = false;

    public int lightHouse_RewardBoxCount = 0;
    public long lightHouse_RewardTime = 0;

    public long shipCrew_ShipID = 0;
    public int shipCrew_RewardCount = 0;
    public long shipCrew_RewardTime = 0;
    public bool shipCrew_isRewarded = false;
    public bool enableGS_SHIP_CREW_REWARD_GET_REQ = true;

    public int dropBoxdropCount = 0;
    public long dropBoxRewardTime = 0;
    public long dropBoxInitTime = 0;
    public int[] dropBoxEvent_Kind = new int[5];

    public int guildMemberEvent_RewardCount = 0;
    public long[] guildMemberEvent_UIDList = new long[30];

    public long Baggage_2ND_RewardTime = 0;

    public Int16 m_i32NumberOfWeeks;            // 누적 주간 갯수
    public Int16 m_i32NumberOfDays;             // 누적 일 갯수
    public long m_i64DailyStartDate;    		// 데이터 처음 받은 시간(local)
    public long m_i64DailyServerDate;   		// 데이터 처음 받은 시간(server)
    public bool m_bDailyActive = false; 				// 이벤트가 살아있는지 여부
    public long m_i64QuotesRefreshTime;   //시세변동 갱신 시간(local)
    public bool isRequestQuotesRefresh;

    public long PackageCompleteTime;
    public long PackageCompleteTotalTime;
    private bool ShipLaunching;
    public TutorialStep TutoStep;
    public bool enableConsumeFood;

    public PurchaseEventRollingInfo purchaseEventRollingInfo = new PurchaseEventRollingInfo();
    public List<TradeCityAlarmStateNoticeInfo> _listTradeCityAlarm = new List<TradeCityAlarmStateNoticeInfo>();

    #endregion

    #region function

    public DailyPoint DPoint = new DailyPoint();
    public TrophyBox TrophyReward = new TrophyBox();

    public FindMonster findMonster = new FindMonster();
    AccumPaymentPointInfo _accumPaymentInfo = new AccumPaymentPointInfo();
    CastleLevelLimitInfo _castleLevelLimit = new CastleLevelLimitInfo();
    MonthlyAmountPointInfo _monthlyAmountInfo = new MonthlyAmountPointInfo();

    public AccumPaymentPointInfo AccumPaymentInfo
    {
        get { return _accumPaymentInfo; }
    }

    public CastleLevelLimitInfo CastleLevelLimit
    {
        get { return _castleLevelLimit; }
    }

    public MonthlyAmountPointInfo MonthlyAmountInfo
    {
        get { return _monthlyAmountInfo; }
    }

    public void ClearVipInfo()
    {
        VipExp = 0;
        vipInfo.ResetInfo();
    }

    Character.Lord _lord = new Character.Lord();


    private bool _isPossibleFirstPurchaseReward;


    PROTOCOL.COMMON.GAMBLE_DATA _gambleData = new PROTOCOL.COMMON.GAMBLE_DATA();


    public bool IsNoticeGoldFirstPurchase
    {
        get { return _isNoticeGoldFirstPurchase; }
        set
        {
            if(_isNoticeGoldFirstPurchase != value )
            {
                _isNoticeGoldFirstPurchase = value;

                var dlg = UIFormManager.Instance.FindUIForm<MainBmButtonDlg>("MainBmButtonDlg");
                if( dlg != null )
                {
                    dlg.UpdateFirstPurchaseEvent();
                }
            }
        }
    }

    public bool IsNoticeFirstPurchase
    {
        get { return _isNoticeFirstPurchase; }
        set
        {
            if(_isNoticeFirstPurchase != value)
            {
                _isNoticeFirstPurchase = value;

                var dlg = UIFormManager.Instance.FindUIForm<MainBmButtonDlg>("MainBmButtonDlg");
                if (dlg != null)
                {
                    dlg.UpdateFirstPurchaseEvent();
                }
            }
        }
    }

    public string currencySimbol;

    public PROTOCOL.COMMON.GAMBLE_DATA GambleData
    {
        get { return _gambleData; }
        set { _gambleData = value; }
    }


    public UserPreDeparture m_UserPreDeparture = new UserPreDeparture();


    public void send_gs_gamble_free_add_check_req()
    {
        System.Func<FlatBuffers.Offset<PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_REQ>> create = () =>
        {
            var offset = PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_REQ.CreateGS_GAMBLE_FREE_ADD_CHECK_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 1);
            return offset;
        };
        FlatBuffers.NFlatBufferBuilder.SendBytes(
           PROTOCOL.GAME.ID.ePACKET_ID.GS_GAMBLE_FREE_ADD_CHECK_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GAMBLE_FREE_ADD_CHECK_ACK,
           create);
    }

    public void CheckGamble_FreeDiceCount()
    {
        if (0 < GambleData.DiceLastPlayTime)
        {
            if (GambleData.DiceLastPlayTime >= GambleData.DiceLastFreeGetTime)
            {
                if ((PublicMethod.GetUTCDueDay(0) - GambleData.DiceLastFreeGetTime) >= (20 * 60) * 6)
                {
                    send_gs_gamble_free_add_check_req();
                }
            }
            else
            {
                send_gs_gamble_free_add_check_req();
            }
        }
    }

    //공용 _master 컨테이너
    MasterContainer _masterContainer = new MasterContainer(DEFINE.GameDefine.eBUFF_OWNER_TYPE.LORD, true);

    public MasterContainer MasterContainer
    {
        get { return _masterContainer; }
    }

    MasterContainer _supportedMasters = new MasterContainer(DEFINE.GameDefine.eBUFF_OWNER_TYPE.LORDSUPPORT, true);

    public MasterContainer SupportedMasters
    {
        get { return _supportedMasters; }
    }

    //타인꺼 _master 컨테이너
    MasterContainer _targetMasters = new MasterContainer(DEFINE.GameDefine.eBUFF_OWNER_TYPE.LORD, false);

    public MasterContainer TargetMasters
    {
        get { return _targetMasters; }
    }

    MasterContainer _targetSupportedMasters = new MasterContainer(DEFINE.GameDefine.eBUFF_OWNER_TYPE.LORDSUPPORT, false);

    public MasterContainer TargetSupportedMasters
    {
        get { return _targetSupportedMasters; }
    }

    public static bool IsChina()
    {
#if ENABLE_B2CHINA
        return true;
#else
        return false;
#endif
    }

    public static bool EnableShop()
    {
        if (IsChina())
        {
            return false;        //중국 상점을 사용하지않는다.
        }

        return true;
    }

    public static int GetGlobal()
    {
        if (IsChina())
        {
            return 1;
        }

        return 0;
    }

    //관문 데이타
    ChallengeGate _challengeGate = new ChallengeGate();

    public ChallengeGate ChallengeGateInfo
    {
        get { return _challengeGate; }
    }
    #region SailTime

    public partial class SailTimeStartInfo
    {
        //출항한 함대의 UID
        public long currentFleetUID;
        //출항한 함대가 원정정보를 가지고 있다면 해당 원정 UID
        public long originFleetUID;
        //출항시간
        public long sailTimeStamp;

        public int requestedDepart = 0;
    }


    List<SailTimeStartInfo> _sailPathTimeInfoList = new List<SailTimeStartInfo>();


    public List<SailTimeStartInfo> SailPathTimeInfoList
    {
        get { return _sailPathTimeInfoList; }
    }

    #endregion


    //---------------------------------------------------
    #region 중국 결제 URL


    [System.Serializable]
    public class DeveloperPayload
    {
        public long userkey;
    }


    public static bool UseFacebook()
    {
#if ENABLE_B2CHINA
        return false;
#else
        return true;
#endif
    }

    public static bool UseMyCard()
    {
#if ENABLE_B2CHINA
		return true;
#else
        return false;
#endif
    }


    public static string GetDeveloperPayload()
    {
        return JsonUtility.ToJson(new DeveloperPayload() { userkey = NrTSingleton<User>.Instance.UID });
    }
    #endregion

    #endregion

    #region Mail
    MailBox _maixBox = new MailBox();

    public MailBox mailBox
    {
        get { return _maixBox; }
    }
    #endregion

    #region Battle Report Infos
    public List<BattleReportInfo> battleReportInfoList = new List<BattleReportInfo>();

    public void AddBattleReportInfos(BattleReportInfo battleReport)
    {
        List<BattleReportInfo> tmpBattleReportInfoList = NrTSingleton<User>.Instance.battleReportInfoList;
        for (int i = 0; i < tmpBattleReportInfoList.Count; i++)
        {
            if (tmpBattleReportInfoList[i].shipGroupIDX == battleReport.shipGroupIDX)
            {
                tmpBattleReportInfoList.RemoveAt(i);
                break;
            }
        }

        NrTSingleton<User>.Instance.battleReportInfoList.Add(battleReport);
        AlramInfoDlg dlg = UIFormManager.Instance.OpenUIForm<AlramInfoDlg>("InvasionDlg", "UI Root", true);
        if (dlg.SetAlramData(battleReport)) // 알리미에 동일 함대가 존재할 시 갱신, 존재하지 않으면 추가 | For AlamInfo Update, If not exist this fleetan, add
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_ALERT_REFRESH"));
        }
        else
        {
            // dont care
        }
        var statusDlg = UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg");
        if (null != statusDlg && true == statusDlg.Visible)
        {
            statusDlg.UpdateGridItem();
        }
    }

    public static event System.Action<bool> OnChangeWatchInfo;
    public void CheckWatchInfo()
    {
        List<BattleReportInfo> tmpList = new List<BattleReportInfo>();


        int count = 0;
        for (int i = 0; i < this.battleReportInfoList.Count; ++i)
        {
            if (this.battleReportInfoList[i] == null)
            {
                continue;
            }
            if (this.battleReportInfoList[i].fleetActivityType == FLEET_ACTIVITY_TYPE.FAT_CARRIER_OWNER_DEFENCE && this.battleReportInfoList[i].completeTime <= 0)
            {
                tmpList.Add(this.battleReportInfoList[i]);
                count++;
                continue;
            }

            long time = this.battleReportInfoList[i].completeTime - PublicMethod.GetUTCDueDay(0);
            if (time <= 0 )
            {
                tmpList.Add(this.battleReportInfoList[i]);
                count++;
            }
                
        }
        for (int i = 0; i < tmpList.Count; ++i)
        {

            this.battleReportInfoList.Remove(tmpList[i]);
        }

        if (tmpList.Count > 0)
        {
            if (OnChangeWatchInfo != null)
               OnChangeWatchInfo(true);
        }
    }

    public int GetEnemyWatchInfoCount()
    {
        int count = 0;
        for(int i=0; i<this.battleReportInfoList.Count; ++i)
        {
            if (this.battleReportInfoList[i] == null)
            {
                continue;
            }

            if (this.battleReportInfoList[i].CheckAlliancesType() == false && PublicMethod.leftUTCSeconds(this.battleReportInfoList[i].completeTime) > 0)
            {
                count++;
            }
        }

        return count;
    }

    public bool HaveWatchInfo()
    {
        bool bResult = false;
        for (int i = 0; i < this.battleReportInfoList.Count; ++i)
        {
            if (this.battleReportInfoList[i] == null)
            {
                continue;
            }

            if (this.battleReportInfoList[i].fleetActivityType != FLEET_ACTIVITY_TYPE.FAT_CARRIER_OWNER_DEFENCE)
            {
                bResult = true;
                break;
            }
        }
        return bResult;
    }

    public bool HaveSupportWatchInfo()
    {
        bool bResult = false;
        for (int i = 0; i < this.battleReportInfoList.Count; ++i)
        {
            if (this.battleReportInfoList[i] == null)
            {
                continue;
            }

            if (this.battleReportInfoList[i].fleetActivityType == FLEET_ACTIVITY_TYPE.FAT_CARRIER_OWNER_DEFENCE)
            {
                bResult = true;
                break;
            }
        }
        return bResult;
    }

    #endregion

    #region Func_Bookmark
    private List<BookmarkInfo> _bookmarkInfos = new List<BookmarkInfo>();
    public int BookmarkCoordX { get; set; }
    public int BookmarkCoordY { get; set; }

    public string BookmarkName { get; set; }

    public bool IsGetBookmarkInfos
    {
        get { return _bGetBookmarkInfos; }
        set { _bGetBookmarkInfos = value; }
    }
    public List<BookmarkInfo> BookmarkInfos
    {
        get { return _bookmarkInfos; }
    }

    public void ClearBookmarkInfos()
    {
        _bookmarkInfos.Clear();
    }

    public void DeleteBookmarkInfo(Int16 iBookmarkID)
    {
        BookmarkInfo item = _bookmarkInfos.Find(x => iBookmarkID == x._ID);
        if (item != null)
        {
            _bookmarkInfos.Remove(item);

            BookmarkDlg dlg = UIFormManager.Instance.FindUIForm<BookmarkDlg>("BookmarkDlg");
            if (null != dlg)
            {
                dlg.SetBookmark_Tab(item._eBookmarkType);
            }
        }
    }
    public void SetBookmarkInfo(BookmarkInfo info)
    {
        if (info == null)
            return;

        var item = _bookmarkInfos.Find(x => info._ID == x._ID);

        // 없으면 새로 만들어 준다.
        if (item == null)
            _bookmarkInfos.Add(info);

        // 있으면 위치 정보를 update
        else
            _bookmarkInfos[_bookmarkInfos.IndexOf(item)] = info;
    }

    public BookmarkInfo GetBookmarkInfo(Int16 id)
    {
        return _bookmarkInfos.Find(x => id == x._ID);
    }


    #endregion

    #region Shop
    public DelegationShop BlackMarket = new DelegationShop();
    public GuildShop GuildShop = new GuildShop();

    private GoldShop goldShop = new GoldShop();

    private PackageShop packageShop = new PackageShop();

    private PopupShop popupShop = new PopupShop();

    private PeriodPackageShop periodPackageShop = new PeriodPackageShop();

    public VipInfo vipInfo = new VipInfo();

    private MonthRewardShop monthRewardShop = new MonthRewardShop();

    private ShipDecommissionManager shipDecommissionManager = new ShipDecommissionManager();

    private LorrorixShop lorrorixShop = new LorrorixShop();

    #endregion

    #region Function
    public bool SetLockPurchase()
    {
        if (GetLockPurchase())
        {
            return false;
        }

        isLockPurchase = true;

        return true;
    }

    public void ReleaseLockPurchase()
    {
        isLockPurchase = false;
    }

    public bool GetLockPurchase()
    {
        if (isLockPurchase)
        {
            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            dlg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING")
                 , string.Format(NTextManager.Instance.GetText("ERROR_PROBLEM_SERVICE")), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        }

        return isLockPurchase;
    }

    #endregion

    #region GuildProperty

    /// <summary>
    /// 길드 기여도
    /// </summary>	
    /// <returns></returns>
    public long GuildContribute
    {
        set
        {
            NrTSingleton<GuildManager>.Instance.GetGuild().SetMemberContribute(this._uid, value);
        }
        get
        {
            return NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberContribute(this._uid);
        }
    }

    public long UserSN
    {
        set { _userSN = value; }
        get { return _userSN; }
    }

    public long SeasonEventFreeItemRewardedTime
    {
        set { _SeasonEventFreeItemRewardedTime = value; }
        get { return _SeasonEventFreeItemRewardedTime; }
    }

    public long GuildLeavedTime
    {
        set { _GuildLeavedTime = value; }
        get { return _GuildLeavedTime; }
    }

    /// <summary>
    /// 길드 기여도 비율
    /// </summary>	
    /// <returns></returns>
    public Double GuildContributeRate
    {
        get
        {
            double fRate = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberContributeRate(this._uid);
            return fRate;
        }
    }

    /// <summary>
    /// 내 길드 자금
    /// </summary>	
    /// <returns></returns>
    public long GuildMyFunds
    {
        get
        {
            return NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberFunds(_uid);
        }
    }

    /// <summary>
    /// 길드 등급
    /// </summary>	
    /// <returns></returns>
    public Byte GuildMemberRank
    {
        set
        {
            NrTSingleton<GuildManager>.Instance.GetGuild().SetGuildRank(value);
        }
        get
        {
            return (Byte)NrTSingleton<GuildManager>.Instance.GetGuild().GetGuildRank();
        }
    }


    /// <summary>
    /// 명령권 유무
    /// </summary>	
    /// <returns></returns>
    public Int16 GetGuildAuth(DEFINE.GameDefine.eGUILD_RANK_AUTHORITH kind)
    {
        if (NrTSingleton<GuildManager>.Instance.GetGuildID() <= 0)
        {
            return 0;
        }
        return 0;
    }
    #endregion

    public Character.Lord LORD
    {
        get { return _lord; }
    }
    public long NeedFood
    {
        get { return _needFood; }
        set { _needFood = value; }
    }

    public long NeedIron
    {
        get { return _needIron; }
        set { _needIron = value; }
    }

    public long NeedOil
    {
        get { return _needOil; }
        set { _needOil = value; }
    }

    public long NeedSilver
    {
        get { return _needSilver; }
        set { _needSilver = value; }
    }

    internal Carrier GetCarrierInfoMySelf()
    {
        return GetCarrierInfo(CARRIERID);
    }

    #region Guild
    /// <summary>
    /// 길드 ID(고유)
    /// </summary>	
    /// <returns></returns>
    public Int64 GUILDID
    {
        set
        {
            NrTSingleton<GuildManager>.Instance.GetGuild().SetGuildID(value);

            GetBuffStatManager().Parent = NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager();
        }
        get
        {
            return NrTSingleton<GuildManager>.Instance.GetGuildID();
        }
    }



    #endregion

    #region Func

    public int BlockMode
    {
        set
        {
            _blockMode = value;
        }
        get
        {
            return _blockMode;
        }
    }

    public long UnblockDate
    {
        set
        {
            _unblockDate = value;
        }
        get
        {
            return _unblockDate;
        }
    }
    #endregion


    #region MyProperty
    public long UID
    {
        get { return this._uid; }
    }

    public long CARRIERID
    {
        set
        {
            _carrierID = value;
        }
        get
        {
            return _carrierID;
        }
    }



    /// <summary>
    /// Char Name
    /// </summary>
    public String CharName
    {
        set
        {
            _charname = value;
        }
        get
        {
            return _charname;
        }

    }

    /// <summary>
    /// 대장 레벨
    /// </summary>
    /// <returns></returns>
    public int Level
    {
        set
        {
            this._level = value ^ 305419896;
        }
        get
        {
            return this._level ^ 305419896;
        }
    }


    /// <summary>
    /// 대장 경험치
    /// </summary>
    /// <returns></returns>
    public long Exp
    {
        set
        {
            this._exp = value ^ 305419896L;
        }
        get
        {
            return this._exp ^ 305419896L;
        }
    }


    /// <summary>
    /// 골드
    /// </summary>
    /// <returns></returns>
    public long Gold
    {
        set
        {

            long Ammount = value - (this._gold ^ 305419896L);
            this._gold = value ^ 305419896L;
            if (Ammount != 0)
            {
                int count = onChangeResource.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        onChangeResource[i](DEFINE.GameDefine.eRESOURCE_TYPE.GOLD, Ammount, value);
                    }
                }
            }
        }
        get
        {
            return this._gold ^ 305419896L;
        }
    }
    /// <summary>
    /// 시간
    /// </summary>
    public long PlayTime
    {
        get { return _playtIme; }
    }


    /// <summary>
    /// 마스터 레벨
    /// </summary>
    /// <returns></returns>
    public int MasterLevel
    {
        set
        {
            this._masterlevel = value ^ 305419896;
        }
        get
        {
            return this._masterlevel ^ 305419896;
        }
    }

    public int VipExp
    {
        set
        {
            this._vipExp = value;
        }
        get
        {
            return this._vipExp;
        }
    }


    public int Score
    {
        set
        {
            this._score = value;
        }
        get
        {
            return this._score;
        }
    }






    /// <summary>
    /// 식량
    /// </summary>	
    /// <returns></returns>
    public long Food
    {
        set
        {
            long Ammount = value - this._food;
            this._food = value;
            if (Ammount != 0)
            {
                int count = onChangeResource.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        onChangeResource[i](DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, Ammount, value);
                    }
                }
            }
        }
        get
        {
            return this._food;
        }
    }


    /// <summary>
    /// 기름
    /// </summary>	
    /// <returns></returns>
    public long Oil
    {
        set
        {
            long Ammount = value - this._oil;
            this._oil = value;
            if (Ammount != 0)
            {
                int count = onChangeResource.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        onChangeResource[i](DEFINE.GameDefine.eRESOURCE_TYPE.OIL, Ammount, value);
                    }
                }
            }
        }
        get
        {
            return this._oil;
        }
    }


    /// <summary>
    /// 강철
    /// </summary>	
    /// <returns></returns>
    public long Iron
    {
        set
        {
            long Ammount = value - this._iron;
            this._iron = value;
            if (Ammount != 0)
            {
                int count = onChangeResource.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        onChangeResource[i](DEFINE.GameDefine.eRESOURCE_TYPE.IRON, Ammount, value);
                    }
                }
            }
        }

        get
        {
            return this._iron;
        }
    }


    /// <summary>
    /// 은
    /// </summary>	
    /// <returns></returns>
    public long Silver
    {
        set
        {
            long Ammount = value - this._silver;
            this._silver = value;
            if (Ammount != 0)
            {
                int count = onChangeResource.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        onChangeResource[i](DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, Ammount, value);
                    }
                }
            }
        }

        get
        {
            return this._silver;
        }
    }


    /// <summary>
    /// 명예도
    /// </summary>	
    /// <returns></returns>
    public long HonorPoint
    {
        set
        {
            long Ammount = value - this._honorPoint;

            this._honorPoint = value;

            if (Ammount != 0)
            {
                int count = onChangeResource.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        onChangeResource[i](DEFINE.GameDefine.eRESOURCE_TYPE.HONORPOINT, Ammount, value);
                    }
                }
            }
        }
        get
        {
            return this._honorPoint;
        }
    }
    #endregion

    #region Hospital
    public Hospital _Hospital = new Hospital();
    #endregion

    #region Shelter
    public Shelter _Shelter = new Shelter();

    #endregion

    #region HelpGuideData
    HelpGuideData guideData = new HelpGuideData();

    public HelpGuideData GuideData
    {
        get { return guideData; }
    }
    #endregion

    #region attandence
    public UserAttendanceShortTerm attendanceShortTerm = new UserAttendanceShortTerm();
    #endregion

    #region skilltree
    public LordSkillTree _lordSkillTree = new LordSkillTree();
    #endregion


    #region skill

    #region RSSkillTree
    //자원채광 Skill
    public RSSkillTree _rsSkillTree = new RSSkillTree();
    #endregion
    #endregion

    #region SubScriber

    Subscriber m_subscriber = new Subscriber();


    #endregion

    #region Ship

    public Dictionary<long, Ship> _dicShipInfo = new Dictionary<long, Ship>();
    public Dictionary<long, Ship> _dicShipBunkerInfo = new Dictionary<long, Ship>();
    public List<Ship> _ListShipInfo = new List<Ship>();
    public List<Ship> recoveryShips = new List<Ship>();

    #endregion
    public Dictionary<long, Squadron> m_DicSquadron = new Dictionary<long, Squadron>();
    public Dictionary<long, Squadron> m_DicSquadronBunkerInfo = new Dictionary<long, Squadron>();

    public Dictionary<int, PROTOCOL.COMMON.USER_LIMIT_COUNT> _dicUserLimitCount = new Dictionary<int, PROTOCOL.COMMON.USER_LIMIT_COUNT>();
    public Dictionary<long, Carrier> _dicACCInfo = new Dictionary<long, Carrier>();
    public List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO> _ArmyInfoList = new List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO>();
    /// <summary>
    /// 거래 도시 정보
    /// </summary>
    public Dictionary<int, TradeCity> _dicTradeCity = new Dictionary<int, TradeCity>();
    public List<PROTOCOL.COMMON.WAREHOUSE_TRADEITEM> ListWareHouseTradeItem = new List<PROTOCOL.COMMON.WAREHOUSE_TRADEITEM>();



    /// <summary>
    /// 거래에 쓰여질 함선 그룹넘버와 함선 그룹이 가지고 있는 아이템정보가 들어있음.
    /// </summary>
    public Dictionary<long, List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO>> ShipGroupTradeInfoDic = new Dictionary<long, List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO>>();
    public List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO> ListShipGroupTradeItemInfo = new List<PROTOCOL.COMMON.SHIPGROUP_TRADEINFO>();

    private Dictionary<int, List<PROTOCOL.COMMON.TRADEITEM_INFO>> _dictTradeCityInfo = new Dictionary<int, List<PROTOCOL.COMMON.TRADEITEM_INFO>>();
    public Dictionary<int, QuotesTradeCity> _dicQuotesTradeCityInfo = new Dictionary<int, QuotesTradeCity>();
    public List<QuotesTradeCity> quotesCityList = new List<QuotesTradeCity>();
    public List<WareHouseGridItem_QuotationInfo> recommandQuotesList = new List<WareHouseGridItem_QuotationInfo>();

    //ServerQuotesTradeCity
    public Dictionary<int, QuotesTradeCity> _dicServerQuotesTradeCityInfo = new Dictionary<int, QuotesTradeCity>();
    public List<QuotesTradeCity> _dicServerQuotesTradeCityList = new List<QuotesTradeCity>();

    public List<PROTOCOL.COMMON.TRADEITEM_INFO> tradeItemList = new List<PROTOCOL.COMMON.TRADEITEM_INFO>();

    #region Shop
    private Dictionary<int, Assets.Scripts.Network.WAS.ShopInfoTable> _dicShopInfo = new Dictionary<int, Assets.Scripts.Network.WAS.ShopInfoTable>();
    private Dictionary<string, Assets.Scripts.Network.WAS.PriceInfo> _dicPriceInfo = new Dictionary<string, Assets.Scripts.Network.WAS.PriceInfo>();       // 상품정보
    private Dictionary<int, Assets.Scripts.Network.WAS.BonusPackageRewardInfo> _dicBonusPackageReward = new Dictionary<int, Assets.Scripts.Network.WAS.BonusPackageRewardInfo>(); // 보너스 팩키지 정보
    #endregion

    #region Ticket

    GuildActiveSkillBuffTableContainer _GuildActiveSkillBuffTable = new GuildActiveSkillBuffTableContainer();
    #endregion

    #region Auto Repair
    Dictionary<long, byte> autoRepairDatas = new Dictionary<long, byte>();
    #endregion
    #region ProtectionLog

    List<ProtectionLog> m_ProtectionLogList = new List<ProtectionLog>();
    #endregion
    public GS_MANUAL_BATTLE_NFY manualBattleData = null;
    public byte[] manualBattleNfyBuffer;
    public bool isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = false;
}
