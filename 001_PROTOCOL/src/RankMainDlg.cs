/*
 * Ranking entry dialog that lists two category rows from MiddleTileName in an infinity grid. While
 * the ranking manager's bRenewalFlag is false, it also shows a countdown to the next refresh. A
 * one-second InvokeRepeating started in Open drives the countdown. When it reaches zero, it asks
 * the ranking manager once for fresh data, and IsSendRefreshCall lets other code rearm that
 * request.
 */
using ScrollGrid;
using UnityEngine;
using ValtaNix;


public class RankMainDlg : UIForm
{
    public enum Components
        {
        Button_Return = 0,
        Grid_RankMainList = 1,
        RefreshTime=2,
        Label_Explain=3,
        Label_RefreshTime_Num=4,
    }
    private InfinityGrid _GridRankList;
    bool isSendRefreshCall = false;
    long refreshLastTime = 15 * 60;//指定时间，到可拉取刷新排行时开始倒计时，内容服务期推送说跟领土机器是一样的15分钟，客户端写死

    /// <summary>
    /// Each entry's array index is passed with its text key into the category item, so array order
    /// sets row order.
    /// </summary>
    string[] MiddleTileName = new string[2]{ "UI_RANKING_GUILD_TITLE", "UI_RANKING_LORD_TITLE" };
    public RankMainDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        _GridRankList = GetControl<InfinityGrid>(Components.Grid_RankMainList);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // 按钮
        BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
    }

    protected override void BindHelp(int index = 1)
    {
    }

    public override void Init()
    {
        base.Init();

        // The item template is renamed and given the row component before Init, so every row built
        // from it carries that component. The grid starts empty and Open fills it.
        _GridRankList._serializeInfo.item.name = "Grid_RankMainList";

        _GridRankList._serializeInfo.item.AddComponent<GridItem_RankMainCategory>();

        _GridRankList.Init(new System.Collections.Generic.List<object>(), _GridRankList._serializeInfo.item);
        GetControl<UILabel>(Components.Label_Explain).text = NTextManager.Instance.GetText("UI_RANKING_DESC");

        IsShowSingleUI = true;
    }

    public override void Open()
    {
        base.Open();
        InitGridItem();

        if (!NrTSingleton<RANKING.RankManager>.Instance.bRenewalFlag)
        {
            SetActive(Components.RefreshTime, true);
            // The IsInvoking guard stops a second repeating timer from starting when Open runs
            // while one is already active.
            if (!IsInvoking("UpdataRefreshTime"))
                InvokeRepeating("UpdataRefreshTime", 0, 1);
        }else
            SetActive(Components.RefreshTime, false);

    }

    public override void Close()
    {
        if (!NrTSingleton<RANKING.RankManager>.Instance.bRenewalFlag)
            CancelInvoke("UpdataRefreshTime");

        base.Close();
    }

    /// <summary>
    /// 初始化排行榜项
    /// </summary>
    void InitGridItem()
    {
        System.Collections.Generic.List<object> temp_list = new System.Collections.Generic.List<object>();

        temp_list.Clear();
        for (int i = 0; i < MiddleTileName.Length; i++)
        {
            temp_list.Add(new GridItem_RankMainCategoryInfo(i, MiddleTileName[i]));
        }

        _GridRankList.InsertRange(0, temp_list);
    }

    /// <summary>
    /// Removing every row on close keeps the next Open's InsertRange from duplicating the two
    /// categories.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        _GridRankList.RemoveRange(0, _GridRankList._dataManager._TotalDataCount);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void RefreshData()
    {
        _GridRankList.RemoveRange(0, _GridRankList._dataManager._TotalDataCount);
        InitGridItem();
    }

    /// <summary>
    /// return home
    /// </summary>
    void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    //刷新倒计时
    void UpdataRefreshTime()
    {
        if (NrTSingleton<RANKING.RankManager>.Instance.bRenewalFlag)
            return;

        // Remaining time is 900 minus the seconds since the refresh start, e.g. a start 600 s ago
        // gives 300. The first time it drops to zero or below, it is clamped to 0 and the request
        // is sent. The isSendRefreshCall flag then blocks repeats until IsSendRefreshCall(false)
        // clears it.
        long RefreshTime = PublicMethod.GetUTCDueDay() - NrTSingleton<RANKING.RankManager>.Instance.GetRefreshStartTime();
        RefreshTime = refreshLastTime - RefreshTime;

        if (RefreshTime <= 0 && !isSendRefreshCall)
        {
            RefreshTime = 0;
            isSendRefreshCall = true;
            NrTSingleton<RANKING.RankManager>.Instance.Send_MyRankinfo_Get_Req(true);
        }

        GetControl<UILabel>(Components.Label_RefreshTime_Num).text = PublicMethod.TimeToString(RefreshTime);
    }

    public void IsSendRefreshCall(bool isCall)
    {
        isSendRefreshCall = isCall;
    }
}
