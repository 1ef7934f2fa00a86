/*
 * Shows the detail view of one guild research or guild skill entry, picked by a kind id: ids of
 * 20000 and above are treated as research and lower ids as skills. Refresh(INode) or Refresh(int)
 * works out the tree node and the lock state, then Refresh(int, bool) fills the title,
 * description, current and next effect, level, donation wait time, lock button and a grid of four
 * resource rows. UIUpdate keeps the member's donation cooldown and the support-request countdown
 * current while the form is visible. The fields _kind, _lock, _node and _supportRequestTime are
 * shared by the refresh path, the per-update path and the click handlers that send lock-state and
 * support-request packets. Init must run before any Refresh, because it prepares the grid template
 * and the backing list.
 */
using UnityEngine;
using System.Collections.Generic;
using GameLogic;
using Skill.Tree;
using Skill.Tree.Condition;
using DEFINE;
using Datas;
using ValtaNix;
using System;

// 길드연구 상세창
public class GuildResearchDetailDlg2 : UIForm
{
    /// <summary>
    /// Each member names a control that BindControl binds, and GetControl, SetText, SetActive and
    /// BindEvent look controls up by these members. Back_Collider is fixed at 0 and the rest follow
    /// in declaration order.
    /// </summary>
    public enum Components
    {
        Back_Collider = 0,
        Button_x,
        Button_Lock,

        Label_Title,
        Label_Explanation,
        Label_Now,
        Label_Next,
        Label_WaitTime,
        Label_UpgradeLevel,
                    
        Sprite_Icon,
        Sprite_WaitTime,
                     
        Foreground,
                   
        Grid_Support,
        Button_Request,
        Label_Request,
        Label_RequestTime
    }

    /// <summary>
    /// Holds the resource donation rows; Init gives it _listGridItem as its backing data.
    /// </summary>
    private ScrollGrid.InfinityGrid _grid = null;

    /// <summary>
    /// Set only by Refresh(int): RESEARCH for kinds of 20000 and above, SKILL below. A direct call
    /// to Refresh(int, bool) keeps whatever value is already here.
    /// </summary>
    public GuildDefine.eGUILD_RESEARCH_TYPE _researchType;
    /// <summary>
    /// The entry on display. It is written in Refresh(int, bool) and then read by UIUpdate, by the
    /// kind match in SetSupportRequestTime and by every packet builder.
    /// </summary>
    public int _kind;
    /// <summary>
    /// When true, Refresh greys the icon and foreground and hides the wait-time sprite. The value
    /// is also passed to new grid rows and picks the byte sent by Click_Lock.
    /// </summary>
    public bool _lock;

    /// <summary>
    /// Filled with four rows on the first Refresh(int, bool) that finds it empty; later refreshes
    /// update those rows in place.
    /// </summary>
    private List<object> _listGridItem = new List<object>();

    /// <summary>
    /// Absolute time on the PublicMethod.GetUTCDueDay scale until which the request button is on
    /// cooldown; 0 or less means no countdown is shown.
    /// </summary>
    private long _supportRequestTime;

    /// <summary>
    /// Tree node for the entry, either handed in through Refresh(INode) or looked up, and created
    /// if absent, in Refresh(int). Once set it is reused by later Refresh(int) calls rather than
    /// looked up again.
    /// </summary>
    private Skill.Tree.INode _node;

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        // Cached right after binding so Init and the refresh methods can use the grid.
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Support);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_x, Click_Exit);
        BindEvent<UIButton>(Components.Button_Lock, Click_Lock);
        // Tapping the backdrop closes the form like the X button, but without the click sound.
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);

        BindEvent<UIButton>(Components.Button_Request, OnClick_Request);
    }

    public override void Init()
    {
        base.Init();

        // The template is renamed, given the row component and deactivated before the grid is
        // initialised with it. Rows built from it therefore carry GridItem_GuildResearchDetail,
        // which SetEnableButtons and Refresh() fetch with GetComponent.
        _grid._serializeInfo.item.name = "GridItem_GuildResearchDetailList";
        _grid._serializeInfo.item.AddComponent<GridItem_GuildResearchDetail>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(_listGridItem, _grid._serializeInfo.item);
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // Nothing is redrawn while the form is hidden.
        if (Visible == false)
        {
            return;
        }

        // The countdown runs only once a request time has been stored; otherwise the label keeps
        // whatever Refresh set.
        if (_supportRequestTime > 0)
        {
            UpdateSupportRequestTime();
        }

        // 연구 기부 정보를 가진 멤버 객체
        GuildMember member = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
        // With no member record for the current user, the wait label keeps its last text.
        if (member == null)
        {
            return;
        }

        long time = 0;

        // 길드 연구
        if (20000 <= _kind)
        {
            time = member.GetSkillCoolTime_RemainSec();
        }
        else // 길드 스킬
        {
            time = member.GetBuffSkillCoolTime_RemainSec();
        }

        string strTime = PublicMethod.TimeToString(time);

        // 1시간 이상이면 붉은 색
        if (ConstInfo.GuildMemberDonationHourMax < time)
        {
            // Wraps the time in a colour tag that stays in effect up to the closing [-]. The test
            // is strict: with a limit of 3600 and 3601 seconds left the text is tinted, but at
            // exactly 3600 it is not.
            strTime = string.Format("[F0022AFF]{0}[-]", strTime);
        }

        // Refresh(int, bool) builds the same text so the label is right as soon as the entry is
        // shown; this call keeps it counting down.
        SetText(Components.Label_WaitTime, strTime);
    }

    /// <summary>
    /// The node is stored before delegating, so Refresh(int) finds _node set and skips the tree
    /// lookup.
    /// </summary>
    public void Refresh(Skill.Tree.INode node)
    {
        _node = node;

        int iKind = node.STOCK._kind;
        Refresh(iKind);
    }

    /// <summary>
    /// Stores the time and redraws the countdown only when kind matches the entry on display; times
    /// for any other kind are ignored.
    /// </summary>
    public void SetSupportRequestTime(long requestTime, int kind)
    {
        // 버튼을 누른 종류(kind)의 데이터면 갱신
        if (_kind == kind)
        {
            _supportRequestTime = requestTime;
            UpdateSupportRequestTime();
        }
    }

    private void UpdateSupportRequestTime()
    {
        // Remaining seconds are the stored time minus now. For example, a stored 1000 with now at
        // 940 gives 60, which TimeToString formats; at 0 or below the label is cleared. UIUpdate
        // calls this again on each update while the stored time stays positive.
        long iRemainSec = _supportRequestTime - PublicMethod.GetUTCDueDay();
        if (iRemainSec > 0)
        {
            string strTime = PublicMethod.TimeToString(iRemainSec);
            SetText(Components.Label_RequestTime, strTime);
        }
        else
        {
            SetText(Components.Label_RequestTime, string.Empty);
        }
    }

    /// <summary>
    /// Visits the grid's rolling rows and skips null slots, rows without the row component and rows
    /// whose Info is null. It calls SetEnableButtons on each remaining row.
    /// </summary>
    public void SetEnableButtons()
    {
        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null)
            {
                continue;
            }

            GridItem_GuildResearchDetail xGridItem_GuildResearchDetail = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_GuildResearchDetail>();
            if (xGridItem_GuildResearchDetail == null)
            {
                continue;
            }

            if (xGridItem_GuildResearchDetail.Info == null)
            {
                continue;
            }

            for (int j = 0; j < 4; ++j)
            {
                xGridItem_GuildResearchDetail.SetEnableButtons();
            }
        }
    }

    /// <summary>
    /// After the base refresh, it visits the same rows as SetEnableButtons with the same skips and
    /// calls Update on each row's Info.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();

        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (_grid._rollingObjManager.RollingObjList[i] == null)
            {
                continue;
            }

            GridItem_GuildResearchDetail xGridItem_GuildResearchDetail = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_GuildResearchDetail>();
            if (xGridItem_GuildResearchDetail == null)
            {
                continue;
            }

            if (xGridItem_GuildResearchDetail.Info == null)
            {
                continue;
            }

            for (int j = 0; j < 4; ++j)
            {
                xGridItem_GuildResearchDetail.Info.Update();
            }
        }
    }

    /// <summary>
    /// Returns without touching the display when the guild has no skill info for i_kind. The
    /// initial lock comes from the server state: ENABLE unlocks, while DISABLE and WORK lock; any
    /// other state value leaves it unlocked. The parent-skill conditions can then only add a lock,
    /// never remove one.
    /// </summary>
    public void Refresh(int i_kind)
    {
        if (20000 <= i_kind)
        {
            _researchType = GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH;
        }
        else
        {
            _researchType = GuildDefine.eGUILD_RESEARCH_TYPE.SKILL;
        }

        GUILD_SKILL_INFO xGuildSkillInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(i_kind);
        if (xGuildSkillInfo == null)
        {
            return;
        }

        bool bLock = false;
        switch ((GuildDefine.eGUILD_SKILL_STATE)xGuildSkillInfo._state)
        {
            case GuildDefine.eGUILD_SKILL_STATE.eGUILD_SKILL_STATE_ENABLE:
                {
                    bLock = false;
                    break;
                }
            case GuildDefine.eGUILD_SKILL_STATE.eGUILD_SKILL_STATE_DISABLE:
            case GuildDefine.eGUILD_SKILL_STATE.eGUILD_SKILL_STATE_WORK:
                {
                    bLock = true;
                    break;
                }
        }

        // The node comes from the research tree or the skill tree to match _researchType; when the
        // tree has none, AddSkill is called with level 0. If that still yields null, the method
        // stops.
        if (_node == null)
        {
            if (_researchType == GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH)
            {
                _node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildResearchTree.GetNode(i_kind);
                if (_node == null)
                {
                    _node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildResearchTree.AddSkill(i_kind, 0, false);
                }
            }
            else
            {
                _node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildSkillTree.GetNode(i_kind);
                if (_node == null)
                {
                    _node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildSkillTree.AddSkill(i_kind, 0, false);
                }
            }

            if (_node == null)
            {
                return;
            }
        }

        ICondition[] aryConditions = (_node as INode).GetConditions();
        Guild xGuild = NrTSingleton<GuildManager>.Instance.GetGuild();
        if (xGuild == null)
        {
            this.Close();
        }

        if (aryConditions != null)
        {
            for (int i = 0; i < aryConditions.Length; ++i)
            {
                // Only IS_LEARNING_PARENT_SKILL conditions are checked. When one is not met, each
                // parent listed in _listCompare is compared against its required level. For
                // example, a pair with Value 3 and a parent node at level 2 sets the lock. Parents
                // not found in the tree are skipped.
                switch (aryConditions[i].CONDITION)
                {
                    case ICondition.Condition.IS_LEARNING_PARENT_SKILL:
                        if (false == aryConditions[i].IsPossible())
                        {
                            IsLearningParentSkill isLeanigParentSkill = aryConditions[i] as IsLearningParentSkill;

                            for (int j = 0; j < isLeanigParentSkill._listCompare.Count; ++j)
                            {
                                INode aryNode = null;

                                if (_researchType == GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH)
                                {
                                    aryNode = xGuild._guildResearchTree.GetNode(isLeanigParentSkill._listCompare[j].Key);
                                }
                                else
                                {
                                    aryNode = xGuild._guildSkillTree.GetNode(isLeanigParentSkill._listCompare[j].Key);
                                }

                                if (aryNode == null)
                                {
                                    continue;
                                }

                                if (aryNode.STOCK._level < isLeanigParentSkill._listCompare[j].Value)
                                {
                                    bLock = true;
                                }
                            }
                        }

                        break;
                }
            }
        }

        // Hands the computed lock to the overload that does all of the drawing.
        Refresh(i_kind, bLock);
    }

    public void Refresh(int i_kind, bool i_lock)
    {
        // Stored first so UIUpdate, the request button and the lock button act on this entry.
        _kind = i_kind;
        _lock = i_lock;

        int iLevel = 0;
        // The node level picks the current and next rows in GuildResearchInfo; iLevel is later
        // replaced by the server level for display.
        if (_node != null)
        {
            // 해당연구Lv
            iLevel = _node.STOCK._level;
        }

        GUILD_SKILL_INFO xGuildSkillInfo = null;
        string strGuildResearchUiInfoData = string.Empty;
        string strGuildResearchUiInfoInstruction = string.Empty;
        string strGuildResearchUiInfoMeasure = string.Empty;
        string strIcon = string.Empty;
        short bLevel = 0;
        int maxLevel = 0;
        BuffInfoData currentBuffData = null;
        BuffInfoData nextBuffData = null;
        float fBeforeEffect = 0;
        float fAfterEffect = 0;
        GameLogic.BuffEx.BuffUnit currentBuffUnit;
        GameLogic.BuffEx.BuffUnit nextBuffUnit;
        Datas.StatDefineData currentStatData;
        Datas.StatDefineData nextStatData;

        if (_researchType == GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH)
        {
            xGuildSkillInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(i_kind);

            GuildResearchUiInfoData xGuildResearchUiInfoData = GuildResearchUiInfo.Find(i_kind);
            GuildResearchInfoData xGuildResearchInfoData = GuildResearchInfo.Find(i_kind, iLevel);
            GuildResearchInfoData nextGuildResearchInfoData = GuildResearchInfo.Find(i_kind, iLevel + 1);
            // When no row exists for the next level, the form is closed and nothing else is drawn.
            if (nextGuildResearchInfoData == null)
            {
                UIFormManager.Instance.CloseUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
                return;
            }
            // Display level from the server skill info, or 0 when there is none.
            iLevel = xGuildSkillInfo == null ? 0 : xGuildSkillInfo._info.SkillLevel;

            strGuildResearchUiInfoData = xGuildResearchUiInfoData.Name;
            strGuildResearchUiInfoInstruction = xGuildResearchUiInfoData.Instruction;
            strGuildResearchUiInfoMeasure = xGuildResearchUiInfoData.Measure;
            // The table row's level feeds MakeBuffUnit and the "bLevel/max" label below.
            bLevel = xGuildResearchInfoData.Level;
            strIcon = xGuildResearchUiInfoData.Icon;
            currentBuffData = BuffInfo.Find(xGuildResearchInfoData.BuffUid);
            nextBuffData = BuffInfo.Find(nextGuildResearchInfoData.BuffUid);
            Dictionary<int, GuildResearchInfoData> dicGuildResearchInfo = GuildResearchInfo.Find(_kind);
            // The row count for the kind decides the maximum shown. With six rows, for instance,
            // the label later reads bLevel/5.
            maxLevel = dicGuildResearchInfo.Count;

            SetText(Components.Label_Title, NTextManager.Instance.GetText(strGuildResearchUiInfoData));
            SetText(Components.Label_Explanation, NTextManager.Instance.GetText(strGuildResearchUiInfoInstruction));
            SetText(Components.Label_UpgradeLevel, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), iLevel));

            if (currentBuffData != null)
            {
                // Builds the buff unit for the current level and converts it through the stat
                // definition. Percentage buffs are passed as percentage * 0.01, so a percentage of
                // 1500 goes in as 15; other buffs pass their raw value.
                currentBuffUnit = currentBuffData.MakeBuffUnit(bLevel);
                currentStatData = StatDefine.Find(currentBuffUnit.kind);
                fBeforeEffect = (float)currentStatData.GetPrintedValue(
                    currentBuffData.IsPercentage() ? (currentBuffUnit.percentage * 0.01) : currentBuffUnit.value,
                    currentBuffUnit.pProperty.buffTarget);
            }

            if (nextBuffData != null)
            {
                // Same conversion for the next level, built with bLevel + 1.
                nextBuffUnit = nextBuffData.MakeBuffUnit(bLevel + 1);
                nextStatData = StatDefine.Find(nextBuffUnit.kind);
                fAfterEffect = (float)nextStatData.GetPrintedValue(
                    nextBuffData.IsPercentage() ? (nextBuffUnit.percentage * 0.01) : nextBuffUnit.value,
                    nextBuffUnit.pProperty.buffTarget);
            }
        }
        else
        {
            // The skill branch uses the same research info table for levels and buffs, but takes
            // its text and icon from GuildSkillUiInfo and also loads the active skill data.
            xGuildSkillInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(i_kind);

            GuildSkillUiInfoData xGuildSkillUiInfoData = GuildSkillUiInfo.Find(i_kind);
            GuildResearchInfoData xGuildResearchInfoData = GuildResearchInfo.Find(i_kind, iLevel);
            GuildResearchInfoData nextGuildResearchInfoData = GuildResearchInfo.Find(i_kind, iLevel + 1);
            GuildActiveskillInfoData xGuildActiveSkillInfoData = GuildActiveskillInfo.Find(i_kind);
            if (nextGuildResearchInfoData == null)
            {
                UIFormManager.Instance.CloseUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
                return;
            }
            iLevel = xGuildSkillInfo == null ? 0 : xGuildSkillInfo._info.SkillLevel;

            strGuildResearchUiInfoData = xGuildSkillUiInfoData.Name;
            strGuildResearchUiInfoInstruction = xGuildSkillUiInfoData.Instruction;
            strGuildResearchUiInfoMeasure = xGuildSkillUiInfoData.Measure;
            bLevel = xGuildResearchInfoData.Level;
            strIcon = xGuildSkillUiInfoData.Icon;
            currentBuffData = BuffInfo.Find(xGuildResearchInfoData.BuffUid);
            nextBuffData = BuffInfo.Find(nextGuildResearchInfoData.BuffUid);
            Dictionary<int, GuildResearchInfoData> dicGuildResearchInfo = GuildResearchInfo.Find(_kind);
            maxLevel = dicGuildResearchInfo.Count;

            if (currentBuffData != null)
            {
                currentBuffUnit = currentBuffData.MakeBuffUnit(bLevel);
                currentStatData = StatDefine.Find(currentBuffUnit.kind);
                fBeforeEffect = (float)currentStatData.GetPrintedValue(
                    currentBuffData.IsPercentage() ? (currentBuffUnit.percentage * 0.01) : currentBuffUnit.value,
                    currentBuffUnit.pProperty.buffTarget);
            }

            if (nextBuffData != null)
            {
                nextBuffUnit = nextBuffData.MakeBuffUnit(bLevel + 1);
                nextStatData = StatDefine.Find(nextBuffUnit.kind);
                fAfterEffect = (float)nextStatData.GetPrintedValue(
                    nextBuffData.IsPercentage() ? (nextBuffUnit.percentage * 0.01) : nextBuffUnit.value,
                    nextBuffUnit.pProperty.buffTarget);
            }

            // For active skills of kind 310 or 300, both effects are divided by 60 and truncated,
            // so 450 becomes 7.
            if (xGuildActiveSkillInfoData != null && (xGuildActiveSkillInfoData.Kind == 310 || xGuildActiveSkillInfoData.Kind == 300))
            {
                fBeforeEffect = (int)(fBeforeEffect / 60);
                fAfterEffect = (int)(fAfterEffect / 60);
            }

            string strMeasure = string.Empty;
            // The explanation is the localized instruction used as a format string. With no active
            // skill data it is shown as is. With Duration 0, {0} is the current effect. Otherwise
            // {0} is Duration / 60 in whole units and {1} is the effect, so a Duration of 1800
            // fills in 30.
            if (xGuildActiveSkillInfoData == null)
            {
                strMeasure = NTextManager.Instance.GetText(strGuildResearchUiInfoInstruction);
            }
            else if (xGuildActiveSkillInfoData.Duration == 0)
            {
                strMeasure = string.Format(NTextManager.Instance.GetText(strGuildResearchUiInfoInstruction), fBeforeEffect);
            }
            else
            {
                int iTime = xGuildActiveSkillInfoData.Duration / 60;
                strMeasure = string.Format(NTextManager.Instance.GetText(strGuildResearchUiInfoInstruction), iTime, fBeforeEffect);
            }

            SetText(Components.Label_Title, NTextManager.Instance.GetText(strGuildResearchUiInfoData));
            SetText(Components.Label_Explanation, strMeasure);
            SetText(Components.Label_UpgradeLevel, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), iLevel));
        }

        // Without a member record, the later labels, the lock button, the icon, the grid and the
        // request button are not updated.
        GuildMember xGuildMember = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
        if (xGuildMember == null)
        {
            return;
        }

        string strMeasureType = string.Empty;
        // The percent suffix is added only when the measure key is exactly "MEASURE_PERCENT"; any
        // other key shows plain numbers.
        if (strGuildResearchUiInfoMeasure == "MEASURE_PERCENT")
        {
            strMeasureType = PublicUIMethod.GetPercentString();
        }

        // Shows the table level against the row count minus one; bLevel 2 with six rows reads
        // "2/5".
        SetText(Components.Label_UpgradeLevel, string.Format("{0}/{1}", bLevel, (maxLevel - 1)));

        // The Now and Next texts are the current and next effects, with the suffix applied, placed
        // in localized format strings.
        SetText(Components.Label_Now, string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_CURRENT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(fBeforeEffect, strMeasureType)));
        SetText(Components.Label_Next, string.Format(NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_NEXT_LEVEL_FORMAT"), PublicUIMethod.ApplyPercentString(fAfterEffect, strMeasureType)));

        long time = 0;

        // 길드 연구
        if (20000 <= _kind)
        {
            time = xGuildMember.GetSkillCoolTime_RemainSec();
        }
        else // 길드 스킬
        {
            time = xGuildMember.GetBuffSkillCoolTime_RemainSec();
        }

        string strTime = PublicMethod.TimeToString(time);

        // 1시간 이상이면 붉은 색
        if (ConstInfo.GuildMemberDonationHourMax < time)
        {
            strTime = string.Format("[F0022AFF]{0}[-]", strTime);
        }

        SetText(Components.Label_WaitTime, strTime);

        PROTOCOL.COMMON.ASSET xAsset = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, 2, i_kind);

        long i64Val = xAsset.i64Food;
        i64Val += xAsset.i64Iron;
        i64Val += xAsset.i64Oil;
        i64Val += xAsset.i64Silver;
        i64Val += xAsset.i64Gold;

        // Only the guild master or a sub-master sees the lock button; Click_Lock repeats the same
        // check.
        if (false == NrTSingleton<GuildManager>.Instance.GetGuild().IsMaster(NrTSingleton<User>.Instance.UID) && false == NrTSingleton<GuildManager>.Instance.GetGuild().IsSubMaster(NrTSingleton<User>.Instance.UID))
        {
            SetActive(Components.Button_Lock, false);
        }
        else
        {
            SetActive(Components.Button_Lock, true);
            GetControl<UIButton>(Components.Button_Lock).normalSprite = "icon_slot_lock";
        }

        SetSprite(Components.Sprite_Icon, strIcon);

        // A locked entry hides the wait-time sprite and greys the foreground and icon; an unlocked
        // one restores all three.
        if (_lock)
        {
            SetActive(Components.Sprite_WaitTime, false);
            GetControl<UISprite>(Components.Foreground).gray = true;
            GetControl<UISprite>(Components.Sprite_Icon).gray = true;
        }
        else
        {
            SetActive(Components.Sprite_WaitTime, true);
            GetControl<UISprite>(Components.Foreground).gray = false;
            GetControl<UISprite>(Components.Sprite_Icon).gray = false;
        }

        // On the first fill, the grid is emptied and four rows are added in the order food, iron,
        // oil, silver, each built with the current type, kind and lock. Once the list holds rows,
        // later calls run Update on the existing rows instead of rebuilding them.
        if (_listGridItem.Count == 0)
        {
            _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
            _listGridItem.Clear();
            _listGridItem.Add(new GridItem_GuildResearchDetailInfo(_researchType, GameDefine.eRESOURCE_TYPE.FOOD, i_kind, i_lock));
            _listGridItem.Add(new GridItem_GuildResearchDetailInfo(_researchType, GameDefine.eRESOURCE_TYPE.IRON, i_kind, i_lock));
            _listGridItem.Add(new GridItem_GuildResearchDetailInfo(_researchType, GameDefine.eRESOURCE_TYPE.OIL, i_kind, i_lock));
            _listGridItem.Add(new GridItem_GuildResearchDetailInfo(_researchType, GameDefine.eRESOURCE_TYPE.SILVER, i_kind, i_lock));
            _grid.InsertRange(0, _listGridItem);
        }
        else
        {
            for (int i = 0; i < _grid._dataManager._TotalDataList.Count; ++i)
            {
                GridItem_GuildResearchDetailInfo xGridItem = _grid._dataManager._TotalDataList[i] as GridItem_GuildResearchDetailInfo;
                if (xGridItem != null)
                {
                    xGridItem.Update();
                }
            }
        }

        // Members of rank 4 and above get the request button, and a time query for this kind is
        // sent each refresh. Lower ranks have the stored request time reset to 0, which also stops
        // the countdown in UIUpdate.
        if (NrTSingleton<User>.Instance.GuildMemberRank >= 4)
        {
            SetText(Components.Label_Request, string.Format("{0}", NTextManager.Instance.GetText("UI_GUILD_BUTTON_SUPPORT_REQUEST")));
            // A known request time keeps its countdown text; only an unset time clears the label.
            if (_supportRequestTime <= 0)
            {
                SetText(Components.Label_RequestTime, string.Empty);
            }
            SetActive(Components.Button_Request, true);

            // The builder is handed to SendBytes together with the request and acknowledgement
            // packet ids. It reads _kind when it runs, not when the lambda is created.
            Func<object> func = () =>
            {
                object request = PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_TIME_REQ.CreateGS_GUILD_SUPPORT_REQUEST_TIME_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                    NrTSingleton<User>.Instance.GUILDID,
                    1,               // 연구, 스킬 타입
                    _kind,                  // 해당 종류 id
                    0);                     // 최근 시간
                return request;
            };

            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_TIME_REQ>(
                PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_TIME_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_TIME_ACK, func);
        }
        else
        {
            _supportRequestTime = 0;
            SetActive(Components.Button_Request, false);
        }
    }

    /// <summary>
    /// Plays the click sound, then closes the form through the form manager.
    /// </summary>
    private void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
    }

    private void OnClick_EmptySpace()
    {
        UIFormManager.Instance.CloseUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2");
    }

    /// <summary>
    /// While a cooldown remains, an alarm popup is shown and nothing is sent.
    /// </summary>
    private void OnClick_Request()
    {
        long iRemainSec = _supportRequestTime - PublicMethod.GetUTCDueDay();

        if (iRemainSec > 0)
        {
            {
                PopUpAlarmDlg xPopupAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                xPopupAlarmDlg.Set(NTextManager.Instance.GetText("UI_ERROR_GUILD_RESEARCH_REQUEST_COOLDOWN"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
                return;
            }
        }

        // The cooldown starts on the client before anything is sent, so a tap within the window
        // hits the alarm even before any reply. For example, now at 1000 with a cooldown constant
        // of 600 stores 1600.
        _supportRequestTime = PublicMethod.GetUTCDueDay() + ConstInfo.GuildSupportRequestButtonCooldown;

        // 채팅창 도움요청 글 자동입력
        System.Text.StringBuilder strText = new System.Text.StringBuilder();
        // The chat text is the key, the lord's name and the kind joined by '&', for example
        // "UI_GUILD_AUTOCHAT_RESEARCH_REQUEST&name&20005".
        strText.AppendFormat("{0}&{1}&{2}", "UI_GUILD_AUTOCHAT_RESEARCH_REQUEST", NrTSingleton<User>.Instance.LORD.GetName(), _kind);
        NrTSingleton<CHAT.ChatManager>.Instance.SendChatToGuild(string.Empty, strText.ToString(), 28);

        // The support request carries the guild id, type 1, the current kind and 0, matching the
        // fields of the time query in Refresh.
        Func<object> func = () =>
        {
            object request = PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_REQ.CreateGS_GUILD_SUPPORT_REQUEST_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                NrTSingleton<User>.Instance.GUILDID,
                1,
                _kind,
                0);

            return request;
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_SUPPORT_REQUEST_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SUPPORT_REQUEST_ACK, func);
    }

    /// <summary>
    /// Plays the click sound, then repeats the role check so non-officers get no dialog. Only
    /// confirming the message box sends the state change.
    /// </summary>
    private void Click_Lock()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        if (false == NrTSingleton<GuildManager>.Instance.GetGuild().IsMaster(NrTSingleton<User>.Instance.UID) && false == NrTSingleton<GuildManager>.Instance.GetGuild().IsSubMaster(NrTSingleton<User>.Instance.UID))
        {
            return;
        }

        MessageBoxDlg xMessageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        xMessageBoxDlg.Set(
            NTextManager.Instance.GetText("UI_COMMON_NOTICE"),
            NTextManager.Instance.GetText("UI_GUILD_RESEARCH_LOCK_NOTICE"),
            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),

            () =>
            {
                Func<object> func = () =>
                {
                    // Sends byte 1 when the entry is shown locked and byte 2 when unlocked; the
                    // form's own display is not changed here.
                    object request = PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_REQ.CreateGS_GUILD_SKILL_STATE_SET_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                        _kind,
                        (_lock == true) ? (byte)1 : (byte)2);
                    return request;
                };

                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_SKILL_STATE_SET_REQ>(
                    PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SKILL_STATE_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SKILL_STATE_SET_ACK, func);
            }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"));
    }
}
