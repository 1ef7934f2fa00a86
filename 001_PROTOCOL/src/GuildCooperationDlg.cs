/*
 * Guild cooperation dialog with Request, Donation and TimeSupport tabs. TimeSupport is handled by
 * a GuildCooperationSupportControl added in Init. The other two tabs share one DynamicGrid, whose
 * row count and row content come from callbacks that branch on _eKindTab. Request fills objList
 * from the members-list reply with the user's own row first. Donation sorts members into five rank
 * groups in rankObject, which GetList flattens into title and member rows. dataLoaded keeps the
 * callbacks empty until a reply arrives.
 */
using System.Collections.Generic;
using UnityEngine;

using ValtaNix;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Protocol = PROTOCOL;


public class GuildCooperationDlg : UIForm
{
    public const string DLG_NAME = "GuildCooperationDlg";
    /// <summary>
    /// Open builds one rank group per grade from 1 to this value, and a grade sits at rankObject
    /// index grade - 1.
    /// </summary>
    public const int K_MAX_GUILD_GRADE = 5;


    public enum Components
    {
        Button_Return,

        Tab_Request,
        Tab_Donation,
        Tab_Timesupport,

        Request_On,
        Donation_On,
        Timesupport_On,

        Request_Off,
        Donation_Off,
        Timesupport_Off,

        ScrollView_RankMember,
        Grid_RankMember,

        ScrollView_Position,
    }

    public enum KindTab
    {
        Request,
        Donation,
        TimeSupport,

        Max,
    }


    #region private var
    /// <summary>
    /// Read by the grid callbacks, ResetGrid and OpenCurTab to choose which data the shared grid
    /// shows.
    /// </summary>
    private KindTab _eKindTab = KindTab.TimeSupport;
    private DynamicGrid mRankerMemberGrid = new DynamicGrid();
    /// <summary>
    /// Rows for the Request tab. OnReceiveRequestData puts the user's own row at index 0.
    /// </summary>
    private List<GridItem_RessptRequestInfo> objList = new List<GridItem_RessptRequestInfo>();
    /// <summary>
    /// Rank groups for the Donation tab, indexed by grade - 1. They are rebuilt on every Open.
    /// </summary>
    private List<ResSptGuildMemberData> rankObject = new List<ResSptGuildMemberData>();

    /// <summary>
    /// While false, UpdateGridChat draws nothing and GetChatItemCount returns 0. It becomes true
    /// only in the two reply handlers.
    /// </summary>
    private bool dataLoaded;
    /// <summary>
    /// Written once per member in OnReceiveRequestData, so after the loop it holds the value of the
    /// last member processed.
    /// </summary>
    private long mLastLeftTime;
    private GuildCooperationSupportControl SupportControl;


    //Tabs
    private GameObject[] _TabOn = new GameObject[3];
    /// <summary>
    /// _TabOn and _TabOff are indexed by KindTab. BindUIControls fills them by offset from
    /// Request_On and Request_Off, so those Components entries must stay in the same order as
    /// KindTab.
    /// </summary>
    private GameObject[] _TabOff = new GameObject[3];
    private UIPanel _panel;
    private UIScrollView _scrollView;
    #endregion


    public GuildCooperationDlg()
    {

    }

    #region override method
    public override void Init()
    {
        base.Init();

        // SetActiveTab opens this control for TimeSupport and closes it for the other tabs.
        SupportControl = gameObject.AddComponent<GuildCooperationSupportControl>();
        SupportControl.Init(this.gameObject);

        _eKindTab = KindTab.TimeSupport;

        InitDynamicGrid();

        _panel = GetControl<UIPanel>(Components.ScrollView_RankMember);
        _scrollView = GetControl<UIScrollView>(Components.ScrollView_RankMember);

        _panel.Update();
        _scrollView.ResetPosition();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        // Three tabs: offsets 0, 1 and 2 pick the Request, Donation and Timesupport On/Off
        // objects.
        for (int i = 0; i < 3; ++i)
        {
            _TabOn[i] = GetGameObject((Components)((int)Components.Request_On + i));
            _TabOff[i] = GetGameObject((Components)((int)Components.Request_Off + i));
        }
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Tab_Request, Click_Tab_Request);
        BindEvent<UIButton>(Components.Tab_Donation, Click_Tab_Donation);
        BindEvent<UIButton>(Components.Tab_Timesupport, Click_Tab_Timesupport);
    }

    public override void Open()
    {
        base.Open();

        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Open();

        // Each group's title row is a Rank-type info holding the grade number and its localized
        // name. The constructor sets the open flag directly, so every group starts open even while
        // it has no members.
        rankObject.Clear();
        for (int i = 1; i <= K_MAX_GUILD_GRADE; i++)
        {
            string grade = NTextManager.Instance.GetText("UI_GUILD_MEMBER_RANK_R" + i);

            GridItem_RessptRequestInfo temp_GuildMemberRankInfo =
                new GridItem_RessptRequestInfo(GridItem_RessptRequestInfo.infoType.Rank, 0L, 0, 0, i, grade,
                                                0, string.Empty, 0L, 0, 0, 0, 0L, 0, 0L, 0, false,0L,0L);
            rankObject.Add(new ResSptGuildMemberData(i, grade, temp_GuildMemberRankInfo, true));
        }

        // When the resource-support content is off, the Request and Donation tabs are hidden and
        // only TimeSupport is shown. Otherwise the dialog opens on Request.
        if (Datas.ConstInfo.ContentActiveResourceSupport == 0)
        {
            SetActive(Components.Tab_Request, false);
            SetActive(Components.Tab_Donation, false);
            Click_Tab_Timesupport();
        }
        else
        {
            Click_Tab_Request();
        }
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    public override void Close()
    {
        NrTSingleton<User>.Instance.isActiveUI_GS_GUILD_WORK_SUPPORT_LIST_REQ = false;
        if (UIFormManager.IsPrevUIFormOpen(this))
        {
            IsPlayTweenOpenClose = ePlayTween.SkipTween;
        }

        base.Close();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    #endregion


    /// <summary>
    /// The grid shows 10 items with 10 units of vertical spacing. Row count and row content come
    /// from the callbacks below.
    /// </summary>
    private void InitDynamicGrid()
    {
        mRankerMemberGrid._scrollViewObject = GetGameObject(Components.ScrollView_RankMember);
        mRankerMemberGrid._itemObject = GetGameObject(Components.Grid_RankMember);
        mRankerMemberGrid._itemCount = 10;
        mRankerMemberGrid._spacing = new Vector2(0, 10);
        mRankerMemberGrid._updateItem += UpdateGridChat;
        mRankerMemberGrid._getItemCount += GetChatItemCount;
        mRankerMemberGrid._startOfList += OnStartList;
        mRankerMemberGrid.Init();
    }

    /// <summary>
    /// Fills one visible row. It does nothing before data is loaded, for items of another type, or
    /// on the TimeSupport tab. On Donation, GetList maps the flat index to a title or member row,
    /// and title rows get the rank-list state set to the inverse of the group's open flag.
    /// </summary>
    private void UpdateGridChat(int index, DynamicGridItem item)
    {
        if (dataLoaded == false)
        {
            return;
        }

        GridItem_RessptRequest mc = item as GridItem_RessptRequest;
        if (mc == null)
        {
            return;
        }

        switch (_eKindTab)
        {
            case KindTab.Request:
                {
                    if (index < 0 || index >= objList.Count)
                    {
                        return;
                    }

                    mc.SetGridItemInfo(objList[index]);
                    mc.UpdateItem(index);
                }
                break;
            case KindTab.Donation:
                {
                    mc.SetGridItemInfo(GetList(index));
                    mc.UpdateItem(index);
                    if (GetList(index).gridType == GridItem_RessptRequestInfo.infoType.Rank)
                    {
                        mc.SetRankListEnable(!rankObject[GetList(index).mRank - 1].IsOpen);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Donation counts one title per group plus the members of each open group. For example, five
    /// groups with grades 5 and 3 open, holding 2 and 4 members, give 5 + 6 = 11. Request counts
    /// objList, and any other tab counts 0.
    /// </summary>
    private int GetChatItemCount()
    {
        if (dataLoaded == false)
        {
            return 0;
        }

        int count = 0;

        if (_eKindTab == KindTab.Donation)
        {
            count = rankObject.Count;

            for (int i = 0; i < rankObject.Count; i++)
            {
                if (rankObject[i].IsOpen)
                {
                    count += rankObject[i].Count;
                }
            }
        }
        else
            if (_eKindTab == KindTab.Request)
            {
                count = objList.Count;
            }

        return count;
    }

    private void OnStartList()
    {
    }

    /// <summary>
    /// Opening TimeSupport opens the support control, and the other two tabs close it if it is
    /// open. Then exactly one tab shows its On object and the rest show Off, and the chosen tab is
    /// stored.
    /// </summary>
    private void SetActiveTab(KindTab eTab)
    {

        switch (eTab)
        {
            case KindTab.Donation:
                if (SupportControl.IsOpen)
                {
                    SupportControl.Close_End();
                }
                break;
            case KindTab.Request:
                if (SupportControl.IsOpen)
                {
                    SupportControl.Close_End();
                }
                break;
            case KindTab.TimeSupport:
                SupportControl.Open();
                break;
            default:
                break;
        }

        for (int i = 0; i < (int)KindTab.Max; ++i)
        {
            if (i == (int)eTab)
            {
                _TabOn[i].SetActive(true);
                _TabOff[i].SetActive(false);
            }
            else
            {
                _TabOn[i].SetActive(false);
                _TabOff[i].SetActive(true);
            }
        }

        _eKindTab = eTab;
    }

    /// <summary>
    /// Empties the grid at once, then sends the members-list request for the user's guild. Its ACK
    /// type is the one OnReceiveRequestData reads.
    /// </summary>
    private void UpdateData_Request()
    {
        objList.Clear();
        mRankerMemberGrid.Refresh();
        _panel.Update();
        _scrollView.ResetPosition();
        
        NFlatBufferBuilder.SendBytes<GS_MILSPT_REQUEST_MEMBERS_LIST_REQ>(ePACKET_ID.GS_MILSPT_REQUEST_MEMBERS_LIST_REQ, ePACKET_ID.GS_MILSPT_REQUEST_MEMBERS_LIST_ACK,
                            (System.Func<System.Object>)(() =>
                            {
                                System.Object req = GS_MILSPT_REQUEST_MEMBERS_LIST_REQ.CreateGS_MILSPT_REQUEST_MEMBERS_LIST_REQ(NFlatBufferBuilder.FBB,
                                                                                                                                 NrTSingleton<User>.Instance.GUILDID);
                                return req;
                            }), true);
    }

    /// <summary>
    /// Same pattern for Donation. It sends the guild id with 0L, and the ACK type is the one
    /// OnGuildMemberReceive reads.
    /// </summary>
    private void UpdateData_Donation()
    {
        objList.Clear();
        mRankerMemberGrid.Refresh();
        _panel.Update();
        _scrollView.ResetPosition();

        NFlatBufferBuilder.SendBytes<GS_MILSPT_GET_RECEIVABLE_REQ>(ePACKET_ID.GS_MILSPT_GET_RECEIVABLE_REQ, ePACKET_ID.GS_MILSPT_GET_RECEIVABLE_ACK,
                            ( System.Func<System.Object>)(() => { 
                                System.Object req = GS_MILSPT_GET_RECEIVABLE_REQ.CreateGS_MILSPT_GET_RECEIVABLE_REQ(NFlatBufferBuilder.FBB,
                                                                                                                     NrTSingleton<User>.Instance.GUILDID,
                                                                                                                     0L);
                                return req; 
                            }), true);
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Click_Tab_Timesupport()
    {        
        SetActive(Components.ScrollView_Position, false);
        SetActiveTab(KindTab.TimeSupport);
    }

    /// <summary>
    /// dataLoaded is reset before the guild check, so a user with no guild (GUILDID 0) keeps the
    /// current tab but gets an empty grid. The request is sent before _eKindTab changes, and the
    /// reply is read through objList whatever tab is active then.
    /// </summary>
    private void Click_Tab_Request()
    {
        dataLoaded = false;
        if (NrTSingleton<User>.Instance.GUILDID == 0)
        {
            return;
        }

        UpdateData_Request();

        objList.Clear();

        _eKindTab = KindTab.Request;

        mRankerMemberGrid.Refresh();
        _scrollView.ResetPosition();

        SetActive(Components.ScrollView_Position, true);
        SetActiveTab(KindTab.Request);
    }

    /// <summary>
    /// Data is requested only when switching here from another tab. A repeated click just reapplies
    /// the tab visuals, and dataLoaded is not reset here.
    /// </summary>
    private void Click_Tab_Donation()
    {
        if (_eKindTab != KindTab.Donation)
        {
            if (NrTSingleton<User>.Instance.GUILDID == 0)
            {
                return;
            }

            UpdateData_Donation();

            _eKindTab = KindTab.Donation;

            mRankerMemberGrid.Refresh();
            _scrollView.ResetPosition();
        }

        SetActive(Components.ScrollView_Position, true);
        SetActiveTab(KindTab.Donation);
    }

    /// <summary>
    /// Rebuilds every rank group from the reply. Each member becomes a MemberRank row in group Rank
    /// - 1, and ranks outside 1..rankObject.Count are dropped. A member not on field work is marked
    /// limited once TodayRequest &gt;= TodayMax; for example, 3 of 3 marks it.
    /// </summary>
    public void OnGuildMemberReceive(GS_MILSPT_GET_RECEIVABLE_ACK ack)
    {
        objList.Clear();

        for (int i = 0; i < rankObject.Count; i++)
        {
            rankObject[i].ClearSubList();
        }

        for (int i = 0; i < ack.SupportListLength; i++)
        {
            MILITARY_SUPPORT_ALL_GUILD_MEMBER _member = ack.GetSupportList(i);

            bool isLimitAsset = false;

            if( _member.IsFieldWork == 0)
            {
                if (_member.TodayRequest >= _member.TodayMax)
                {
                    isLimitAsset = true;
                }
            }


            string stringName = TKString.BytesString(_member.GetNameBytes());
            // D2 pads the level to two digits, so level 7 reads "Lv.07 name".
            string LvName = string.Format("Lv.{0:D2} {1}", _member.Level, stringName);
			
            GridItem_RessptRequestInfo temp_ResourceSptInfo =
                new GridItem_RessptRequestInfo(GridItem_RessptRequestInfo.infoType.MemberRank, _member.UserID, _member.UserPosX, _member.UserPosY,
                                                (int)_member.Rank, LvName, _member.ImageID,TKString.BytesString(_member.GetProfileIDBytes()),
                                                _member.SailingTime, _member.TodayRequest, _member.TodayMax, 0, 0L,
                                                _member.IsFieldWork, _member.CompleteTime, _member.EmbassyLevel, isLimitAsset ,0L,0L);

            if (rankObject.Count > 0)
            {
                int i_rank = _member.Rank - 1;                               
                if (i_rank >= 0 && i_rank < rankObject.Count)
                {                    
                    rankObject[i_rank].AddSubList(temp_ResourceSptInfo);
                }
            }
        }
        dataLoaded = true;

        _panel.Update();
        mRankerMemberGrid.Refresh();
        mRankerMemberGrid.ResetPosition();
        _scrollView.ResetPosition();
        _panel.UpdateAnchors();
    }

    //Ack 수신시 다이얼로그가 오픈된 상태라면.. 해당 탭을 오픈시킨다!
    public void OpenCurTab()
    {
        // Re-runs the current tab's click handler. For Donation this only reapplies visuals,
        // because Click_Tab_Donation requests data only when the tab changes.
        switch (_eKindTab)
        {
            case KindTab.Donation:
                {
                    Click_Tab_Donation();
                }
                break;
            case KindTab.Request:
                {
                    Click_Tab_Request();
                }
                break;
            case KindTab.TimeSupport:
                {
                    Click_Tab_Timesupport();
                }
                break;
        }
    }

    /// <summary>
    /// Any tab other than Request, TimeSupport included, re-requests the Donation data.
    /// </summary>
    public void ResetGrid()
    {
        if((int)_eKindTab == (int)KindTab.Request)
        {
            UpdateData_Request();
        }
        else
        {
            UpdateData_Donation();
        }
    }

    /// <summary>
    /// Builds the Request rows. The user's own row is held aside and placed first, and the other
    /// members follow in reply order.
    /// </summary>
    public void OnReceiveRequestData(GS_MILSPT_REQUEST_MEMBERS_LIST_ACK ack)
    {
        objList.Clear();
        GridItem_RessptRequestInfo temp_MyRequestInfo = null;
        List<GridItem_RessptRequestInfo> temp_RequestUserList = new List<GridItem_RessptRequestInfo>();
        for (int i = 0; i < ack.UserListLength; i++)
        {
            MILITARY_SUPPORT_USER_REQUEST_MEMBER _member = ack.GetUserList(i);

            bool temp_bIsMyId = false;
            if(NrTSingleton<User>.Instance.UID == _member.UserID)
            {
                temp_bIsMyId = true;
            }

            int embassyLevel = _member.Level;
            string stringName = TKString.BytesStringDiscard0(_member.GetNameBytes());

            string LvName = string.Format("Lv.{0:D2} {1}", embassyLevel, stringName);

            //영사관 레벨에 따른 reward max 값 구하기위하여 영사관 빌딩인포 로드!!
            int embassyBuildLevel = _member.EmbassyLevel == 0 ? 1: _member.EmbassyLevel;
            long rewardMax = 0L;
            float dpsbonuspoint = 0.0f;
            // Reward values are computed only when a member has requested an asset. rewardMax is
            // the embassy building's Value5 passed through ResourceConvert with RequestAsset as
            // the kind. The bonus is the buff total of Value5 times the buffed commission over
            // 10000. For example, a buff total of 1000 with a commission of 500 gives 1000 * 0.05
            // = 50.
            if (_member.RequestAsset != 0)
            {
                float getReward = Datas.BuildingInfo.Find(DEFINE.GameDefine.KIND_BUILD_EMBASSY, embassyBuildLevel).Value5;
                int conValue = Datas.ConstInfo.GuildSupplyCommission;
                rewardMax = GuildCooperationDlg.ResourceConvert(_member.RequestAsset, getReward);
                conValue = (int)System.Math.Floor(NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager().GetTotal(7320, conValue));
                float dpsvalue = (float)NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager().GetTotal(7321, getReward);
                dpsbonuspoint = dpsvalue * ((float)conValue / 10000f);
            }

            bool isLimitASset = false;

            if (_member.IsFieldWork == 0)
            {
                if (_member.TodayRequest >= _member.TodayMax)
                    isLimitASset = true;
            }

            // Time left is last request time plus the restart time minus now. Other members with
            // none left are skipped, but the user's own row is always kept.
            mLastLeftTime = _member.LastReqTime + Datas.ConstInfo.GuildSupplyRestarttime - PublicMethod.GetDueDay_UTC();

            if (mLastLeftTime <= 0L && !temp_bIsMyId)
                continue;            

            GridItem_RessptRequestInfo.infoType temp_infoType = GridItem_RessptRequestInfo.infoType.MemberRequestUser;

            if (_member.UserID == NrTSingleton<User>.Instance.UID)
            {
                temp_infoType = GridItem_RessptRequestInfo.infoType.MemberRequestMe;
            }

            GridItem_RessptRequestInfo temp_ResourceSptRequestInfo =
                        new GridItem_RessptRequestInfo(temp_infoType, _member.UserID, _member.UserPosX, _member.UserPosY, 0, LvName, _member.ImageID,
                                                        TKString.BytesString(_member.GetProfileIDBytes()), _member.SailingTime, _member.TodayRequest, _member.TodayMax,
                                                        _member.RequestAsset, rewardMax, _member.IsFieldWork, _member.CompleteTime, embassyBuildLevel, isLimitASset, _member.LastReqTime, (long)dpsbonuspoint);

            if (_member.UserID == NrTSingleton<User>.Instance.UID)
            {                
               temp_MyRequestInfo = temp_ResourceSptRequestInfo;
            }
            else
            {
                temp_RequestUserList.Add(temp_ResourceSptRequestInfo);
            }
        }

        if (temp_MyRequestInfo != null)
        {
            objList.Add(temp_MyRequestInfo);
        }

        objList.AddRange(temp_RequestUserList);

        dataLoaded = true;
        mRankerMemberGrid.Refresh();
        _panel.Update();
        _scrollView.ResetPosition();
    }

    /// <summary>
    /// Maps a flat grid index to a row, walking groups from RANK_MAX-1 down to 0, so the highest
    /// grade comes first. Each group yields its title, then its members if it is open and
    /// non-empty. For example, if the top group is open with 2 members, index 0 is its title, 1 and
    /// 2 are its members, and 3 is the next title. It returns null past the end, and RANK_MAX-1
    /// must be a valid rankObject index.
    /// </summary>
    public GridItem_RessptRequestInfo GetList(int index)
    {
        int targetIndex = 0;
        for (int i = (int)DEFINE.GuildDefine.RANK_MAX-1; i >= 0; i--)
        {
            if (index == targetIndex)
            {
                return rankObject[i].GetTitle();
            }
            else
            {
                targetIndex++;

                if (rankObject[i].Count <= 0)
                {
                    continue;
                }

                if (!rankObject[i].IsOpen)
                {
                    continue;
                }

                foreach (GridItem_RessptRequestInfo item in rankObject[i].GetObjList())
                {
                    if (index == targetIndex)
                    {
                        return item;
                    }
                    else
                    {
                        targetIndex++;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// rank is 1-based and must lie in 1..rankObject.Count. A group with no members is forced
    /// closed, and the grid is refreshed so GetChatItemCount and GetList see the new layout.
    /// </summary>
    public void SetOpen(int rank, bool isOpen)
    {
        int index = rank - 1;
        if (rankObject[index] != null && rankObject[index].Count > 0)
        {
            rankObject[index].IsOpen = isOpen;
        }
        else
        {
            rankObject[index].IsOpen = false;
        }
        mRankerMemberGrid.Refresh();
        _scrollView.ResetPosition();
    }

    /// <summary>
    /// Kinds 1 to 4 divide the value by that kind's per-unit rate from ConstInfo, and the cast to
    /// long drops the fraction. For example, 1000 at rate 3 gives 333. Any other kind, including
    /// the default 0, returns 0.
    /// </summary>
    public static long ResourceConvert(int assetKind = 0, float assetValue = 0f)
    {
        if (assetKind == 1)   // BUILD_PRODUCT_TYPE.BPT_FOOD
        {
            return (long)(assetValue / Datas.ConstInfo.GuildSupplyFoodPer);
        }
        else if (assetKind == 2)   // BUILD_PRODUCT_TYPE.BPT_METAL
        {
            return (long)(assetValue / Datas.ConstInfo.GuildSupplyIronPer);
        }
        else if (assetKind == 3)   // BUILD_PRODUCT_TYPE.BPT_PLASTIC
        {
            return (long)(assetValue / Datas.ConstInfo.GuildSupplyOilPer);
        }
        else if (assetKind == 4)   // BUILD_PRODUCT_TYPE.BPT_POWER
        {
            return (long)(assetValue / Datas.ConstInfo.GuildSupplySilverPer);
        }

        return 0L;
    }
}

/// <summary>
/// One rank group: a title row, its member rows and an open flag that decides whether members
/// appear in the Donation grid.
/// </summary>
public class ResSptGuildMemberData
{
    private int rank;
    private bool isOpen = true;
    private List<GridItem_RessptRequestInfo> objList = new List<GridItem_RessptRequestInfo>();
    private GridItem_RessptRequestInfo rankTitle;

    public ResSptGuildMemberData(int rank, string rankName, GridItem_RessptRequestInfo rankTitle, bool isOpen = true)
    {
        this.rank = rank;
        this.isOpen = isOpen;
        this.rankTitle = rankTitle;
    }

    /// <summary>
    /// The setter forces false while the group has no members. The constructor bypasses this, so an
    /// empty group can still report open; it only adds 0 rows to the count.
    /// </summary>
    public bool IsOpen
    {
        get { return isOpen; }
        set
        {
            if (objList.Count <= 0)
            {
                isOpen = false;
            }
            else
            {
                isOpen = value;
            }
        }
    }

    public GridItem_RessptRequestInfo GetTitle()
    {
        return rankTitle;
    }

    /// <summary>
    /// Returns the group's own list rather than a copy, so changes made through it change the
    /// group.
    /// </summary>
    public List<GridItem_RessptRequestInfo> GetObjList()
    {
        return objList;
    }

    /// <summary>
    /// A null entry is ignored.
    /// </summary>
    public void AddSubList(GridItem_RessptRequestInfo info)
    {
        if (info == null || objList == null)
        {
            return;
        }

        objList.Add(info);
    }

    public bool HasList()
    {
        if (objList != null)
            return objList.Count > 0;
        else
            return false;
    }

    public int Count
    {
        get
        {
            if (objList != null)
                return objList.Count;
            else
                return 0;
        }
    }

    /// <summary>
    /// Leaves the open flag as it is, so a cleared group may still report open.
    /// </summary>
    public void ClearSubList()
    {
        if (objList != null)
        {
            objList.Clear();
        }
    }
}
