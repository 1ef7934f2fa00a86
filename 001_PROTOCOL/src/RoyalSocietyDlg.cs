/*
 * Shows the research-category screen: a scrolling grid of six category cards, a panel for the
 * research now running, and the share of learned nodes in the centered category. Open rebuilds the
 * six card records and locks four of them against the level of building kind 17. It then picks the
 * page from the running work or the recommended quest and jumps the grid there. Centering a card
 * runs OnCenterCallback, which updates _current, the labels, glow, open state and scale tween.
 * CheckCurrentWorking fills _workInfo, which _UpdateWork reads to drive the gauge and timer, and
 * the static _lastpage keeps the chosen page between openings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ScrollGrid;
using DG.Tweening;
using Datas;                    // RoyalsocietyGroup 
using ValtaNix;
using PROTOCOL.GAME;
using Vector3 = UnityEngine.Vector3;

public class RoyalSocietyDlg : UIForm
{
    public enum CategoryIndex
    {
        CATEGORY_REIGN_INDEX,               //여왕명령
        CATEGORY_SHIP_INDEX,                //전선
        CATEGORY_BATTLE_INDEX,              //전술
        CATEGORY_ECONOMY_INDEX,             //경제
        CATEGORY_MUNITIONS_INDEX,           //군수지원
        CATEGORY_MILITARY_INDEX             //군사지원
    }

    public enum Components
    {
        Button_Return,

        Grid_ReserchKind,
        Slider_SkillExperience,
        Label_AchievementRate,

        Label_Catagory,
        Slider_Gauge,           // 연구 게이지
        Label_ResearchName,
        Sprite_SkillIcon01,
        Label_TimeLeft,         // 연구 남은 시간
        Label_Percent,
        Label_Detail,
        FX_UI_Screen_Change_01,
        Screen_Original
    }

    /// <summary>
    /// The {0} placeholder takes the index passed to ChangeBackgroundTexture, so 3 gives
    /// UI_Research_3.tga.
    /// </summary>
    private const string _texturePath   = "Assets/Bundles/Effects/Textures/UI/UI_Research_{0}.tga";

    /// <summary>
    /// Building kind whose current level decides whether the Battle, Environment, Logistics and
    /// Military categories are locked; Open and OnCenterCallback both read its level and its
    /// BuildingInfo row.
    /// </summary>
    private const int _royalSocietyBuildingKind = 17;

    // UI연동을위한 변수들
    private InfinityGrid _grid;

    /// <summary>
    /// _current is the card centered most recently and _prev the one before it, so OnCenterCallback
    /// can tell whether the centered card changed.
    /// </summary>
    private GridItem_Royalsociety _prev;
    private GridItem_Royalsociety _current;

    private MeshRenderer _curPage;
    private Material _firstPageMat;

    /// <summary>
    /// Backing data for the grid: Init hands this list to the grid, and Open clears it and refills
    /// it with six RoyalsocietyItemInfo records in category order.
    /// </summary>
    List<System.Object> _listGridItem = new List<System.Object>();

    private UISlider _slider_Gauge = null;                       // 연구 게이지
    private UISlider _slider_SkillExperience = null;
    private MeshRenderer _MeshScreenOriginal = null;
    private Animator animator = null;

    private TopResourceBar _topResourceBar = null;
    bool _isPlaying = false;
    /// <summary>
    /// Index of the centered card's record, 1 to 6 as Open builds them, or -1 until a card has been
    /// centered.
    /// </summary>
    public int TexIndex { get { return _texIndex; } }
    int _texIndex = -1;

    /// <summary>
    /// True once the scroll view reports it stopped moving; OnCenterCallback sets it back to false
    /// whenever a different card becomes centered.
    /// </summary>
    public bool StoppedMoving { get { return _onStoppedMoving; } }

    private Color32 skillIcon_BasicColor    = new Color32(193, 225, 252, 255);     // 크기 축소될 때의 원본 색상
    private Color32 skillIcon_CenterColor   = Color.white;     // 센터에 왔을 때의 색상
    /// <summary>
    /// Same tint as the basic icon color but with alpha 100; every SetGlow call passes it to the
    /// card as the inactive color.
    /// </summary>
    private Color32 skillIcon_InactiveColor = new Color32(193, 225, 252, 100);

    private Color32 kindName_BasicColor     = new Color32(193, 225, 252, 255);    // 크기 축소될 때의 원본 색상
    private Color32 kindName_CenterColor    = new Color32(10, 11, 13, 255);

    /// <summary>
    /// Static, so the page index outlives the dialog and is shared by all instances; it follows
    /// CategoryIndex order, 0 for reign through 5 for military.
    /// </summary>
    public static int _lastpage = 0;

    /// <summary>
    /// Set only by CheckCurrentWorking when the running node, its table row and its territory work
    /// entry are all found; null means no research is running.
    /// </summary>
    PROTOCOL.COMMON.WORK_INFO _workInfo = null;
    Camera m_BookCamera;
    bool _onStoppedMoving = false;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        // The grid has to be bound here because Init configures its item template right
        // afterwards.
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_ReserchKind);
    }

    public override void Init()
    {
        base.Init();
        _slider_Gauge = GetControl<UISlider>(Components.Slider_Gauge);
        _slider_SkillExperience = GetControl<UISlider>(Components.Slider_SkillExperience);
        _MeshScreenOriginal = GetControl<MeshRenderer>(Components.Screen_Original);
        animator            = GetControl<Animator>(Components.FX_UI_Screen_Change_01);

        // Prepares the template before the grid gets it: it receives the card component and is
        // deactivated, so only the grid's clones are shown.
        _grid._serializeInfo.item.name = "RSGridItem";
        _grid._serializeInfo.item.AddComponent<GridItem_Royalsociety>();
        _grid._serializeInfo.item.SetActive(false);

        _grid.AddOnCenterCallback(OnCenterCallback);
        _grid.Init(_listGridItem, _grid._serializeInfo.item);

        // Hooks the parent scroll view so that OnStoppedMoving sets the StoppedMoving flag when
        // scrolling ends.
        UIScrollView sv = _grid.transform.parent.GetComponent<UIScrollView>();
        sv.onStoppedMoving = OnStoppedMoving;
        SetGlow_AllGridItem(false, skillIcon_BasicColor, kindName_BasicColor, false);

        // Reuses a TopResourceBar already attached to this object and adds one only when none
        // exists.
        _topResourceBar = this.gameObject.GetComponent<TopResourceBar>();

        if (_topResourceBar == null)
        {
            _topResourceBar = this.gameObject.AddComponent<TopResourceBar>();
        }

        _topResourceBar.Init(this.gameObject);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
    }

    public override void Open()
    {
        base.Open();
        
        // Hides the main UI while this form is open; Close_End shows it again.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        // This level is compared with the Value2 to Value5 thresholds of the building's row to
        // lock cards.
        int buildLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(_royalSocietyBuildingKind);
        BuildingInfoData buildingInfo = BuildingInfo.Find(_royalSocietyBuildingKind, buildLevel);

        _topResourceBar.UpdateResource();

        // Both the local list and the grid rows are cleared, so each Open rebuilds the six cards
        // instead of appending to them.
        _listGridItem.Clear();
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);

        // Each record's _index runs 1 to 6, one above the matching CategoryIndex value; the Reign
        // and Battleship records never get _lock set.
        RoyalsocietyItemInfo reignInfo = new RoyalsocietyItemInfo();
        reignInfo._group = RoyalsocietyGroup.Reign;
        reignInfo._index = 1;
        reignInfo._name  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_REIGN");
        reignInfo._desc  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_REIGN_DESC");
        reignInfo._image = "Icon_Research_Ruling";
        _listGridItem.Add(reignInfo);

        RoyalsocietyItemInfo shipInfo = new RoyalsocietyItemInfo();
        shipInfo._group = RoyalsocietyGroup.Battleship;
        shipInfo._index = 2;
        shipInfo._name  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP");
        shipInfo._desc  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP_DESC");
        shipInfo._image = "Icon_Research_Ships";
        _listGridItem.Add(shipInfo);

        RoyalsocietyItemInfo battleInfo = new RoyalsocietyItemInfo();
        battleInfo._group = RoyalsocietyGroup.Battle;
        battleInfo._index = 3;
        battleInfo._name  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_BATTLE");
        battleInfo._desc  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_BATTLE_DESC");
        battleInfo._image = "Icon_Research_Army";
        // Locked while the building level is below the threshold; for example, level 4 against a
        // Value2 of 5 locks the Battle card.
        battleInfo._lock  = buildLevel < buildingInfo.Value2;
        _listGridItem.Add(battleInfo);

        RoyalsocietyItemInfo economyInfo = new RoyalsocietyItemInfo();
        economyInfo._group = RoyalsocietyGroup.Environment;
        economyInfo._index = 4;
        economyInfo._name  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_ECONOMY");
        economyInfo._desc  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_ECONOMY_DESC");
        economyInfo._image = "Icon_Research_Resources";
        economyInfo._lock  = buildLevel < buildingInfo.Value3;
        _listGridItem.Add(economyInfo);

        RoyalsocietyItemInfo munitionsInfo = new RoyalsocietyItemInfo();
        munitionsInfo._group = RoyalsocietyGroup.Logistics;
        munitionsInfo._index = 5;
        munitionsInfo._name  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_MUNITIONS");
        munitionsInfo._desc  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_MUNITIONS_DESC");
        munitionsInfo._image = "Icon_Research_Munition";
        munitionsInfo._lock  = buildLevel < buildingInfo.Value4;
        _listGridItem.Add(munitionsInfo);

        RoyalsocietyItemInfo militaryInfo = new RoyalsocietyItemInfo();
        militaryInfo._group = RoyalsocietyGroup.Military;
        militaryInfo._index = 6;
        militaryInfo._name  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_WAR");
        militaryInfo._desc  = NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_WAR_DESC");
        militaryInfo._image = "Icon_Research_Military";
        militaryInfo._lock  = buildLevel < buildingInfo.Value5;
        _listGridItem.Add(militaryInfo);

        _grid.InsertRange(0, _listGridItem);
        // First jumps to the page kept from the previous opening; the jump at the end of Open then
        // moves to the page chosen below.
        _grid.JumpOnTarget(_lastpage, true, true);

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, string.Format("ui_nextpage_confirm"), AudioManager.ePlayType.FORCE);
        // CheckCurrentWorking must run first because _UpdateWork and the page choice below both
        // read the _workInfo it sets.
        CheckCurrentWorking();
        RefreshLearnedInfo();
        _UpdateWork();

        if (_workInfo != null)
        {
            // Work kinds are read in hundreds: a KIND of 305 gives page 3, the economy card; any
            // result above 6 falls back to page 0.
            _lastpage = _workInfo.KIND / 100;
            if (_lastpage > 6)
            {
                _lastpage = 0;
            }
        }
        else
        {
            // With no running research, the recommended quest may name a category; without a
            // quest, _lastpage keeps its earlier value.
            Quest quest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
            if (quest != null)
            {
                RoyalsocietyGroupCommon recommandedResearchGroup = RoyalsocietyGroupCommon.None;
                // For condition kind 180 the condition value is a research kind, resolved to its
                // group through the level-1 table row; for kind 530 the value is cast straight to
                // the group.
                if (quest.ConditionKind == 180)
                {
                    RoyalsocietyInfoData data = RoyalsocietyInfo.Find(quest.Info.ConditionValue, 1);
                    if (data != null)
                    {
                        recommandedResearchGroup = data.Group;
                    }
                }
                else if (quest.ConditionKind == 530)
                {
                    recommandedResearchGroup = (RoyalsocietyGroupCommon)quest.Info.ConditionValue;
                }

                // Maps the group to its page; None or any unmatched group leaves _lastpage
                // unchanged.
                if (recommandedResearchGroup == RoyalsocietyGroupCommon.Reign)
                {
                    _lastpage = (int)CategoryIndex.CATEGORY_REIGN_INDEX;
                }
                else if (recommandedResearchGroup == RoyalsocietyGroupCommon.Battleship)
                {
                    _lastpage = (int)CategoryIndex.CATEGORY_SHIP_INDEX;
                }
                else if (recommandedResearchGroup == RoyalsocietyGroupCommon.Battle)
                {
                    _lastpage = (int)CategoryIndex.CATEGORY_BATTLE_INDEX;
                }
                else if (recommandedResearchGroup == RoyalsocietyGroupCommon.Environment)
                {
                    _lastpage = (int)CategoryIndex.CATEGORY_ECONOMY_INDEX;
                }
                else if (recommandedResearchGroup == RoyalsocietyGroupCommon.Logistics)
                {
                    _lastpage = (int)CategoryIndex.CATEGORY_MUNITIONS_INDEX;
                }
                else if (recommandedResearchGroup == RoyalsocietyGroupCommon.Military)
                {
                    _lastpage = (int)CategoryIndex.CATEGORY_MILITARY_INDEX;
                }
            }
        }

        _grid.JumpOnTarget(_lastpage, true, true);
    }

    /// <summary>
    /// Converts the centered card's group into the common enum used by the tables and the skill
    /// tree; returns None before any card is centered or for an unlisted group.
    /// </summary>
    public RoyalsocietyGroupCommon currentGroup
    {
        get
        {
            if (null != _current)
            {
                switch ( _current.INFO._group )
                {
                    case RoyalsocietyGroup.Reign        : return RoyalsocietyGroupCommon.Reign;
                    case RoyalsocietyGroup.Battleship   : return RoyalsocietyGroupCommon.Battleship;
                    case RoyalsocietyGroup.Battle       : return RoyalsocietyGroupCommon.Battle;
                    case RoyalsocietyGroup.Environment  : return RoyalsocietyGroupCommon.Environment;
                    case RoyalsocietyGroup.Logistics    : return RoyalsocietyGroupCommon.Logistics;
                    case RoyalsocietyGroup.Military     : return RoyalsocietyGroupCommon.Military;
                }
            }

            return RoyalsocietyGroupCommon.None;
        }
    }

    /// <summary>
    /// Refreshes the timer, gauge and learned share from the stored _workInfo without looking up
    /// the running work again; Refresh does the lookup first.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();
        _UpdateWork();
        RefreshLearnedInfo();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    public override void Hide()
    {
        base.Hide();
        // The camera is switched only when one has been assigned; Show turns it back on.
        if (m_BookCamera != null)
            m_BookCamera.enabled = false;
    }

    public override void Show()
    {
        base.Show();
        if (m_BookCamera != null)
            m_BookCamera.enabled = true;
    }

    public override void Refresh()
    {
        base.Refresh();

        CheckCurrentWorking();
        RefreshLearnedInfo();
        _UpdateWork();
    }

    /// <summary>
    /// Holds the group used by the most recent RefreshLearnedInfo call.
    /// </summary>
    RoyalsocietyGroupCommon tmp_lastSelected = RoyalsocietyGroupCommon.None;
    /// <summary>
    /// Share of learned nodes in the centered group: 3 of 12 gives 0.25, shown as "25%", and 1 of 3
    /// shows as "33.3%". A group with no nodes stays at 0%.
    /// </summary>
    protected void RefreshLearnedInfo()
    {
        tmp_lastSelected = currentGroup;

        int totalElemCount = RoyalsocietyInfo.GetTotalElemCount(currentGroup, true);
        int num_learnedNodes = NrTSingleton<User>.Instance._rsSkillTree.GetLearnedCount(currentGroup);

        float frac = 0.0f;
        if (totalElemCount > 0)
        {
            frac = num_learnedNodes / (float)totalElemCount;
        }

        SetText(Components.Label_AchievementRate, frac.ToString("0.#%"));
        _slider_SkillExperience.value = frac;
    }
    

    /// <summary>
    /// Follows the skill tree's working node to its stock, its table row and its territory work
    /// entry. If any link is missing, _workInfo stays null and the panel hides the icon and shows
    /// the no-research text. Returns whether work was found.
    /// </summary>
    protected bool CheckCurrentWorking()
    {
        _workInfo = null;

        RoyalsocietyUiInfoData tableData_uiInfo = null;

        RSNode workNode = null;
        if ( NrTSingleton<User>.Instance._rsSkillTree.GetWorkSkill(ref workNode) )
        {
            Skill.Tree.RSStock stock = workNode.STOCK as Skill.Tree.RSStock;
            if ( null != stock )
            {
                RoyalsocietyInfoData tableData_info = RoyalsocietyInfo.Find(stock._kind, (short)(stock._level));
                if ( null != tableData_info )
                {
                    PROTOCOL.COMMON.WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(stock._workIDX);
                    if ( null != workInfo )
                    {
                        _workInfo = workInfo;
                        // The UI row, keyed by the table row's Kind, supplies the icon and name
                        // key shown below.
                        tableData_uiInfo = RoyalsocietyUiInfo.Find(tableData_info.Kind);
                    }
                }
            }
        }

        if (null != _workInfo)
        {
            SetActive(Components.Sprite_SkillIcon01, true);
            SetSprite(Components.Sprite_SkillIcon01, tableData_uiInfo.Icon);
            SetText(Components.Label_ResearchName, NTextManager.Instance.GetText(tableData_uiInfo.Name));
        }
        else
        {
            SetActive(Components.Sprite_SkillIcon01, false);
            SetText(Components.Label_ResearchName, NTextManager.Instance.GetText("UI_ROYALSOCIETY_RESEARCH_NULL"));
        }

        return null != _workInfo;
    }

    /// <summary>
    /// Searches only the objects the grid currently has, skipping empty slots, unbound slots (_idx
    /// of -1) and null objects. The category is compared with the group's integer value, not with
    /// CategoryIndex. Returns the matching card's button, or null if no current card matches.
    /// </summary>
    public GameObject GetCategoryGameObject(int category)
    {
        var enumerator = _grid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null || enumerator.Current._idx == -1 || enumerator.Current._obj == null)
                continue;

            GridItem_Royalsociety gridItemInfo = enumerator.Current._obj.GetComponent<GridItem_Royalsociety>();
            if (gridItemInfo == null)
                continue;

            if ((int)gridItemInfo.INFO._group == category)
            {
                return gridItemInfo.GetButton();
            }
        }

        return null;
    }

    // 튜토리얼 연동을위한메서드모음
    public void ClickCategory(RoyalsocietyGroup group)
    {
        var enumerator = _grid._rollingObjManager.RollingObjList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current._obj == null)
                continue;

            GridItem_Royalsociety gridItemInfo = enumerator.Current._obj.GetComponent<GridItem_Royalsociety>();
            if (gridItemInfo == null)
                continue;

            if (gridItemInfo.INFO != null && gridItemInfo.INFO._group == group)
            {
                gridItemInfo.ClickPage();
                return;
            }
        }
    }



    /// <summary>
    /// Subscribing here and removing in OnDisable means the resource bar only gets changes while
    /// the dialog is enabled.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

    /// <summary>
    /// Keeps the current texture when the bundle load returns null.
    /// </summary>
    public void ChangeBackgroundTexture(int texIndex)
    {
        var newTexture = Assets.Bundles.Load<Texture>(string.Format(_texturePath, texIndex));
        if (newTexture != null)
        {
            _MeshScreenOriginal.material.SetTexture("_MainTex", newTexture);
        }
    }

    /// <summary>
    /// Plays the slide sound, resolves the centered card, updates the labels and learned share, and
    /// then runs the visual steps in the delegate.
    /// </summary>
    void OnCenterCallback(UnityEngine.GameObject centeredObject)
    {
        if (null == centeredObject)
        {
            return;
        }
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);
        // The visual steps are kept in this delegate and run only at the end, after _current and
        // the labels have been updated.
        Action action = delegate
        {
            GridItem_Royalsociety step;
            int j;
            GridItem_Royalsociety ctrl;
            this.SetGlow_AllGridItem(false, this.skillIcon_BasicColor, this.kindName_BasicColor, false);
            step = centeredObject.GetComponent<GridItem_Royalsociety>();
            if (null == step)
            {
                // The centered object may be a child of the card, so the parent is tried when the
                // object itself carries no card component.
                step = centeredObject.transform.parent.GetComponent<GridItem_Royalsociety>();
            }
            step.SetGlow(true, this.skillIcon_CenterColor, this.skillIcon_InactiveColor, this.kindName_CenterColor, true);
            for (j = 0; j < this._grid._rollingObjManager.RollingObjList.Count; j++)
            {
                ctrl = this._grid._rollingObjManager.RollingObjList[j]._obj.GetComponent<GridItem_Royalsociety>();
                if (null != ctrl)
                {
                    if (ctrl != step)
                    {
                        // Every current card other than the centered one is closed.
                        ctrl.setIsOpen(false);
                    }
                    else
                    {
                        this._texIndex = ctrl.INFO._index;
                        this.animator.SetTrigger("Play");
                        // The centered card opens only if its group matches _lastpage; for
                        // example, the Battle card opens when _lastpage is 2 and stays closed
                        // otherwise.
                        switch (ctrl.INFO._group)
                        {
                            case RoyalsocietyGroup.Reign:
                                if (_lastpage == (int)CategoryIndex.CATEGORY_REIGN_INDEX)
                                    ctrl.setIsOpen(true);
                                break;
                            case RoyalsocietyGroup.Battleship:
                                if (_lastpage == (int)CategoryIndex.CATEGORY_SHIP_INDEX)
                                    ctrl.setIsOpen(true);
                                break;
                            case RoyalsocietyGroup.Battle:
                                if (_lastpage == (int)CategoryIndex.CATEGORY_BATTLE_INDEX)
                                    ctrl.setIsOpen(true);
                                break;
                            case RoyalsocietyGroup.Environment:
                                if (_lastpage == (int)CategoryIndex.CATEGORY_ECONOMY_INDEX)
                                    ctrl.setIsOpen(true);
                                break;
                            case RoyalsocietyGroup.Logistics:
                                if (_lastpage == (int)CategoryIndex.CATEGORY_MUNITIONS_INDEX)
                                    ctrl.setIsOpen(true);
                                break;
                            case RoyalsocietyGroup.Military:
                                if (_lastpage == (int)CategoryIndex.CATEGORY_MILITARY_INDEX)
                                    ctrl.setIsOpen(true);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // Scale is reset to one before the tween starts, so the centered card always grows
            // from the same size.
            this.SetInitScaling();
            this.OnDragFinished();
        };

        GridItem_Royalsociety centeredObjectInfo = centeredObject.GetComponent<GridItem_Royalsociety>();
        if (null == centeredObjectInfo)
        {
            centeredObjectInfo = centeredObject.transform.parent.GetComponent<GridItem_Royalsociety>();
        }

        _prev = _current;
        _current = centeredObjectInfo;

        // Centering the same card again keeps the stopped-moving flag as it was.
        if (_current != _prev)
        {
            _onStoppedMoving = false;
        }

        int buildLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(_royalSocietyBuildingKind);
        BuildingInfoData buildingInfo = BuildingInfo.Find(_royalSocietyBuildingKind, buildLevel);

        // Reign and Battleship have no unlock condition; each other group checks its own building
        // threshold, the same one Open uses for _lock.
        string conditionDesc = string.Empty;
        bool isLock = false;
        switch (_current.INFO._group)
        {
            case RoyalsocietyGroup.Battleship:
            case RoyalsocietyGroup.Reign:
                break;
            case RoyalsocietyGroup.Battle:
                {
                    if (buildLevel < buildingInfo.Value2)
                    {
                        // Format arguments are the card's name, the building's name and the
                        // required level.
                        conditionDesc = string.Format(NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_UNLOCK_CONDITION"), _current.INFO._name, 
                        NTextManager.Instance.GetText("BUILDING_KIND_17_NAME"),
                        buildingInfo.Value2);
                        isLock = true;
                    }
                }
                break;
            case RoyalsocietyGroup.Environment:
                {
                    if (buildLevel < buildingInfo.Value3)
                    {
                        conditionDesc = string.Format(NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_UNLOCK_CONDITION"), _current.INFO._name,
                        NTextManager.Instance.GetText("BUILDING_KIND_17_NAME"),
                        buildingInfo.Value3);
                        isLock = true;
                    }
                }
                break;
            case RoyalsocietyGroup.Logistics:
                {
                    if (buildLevel < buildingInfo.Value4)
                    {
                        conditionDesc = string.Format(NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_UNLOCK_CONDITION"), _current.INFO._name, 
                        NTextManager.Instance.GetText("BUILDING_KIND_17_NAME"),
                        buildingInfo.Value4);
                        isLock = true;
                    }
                }
                break;
            case RoyalsocietyGroup.Military:
                {
                    if (buildLevel < buildingInfo.Value5)
                    {
                        conditionDesc = string.Format(NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_UNLOCK_CONDITION"), _current.INFO._name, 
                        NTextManager.Instance.GetText("BUILDING_KIND_17_NAME"),
                        buildingInfo.Value5);
                        isLock = true;
                    }
                }
                break;
        }

        SetText(Components.Label_Catagory, _current.INFO._name);
        // Locked cards show the unlock condition instead of their description.
        SetText(Components.Label_Detail, isLock ? conditionDesc : _current.INFO._desc);   // 해금 조건

        // Runs after _current is updated, so currentGroup already gives the new card's group.
        RefreshLearnedInfo();

        action();
    }

    void OnStoppedMoving()
    {
        _onStoppedMoving = true;
    }

    void OnClick_Exit(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);
        // Closes the form by its registered name after reporting the click to the tutorial.
        UIFormManager.Instance.CloseUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2");                             
    }

    void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0);
    }

    void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0);
    }

    void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0);
    }
    void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0);
    }
    #region 구글상점
    void OnClick_GoldBox()
    {
    }

    #endregion
    /// <summary>
    /// Gauge is 1 minus remaining over total: with start 1000 and completion 1600 the total is 600,
    /// and 150 seconds left gives 0.75, shown as "75.0%".
    /// </summary>
    void _UpdateWork()
    {
        if ( null == _workInfo )
        {
            SetText(Components.Label_Percent, string.Format("{0}%", 0));
            SetText(Components.Label_TimeLeft, "00:00:00");     // 연구 없음 -> 남은 시간 0

            _slider_Gauge.value = 0.0f;
        }
        else
        {
            float leftSec = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);
            SetText(Components.Label_TimeLeft, PublicMethod.TimeToString((long)leftSec));
            
            float totalSec = (_workInfo.COMPLETETIME - _workInfo.STARTTIME);
            _slider_Gauge.value = (1.0f - (leftSec / totalSec));            // 연구 게이지 갱신

            float percentValue = (_slider_Gauge.value * 100f);
            SetText(Components.Label_Percent, string.Format("{0}%", percentValue.ToString("F1")));
        }
    }

    /// <summary>
    /// Applies the same glow state and colors to each current card, skipping empty slots; the loop
    /// stops at the first object without a card component.
    /// </summary>
    void SetGlow_AllGridItem(bool glowState, Color32 skillIconColor, Color32 kindNameColor, bool backState)
    {
        if (0 == _grid._rollingObjManager.RollingObjList.Count) 
        { 
            return;
        }

        GridItem_Royalsociety gridItem = null;

        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (null == _grid._rollingObjManager.RollingObjList[i])
            {
                continue;
            }

            gridItem = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_Royalsociety>();
            if(gridItem == null)
            {
                return;
            }
            gridItem.SetGlow(glowState, skillIconColor, skillIcon_InactiveColor, kindNameColor, backState);
        }
    }

    /// <summary>
    /// Disables each card's TweenScale and resets its scale to one; OnCenterCallback calls this
    /// before OnDragFinished.
    /// </summary>
    void SetInitScaling()
    {
        if (0 == _grid._rollingObjManager.RollingObjList.Count) 
        { 
            return;
        }

        for (int i = 0; i < _grid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if ( null == _grid._rollingObjManager.RollingObjList[i])
            {
                continue;
            }

            TweenScale gridItemScale = _grid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();


            gridItemScale.enabled = false;
            _grid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Restarts a scale tween on the centered card, using the duration and target scale from its
    /// own TweenScale component.
    /// </summary>
    void OnDragFinished() // 스크롤 끝 Center 상황
    {
        TweenScale centeredObjectTween = _current.GetComponent<TweenScale>();
        TweenScale.Begin(_current.gameObject, centeredObjectTween.duration, centeredObjectTween.to);
    }

    public override InfinityGrid GetInfinityGrid()
    {
        return _grid;
    }

    /// <summary>
    /// Only stores the page and does not move the grid; negative values and values above 6 become
    /// the reign page.
    /// </summary>
    public override void OnGridJumpTargetFromQuestGuide(int index)
    {
        _lastpage = index;

        if (_lastpage > 6)
            _lastpage = (int)CategoryIndex.CATEGORY_REIGN_INDEX;

        if (_lastpage < 0)
            _lastpage = (int)CategoryIndex.CATEGORY_REIGN_INDEX;
    }
}
