/*
 * Shows a guild's members in a grid grouped by rank, with the guild master shown in a separate
 * leader header. Set chooses whether the guild is the player's own guild or the last searched
 * guild. Open calls AddItem, which records which rank groups are expanded, clears the grid and
 * rebuilds groups from rank 5 down to 0, with rank 0 built from applicants. It then re-expands the
 * groups that were open. The write button toggles tag-input mode on every group. When input
 * closes, it sends all five rank tags of the player's own guild to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using System;
using DEFINE;
using ValtaNix;
using FlatBuffers;

public class GuildMemberControl : UIControl
{
    public enum Components
    {
        Grid_GuildMemberList,
        Sprite_LeaderImg,
        Sprite_Grade,
        Label_LeaderLevel,
        Label_LeaderName,
        Label_Power_Leader,
        Label_LoginTime_Leader,
        Sprite_Write_Button,
        Button_Leader,
        Sprite_Question,
        Label_Title,
    }

    ScrollGrid.InfinityGrid _grid = null;
    /// <summary>
    /// The data list handed to _grid.Init and refilled by AddItem; each element is one rank group
    /// (GridItem_GuildMemberInfo).
    /// </summary>
    List<System.Object> listGridItem = new List<System.Object>();

    UISprite _sprLeaderImg = null;
    UISprite _sprGrade = null;
    UILabel _lblLeaderLevel = null;
    UILabel _lblLeaderName = null;

    UILabel _lblPowerLeader = null;
    UILabel _lblLoginTimeLeader = null;

    UIButton _btnWriteButton = null;
    UILabel _lblTitle = null;
    /// <summary>
    /// The master member found during the last AddItem; Click_Leader does nothing while this is
    /// null.
    /// </summary>
    GuildMember _guildLeaderInfo = null;
    /// <summary>
    /// Defaults to the player's own guild unless Set(false) is called before Open or Click_Leader.
    /// </summary>
    bool _bShowMyGuild = true;

    public GuildMemberControl()
        : base()
    { }

    public override void Init(GameObject owner)
    {
        base.Init(owner);
        InitGrid();
    }

    /// <summary>
    /// This only changes the stored choice; it takes effect on the next AddItem or Click_Leader.
    /// </summary>
    public void Set(bool bMyGuild)
    {
        _bShowMyGuild = bMyGuild;
    }

    protected override void InitControls()
    {
        this.BindControl<Components>();

        _grid = GetControl<ScrollGrid.InfinityGrid>(
                               Components.Grid_GuildMemberList);

        _sprLeaderImg = GetControl<UISprite>(Components.Sprite_LeaderImg);
        _sprGrade = GetControl<UISprite>(Components.Sprite_Grade);
        _lblLeaderLevel = GetControl<UILabel>(Components.Label_LeaderLevel);
        _lblLeaderName = GetControl<UILabel>(Components.Label_LeaderName);

        _lblPowerLeader = GetControl<UILabel>(Components.Label_Power_Leader);
        _lblLoginTimeLeader = GetControl<UILabel>(Components.Label_LoginTime_Leader);

        _btnWriteButton = GetControl<UIButton>(Components.Sprite_Write_Button);
        _lblTitle = GetControl<UILabel>(Components.Label_Title);
    }
    protected override void InitEvents()
    {
        base.InitEvents();

        BindEvent<UIButton>(Components.Sprite_Write_Button, Click_WriteButton);
        BindEvent<UIButton>(Components.Button_Leader, Click_Leader);
        BindEvent<UIButton>(Components.Sprite_Question, Click_Question);
    }
    public override void Open()
    {
        base.Open();

        AddItem();

        _grid.JumpOnTarget(0, false, true);
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Close_End()
    {
        base.Close_End();

        ClearGridItem();
    }
    void InitGrid()
    {
        if (null == _grid)
            return;

        // The serialized row template is renamed, given the group-row behaviour and hidden, then
        // passed to Init as the template for the shared list.
        _grid._serializeInfo.item.name = ("GridItem_GuildMemberList");
        _grid._serializeInfo.item.AddComponent<GridItem_GuildMemberList>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(listGridItem, _grid._serializeInfo.item);
    }
    void ClearGridItem()
    {
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }
    /// <summary>
    /// Runs after a rebuild and calls the row's arrow-click handler on each group whose rank is in
    /// listOpendGrid. Entries that are not GridItem_GuildMemberInfo, or that have no gridItem
    /// bound, are skipped.
    /// </summary>
    void Open_ExtentionWindow(List<int> listOpendGrid)
    {
        if (null == _grid)
            return;

        for (int i = 0; i < _grid._dataManager._TotalDataCount; ++i)
        {
            if (null == _grid._dataManager._TotalDataList[i])
                continue;

            GridItem_GuildMemberInfo info = _grid._dataManager._TotalDataList[i] as GridItem_GuildMemberInfo;

            if (null == info
                || null == info.gridItem)
                continue;

            GridItem_GuildMemberList item = info.gridItem as GridItem_GuildMemberList;

            if (null == item)
                continue;

            if (listOpendGrid.Contains(info._memberrank))
            {
                item.Click_Arrow_GuildMember();
            }
        }
    }
    void AddItem()
    {
        // open
        List<int> listOpendGrid = new List<int>();
        // Before clearing, collects the rank of every group that is currently expanded so the
        // state survives the rebuild; for example, open groups for ranks 4 and 0 give [4, 0].
        if (null != _grid)
        {
            for (int i = 0; i < _grid._dataManager._TotalDataCount; ++i)
            {
                if (null == _grid._dataManager._TotalDataList[i])
                    continue;

                GridItem_GuildMemberInfo info = _grid._dataManager._TotalDataList[i] as GridItem_GuildMemberInfo;

                if (null == info)
                    continue;

                if (info.IsExtension)
                    listOpendGrid.Add(info._memberrank);

            }
        }

        // clear
        listGridItem.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        GridItem_GuildMemberInfo _gridItemGuildMemberInfo = null;

        Guild guild = null;
        if (_bShowMyGuild)
        {
            guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        }
        else
        {
            guild = NrTSingleton<GuildManager>.Instance.GetSearchedGuild();
        }

        if (null != guild)
        {
            // When the shown guild is not the player's guild, the leader's power and last-login
            // labels are hidden.
            if(guild.GetGuildID() != NrTSingleton<User>.Instance.GUILDID)
            {
                if(null != _lblPowerLeader)
                    _lblPowerLeader.gameObject.SetActive(false);

                if (null != _lblLoginTimeLeader)
                    _lblLoginTimeLeader.gameObject.SetActive(false);

            }

            // The tag-edit button is hidden unless the player's UID is the guild's master ID.
            if (guild.GetMasterID() != NrTSingleton<User>.Instance.UID
                && null != _btnWriteButton)
            {
                _btnWriteButton.gameObject.SetActive(false);
            }
        }

        // Ranks are visited from 5 down to 0, so groups are added in that order. A null guild
        // skips the loop, which leaves the grid empty.
        for (short i = 5; null != guild && 0 <= i; --i)
        {
            List<GuildMember> rankMembers = new List<GuildMember>();

            if (0 == i)
            {
                // Rank 0 has no members; instead, applicants with a non-zero person ID are wrapped
                // as GuildMember entries with rank NONE, the player's GUILDID and zeros in the
                // unused fields.
                GuildApplicant info = null;
                for (int j = 0; j < guild.GetApplicantCount(); ++j)
                {
                    info = guild.GetApplicantInfoFromIndex(j);
                    if (null == info || 0 == info.GetPersonID())
                        continue;

                    GuildMember tmpInfo = new GuildMember(info.GetPersonID(),
                                                          NrTSingleton<User>.Instance.GUILDID,
                                                          info.GetLevel(),
                                                          GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_NONE,
                                                          info.GetApplicantDate(),
                                                          info.GetFaceCharKind(),
                                                          0, 0L, 0L, 0L, 0L, info.GetCharName(),
                                                          0L, 0L, 0L, info.GetIsOnline(), info.GetBattlePower(), 0L, 0L,
                                                          info.m_ProfilePath, 0, 0, 0, 0);


                    rankMembers.Add(tmpInfo);
                }
                if (0 < rankMembers.Count)
                {
                    // The rank tag index is the rank minus one; for example, rank 3 reads tag 2,
                    // which is also the order in which Send_GS_GUILD_SET_TAG_REQ sends tags 0 to
                    // 4.
                    _gridItemGuildMemberInfo = new GridItem_GuildMemberInfo(guild.GetGuildID(),
                                                                      rankMembers,
                                                                      (byte)i,
                                            guild.GetGuildNickName(),
                                                      guild.GetRankTag(i - 1));
                    // Re-marks the group as expanded if it was open before the rebuild.
                    if (listOpendGrid.Contains(i))
                    {
                        _gridItemGuildMemberInfo.IsExtension = true;
                    }
                    listGridItem.Add(_gridItemGuildMemberInfo);
                }
            }
            else
            {
                GuildMember info = null;
                for (int j = 0; j < guild.GetMemberCount(); ++j)
                {
                    info = guild.GetMemberInfoFromIndex(j);
                    // Keeps only members whose rank equals the rank being built in this pass.
                    if (null == info || 0 == info.GetPersonID() || (int)info.GetRank() != i)
                        continue;

                    // The master fills the leader header and is not added to the rank group, so
                    // that group holds only the other members of the same rank.
                    if (info.GetRank() == GuildDefine.eGUILD_MEMBER_RANK.eGUILD_MEMBER_RANK_MASTER)
                    {
                        _guildLeaderInfo = info;

                        if(null != _lblLeaderLevel)
                            _lblLeaderLevel.text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), info.GetLevel());

                        if(null != _lblLeaderName)
                        {
                            string strColor = string.Empty;
                            // The name is gold only when both the UID and the lord's name match
                            // the current player, and light grey otherwise; the bracketed hex
                            // values are NGUI colour tags.
                            if (NrTSingleton<User>.Instance.UID == info.GetPersonID()
                               && NrTSingleton<User>.Instance.LORD.GetName().CompareTo(info.m_strCharName) == 0)
                            {
                                strColor = "[FFD116FF]";
                            }
                            else
                            {
                                strColor = "[E8E8E8FF]";
                            }

                            _lblLeaderName.text = string.Format("{0}{1}", strColor, info.GetCharName());
                        }

                        if(null != _sprLeaderImg)
                            _sprLeaderImg.spriteName = string.Format("Lord_BustShot_{0:D2}", info.m_iFaceCharKind);

                        string spriteNameFormat = @"icon_grade{0:D2}";
                        int maxGuildRank = 5;

                        // The grade icon number is 5 minus the rank, zero-padded; for example,
                        // rank 4 gives "icon_grade01".
                        if(null != _sprGrade)
                            _sprGrade.spriteName = string.Format(spriteNameFormat, maxGuildRank - (int)info.GetRank());

                        if (null != _lblPowerLeader)
                            _lblPowerLeader.text
                                = string.Format("{0}", PublicUIMethod.ThousandSeparateString(info.GetBattlePower()));

                        if(null != _lblLoginTimeLeader)
                        {
                            long loginDate = info.GetLoginDate();
                            // A login date of zero or less is replaced by
                            // PublicMethod.GetDueDay(0) before it is formatted as relative time.
                            if(0 >= loginDate)
                            {
                                loginDate = PublicMethod.GetDueDay(0);
                            }
                            string strLoginDate = PublicUIMethod.GetRelativeTimeString(loginDate);
                            // Offline masters show the relative last-login time in grey; online
                            // masters show the login text in green instead.
                            if (info.m_i8IsOnline == 0)
                            {
                                _lblLoginTimeLeader.text
                                    = string.Format("[9B9B9BFF]{0}", strLoginDate);
                            }
                            else
                            {
                                _lblLoginTimeLeader.text
                                    = string.Format("[95D23EFF]{0}", NTextManager.Instance.GetText("UI_LOGIN_BUTTON"));
                            }
                        }
                    }
                    else
                    {
                        rankMembers.Add(info);
                    }
                }

                if (0 < rankMembers.Count)
                {
                    // The comparison applies rules in order. First, among entries that share the
                    // player's UID, the one whose name equals the lord's name sorts after the
                    // others. Next, the player's UID sorts before other UIDs. Then online sorts
                    // before offline, and higher battle power comes first; full ties return 0.
                    // Example: two other online members with powers 500 and 300 give order 500,
                    // 300.
                    rankMembers.Sort((left, right) =>
                    {
                        if (NrTSingleton<User>.Instance.UID == left.m_lPersonID
                              && NrTSingleton<User>.Instance.UID == right.m_lPersonID)
                        {
                            if (left.m_strCharName.CompareTo(NrTSingleton<User>.Instance.LORD.GetName()) == 0
                                && right.m_strCharName.CompareTo(NrTSingleton<User>.Instance.LORD.GetName()) != 0)
                            {
                                return 1;
                            }
                            else if (right.m_strCharName.CompareTo(NrTSingleton<User>.Instance.LORD.GetName()) == 0
                                && left.m_strCharName.CompareTo(NrTSingleton<User>.Instance.LORD.GetName()) != 0)
                            {
                                return -1;
                            }
                        }

                        if (NrTSingleton<User>.Instance.UID == left.m_lPersonID
                            && NrTSingleton<User>.Instance.UID != right.m_lPersonID)
                        {
                            return -1;
                        }
                        else if (NrTSingleton<User>.Instance.UID == right.m_lPersonID
                            && NrTSingleton<User>.Instance.UID != left.m_lPersonID)
                        {
                            return 1;
                        }
                        else if (0 != left.m_i8IsOnline
                                && 0 == right.m_i8IsOnline)
                        {
                            return -1;
                        }
                        else if (0 == left.m_i8IsOnline
                                 && 0 != right.m_i8IsOnline)
                        {
                            return 1;
                        }
                        else if (left.GetBattlePower() > right.GetBattlePower())
                        {
                            return -1;
                        }
                        else if (left.GetBattlePower() < right.GetBattlePower())
                        {
                            return 1;
                        }

                        return 0;
                    }
                    );

                    // Built the same way as the applicant group: the rank is stored as a byte and
                    // the tag index is the rank minus one.
                    _gridItemGuildMemberInfo = new GridItem_GuildMemberInfo(guild.GetGuildID(),
                                                                             rankMembers,
                                                                             (byte)i,
                                                                             guild.GetGuildNickName(),
                                                                             guild.GetRankTag(i - 1));
                    if (listOpendGrid.Contains(i))
                    {
                        _gridItemGuildMemberInfo.IsExtension = true;
                    }
                    listGridItem.Add(_gridItemGuildMemberInfo);
                }
            }

        }
        // The grid was emptied above, so the rebuilt groups become the full contents, from rank 5
        // at the top.
        _grid.InsertRange(0, listGridItem);

        // Must run after InsertRange, because it works on the grid's rebuilt data list.
        Open_ExtentionWindow(listOpendGrid);
    }
    void Click_WriteButton()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // Does nothing if the grid has no data manager or data list yet, since ShowHideInput walks
        // that list.
        if (null == _grid._dataManager
                || null == _grid._dataManager._TotalDataList)
            return;

        ShowHideInput();
    }

    void Click_Leader()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        Guild guild = null;
        if (_bShowMyGuild)
        {
            guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        }
        else
        {
            guild = NrTSingleton<GuildManager>.Instance.GetSearchedGuild();
        }
        if (null == _guildLeaderInfo || null == guild)
            return;

        // Closes any open member dialog first, then fetches it again and fills it with the stored
        // master and the guild nickname before opening it.
        UIFormManager.Instance.CloseUIForm<GuildMemberDlg>("GuildMemberDlg");

        GuildMemberDlg tmpComp = UIFormManager.Instance.GetUIForm<GuildMemberDlg>("GuildMemberDlg", "UI Root");

        if(null != tmpComp)
        {
            tmpComp.SetData(_guildLeaderInfo, guild.GetGuildNickName());
            tmpComp.Open();
        }
    }

    void Click_Question()
    {
        //  클릭 사운드
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.OpenUIForm<GuildAuthorityDlg>("GuildAuthorityDlg", "UI Root", true);
    }

    /// <summary>
    /// Flips _bDisplayInput on every group and refreshes it. If any group ends with input hidden,
    /// the tags are sent. For example, a first click from hidden shows input on all groups and
    /// sends nothing, and a second click hides them all and sends.
    /// </summary>
    void ShowHideInput()
    {
        bool bChange = false;
        for (int i = 0; i < _grid._dataManager._TotalDataCount; ++i)
        {
            if (null == _grid._dataManager._TotalDataList[i])
                continue;

            GridItem_GuildMemberInfo tmpInfo = _grid._dataManager._TotalDataList[i] as GridItem_GuildMemberInfo;

            if (null == tmpInfo)
                continue;

            tmpInfo._bDisplayInput = !tmpInfo._bDisplayInput;
            tmpInfo.Update();

            if(false == tmpInfo._bDisplayInput)
            {
                bChange = true;
            }
        }

        if (bChange)
        {
            Send_GS_GUILD_SET_TAG_REQ();
        }
    }

    void Send_GS_GUILD_SET_TAG_REQ()
    {
        // Uses the player's own guild even when a searched guild is displayed; without one,
        // nothing is sent.
        if (null == NrTSingleton<GuildManager>.Instance
            || null == NrTSingleton<GuildManager>.Instance.GetGuild())
            return;

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SET_RANK_TAG_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SET_RANK_TAG_ACK, () =>
        {
            // The five tag vectors are created before the request table, because FlatBuffers
            // requires vectors to be written before the table that references them; tags 0 to 4
            // fill slots 1 to 5.
            FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
            Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();

            VectorOffset rankTag1 = PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag1Vector(fbb, TKString.StringBytes(guild.GetRankTag(0)));
            VectorOffset rankTag2 = PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag2Vector(fbb, TKString.StringBytes(guild.GetRankTag(1)));
            VectorOffset rankTag3 = PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag3Vector(fbb, TKString.StringBytes(guild.GetRankTag(2)));
            VectorOffset rankTag4 = PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag4Vector(fbb, TKString.StringBytes(guild.GetRankTag(3)));
            VectorOffset rankTag5 = PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ.CreateRankTag5Vector(fbb, TKString.StringBytes(guild.GetRankTag(4)));

            return PROTOCOL.FLATBUFFERS.GS_GUILD_SET_RANK_TAG_REQ.CreateGS_GUILD_SET_RANK_TAG_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.GUILDID, rankTag1, rankTag2, rankTag3, rankTag4, rankTag5);
        }
        , false);
    }
}
