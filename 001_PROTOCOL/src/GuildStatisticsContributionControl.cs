/*
 * Shows the guild contribution statistics page. Open fills in the guild totals and the user's own
 * contribution, share and expected funds, decides whether the distribution button appears, and
 * calls AddContribution to rebuild the ranked member grid. Init configures the grid's item
 * template and starts it empty, so it needs the grid that InitControls binds. The distribution
 * click repeats the rank and threshold checks before sending a funds distribution request and
 * naming the matching acknowledgement packet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;
using PROTOCOL.FLATBUFFERS;

public class GuildStatisticsContributionControl : UIControl
{
    public enum Components
    {
        Label_GuildAllStatsNum,
        Label_GuildAllMoneyNum,
        Label_MyContributionNum,
        Label_MyContributionPer,
        Label_ExpectationNum,
        Button_Distribution,
        Background,
        Stats_Grid_RankMember
    }

    private InfinityGrid _contributionGrid;

    //================================================================================
    // Common functions
    //================================================================================

    public override void Init(GameObject Owner)
    {
        base.Init(Owner);

        // The serialized item template is renamed, given the row component and hidden before it is
        // passed as the template. The grid starts with no rows, and AddContribution fills it on
        // open.
        _contributionGrid._serializeInfo.item.name = "Stats_GridItem_RankMember";
        _contributionGrid._serializeInfo.item.AddComponent<GridItem_GuildRankMember>();
        _contributionGrid._serializeInfo.item.SetActive(false);
        _contributionGrid.Init( new List<object>(), _contributionGrid._serializeInfo.item, new Type[]{});
    }

    protected override void InitControls()
    {
        base.InitControls();
        BindControl<Components>();

        _contributionGrid = GetControl<InfinityGrid>(Components.Stats_Grid_RankMember);
    }

    protected override void InitEvents()
    {
        base.InitEvents();
        BindEvent<UIButton>(Components.Button_Distribution, Click_Distribution);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    //================================================================================
    // Start functions
    //================================================================================

    public override void Open()
    {
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

        SetText(Components.Label_GuildAllStatsNum, PublicUIMethod.ThousandSeparateString(guild.GetTotalContribute()));
        SetText(Components.Label_GuildAllMoneyNum, PublicUIMethod.ThousandSeparateString(guild.GetFunds()));
        SetText(Components.Label_MyContributionNum, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GuildContribute));

        // A rate of 0.1234 shows as 12.3 with one decimal. A rate of zero (or below) is truncated
        // to a whole number, so zero shows as 0 with no decimal.
        double percent = NrTSingleton<User>.Instance.GuildContributeRate * 100;
        if(percent > 0)
        {
            SetText(Components.Label_MyContributionPer, PublicUIMethod.ApplyPercentString(percent.ToString("f1")));
        }
        else
        {
            SetText(Components.Label_MyContributionPer, PublicUIMethod.ApplyPercentString(((Int64)percent).ToString()));
        }
        
        SetText(Components.Label_ExpectationNum, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GuildMyFunds));

        // 마스터 이상 분배 가능하도록
        bool IsDistributionAble = (NrTSingleton<User>.Instance.GuildMemberRank == 5);

        SetActive(Components.Button_Distribution, IsDistributionAble);

        // The background's gray state is only recomputed when the button is shown. It turns gray
        // unless both the guild funds and the total contribution reach their configured minimums.
        if (IsDistributionAble)
        {
            bool IsAbleTime = true;
            if (guild.GetFunds() < Datas.ConstInfo.GuildDevidendConditionFund ||
                guild.GetTotalContribute() < Datas.ConstInfo.GuildDevidendConditionContributon)
            {
                IsAbleTime = false;
            }
            GetControl<UISprite>(Components.Background).gray = !(IsDistributionAble && IsAbleTime);
        }

        AddContribution();
    }

    private void AddContribution()
    {
        // Removes every row the grid currently holds before inserting, so reopening does not stack
        // duplicate entries.
        _contributionGrid.RemoveRange(0, _contributionGrid._dataManager._TotalDataCount); 
        
        List<object> grid = new List<object>();
        grid.Clear();

        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        List<GuildMember> mems = guild.GetGuildMemberList();

        mems.Sort
        (
            delegate(GuildMember member1, GuildMember member2) 
            { 
                // Null members sort after non-null ones (null against a member gives 1 - 0 = 1),
                // and two nulls compare equal. Otherwise the comparison is reversed to put the
                // highest contribution first.
                if (member1 == null || member2 == null) return (member1 == null ? 1 : 0) - (member2 == null ? 1 : 0);
                return member2.GetContribution().CompareTo(member1.GetContribution()); 
            } 
        );

        // Rank numbers start at 1 and advance only for non-null members, so skipped nulls leave no
        // gaps.
        int i = 1;
        foreach (var mem in mems)
        {
            if (mem == null) continue;

            grid.Add(new GridItem_GuildRankMemberInfo(
                mem.GetCharName(), 
                i++, 
                mem.GetPersonID(), 
                (short)mem.GetFaceCharKind(),
                mem.m_profilePath, 
                 mem.GetRank(), 
                mem.GetContribution(), 
                guild.GetMemberContributeRate(mem.GetPersonID())));
        }

        _contributionGrid.InsertRange(0, grid);
    }

    private void Click_Distribution()
    {
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

        // These checks match Open. On failure, an error code is shown through ErrorNetworkHandler
        // and no request is sent.
        if (NrTSingleton<User>.Instance.GuildMemberRank < 5)
        {
            ErrorNetworkHandler.OnError(6054);
            return;
        }
        
        if (guild.GetFunds() < Datas.ConstInfo.GuildDevidendConditionFund ||
            guild.GetTotalContribute() < Datas.ConstInfo.GuildDevidendConditionContributon)
        {
            ErrorNetworkHandler.OnError(6051);
            return;
        }

        // The request is built by a deferred delegate, so the FlatBuffer for the user's guild id
        // is only created when SendBytes invokes it.
        Func<object> func = delegate()
        {
            return PROTOCOL.FLATBUFFERS.GS_GUILD_FUNDS_DISTRIBUTION_REQ.CreateGS_GUILD_FUNDS_DISTRIBUTION_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID);
        };
        
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_FUNDS_DISTRIBUTION_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_FUNDS_DISTRIBUTION_REQ, 
            PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_FUNDS_DISTRIBUTION_ACK, func, true );
    }
}
