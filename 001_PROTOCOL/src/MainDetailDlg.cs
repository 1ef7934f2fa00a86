/*
 * Shows a detail popup for the building held by TerritoryBuildingController.CurBuildingController
 * and lets the player page its stats by level. Open looks up the building's info and sets the
 * function button to demolish, cancel an upgrade, cancel training or hidden. It then fills the
 * name, the level label, the description and a grid of detail rows that compare the current level
 * with a target level. Prev and Next move _targetLevel between 1 and 24 and rebuild the grid. The
 * function button opens a MessageBoxDlg whose confirm callback, DeleteEventFunc, sends a remove or
 * cancel request. _grid and _topResourceBar are assigned in Init, and Open and the resource
 * callback both use them.
 */
using DEFINE;
using Datas;
using ValtaNix;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class MainDetailDlg : UIForm
{
    /// <summary>
    /// GetControl, SetActive and BindEvent look up controls by these members; the values count up
    /// from Scroll_Info = 0 in declaration order.
    /// </summary>
    public enum Components
    {
        //  PopUp
        Scroll_Info = 0,

        // Resource
        Button_ResourceBread,
        Button_ResourceWood,
        Button_ResourceIron,
        Button_ResourceSilver,
        Button_Gold,

        /// <summary>
        /// UpdateResources writes the first four labels: the Wood slot shows iron and the Iron slot
        /// shows oil, matching the handlers bound to the resource buttons.
        /// </summary>
        Label_Bread,
        Label_Wood,
        Label_Iron,
        Label_Silver,
        Label_Cash,

        // Building
        Label_Building,
        Label_Detail,

        //  Desc
        Label_Contetns1,
        Label_KindInfo1,
        Sprite_Icon1,

        Label_Contetns2,
        Label_KindInfo2,
        Sprite_Icon2,

        Label_Contetns3,
        Label_KindInfo3,
        Sprite_Icon3,

        Label_Contetns4,
        Label_KindInfo4,
        Sprite_Icon4,

        Label_Contetns5,
        Label_KindInfo5,
        Sprite_Icon5,

        Label_Description1,

        Label_MoreInfo,
        Label_Function,

        //  Button
        Button_Return,
        Button_MoreInfo,
        Button_Function,

        Info1,
        Info2,
        Info3,
        Info4,
        Info5,

        // Next Prev
        Button_Next,
        Button_Preview,
        /// <summary>
        /// Shows the target level, in yellow when it equals the current level and in gray
        /// otherwise.
        /// </summary>
        Label_NextLevel,

        // Grid
        Grid_Info,

        /// <summary>
        /// Parent object for the gold box effect acquired in Open.
        /// </summary>
        Sprite_Goldbox,
    }

    //-------------------------------------------------------------------------------------------------------
    private bool m_bResource = false;
    // Alarm
    MessageBoxDlg           _MessageBoxDlg;
    // Resource
    InfinityGrid            _grid;
    /// <summary>
    /// The level being previewed; the buttons and click guards keep it within 1..24.
    /// </summary>
    int                     _targetLevel;
    /// <summary>
    /// The level of the info passed to SetBuildingInfo; Prev and Next never change it.
    /// </summary>
    int                     _currentLevel;
    //GoldBox Effect
    GameObject _goldBoxEffect = null;
    //
    TopResourceBar              _topResourceBar;

    /// <summary>
    /// This subscription is paired with the removal in OnDisable, so the User singleton stops
    /// calling a disabled dialog.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    /// <summary>
    /// Forwards resource changes to the top bar; this throws if Init has not yet assigned
    /// _topResourceBar.
    /// </summary>
    private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

    /// <summary>
    /// Caches the MoreInfo button's starting local position, builds the empty grid and attaches the
    /// top resource bar.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // 액션버튼 초기 위치값 저장
        vOriPosition = GetControl<UIButton>(Components.Button_MoreInfo).transform.localPosition;
        _grid = GetControl<InfinityGrid>(Components.Grid_Info);
        InitGrid();

        // Reuses an existing TopResourceBar so a repeated Init does not add a second component.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        }

        _topResourceBar.Init(gameObject);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        // button
        
        BindControl<Components>();

        // Scroll_Info is read as two component types: the panel is refreshed and the scroll view
        // is reset after each grid rebuild.
        m_ScrollPanel = GetControl<UIPanel>(Components.Scroll_Info);
        m_ScrollViewEX = GetControl<UIScrollViewEx>(Components.Scroll_Info);
    }

    public override void BindUIEvents()
    {
        // PopUp
        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        // MoreInfo
        BindEvent<UIButton>(Components.Button_Function, OnClickEvent_Function);

        // prev next 
        BindEvent<UIButton>(Components.Button_Preview, OnClick_Prev);
        BindEvent<UIButton>(Components.Button_Next, OnClick_Next);


        // Resource
        BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);

        BindEvent<UIButton>(Components.Button_ResourceBread, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceWood, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
    }

    /// <summary>
    /// On hide, resets the CamController_Object under the current building, when there is one.
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        // Bilboard 끈다
        TerritoryBuildingController curController = TerritoryBuildingController.CurBuildingController;
        if ( curController != null )
        {
            CamController_Object comp = curController.gameObject.GetComponentInChildren<CamController_Object>();
            if ( comp != null )
            {
                comp.Reset();
            }
        }
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Undoes what Open did to the world UI: it releases the gold box effect, shows the back UI
    /// again, empties the grid so the next Open starts clean, shows the building name and reopens
    /// the head UIs.
    /// </summary>
    public override void Close_End()
    {
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_GOLDBOX, _goldBoxEffect);
            _goldBoxEffect = null;
        }

        base.Close_End();

        // 우하단 버튼 show
        PublicUIMethod.ShowBackUI();

        // 건물 이름 숨기기
        PublicUIMethod.SetTerritoryBuildingName(TerritoryBuildingController.CurBuildingController, false);

        // 그리드 클리어를 한번 해준다
        ClearGrid();
        // 건물이름 보여주기
        ShowBuildingName(true);

        // 건물 head UI Open
        PublicUIMethod.OpenAllHeadUI();
    }

    //-------------------------------------------------------------------------------------------------------
    public void OnClickEvent_Function()
    {
        // Only resource buildings and upgrading buildings go to the confirmation box; any other
        // status just closes the dialog.
        TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData as TerritoryBuilding;

        // 먼저 기능선택이 분리됬을 때
        if (m_bResource || building.status == TerritoryBuilding.Status.UPGRADING)
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
            Comfirmation_Work();
        }
        else
        {
            OnClick_Exit();        
        }
    }

    /// <summary>
    /// Opens or reuses the message box and picks its text. A resource building that is IDLE gets
    /// the demolish message. A resource building that is UPGRADING, and any non-resource building,
    /// gets the cancel message along with the level flag tween. It then closes this dialog and
    /// leaves the box on screen.
    /// </summary>
    public void Comfirmation_Work()
    {
        UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

        if (_MessageBoxDlg == null)
            _MessageBoxDlg = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

        _MessageBoxDlg.gameObject.SetActive(true);
        TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData as TerritoryBuilding;

        if (m_bResource)
        {
            if (building.status == TerritoryBuilding.Status.IDLE)
            {
                _MessageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_CANCEL_CONFIRM_DEMOLISH_MESSAGE")
                                   , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), new MessageBoxDlg.VoidDelegate(DeleteEventFunc));
            }
            else if (building.status == TerritoryBuilding.Status.UPGRADING)
            {
                TerritoryBuildingController controller = TerritoryBuildingController.CurBuildingController;
                if (controller != null && controller.LevelFlagDlg != null)
                {
                    TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(true);
                }

                _MessageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_CANCEL_CONFIRM_CANCEL_MESSAGE")
                                   , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), new MessageBoxDlg.VoidDelegate(DeleteEventFunc));
            }
        }
        else
        {
            TerritoryBuildingController controller = TerritoryBuildingController.CurBuildingController;
            if (controller != null && controller.LevelFlagDlg != null)
            {
                TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(true);
            }

            _MessageBoxDlg.Set(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_CANCEL_CONFIRM_CANCEL_MESSAGE")
                               , NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), new MessageBoxDlg.VoidDelegate(DeleteEventFunc));
        }

        Close();
    }
    /// <summary>
    /// Confirm callback of the message box. It reads the building status again when confirm is
    /// pressed: IDLE sends a remove request with kind and posIndex, and UPGRADING sends a cancel
    /// request for the upgrade command by idx. m_bResource still holds its value from the last
    /// Open.
    /// </summary>
    public void DeleteEventFunc()
    {
        TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData as TerritoryBuilding;
        if (m_bResource || building.status == TerritoryBuilding.Status.UPGRADING)
        {
            if (building.status == TerritoryBuilding.Status.IDLE)
            {
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
                NrTSingleton<Territory>.Instance.Send_GS_COMMAND_REMOVE_REQ(
                    TerritoryBuildingController.CurBuildingController.BuildingData.kind
                    , TerritoryBuildingController.CurBuildingController.BuildingData.posIndex, 0);
            }
            else if (building.status == TerritoryBuilding.Status.UPGRADING)
            {
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
                NrTSingleton<Territory>.Instance.Send_GS_COMMAND_CANCEL_REQ(
                    TerritoryBuildingController.CurBuildingController.BuildingData.idx,
                GameDefine.eCOMMAND_TYPE.TERRITORY_BUILDING_UPGRADE);
            }          
        }
    }

    public void Remove()
    {

    }

    //-------------------------------------------------------------------------------------------------------
    public override void Open()
    {
        base.Open();

        // 우하단 딤드 show
        PublicUIMethod.HideBackUI();

        TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData as TerritoryBuilding;
        BuildingInfoData buildingInfo = BuildingInfo.Find(building.kind, building.Level);

        // 건물 이름
        PublicUIMethod.SetTerritoryBuildingName(TerritoryBuildingController.CurBuildingController, false);

        // When no info exists for the kind and level, setup stops here. m_bResource, the grid and
        // the effect keep their previous state.
        if ( buildingInfo == null )
            return;

        m_bResource = false;

        int nTargetLevel = building.Level;

        // 건물 이름 셋팅
        SetBuildingName(buildingInfo.Name);
        // 다음레벨 표시 이미지
        GetControl<UILabel>(Components.Label_NextLevel).text = PublicUIMethod.GetLevelString() + nTargetLevel;

        // more info 안보이게
        SetActive(Components.Button_MoreInfo, false);

        switch ((KIND_BUILDING)buildingInfo.Kind)
        {
            case KIND_BUILDING.BUILDING:
            break;
            case KIND_BUILDING.RESOURCE_1_FIELD:
            case KIND_BUILDING.RESOURCE_2_FIELD:
            case KIND_BUILDING.RESOURCE_3_FIELD:
            case KIND_BUILDING.RESOURCE_4_FIELD:
                m_bResource = true;
            break;
        }

        // 관련 버튼 초기화
        if ( m_bResource && building.status == TerritoryBuilding.Status.IDLE )
        {
            GetControl<UILabel>(Components.Label_Function).text = NTextManager.Instance.GetText("UI_BUTTON_DEMOLISH_BUILDING");
            GetControl<UIButton>(Components.Button_Function).gameObject.SetActive( true );
        }
        else if ( m_bResource && building.status != TerritoryBuilding.Status.REMOVING )
        {
            GetControl<UILabel>(Components.Label_Function).text = NTextManager.Instance.GetText("UI_BUTTON_CANCEL_BUILDING_UPGRADE");
            GetControl<UIButton>(Components.Button_Function).gameObject.SetActive( true );
        }
        // using level up .. 
        else if ( building.status == TerritoryBuilding.Status.UPGRADING )
        {
            GetControl<UILabel>(Components.Label_Function).text = NTextManager.Instance.GetText("UI_BUTTON_CANCEL_BUILDING_UPGRADE");
            GetControl<UIButton>(Components.Button_Function).gameObject.SetActive( true );
        }
        else if ( building.status == TerritoryBuilding.Status.WORKING )
        {
            // For WORKING, a troop camp shows Cancel Training and an equipment upgrade building
            // keeps the button hidden. Elite troops hide it, and any other kind leaves the
            // button's active state as it was.
            if((int)KIND_BUILDING.TROOP_CAMP_1 == building.kind)
            {
                GetControl<UILabel>(Components.Label_Function).text = NTextManager.Instance.GetText("UI_BUTTON_CANCEL_TRAIN_TROOP");
                GetControl<UIButton>(Components.Button_Function).gameObject.SetActive(true);
            }
            else if((int)KIND_BUILDING.EQUIPMENT_UPGRADE_1 == building.kind)
            {
                GetControl<UILabel>(Components.Label_Function).text = NTextManager.Instance.GetText("UI_BUTTON_CANCEL_WAR_SUPPLIES");
                GetControl<UIButton>(Components.Button_Function).gameObject.SetActive(false);
            }
            else if ((int)KIND_BUILDING.ELITE_TROOP == building.kind)
            {
                SetActive(Components.Button_Function, false);
            }
        }
        else
        {
            GetControl<UILabel>(Components.Label_Function).text = NTextManager.Instance.GetText("UI_COMMON_ANOTHER_FUNCTION");
            GetControl<UIButton>(Components.Button_Function).gameObject.SetActive(false);

            // Moves the MoreInfo button to x = 0 and keeps the y and z saved in Init.
            GetControl<UIButton>(Components.Button_MoreInfo).gameObject.transform.localPosition = new Vector3( 0, vOriPosition.y, vOriPosition.z );
        }

        GetControl<UILabel>(Components.Label_MoreInfo).text = NTextManager.Instance.GetText("UI_COMMON_SEE_MORE_INFO");

        // Gold Box Effect
        if (null == _goldBoxEffect)
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_GOLDBOX, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject, false);

        // 자원 및 건물정보 갱신
        _topResourceBar.UpdateResource();

        // 건물 자원 갱신
        SetBuildingInfo(buildingInfo);

        // Hides the building's world name while the dialog is open; Close_End shows it again.
        ShowBuildingName(false);

        // 건물 head UI Close
        PublicUIMethod.CloseAllHeadUI();
    }

    //--------------------------------------------------------------------------------------------------------
    // Window
    //--------------------------------------------------------------------------------------------------------
    private void UpdateResources()
    {
        GetControl<UILabel>(Components.Label_Bread).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
        GetControl<UILabel>(Components.Label_Wood).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
        // 원유 : UI Image 에 아직 Oil 이 없음. 예전에 남아있던 Fuel자원은 Oil 자원으로 교체되었으나 UI 이미지는 찾아야함)
        GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
        GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);
    }

    // building 목표 level info
    private void SetBuildingInfo(BuildingInfoData info)
    {
        _currentLevel = info.Level;
        _targetLevel   = info.Level;
        // 이름
        SetBuildingName(info.Name);
        // 현재 레벨
        SetBuildingCurrentLevel(info.Level);
        // 컨텐츠에 대한 정보
        SetBuildingDetail(info);
        // 이전 , 다음 버튼 설정
        SetPrevAndNextButton();

        // Only the first detail entry's Desc key is used for the description text.
        List<BuildingDetailInfoData> builingInfoDesc = BuildingDetailInfo.Find(info.Kind);
        if (0 < builingInfoDesc.Count)
            SetBuildingDesc(builingInfoDesc[0].Desc, info);
    }
    // 빌딩 이름
    private void SetBuildingName(string buildingName_Key)
    {
        TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData as TerritoryBuilding;
        // The level comes from the live building, not from the key's info. At level 5 this gives
        // the level string and 5 in FFD24C color, then the translated name.
        string buildingName = string.Format("[FFD24C]{0}{1}[-] {2}", PublicUIMethod.GetLevelString(), building.Level, NTextManager.Instance.GetText(buildingName_Key));
        SetText(Components.Label_Building, buildingName);
    }

    // 빌딩 설명
    private void SetBuildingDesc(string buildingDesc_Key, BuildingInfoData info)
    {
        string detailText = String.Empty;
        // The meal place adds two bold gold lines. The first shows the buffed hourly consumption
        // and its difference from the unbuffed total (buffed 900 against total 1000 gives 900 and
        // -100). The second shows the unit count against the meal capacity, which is the buffed
        // value of MEALPLACE_EFFECT_VALUE_1 with info.Value0 as base.
        if (info.Kind == (int)KIND_BUILDING.MEALPLACE)
        {
            int meals = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((Int16)GameDefine.eSTAT_KIND.MEALPLACE_EFFECT_VALUE_1, info.Value0);
            long changedFoodPerHour = NrTSingleton<Territory>.Instance.BuffedConsumeFoodPerHour();
            long totalFoodPerHour = NrTSingleton<Territory>.Instance.TotalConsumeFoodPerHour();
            detailText = NTextManager.Instance.GetText(buildingDesc_Key) + "\n" +
                    "[b][daa520]" + String.Format(NTextManager.Instance.GetText("UI_MEALPLACE_FOOD_CONSUMPTION")
                                , changedFoodPerHour
                                , changedFoodPerHour - totalFoodPerHour) + "\n" +
                    String.Format(NTextManager.Instance.GetText("UI_MEALPLACE_UNIT_COUNT")
                                , NrTSingleton<Territory>.Instance.TotalUnitCount()
                                , meals) + "[-][/b]";
        }
        else
        {
            detailText = NTextManager.Instance.GetText(buildingDesc_Key);
        }

        SetText(Components.Label_Detail, detailText);
        return;
    }

    // 현재 레벨 표시
    private void SetBuildingCurrentLevel(int level)
    {
        if(_currentLevel == _targetLevel)
        {
            GetControl<UILabel>(Components.Label_NextLevel).color = _yellow;
        }
        else
        {
            GetControl<UILabel>(Components.Label_NextLevel).color = _gray;
        }
        SetText(Components.Label_NextLevel, PublicUIMethod.GetLevelString(level));
    }

    // 빌딩 목표치
    private void SetBuildingDetail(BuildingInfoData info)
    {
        SetBuildingDetail(_currentLevel, _targetLevel);
    }
    private void SetPrevAndNextButton()
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
        bool enable = _targetLevel <= 1;
        GetControl<UISprite>(Components.Button_Preview).gray = enable;
        GetControl<UIButton>(Components.Button_Preview).isEnabled = !enable;

        enable = (_targetLevel >= 24);
        GetControl<UISprite>(Components.Button_Next).gray = enable;
        GetControl<UIButton>(Components.Button_Next).isEnabled = !enable;
    }

    /// <summary>
    /// Rebuilds the grid from the detail rows of the current level's kind. curInfo is taken at
    /// currentLevel and prevInfo at targetLevel, and each row gets both to compare.
    /// </summary>
    private void SetBuildingDetail(int currentLevel, int targetLevel)
    {
        // 버튼 설정
        SetPrevAndNextButton();
        // 레벨
        SetBuildingCurrentLevel(targetLevel);

        // 그리드 클리어 
        ClearGrid();

        BuildingInfoData curInfo = FindBuildingInfo(currentLevel);
        BuildingInfoData prevInfo = FindBuildingInfo(targetLevel);

        // 새로 넣기
        List<BuildingDetailInfoData> details = BuildingDetailInfo.Find(curInfo.Kind);
        if (details == null)
            return;

        List<object> itemData = new List<object>();
        foreach (BuildingDetailInfoData data in details)
        {
            // InfoNumber 0 rows are never listed.
            if (data.InfoNumber == 0)
                continue;

            //BuffStatManager
            var hasBuff = NrTSingleton<User>.Instance.GetBuffStatManager().Contains(data.RelatedStatKind);
            // A row is shown when BuffDisplayFlag is 0, when the player holds a buff of the row's
            // RelatedStatKind, or when the flag is 2 and the target level's Value0 is positive.
            // For example, a flag 1 row without that buff is left out.
            if (data.BuffDisplayFlag == 0
            || hasBuff
            || (data.BuffDisplayFlag == 2 && prevInfo.Value0 > 0.0f)
            )
                itemData.Add(new GridItem_BuildingDetailInfo(curInfo, prevInfo, data));
        }
        // The grid was just cleared, so inserting the whole batch at index 0 keeps the table
        // order.
        _grid.InsertRange(0, itemData);

        if (m_ScrollPanel != null) m_ScrollPanel.Update();
        if (m_ScrollViewEX != null) m_ScrollViewEX.ResetPosition();
    }

    //---------------------------------------------------------------------------------------------
    // InfinityGrid
    //---------------------------------------------------------------------------------------------
    void InitGrid()
    {
        _grid._serializeInfo.item.name = "GridItem_BuildingDetail";
        _grid._serializeInfo.item.AddComponent<GridItem_BuildingDetail>();
        _grid._serializeInfo.item.SetActive(false);
        List<object> itemData = new List<object>();
        _grid.Init(itemData, _grid._serializeInfo.item, new Type[0]);
    }
    private void ClearGrid()
    {
        // Removes every row by the data manager's total count; on an empty grid the count is 0.
        _grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
    }

    //---------------------------------------------------------------------------------------------
    private BuildingInfoData FindNextBuildingInfo()
    {
        TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData as TerritoryBuilding;
        BuildingInfoData curInfo = BuildingInfo.Find(building.kind, building.Level);
        for (int nLevel = building.Level; nLevel <= 30; nLevel++)
        {
            BuildingInfoData nextInfo = BuildingInfo.Find(building.kind, nLevel);
            if (nextInfo.Value0 > curInfo.Value0)
                return nextInfo;
        }
        return null;
    }

    /// <summary>
    /// Always uses the kind of the building currently selected.
    /// </summary>
    private BuildingInfoData FindBuildingInfo(int level)
    {
        TerritoryBuilding building = TerritoryBuildingController.CurBuildingController.BuildingData as TerritoryBuilding;
        return BuildingInfo.Find(building.kind, level);
    }

    #region UI Callback
    /// <summary>
    /// Shows the not-developed alarm in a PopUpAlarmDlg.
    /// </summary>
    public void OnClick_MoreInfo()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // 알림창
        PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        alarmDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE,
                      "Atlas_Common", string.Empty);
    }
    /// <summary>
    /// Restores the level flag tween before the manager closes this form by name.
    /// </summary>
    public void OnClick_Exit()
    {
        TerritoryBuildingController controller = TerritoryBuildingController.CurBuildingController;
        if (controller != null && controller.LevelFlagDlg != null)
        {
            TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(true);
        }
        
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<MainDetailDlg>("MainDetailDlg");
    }

    private void OnClick_Prev()
    {
        // Also guards against clicks, separately from the disabled button.
        if (_targetLevel <= 1)
            return;

        ClearGrid();

        // Pre-decrement passes the new value: a target of 5 becomes 4 and the grid shows level 4
        // against the current level.
        SetBuildingDetail(_currentLevel, --_targetLevel);
    }

    private void OnClick_Next()
    {
        // With a target of 23, Next moves it to 24 and SetPrevAndNextButton then disables Next.
        if (_targetLevel >= 24)
            return;

        ClearGrid();

        SetBuildingDetail(_currentLevel, ++_targetLevel);
    }

    // Resource
    private void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0, true);
    }
    private void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0, true);
    }
    private void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0, true);
    }
    private void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0, true);
    }

    private void OnClick_GoldBox()
    {
        // 골드박스 조회 Packet
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }
    #endregion

    #region Common Function
    /// <summary>
    /// Returns the buffed total alone when the percentage is zero. Otherwise it appends the stat
    /// value times the percentage, in red for negative and green for positive. For example, total
    /// 120, value 100 and percentage 0.2 give 120([A5E945]+20[-]).
    /// </summary>
    private string _getResourceBuildingContents1(TerritoryBuilding i_building)
    {
        string rStrResult = string.Empty;
        float vStatValue = i_building.GetBuffStatValue();
        float percentage = i_building.GetBuffStatPercentage();
        float total = i_building.GetBuffStatTotal();

        if (percentage == 0)
            rStrResult = string.Format("{0}", total);
        else
        {
            if (percentage < 0)	// 음수
                rStrResult = string.Format("{0}([FF6A4C]-{1}[-])", total, vStatValue * percentage);
            else						// 양수
                rStrResult = string.Format("{0}([A5E945]+{1}[-])", total, vStatValue * percentage);
        }
        return rStrResult;
    }
    /// <summary>
    /// Gets the existing MessageBoxDlg without OpenUIForm, fills it with an empty title and the
    /// not-developed text, then opens it.
    /// </summary>
    private void PopErrorAlarm()
    {
        MessageBoxDlg msgBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
        msgBox.Set(string.Empty, NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        msgBox.Open();
    }

    /// <summary>
    /// Toggles the world name of the current building right away.
    /// </summary>
    private void ShowBuildingName(bool enable)
    {
        // 해당 건물 id 를 획득해서 Show를 뿌린다.
        TerritoryBuildingController.CurBuildingController.ShowNameImmed(enable);
    }
    #endregion

    #region Qustion
    /// <summary>
    /// Both are assigned in BindUIControls from Scroll_Info.
    /// </summary>
    UIScrollViewEx m_ScrollViewEX;
    UIPanel m_ScrollPanel;

    /// <summary>
    /// Saved in Init from the MoreInfo button and read in Open.
    /// </summary>
    Vector3 vOriPosition = new Vector3();

    /// <summary>
    /// Level label colors: _yellow when the target level equals the current level, _gray when it
    /// does not.
    /// </summary>
    Color _yellow = new Color(1.000f, 0.819f, 0.086f);
    Color _gray = new Color(0.588f, 0.588f, 0.588f);


    #endregion
} // class MainDetailDlg : UIForm
