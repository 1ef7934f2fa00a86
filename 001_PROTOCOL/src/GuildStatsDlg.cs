/*
 * Shows guild totals, the user's own contribution and expected dividend, and a grid of members
 * ranked by contribution. Open calls Refresh, which writes the labels, decides whether the
 * distribution button appears, and rebuilds the grid through AddItems. Only the guild master sees
 * that button. Pressing it checks rank, funds and total contribution again, then sends a funds
 * distribution request carrying the guild id. CloseProcess empties the grid.
 */
using System;
using System.Collections.Generic;
using ScrollGrid;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;
using IComparable = System.IComparable;

public class GuildStatsDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Label_GuildAllStatsNum,   //	길드 누적 기여도 수치
        Label_GuildAllMoneyNum,   //	길드 자금 수치
        Label_MyContributionNum,  //	내 기여도 수치
        Label_MyContributionPer,  //	내 기여도 퍼센트 
        Label_ExpectationNum,     //	나의 배당금 기대치
        Grid_RankMember,          //	길드원 랭킹 리스트
        Button_Distribution, // 배당금 받기
        Label_Explain, // 배당금 받기 불가능 이유
        Background,
    }

    private ScrollGrid.InfinityGrid _grid;

    public GuildStatsDlg()
    {
    }

    public override void Init()
    {
        base.Init();

        // Init runs after BindUIControls; the template becomes a hidden GridItem_GuildRankMember
        // row and the grid starts empty.
        _grid._serializeInfo.item.name = "GridItem_RankMember";
        _grid._serializeInfo.item.AddComponent<GridItem_GuildRankMember>();
        _grid._serializeInfo.item.SetActive(false);
        List<object> _list = new List<object>();
        _grid.Init(_list, _grid._serializeInfo.item);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        _grid = this.GetControl<ScrollGrid.InfinityGrid>(Components.Grid_RankMember);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        this.BindEvent<UIButton>(Components.Button_Distribution, Click_Distribution);
    }

    public override void Open()
    {
        base.Open();

        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();

        Guild guildinfo = NrTSingleton<GuildManager>.Instance.GetGuild();

        SetText(Components.Label_GuildAllStatsNum, PublicUIMethod.ThousandSeparateString(guildinfo.GetTotalContribute()));
        SetText(Components.Label_GuildAllMoneyNum, PublicUIMethod.ThousandSeparateString(guildinfo.GetFunds()));
        SetText(Components.Label_MyContributionNum, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GuildContribute));

        double _fResult;
        // The rate is a fraction: 0.1234 becomes 12.34 and is shown with one decimal, as 12.3.
        // Zero or less is cast to a whole number, so 0 shows as 0.
        _fResult = NrTSingleton<User>.Instance.GuildContributeRate * 100;
        if (_fResult > 0)
        {
            SetText(Components.Label_MyContributionPer, PublicUIMethod.ApplyPercentString(_fResult.ToString("f1")));
        }
        else
        {
            SetText(Components.Label_MyContributionPer, PublicUIMethod.ApplyPercentString(((long)_fResult).ToString()));
        }
        SetText(Components.Label_ExpectationNum, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GuildMyFunds));

        // Only an exact GUILD_MASTER rank shows the button; every other member sees the
        // explanation label instead.
        bool bActiveButton = (NrTSingleton<User>.Instance.GuildMemberRank == (int)DEFINE.GuildDefine.eGUILD_GRADE.GUILD_MASTER);
        SetActive(Components.Button_Distribution, bActiveButton);
        SetActive(Components.Label_Explain, !bActiveButton);
        
        if (bActiveButton) 
        {
            bool activeButton = true;
            // Both ConstInfo thresholds must be met; falling short on funds or on total
            // contribution grays the background.
            if (guildinfo.GetFunds() < Datas.ConstInfo.GuildDevidendConditionFund || guildinfo.GetTotalContribute() < Datas.ConstInfo.GuildDevidendConditionContributon)
                activeButton = false;

            this.GetControl<UISprite>(Components.Background).gray = (bActiveButton == false || activeButton == false);
        }

        AddItems();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        // Rows are removed on close so no stale ranking shows before the next Refresh.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Click_Distribution()
    {
        // 권한 확인
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        // The rank is checked again on click; any rank value below GUILD_MASTER is rejected with
        // the not-master error.
        if (NrTSingleton<User>.Instance.GuildMemberRank < (int)DEFINE.GuildDefine.eGUILD_GRADE.GUILD_MASTER)
        {
            ErrorNetworkHandler.OnError((int)ERROR_ITEM.GUILD_FUND_ERROR_NOT_MASTER);
            return;
        }

        // 자금, 기여도 확인
        if (guild.GetFunds() < Datas.ConstInfo.GuildDevidendConditionFund || guild.GetTotalContribute() < Datas.ConstInfo.GuildDevidendConditionContributon)
        {
            ErrorNetworkHandler.OnError((int)ERROR_ITEM.GUILD_FUND_ERROR_CONDITION_NOT_MATCH);
            return;
        }

        // The request body is built by this delegate, which SendBytes receives instead of a
        // finished message.
        Func<object> create = delegate ()
        {
            object guildfundREQ = GS_GUILD_FUNDS_DISTRIBUTION_REQ.CreateGS_GUILD_FUNDS_DISTRIBUTION_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID);
            return guildfundREQ;
        };

        NFlatBufferBuilder.SendBytes<GS_GUILD_FUNDS_DISTRIBUTION_REQ>(ePACKET_ID.GS_GUILD_FUNDS_DISTRIBUTION_REQ, ePACKET_ID.GS_GUILD_FUNDS_DISTRIBUTION_REQ, create, true);
    }


    void AddItems()
    {
        // The grid is emptied first so each Refresh replaces the list rather than appending.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
        List<object> _list = new List<object>();
        _list.Clear();

        Guild guildinfo = NrTSingleton<GuildManager>.Instance.GetGuild();

        List<GuildMember> _members = guildinfo.GetGuildMemberList();
        // Sorts by contribution, highest first, with null members placed after non-null ones. For
        // example, contributions 500, 300 and 800 end up ordered 800, 500, 300.
        _members.Sort(delegate (GuildMember member1, GuildMember member2) 
        {
            if (member1 == null || member2 == null)
                return (member1 == null ? 1 : 0) - (member2 == null ? 1 : 0);
            return member2.GetContribution().CompareTo(member1.GetContribution());
        });

        // Ranks start at 1 and rise only for listed members, so skipped null entries leave no gaps
        // in the numbering.
        int _iIndex = 1;
        for (int i = 0; i < _members.Count; ++i)
        {
            GuildMember _member = _members[i];
            if (_member == null)
                continue;

            _list.Add(new GridItem_GuildRankMemberInfo(_member.GetCharName(),
                                                        _iIndex++,
                                                        _member.GetPersonID(),
                                                        (short)_member.GetFaceCharKind(),
                                                        _member.m_profilePath,
                                                        _member.GetRank(),
                                                        _member.GetContribution(),
                                                        guildinfo.GetMemberContributeRate(_member.GetPersonID())));
        }

        _grid.InsertRange(0, _list);
    }
}
