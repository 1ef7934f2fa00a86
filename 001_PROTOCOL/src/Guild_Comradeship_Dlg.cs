/*
 * Drives a guild dialog with two tabs, contribution statistics and comradeship ranking, each
 * backed by its own InfinityGrid. BindUIControls fetches both grids, and Init then configures
 * their row templates and starts them empty, so binding must run first. Open always lands on the
 * contribution tab. Each tab switch rebuilds that tab's grid from the current guild's member list,
 * sorted in place and ranked. The leader's fund distribution button checks rank and guild
 * thresholds before sending a request carrying the user's guild id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using ValtaNix;
using ScrollGrid;

public class Guild_Comradeship_Dlg : UIForm
{
	private InfinityGrid _comradeshipGrid;
	private InfinityGrid _contributionGrid;

    /// <summary>
    /// Keys passed to GetControl, GetGameObject, SetText, SetActive and BindEvent; Tab_01 and
    /// Tab_02 are bound as buttons as well as being hidden or shown.
    /// </summary>
    public enum Components
    {
        // Button
        Button_Return,
        Button_Distribution,

        // Label
        Label_GuildAllStatsNum,
        Label_GuildAllMoneyNum,
        Label_MyContributionNum,
        Label_MyContributionPer,
        Label_ExpectationNum,
        Label_Bottom,

        Label_MyRanking_Number,
        
        // Other
        Tab_01,
        Tab_02,

        Comradeship_Grid_RankMember,
        Stats_Grid_RankMember,
        
        // Sprite
        Background,
        Sprite_Tab_Selected_01,
        Sprite_Tab_Selected_02,

        Comradeship,
        Stats,
		Label_Tab_01,
		Label_Tab_02,
		Label_MyRanking,
		Label_ComradeshipRanking
    }

    public override void Init()
    {
        base.Init();

		// Both grids get the same setup: rename the template row, attach the row component that
		// renders this grid's info type, and deactivate the template so only its copies appear.
		_comradeshipGrid._serializeInfo.item.name = "Comradeship_GridItem_RankMember";
		_comradeshipGrid._serializeInfo.item.AddComponent<GridItem_GuildComradeshipRank>();
		_comradeshipGrid._serializeInfo.item.SetActive(false);
		_comradeshipGrid.Init(new List<object>(), _comradeshipGrid._serializeInfo.item);

		_contributionGrid._serializeInfo.item.name = "Stats_GridItem_RankMember";
		_contributionGrid._serializeInfo.item.AddComponent<GridItem_GuildRankMember>();
		_contributionGrid._serializeInfo.item.SetActive(false);
		_contributionGrid.Init(new List<object>(), _contributionGrid._serializeInfo.item);

		SetText(Components.Label_Tab_01, string.Format (NTextManager.Instance.GetText ("UI_GUILD_MYPAGE_GUILD_CONSTRIBUTION")));
		SetText(Components.Label_Tab_02, string.Format (NTextManager.Instance.GetText ("UI_GUILD_COMRADESHIP_LANK_TITLE")));
		// A value of 0 hides the comradeship tab, so users can only reach the contribution view.
		if(Datas.ConstInfo.ContentActiveComradeship == 0)
		{
			SetActive (Components.Tab_02, false);
		}
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

		_comradeshipGrid = GetControl<InfinityGrid> (Components.Comradeship_Grid_RankMember);
		_contributionGrid = GetControl<InfinityGrid> (Components.Stats_Grid_RankMember);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Tab_01, Click_Contribution);
        BindEvent<UIButton>(Components.Tab_02, Click_Comradeship);
        BindEvent<UIButton>(Components.Button_Distribution, Click_Distribution);
    }

    public override void Open()
    {
        base.Open();

		// Open goes through the click handler, so it also plays the click sound and resets the tab
		// sprites, not just the data.
		Click_Contribution();
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    public override void Close()
    {
        base.Close();
    }

	public override void CloseProcess()
	{
		base.CloseProcess ();

		// Both grids are emptied on close, so no rows from an earlier open stay in them; the next
		// open rebuilds the contribution rows.
		_comradeshipGrid.RemoveRange (0, _comradeshipGrid._dataManager._TotalDataCount);
		_contributionGrid.RemoveRange (0, _contributionGrid._dataManager._TotalDataCount);
	}

    public override void UIUpdate()
    {
        base.UIUpdate();

    }

    void Click_Exit()
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        
		Close();
    }

    void Click_Contribution()
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        GetGameObject(Components.Stats).SetActive(true);
        GetGameObject(Components.Comradeship).SetActive(false);

        GetGameObject(Components.Sprite_Tab_Selected_01).SetActive(true);
        GetGameObject(Components.Sprite_Tab_Selected_02).SetActive(false);

        Set_Contribution();
    }

    void Click_Comradeship()
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        GetGameObject(Components.Stats).SetActive(false);
        GetGameObject(Components.Comradeship).SetActive(true);

        GetGameObject(Components.Sprite_Tab_Selected_01).SetActive(false);
        GetGameObject(Components.Sprite_Tab_Selected_02).SetActive(true);

        Set_Comradeship();

        // Set_Contribution shows or hides the distribution button and bottom label by leader
        // status, so this tab has to hide the button and reassign the label after the data is
        // filled.
        SetActive(Components.Button_Distribution, false);

		SetText(Components.Label_Bottom, NTextManager.Instance.GetText("UI_GUILD_COMRADESHIP_LANK_TIP"));
		SetActive(Components.Label_Bottom, true);
    }

    void Click_Distribution()
    {
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

		// The same rules as Set_Contribution, checked again on the click: rank below 5 and funds
		// or total contribution under the ConstInfo thresholds each report an error and send
		// nothing.
		if(NrTSingleton<User>.Instance.GuildMemberRank < 5)
		{
			ErrorNetworkHandler.OnError((int)PROTOCOL.GAME.ID.ePACKET_ID.GS2NO_REQUIRE);
			return;
		}
		if(guild.GetFunds() < Datas.ConstInfo.GuildDevidendConditionFund || guild.GetTotalContribute() < Datas.ConstInfo.GuildDevidendConditionContributon)
		{
			ErrorNetworkHandler.OnError((int)PROTOCOL.GAME.ID.ePACKET_ID.GS2NO_SATISFY_FUND);
			return;
		}

		// The message is built in a delegate rather than up front; SendBytes receives the delegate
		// together with the packet id.
		Func<object> req = () =>
        {
            var msg = PROTOCOL.FLATBUFFERS.GS_GUILD_FUNDS_DISTRIBUTION_REQ.CreateGS_GUILD_FUNDS_DISTRIBUTION_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID);
            return msg;
        };

		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_FUNDS_DISTRIBUTION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_FUNDS_DISTRIBUTION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_FUNDS_DISTRIBUTION_REQ, req);
    }

    void Set_Contribution()
    {
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

		SetText(Components.Label_GuildAllStatsNum, PublicUIMethod.ThousandSeparateString(guild.GetTotalContribute()));
		SetText(Components.Label_GuildAllMoneyNum, PublicUIMethod.ThousandSeparateString(guild.GetFunds()));
		SetText(Components.Label_MyContributionNum, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GuildContribute));

		// The stored rate is scaled by 100 for display: 0.1234 becomes 12.34 and shows as "12.3".
		// A rate of zero or below is cast to long instead, so 0 shows as "0" with no decimal.
		double rate = ((double)NrTSingleton<User>.Instance.GuildContributeRate) * 100;
		if(rate > 0)
		{
			SetText(Components.Label_MyContributionPer, PublicUIMethod.ApplyPercentString(rate.ToString("f1")));
		}
		else
		{
			SetText(Components.Label_MyContributionPer, PublicUIMethod.ApplyPercentString(((long)rate).ToString()));
		}

        SetText(Components.Label_ExpectationNum, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.GuildMyFunds));

		// Only the master rank counts as leader: the leader sees the distribution button and
		// non-leaders see the dividend description in its place.
		bool IsLeader = (NrTSingleton<User>.Instance.GuildMemberRank == (int)DEFINE.GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER);
        SetActive(Components.Button_Distribution, IsLeader);
		SetText(Components.Label_Bottom, NTextManager.Instance.GetText("UI_GUILD_STATISTIC_DEVIDEND_DESC"));

		SetActive(Components.Label_Bottom, !IsLeader);

		if(IsLeader == true)
		{
			bool possible = true;
			if (guild.GetFunds() < Datas.ConstInfo.GuildDevidendConditionFund 
			    || guild.GetTotalContribute() < Datas.ConstInfo.GuildDevidendConditionContributon)
			{
				possible = false;
			}
			
			// Inside this block IsLeader is true, so the background is greyed exactly when funds
			// or total contribution fall short of the distribution thresholds; for non-leaders
			// gray is left as it was.
			GetControl<UISprite> (Components.Background).gray = !(IsLeader && possible);
		}

        AddContribution();
    }

    void Set_Comradeship()
    {
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

		GuildMember guildMemer = guild.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
        
		SetText(Components.Label_MyRanking, string.Format (NTextManager.Instance.GetText("UI_GUILD_COMRADESHIP_LANK_MY")));
		SetText(Components.Label_ComradeshipRanking, string.Format (NTextManager.Instance.GetText("UI_GUILD_COMRADESHIP_LANK_LANK")));
		
		// A comradeship rank of 0 is shown as "-" in the rank text instead of a number.
		int com_rank = guild.GetComradeshipRank(guildMemer.GetComradeship());
		if (com_rank == 0)
		{
			SetText(Components.Label_MyRanking_Number, string.Format (NTextManager.Instance.GetText("UI_GUILD_COMRADESHIP_LANK_ST"), "-"));
		}
		else
		{
			SetText(Components.Label_MyRanking_Number, string.Format (NTextManager.Instance.GetText("UI_GUILD_COMRADESHIP_LANK_ST"), com_rank));
		}
		
        AddComradeshipItems();
    }

    void AddContribution()
    {
		// The grid is cleared before new rows are inserted, so tab switches do not add duplicate
		// rows.
		_contributionGrid.RemoveRange (0, _contributionGrid._dataManager._TotalDataCount);

		List<object> dataList = new List<object> ();
		dataList.Clear ();

		Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
		List<GuildMember> memberList = guild.GetGuildMemberList();

		// List.Sort works on the returned list in place. Null members go to the end and the rest
		// are sorted by contribution, highest first. The sort is not stable, so members with equal
		// contribution may change order between refreshes.
		memberList.Sort( delegate(GuildMember member1, GuildMember member2) {
			if (member1 == null || member2 == null)
				return (member1 == null ? 1 : 0) - (member2 == null ? 1 : 0);
			return member2.GetContribution().CompareTo(member1.GetContribution());
		});

		// Ranks count only non-null members: contributions 200, 120, 50 and one null give ranks 1,
		// 2 and 3, and the null is skipped.
		int ranking = 1;
        for (int i = 0; i < memberList.Count; i++)
        {
			GuildMember guildMember = memberList[i];
			if(guildMember == null)
				continue;

			dataList.Add(new GridItem_GuildRankMemberInfo(
				guildMember.GetCharName(), 
				ranking++, 
				guildMember.GetPersonID(),
				(short)guildMember.GetFaceCharKind(),
				guildMember.m_profilePath,
                guildMember.GetRank(),
                guildMember.GetContribution(),
                guild.GetMemberContributeRate(guildMember.GetPersonID())));
        }

		_contributionGrid.InsertRange (0, dataList);
    }

    void AddComradeshipItems()
    {
		_comradeshipGrid.RemoveRange (0, _comradeshipGrid._dataManager._TotalDataCount);

		List<object> dataList = new List<object> ();
		dataList.Clear ();

        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        List<GuildMember> memberList = guild.GetGuildMemberList();

		memberList.Sort( delegate(GuildMember member1, GuildMember member2)
		{
			return member2.GetComradeship().CompareTo (member1.GetComradeship());
		});

		int ranking = 1;
        for (int i = 0; i < memberList.Count; i++)
        {
			GuildMember guildMember = memberList[i];
			if(guildMember == null)
				continue;

			// Members with zero comradeship get rank 0 and do not use up a rank number, so the
			// next ranked member keeps consecutive numbering.
			if(guildMember.GetComradeship() == 0)
			{
				dataList.Add(new GridItem_GuildComaradeshipRankInfo(
					guildMember.GetCharName(),
					0,
                    guildMember.GetPersonID(),
                    (short)guildMember.GetFaceCharKind(),
                    guildMember.GetRank(),
					guildMember.GetComradeship(),
					guildMember.m_profilePath));
			}
			else
			{
				dataList.Add(new GridItem_GuildComaradeshipRankInfo(
					guildMember.GetCharName(),
					ranking++,
					guildMember.GetPersonID(),
					(short)guildMember.GetFaceCharKind(),
					(DEFINE.GuildDefine.eGUILD_MEMBER_RANK)guildMember.GetRank(),
					Mathf.FloorToInt(guildMember.GetComradeship() / Datas.ConstInfo.ComradeshipPointRate),
					guildMember.m_profilePath));
			}
        }

		_comradeshipGrid.InsertRange (0, dataList);
    }
}
