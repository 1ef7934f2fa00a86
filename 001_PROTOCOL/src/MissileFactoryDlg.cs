/*
 * Runs the missile production dialog: a scrolling grid of producible missiles, a count chosen by
 * slider or text box, the resources and gold that count needs, and buttons that start a timed or
 * an immediate production request. Open resolves the building and its level row, restores any
 * running work, fills the grid, focuses a producible missile and then computes requirements. Every
 * refresh calls Calc_NeedResource before SetGrid_Need_Item, because the second reads the
 * m_requiredResource totals the first fills. _bIsProducing and _workinfo turn the build button
 * into acceleration and drive a once-per-second countdown. That countdown is started with
 * InvokeRepeating and stopped in Close_End or Hide_AccelerationUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using ScrollGrid;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME;
using Datas;
using ValtaNix;
using GameLogic.BuffEx;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public partial class MissileFactoryDlg : UIForm
{
    #region component reference

    /// <summary>
    /// Grid of required-resource rows; SetGrid_Need_Item either rebuilds it or updates its rows in
    /// place.
    /// </summary>
    private InfinityGrid _GridNeed;
    /// <summary>
    /// Dot indicator: AddItem sets its page count, and selecting a missile moves its dot.
    /// </summary>
    private UIPageGrid pageGrid;

	#endregion

    #region " variable "
    /// <summary>
    /// Missile grid, backed by listGridItem and refilled by AddItem on every Open.
    /// </summary>
    private InfinityGrid customGrid;

    private UISlider sliderHire;

    /// <summary>
    /// Number of missiles to produce; Update_MaxHireCount sets it to the maximum, and
    /// Calc_NeedResource, SetGrid_Need_Item and the input handlers lower it.
    /// </summary>
    private int CurHireCount;
    /// <summary>
    /// Upper bound for the slider and text box. The starting 10 is replaced by Update_MaxHireCount
    /// during Open, from building Value1 and, once a missile is selected, the capacity buff.
    /// </summary>
    private int MaxHireCount = 10;
    /// <summary>
    /// Count cap recomputed by Calc_NeedResource from remaining capacity, then reset to
    /// MaxHireCount by SetGrid_Need_Item.
    /// </summary>
    private int LimitedCount;

    /// <summary>
    /// Owned count of the selected kind, refreshed in UIUpdate for the owned label.
    /// </summary>
    private int selectedMissileCount;

    /// <summary>
    /// Data list given to customGrid.Init and rebuilt in AddItem.
    /// </summary>
    List<object> listGridItem = new List<object>();
    /// <summary>
    /// Every non-null entry is force-released through FXManager in Close_End.
    /// </summary>
    List<GameObject> listFX = new List<GameObject>();

    /// <summary>
    /// Missile centered in the grid, set by OnCenterCallback. Calc_NeedResource, SetGrid_Need_Item
    /// and UIUpdate read it without a null check, so they expect a selection to exist.
    /// </summary>
    MissileFactoryGridItemInfo selectedInfo = null;

    /// <summary>
    /// Level row of the missile factory. Value0 is compared with a missile Kind as the highest kind
    /// this level allows, and Value1 is the base maximum count. Open closes the dialog when no row
    /// is found.
    /// </summary>
    Datas.BuildingInfoData _NrBuildingDataInfo = null;
    /// <summary>
    /// Set true by Open and by CenterOnTarget.
    /// </summary>
    bool _isOpenComplete = false;

    /// <summary>
    /// Last centered grid object; OnDragFinished replays its scale tween.
    /// </summary>
    GameObject _centerObject = null;

    /// <summary>
    /// Gold box effect, acquired once in Open and released in Close_End.
    /// </summary>
    GameObject _goldBoxEffect = null;
    

    /// <summary>
    /// Label_BuiltTime. It shows the batch build time while no work runs, and the countdown text
    /// while Update_TimeLeft runs.
    /// </summary>
    UILabel _lblHireTime;

    // 생산 정보
    UISlider _sliderTimeleft;
    UILabel _lblTimeLeft;
    /// <summary>
    /// Running production record. While it is non-null, Calc_NeedResource leaves the time label to
    /// the countdown, and OnClick_Accel can continue.
    /// </summary>
    PROTOCOL.COMMON.WORK_INFO _workinfo = null;
    /// <summary>
    /// Work duration as COMPLETETIME minus STARTTIME; it is the denominator of the progress slider.
    /// </summary>
    long _totalTime = 0;
    /// <summary>
    /// True from the moment a request is sent or existing work is found until ProduceComplete. It
    /// stops duplicate sends and turns the build button into speed-up.
    /// </summary>
    bool _bIsProducing = false;

    UILabel _lbOwned;
    
    UILabel _lbSelectUnitTier;
    UISprite _spSelectUnitType;
    UILabel _lbSelectUnitType;

    /// <summary>
    /// Assigned in Init; ChangeMainTexture swaps its material by missile kind.
    /// </summary>
    UITexture textureUnit;

    TerritoryBuildingController buildingController;

    UIInput inputRecruit;

    /// <summary>
    /// Reset to false in Open; OnClick_Hire returns without sending while it is true.
    /// </summary>
    private bool _buttonLock = false;

    public bool ButtonLock
    {
        set
        {
            _buttonLock = value;
        }
        get
        {
            return _buttonLock;
        }
    }
    #endregion

    /// <summary>
    /// gridItem Prefab
    /// </summary>
    public GameObject missileGridItemPrefab = null;
    /// <summary>
    /// Template item of the need grid; Init attaches GridItem_NeedResource to it and hides it.
    /// </summary>
    public GameObject _NeedGridItemPrefab = null;
    /// <summary>
    /// Fetched or added in BindUIControls so the dialog carries one TopResourceBar.
    /// </summary>
    private TopResourceBar _topResourceBar = null;

    /// <summary>
    /// Food, iron, oil, silver and time for CurHireCount after production buffs. Only
    /// Calc_NeedResource fills it; IsHirePossible, IsImmHirePossible and SetGrid_Need_Item read
    /// whatever it last held.
    /// </summary>
    BuffAssistant.RequireToProduce m_requiredResource = new BuffAssistant.RequireToProduce();
    #region " Override Event "
    /// <summary>
    /// Registers the resource and forge listeners. OnDisable removes the same two handlers, so the
    /// singletons stop calling this dialog while it is disabled.
    /// </summary>
    public void OnEnable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
        NrTSingleton<Inventory>.Instance.onChangeForge.Add(OnChangeForge);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
        NrTSingleton<Inventory>.Instance.onChangeForge.Remove(OnChangeForge);
    }


    /// <summary>
    /// Caches controls, then captures the normal colors of the gold and time labels so the SetGray
    /// methods can restore them after graying.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        customGrid = GetControl<InfinityGrid>(Components.Grid_Item);
        _GridNeed = GetControl<InfinityGrid>(Components.Grid_NeedCondiotion);

        sliderHire = GetControl<UISlider>(Components.Slider_Hire);
        inputRecruit = GetControl<UIInput>(Components.Input_Recruit);

        _lblHireTime = GetControl<UILabel>(Components.Label_BuiltTime);
        _goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;
        _timeColor = GetControl<UILabel>(Components.Label_BuiltTime).color;
        _generalColor = Color.white;

        _sliderTimeleft = GetControl<UISlider>(Components.Slider_Timeleft);
        _lblTimeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
                    
        _lbOwned = GetControl<UILabel>(Components.Label_Owned);        
                
        _lbSelectUnitTier = GetControl<UILabel>(Components.Label_SelectUnitTier);
        _lbSelectUnitType = GetControl<UILabel>(Components.Label_SelectUnitType);
        _spSelectUnitType = GetControl<UISprite>(Components.Sprite_SelectUnitType);
        
        // Reuses an existing TopResourceBar and only adds one when none is present, so rebinding
        // does not stack components.
        _topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
        if (null == _topResourceBar)
        {
            _topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
        }
        _topResourceBar.Init(base.gameObject);

        if (null != inputRecruit)
        {
            // Text the input shows while it is empty.
            inputRecruit.defaultText = "1";
        }


        //미사일 도감 비활성화 
        SetActive(Components.Button_ListBook, false);
    }

	/// <summary>
	/// Wires buttons, the slider and the text box. Plus and minus move the slider, and the slider
	/// change handler then derives the count.
	/// </summary>
	public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        BindEvent<UIButton>(Components.Button_DetailInfo, OnClick_ShowDetailInfo);
        
        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);

        BindEvent<UIButton>(Components.Button_ImmBuilt, OnClick_ImmHire);
        BindEvent<UIButton>(Components.Button_Built, OnClick_Hire);
        
        BindEvent<UISlider>(Components.Slider_Hire, OnSliderChange);

        if (null != inputRecruit)
        {
            // Submitting on the return key makes Enter run OnSubmitRecruit.
            inputRecruit.onReturnKey = UIInput.OnReturnKey.Submit;
            EventDelegate.Add(inputRecruit.onSubmit, this.OnSubmitRecruit);
        }

        BindEvent<UIButton>(Components.Button_Sprite_Plus, OnClick_Plus);
        BindEvent<UIButton>(Components.Button_Sprite_Minus, OnClick_Minus);
    }
    #endregion

    #region " mainTexture change "

    /// <summary>
    /// The index is a missile Kind, passed from OnCenterCallback. textureUnit is only assigned in
    /// Init, so this must run after Init.
    /// </summary>
    public void ChangeMainTexture(int index)
    {
        textureUnit.material = MissileInfo.GetTextureMaterial(index);
    }

    #endregion " mainTexture change "

    /// <summary>
    /// Each grid takes its item template from serialized info, attaches the item behaviour and
    /// deactivates the template so only clones appear. Both grids report centering to
    /// OnCenterCallback, which returns at its component check for items without
    /// MissileFactoryGridItem.
    /// </summary>
    public override void Init()
    {
        base.Init();

        #region " customGrid "
        missileGridItemPrefab = customGrid._serializeInfo.item;
        missileGridItemPrefab.AddComponent<MissileFactoryGridItem>();
        missileGridItemPrefab.SetActive(false);

        customGrid.AddOnCenterCallback(OnCenterCallback);
        customGrid.Init(listGridItem, customGrid._serializeInfo.item);

        pageGrid = GetControl<UIPageGrid>(Components.DotIndicator);
        #endregion customGrid

        #region " need Resource "
        _NeedGridItemPrefab = _GridNeed._serializeInfo.item;
        _NeedGridItemPrefab.AddComponent<GridItem_NeedResource>();
        _NeedGridItemPrefab.SetActive(false);

        _GridNeed.AddOnCenterCallback(OnCenterCallback);
        _GridNeed.Init(new List<object>(), _NeedGridItemPrefab);
        #endregion

        var _scrollView = GetControl<UIScrollViewEx>(Components.ScrollView);
        // Starting a drag clears every glow; OnCenterCallback re-glows only the newly centered
        // item.
        _scrollView.onDragStarted = () =>
        {
            SetGlow_AllGridItem(false);
        };

        textureUnit = GetControl<UITexture>(Components.Texture_Unit);
    }


    #region " SetControl "
    /// <summary>
    /// Hides the preview and debuff controls and the aircraft details, and shows the general detail
    /// panel.
    /// </summary>
    public override void SetControl()
    {
        base.SetControl();

        this.BindControl<Components>();

        SetActive(Components.Button_360Preview, false);
        SetActive(Components.Button_Debuff, false);
        SetActive(Components.Debuff_Tooltip, false);

        SetActive(Components.DetailInfo, true);
        SetActive(Components.DetailInfo_Aircraft, false);
    }
    #endregion

    #region " Open / Close / Update"
    /// <summary>
    /// Order matters here. Work state is restored first so later recalculation knows whether
    /// production runs, the grid is filled before focusing, and requirements are computed before
    /// their rows are built.
    /// </summary>
    public override void Open()
    {
        name = this.GetType().Name;
        base.Open();
        ButtonLock = false;

        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        
        // Prefers the current building controller and falls back to looking up the missile factory
        // by kind.
        buildingController = TerritoryBuildingController.CurBuildingController;

        if (null == buildingController)
        {
            buildingController = TerritoryController.Instance.GetBuildingController_ByKind(DEFINE.GameDefine.KIND_BUILD_MISSILEFACTORY);
        }

        _NrBuildingDataInfo = Datas.BuildingInfo.Find(buildingController.BuildingData.kind, buildingController.BuildingData.Level);
        if (null == _NrBuildingDataInfo)
        {
            CloseUIForm();
            return;
        }

        // Sets _workinfo and, when work exists, _bIsProducing plus the countdown.
        // Calc_NeedResource below then labels the button as speed-up.
        SetWorkInfo_ByPosIndex();

        // When no missile is selected yet, this uses the building's Value1 without the capacity
        // buff.
        Update_MaxHireCount();

        AddItem();

        // Jumps the grid to the last producible entry; centering it is what sets selectedInfo.
        SetFocusToMakableUnit();

        if (!_isOpenComplete)
        {
            _isOpenComplete = true;
        }

        // NeedResource
        Calc_NeedResource();
        SetGrid_Need_Item();

        // Shows current stock in shortened unit form.
        SetText(Components.Label_Food, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food)));
        SetText(Components.Label_Iron, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron)));
        SetText(Components.Label_Oil, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil)));
        SetText(Components.Label_Silver, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver)));

        // Passing false activates Label_Alarm. Because this runs after SetGrid_Need_Item, it
        // re-shows the label that call hid.
        Set_NeedResourcesControls(false);

        // 입력할 골드상자
        if (_goldBoxEffect == null)
        {
            // Acquired only while no instance is held.
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_BUTTON_BUYGOLD, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }

        _topResourceBar.UpdateResource();

        // Re-anchors the gold sprite after the gold label text changed.
        GetControl<UISprite>(Components.Sprite_Gold).UpdateAnchors();

        ChangeBG();
    }

    /// <summary>
    /// Refreshes the owned-count label for the selected kind; expects selectedInfo to be set.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();
        selectedMissileCount = NrTSingleton<Territory>.Instance.GetMissileCount(selectedInfo.unitElem.Kind);
        _lbOwned.text = string.Format(NTextManager.Instance.GetText("UNIT_MISSILE_OWN_COUNT_FORM"), selectedMissileCount.ToString());
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Returns the effects to FXManager, empties the need grid and stops the countdown so no invoke
    /// runs on a closed dialog.
    /// </summary>
    public override void Close_End()
    {
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_BUTTON_BUYGOLD, _goldBoxEffect);
        }

        for(int i =0; i<listFX.Count; i++)
        {
            if (listFX[i] != null)
                FXManager.Instance.ReleaseForce(listFX[i]);
        }
        
        base.Close_End();

        // Removing from index 0 for the full count clears every row.
        _GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);

        base.CancelInvoke("Update_TimeLeft");
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);        
    }
    #endregion

    #region " OnClick Event "

    /// <summary>
    /// Reports the click with the dialog and button names to the tutorial before closing.
    /// </summary>
    void OnClick_Exit(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        
		//타운 튜토리얼 처리
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

        CloseUIForm();

    }

    /// <summary>
    /// Opens the detail dialog on the selected kind; with no selection, only the click sound plays.
    /// </summary>
    void OnClick_ShowDetailInfo()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        
        if (selectedInfo == null)
            return;

        MissileFactoryDetailDlg dlg = UIFormManager.Instance.GetUIForm<MissileFactoryDetailDlg>(typeof(MissileFactoryDetailDlg).Name);
        // Comparing a Unity object with true checks that it exists and is not destroyed.
        if (dlg == true)
        {
            dlg.currentTier = selectedInfo.unitElem.Kind;
            dlg.Open();
        }
    }

    void OnClick_Plus()
    {
        // Steps the slider by one count within MaxHireCount; OnSliderChange then recomputes.
        PublicUIMethod.SliderButtonPlus1(sliderHire, MaxHireCount, CurHireCount);
    }

    void OnClick_Minus()
    {
        PublicUIMethod.SliderButtonMinus1(sliderHire, MaxHireCount, CurHireCount);
    }

    void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood(0, true);
    }

    void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil(0, true);
    }

    void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron(0, true);
    }

    void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver(0, true);
    }

    /// <summary>
    /// Requests the gold shop list, tagged with the gold-button entry route.
    /// </summary>
    void OnClick_GoldBox()
    {
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    /// <summary>
    /// Immediate production. IsImmHirePossible reports failure with text, or with an empty string
    /// when it already showed its own gold warning.
    /// </summary>
    void OnClick_ImmHire()
    {

        string Resultstr = string.Empty;
        if (false == IsImmHirePossible(out Resultstr))
        {
            // Empty text means the gold warning is already shown, so no second popup opens.
            if (Resultstr.Equals(string.Empty))
            {
                return;
            }
            else
            {
                PopUpAlarmDlg popupalarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
                if (popupalarmDlg != null)
                {
                    popupalarmDlg.Set(Resultstr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
                }
                return;
            }
        }

        if (selectedInfo == null)
        {
            CloseUIForm();
            return;
        }

        if (_bIsProducing)
            return;

        // Set before sending so a second tap cannot send another request; ProduceComplete clears
        // it.
        _bIsProducing = true;

        // Immediate request, with playSound false.
        Send_GS_COMMAND_MISSILE_TYPE_REQ_For_Hire(selectedInfo.unitElem.Kind, CurHireCount, true, false);

    }

    /// <summary>
    /// A running production turns this button into acceleration before the capacity and resource
    /// checks.
    /// </summary>
    void OnClick_Hire()
    {
        if (_bIsProducing)
        {
            OnClick_Accel();
            return;
        }

        // Capacity is checked against the current CurHireCount before resources.
        if (IsFullCapacity())
        {
            PopUpAlarmDlg popupalarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
            if (popupalarmDlg != null)
            {
                popupalarmDlg.Set(NTextManager.Instance.GetText("ERROR_MISSILE_OVERCAPACITY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            return;
        }

        // Uses the totals from the last Calc_NeedResource without recalculating.
        if (!IsHirePossible())
        {
            PopUpAlarmDlg popupalarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
            if (popupalarmDlg != null)
            {
                popupalarmDlg.Set(NTextManager.Instance.GetText("ERROR_PRODUCTION_FAIL_LACK"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            return;
        }

        if (ButtonLock)
        {
            return;
        }

        if (selectedInfo == null)
        {
            CloseUIForm();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        // 건물 레벨 체크
        if (_NrBuildingDataInfo.Value0 < selectedInfo.unitElem.Kind)
        {
            // Reached when the selected Kind exceeds Value0. With Value0 3, Kind 4 shows this
            // warning and Kind 3 passes.
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

            MessageBoxDlg msg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
            msg.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                string.Format(NTextManager.Instance.GetText("UI_BARRACK_AVAILABLE_TROOP_SELECTED_TIER_FORMAT"), _NrBuildingDataInfo.Value0, selectedInfo.unitElem.Kind), 
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);

            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        // Recomputes for the current count. Only the first shortage, checked as food, oil, iron,
        // silver, comes back as the error code.
        eRESULT error = Calc_NeedResource();
        if (eRESULT.NONE != error)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            ErrorNetworkHandler.OnError((int)error);
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }
        SetGrid_Need_Item();

		
		// Timed request, with the train sound played when the packet is built.
		Send_GS_COMMAND_MISSILE_TYPE_REQ_For_Hire(selectedInfo.unitElem.Kind, CurHireCount, false, true);
        
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, "Button_Built");
       

        // Marked producing after the send, then the dialog closes.
        _bIsProducing = true;

        Close();
    }

    /// <summary>
    /// Opens acceleration for the running work. It stops silently with no work or when the work
    /// index cannot be accelerated.
    /// </summary>
    void OnClick_Accel()
    {
        if (null == _workinfo)
            return;

        if (!PublicUIMethod.canAccelerate(_workinfo.IDX))
        {
            return;
        }

        AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg");

        if (null == dlg)
            return;


        // The dialog opens only if it accepts this building's position; otherwise any open
        // instance is closed.
        if (true == dlg.SetBuilding_PosIndex(buildingController.BuildingData.posIndex))
        {
            UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg"); 
        }
        else
        {
            UIFormManager.Instance.CloseUIForm<AccelerationDlg>("AccelerationDlg");
        }
    }
    #endregion
    
    /// <summary>
    /// Selection handler. It sets selectedInfo, resets the count to the maximum, recomputes costs,
    /// then syncs slider, input, labels, dots, glow, scale and texture.
    /// </summary>
    void OnCenterCallback(GameObject centeredObject)
    {
        if (null == centeredObject)
        {
            return;
        }

        MissileFactoryGridItem item = centeredObject.GetComponent<MissileFactoryGridItem>();

        if (null == item)
        {
            return;
        }

        selectedInfo = item.GetInfo();

        if (selectedInfo == null)
        {
            return;
        }

        // Switching missiles starts the count at the maximum; Calc_NeedResource then caps it by
        // remaining capacity.
        Update_MaxHireCount();

        // Runs before SetGrid_Need_Item so the rows read fresh totals.
        Calc_NeedResource(true);
        SetGrid_Need_Item();

        // Syncs the controls after Calc_NeedResource may have lowered the count.
        sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
        inputRecruit.value = string.Format("{0}", CurHireCount);

        UpdateOwnCount();

        // Dot index is Kind minus one, so Kind 1 lights dot 0.
        pageGrid.SetReturnDot(selectedInfo.unitElem.Kind - 1);

        // While the building upgrades, the alarm label shows the building-in-progress text.
        if (buildingController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)
        {
            GetControl<UILabel>(Components.Label_Alarm).text = NTextManager.Instance.GetText("ERROR_NOW_BUILDING");
        }


        _spSelectUnitType.spriteName = PublicUIMethod.GetMissileTypeString_Common((DEFINE.GameDefine.eMISSILE_TARGET_TYPE)selectedInfo.unitElem.MissileTarget);
        _lbSelectUnitType.text = PublicUIMethod.GetMissileTypeString((DEFINE.GameDefine.eMISSILE_TARGET_TYPE)selectedInfo.unitElem.MissileTarget);
        _lbSelectUnitTier.text = string.Format(NTextManager.Instance.GetText("UNIT_TIER_FORM"), PublicUIMethod.GetTierString(selectedInfo.unitElem.Kind));


        // Clears every glow first so only the centered item stays lit.
        SetGlow_AllGridItem(false);
        centeredObject.GetComponent<MissileFactoryGridItem>().SetGlow(true);

        _centerObject = centeredObject;
        // Resets every item to scale one with tweens off, then OnDragFinished tweens the centered
        // item to its target scale.
        SetInitScaling();
        OnDragFinished();
        ChangeMainTexture(selectedInfo.unitElem.Kind);
    }

    /// <summary>
    /// Plays a click and starts a scale tween on _centerObject, using its TweenScale's own duration
    /// and target; the object must carry a TweenScale.
    /// </summary>
    void OnDragFinished()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        var tween = _centerObject.GetComponent<TweenScale>();
        TweenScale.Begin(_centerObject, tween.duration, tween.to);
    }

    /// <summary>
    /// Maps the slider position to a count. Work happens only when that count differs from
    /// CurHireCount, so small moves within one step do nothing.
    /// </summary>
    void OnSliderChange()
    {
        if (selectedInfo == null)
            return;

        // Keeps the value in 0..1 before mapping.
        sliderHire.value = Mathf.Clamp(sliderHire.value, 0.0f, 1.0f);

        int sliderCount = PublicUIMethod.SliderCountFrom1(sliderHire.value, MaxHireCount);

        if (sliderCount != CurHireCount)
        {
            PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

            CurHireCount = sliderCount;

            Calc_NeedResource();
            // True updates the existing need rows in place instead of rebuilding them while the
            // slider moves.
            SetGrid_Need_Item(true);

            if (sliderCount > MaxHireCount)//받아들일 수 없는 양
            {
                CurHireCount = MaxHireCount;
                sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
            }

            // Calc_NeedResource may have lowered CurHireCount to LimitedCount, so the box shows
            // that cap; a maximum of 10 with 6 free slots shows 6.
            inputRecruit.value = string.Format("{0}", CurHireCount);

            GetControl<UISprite>(Components.Sprite_Gold).UpdateAnchors();
        }
    }

    /// <summary>
    /// Applies a typed count. Text that does not parse becomes 0 and is clamped up to 1, and 25
    /// with a maximum of 10 becomes 10.
    /// </summary>
    void OnSubmitRecruit()
    {
        int iValue = 0;
        if (int.TryParse(inputRecruit.value, out iValue) == false)
        {
            iValue = 0;
        }

        if (iValue != CurHireCount)
        {
            CurHireCount = Mathf.Clamp(iValue, 1, MaxHireCount);
            inputRecruit.value = string.Format("{0}", CurHireCount);
            sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
            Calc_NeedResource();
            SetGrid_Need_Item();

            // When the typed value was above the maximum, count and controls are set to
            // MaxHireCount again after the recalculation.
            if (MaxHireCount < iValue)
            {
                CurHireCount = MaxHireCount;
                inputRecruit.value = string.Format("{0}", CurHireCount);
                sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);

            }
        }
    }

    /// <summary>
    /// The maximum is 0 without building data, else Value1, adjusted by the capacity buff once a
    /// missile is selected. CurHireCount is reset to that maximum each time.
    /// </summary>
    void Update_MaxHireCount()
    {
        MaxHireCount = 0;
        if(null != _NrBuildingDataInfo)
            MaxHireCount = (int)_NrBuildingDataInfo.Value1;
        
        if (null != selectedInfo)
            MaxHireCount = (int)NrTSingleton<BuffAssistant>.Instance.CalcToProduceMissileCapacity(MaxHireCount);
        
        CurHireCount = MaxHireCount;
    }

    #region " produce Complete "

    /// <summary>
    /// Clears work state and recomputes. bUnitSelect true keeps LimitedCount at least 1 while the
    /// need rows are rebuilt.
    /// </summary>
    public void ProduceComplete()
    {
        _workinfo = null;
        _bIsProducing = false;

        Calc_NeedResource();
        SetGrid_Need_Item(false, true);

        UpdateOwnCount();

        sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
        inputRecruit.value = string.Format("{0}", CurHireCount);
    }

    #endregion

    /// <summary>
    /// Sets Label_Name to the localized name of the selected kind; nothing is shown when the kind
    /// has no table row.
    /// </summary>
    void UpdateOwnCount()
    {
        if (selectedInfo == null)
            return;

        MissileInfoData infoData = MissileInfo.Find(selectedInfo.unitElem.Kind);

        if (null != infoData)
            SetText(Components.Label_Name, string.Format("{0}", NTextManager.Instance.GetText(infoData.Name)));
    }

    #region " Calc NeedResources "

    /// <summary>
    /// Computes capacity, caps the count, fills m_requiredResource and refreshes the time, gold and
    /// button states. Capacity is the total missile maximum raised by the production-amount buff.
    /// With limit 50, 45 owned and maximum 10, LimitedCount is 5 and the count drops to 5. With 50
    /// owned the gap is 0, and LimitedCount is forced to 1.
    /// </summary>
    eRESULT Calc_NeedResource(bool bUnitSelect = false)
    {
        long totalGold = 0;
        long goldFromMyAssets = 0;
        long goldFromMineResource = 0;

        int limitCount = NrTSingleton<Territory>.Instance.TotalMissileGetMax();
        limitCount = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)DEFINE.GameDefine.eBUFF_STAT_KIND.AMOUNT_PRODUCE_MISSILE, limitCount, new GameLogic.BuffEx.BuffCondition(), null);
        int ownCount = 0;
        if (null != NrTSingleton<Territory>.Instance)
        {
            ownCount = NrTSingleton<Territory>.Instance.TotalMissileCount();
        }

        LimitedCount = MaxHireCount;
        if (limitCount < ownCount + LimitedCount)
            LimitedCount = limitCount - ownCount;
        if (LimitedCount <= 0)
            LimitedCount = 1;

        if (LimitedCount < CurHireCount)
        {
            CurHireCount = LimitedCount;
        }
        
        // Per-unit costs times the count; a food cost of 200 at count 5 gives 1000 before buffs.
        m_requiredResource.Set(selectedInfo.unitElem.BuildFood * CurHireCount, selectedInfo.unitElem.BuildIron * CurHireCount, selectedInfo.unitElem.BuildOil * CurHireCount, selectedInfo.unitElem.BuildSilver * CurHireCount, selectedInfo.unitElem.BuildTime * CurHireCount);
        // Buffs adjust the totals in place through the ref argument.
        NrTSingleton<BuffAssistant>.Instance.CalcToProduceMissile(ref m_requiredResource);

        long needFood = m_requiredResource.Food;
        long needIron = m_requiredResource.Iron;
        long needOil = m_requiredResource.Oil;
        long needSilver = m_requiredResource.Silver;
        long buildTime = m_requiredResource.TimeSec;
        eRESULT result = eRESULT.NONE;
        if (!NrTSingleton<User>.Instance.IsEnoughFood(needFood))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_FOOD;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughOil(needOil))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_OIL;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughIron(needIron))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_IRON;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughSilver(needSilver))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_SILVER;
        }

        // Speed buff suffix appended to the build time.
        string wbuf = PublicUIMethod.GetSpeedBuffString((int)DEFINE.GameDefine.eBUFF_STAT_KIND.SPEED_PRODUCE_MISSILE);

        // While work runs, Update_TimeLeft owns this label.
        if (null == _workinfo)
        {
            SetText(Components.Label_BuiltTime, string.Format("{0}{1}", System.TimeSpan.FromSeconds(m_requiredResource.TimeSec), wbuf));
        }

        // gold 체크
        long Gold = NrTSingleton<User>.Instance.Gold;
        // Gold for the required totals, computed by User; the second part is always 0 here.
        goldFromMyAssets = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(m_requiredResource);
        goldFromMineResource = 0;
        
        totalGold = goldFromMyAssets + goldFromMineResource;

        GetControl<UILabel>(Components.Label_GoldNum).text = PublicUIMethod.ThousandSeparateString(totalGold);

        // Checked with the capped count, so full capacity stays full: limit 50, 50 owned and count
        // 1 gives 51 over 50.
        bool isFullCapacity = false;
        if (limitCount < ownCount + CurHireCount)
            isFullCapacity = true;

        // While producing, the build button reads speed-up and is never grayed.
        if (_bIsProducing)
        {
            UILabel temp = GetControl<UILabel>(Components.Label_Built);

            if (null != temp)
            {
                temp.text = NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");
            }

            SetGray_Up(false);
        }
        else
        {
            UILabel temp = GetControl<UILabel>(Components.Label_Built);

            if (null != temp)
            {
                temp.text = NTextManager.Instance.GetText("UI_MISSILE_BUTTON_PRODUCTION");
            }

            // Grayed unless there is no shortage, the missile can be made and capacity allows it.
            if (false == (result == eRESULT.NONE && selectedInfo.CanHire && !isFullCapacity))
            {
                SetGray_Up(true);
            }
            else
            {
                SetGray_Up(false);
            }
        }

        // The immediate button is grayed while producing, when gold is short, when the missile
        // cannot be made or at full capacity.
        if (_bIsProducing)
        {
            SetGray_ImmeUp(true);
        }
        else if (totalGold > Gold || !selectedInfo.CanHire || isFullCapacity)
        {
            SetGray_ImmeUp(true);
        }
        else
        {
            SetGray_ImmeUp(false);
        }

        return result;
    }

    /// <summary>
    /// Repeats the shortage checks on stored totals; true only with no shortage, CanHire set and
    /// room left.
    /// </summary>
    bool IsHirePossible()
    {
        long needFood = m_requiredResource.Food;
        long needIron = m_requiredResource.Iron;
        long needOil = m_requiredResource.Oil;
        long needSilver = m_requiredResource.Silver;
        long buildTime = m_requiredResource.TimeSec;
        eRESULT result = eRESULT.NONE;
        if (!NrTSingleton<User>.Instance.IsEnoughFood(needFood))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_FOOD;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughOil(needOil))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_OIL;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughIron(needIron))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_IRON;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughSilver(needSilver))
        {
            result = eRESULT.USER_INFO_DEFICIENCY_SILVER;
        }

        bool isFullCapacity = IsFullCapacity();

        if (result == eRESULT.NONE && selectedInfo.CanHire && !isFullCapacity)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when owned plus CurHireCount exceeds the buffed limit: limit 50 with 48 owned is full
    /// at count 3 but not at 2.
    /// </summary>
    bool IsFullCapacity()
    {
        int limitCount = NrTSingleton<Territory>.Instance.TotalMissileGetMax();
        limitCount = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)DEFINE.GameDefine.eBUFF_STAT_KIND.AMOUNT_PRODUCE_MISSILE, limitCount, new GameLogic.BuffEx.BuffCondition(), null);
        int ownCount = 0;
        if (null != NrTSingleton<Territory>.Instance)
        {
            ownCount = NrTSingleton<Territory>.Instance.TotalMissileCount();
        }
        if (limitCount < ownCount + CurHireCount)
            return true;

        return false;
    }
    #endregion

    /// <summary>
    /// Checks in order: producing, gold, capacity, CanHire. The output is empty on success and
    /// after the gold warning, so callers must test the return value first.
    /// </summary>
    bool IsImmHirePossible(out string Resultstr)
    {
        long totalGold = 0;
        long goldFromMyAssets = 0;
        long goldFromMineResource = 0;

        goldFromMyAssets = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(m_requiredResource);
        goldFromMineResource = 0;
        totalGold = goldFromMyAssets + goldFromMineResource;

        if (_bIsProducing)
        {
            Resultstr = NTextManager.Instance.GetText("ERROR_MISSILE_PRODUCTION_FAIL_PRODUCING");
            return false;
        }
        if (totalGold > NrTSingleton<User>.Instance.Gold)
        {
            PublicUIMethod.WarningEnoughGold();
            Resultstr = string.Empty;
            return false;
        }
        if (IsFullCapacity())
        {
            Resultstr = NTextManager.Instance.GetText("ERROR_MISSILE_OVERCAPACITY");
            return false;
        }
        if (false == selectedInfo.CanHire)
        {
            Resultstr = NTextManager.Instance.GetText("ERROR_PRODUCTION_FAIL_LACK");
            return false;
        }

        Resultstr = string.Empty;
        return true;
    }

    /// <summary>
    /// Rebuilds the missile list from the table, in table order, keeping only MissileType 2 with
    /// Kind at most ConstInfo.MissileBuildBlock.
    /// </summary>
    void AddItem()
    {
        listGridItem.Clear();
        customGrid.RemoveRange(0, customGrid._dataManager._TotalDataCount);
        MissileFactoryGridItemInfo itemInfo = null;
        for (int i = 0; i < MissileInfo.Length; ++i)
        {
            MissileInfoData infodata = MissileInfo.Get(i);

            if (infodata.MissileType != 2)
                continue;

            if (ConstInfo.MissileBuildBlock < infodata.Kind)
                continue;

            itemInfo = new MissileFactoryGridItemInfo(infodata);
            itemInfo.buildingController = this.buildingController;
            listGridItem.Add(itemInfo);
        }
        customGrid.InsertRange(0, listGridItem);

        // One page dot per listed missile.
        pageGrid.SetPageInfo(listGridItem.Count);
    }

    /// <summary>
    /// True hides the alarm label and false shows it.
    /// </summary>
    private void Set_NeedResourcesControls(bool pState)
    {
        GetTransform(Components.Label_Alarm).gameObject.SetActive(!pState);
    }

    /// <summary>
    /// Closes through the manager by type name so its close sequence runs.
    /// </summary>
    void CloseUIForm()
    {
        UIFormManager.Instance.CloseUIForm<MissileFactoryDlg>(this.GetType().Name);
    }

    #region " Coroutines "

    /// <summary>
    /// Waits one frame, then centers on a 1-based tier: tier 1 centers index 0, and 0 or less is
    /// clamped to 0.
    /// </summary>
    IEnumerator CenterOnTarget(int pTier)
    {
        yield return null;

        pTier--;

        if (pTier < 0)
            pTier = 0;
        customGrid.CenterOnTarget(pTier);
        _isOpenComplete = true;
    }
    #endregion

    #region " Set GridItem "

    /// <summary>
    /// Touches only the pooled objects in RollingObjList, skipping null slots.
    /// </summary>
    void SetGlow_AllGridItem(bool pState)
    {
        if (customGrid._rollingObjManager.RollingObjList.Count == 0)
            return;

        MissileFactoryGridItem item = null;
        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if(null == customGrid._rollingObjManager.RollingObjList[i])
                continue;
            item = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<MissileFactoryGridItem>();
            if (null == item)
                return;

            item.SetGlow(pState);
        }
    }

    /// <summary>
    /// Disables each pooled object's scale tween and restores scale one; each object is expected to
    /// carry a TweenScale.
    /// </summary>
    void SetInitScaling()
    {
        if (customGrid._rollingObjManager.RollingObjList.Count == 0)
            return;
        
        for (int i = 0; i < customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (null == customGrid._rollingObjManager.RollingObjList[i])
                continue;
            TweenScale item = customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
            item.enabled = false;
            customGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }
    #endregion

    /// <summary>
    /// Normal colors captured in BindUIControls and restored when graying is lifted.
    /// </summary>
    Color _goldColor;
    Color _timeColor;
    Color _generalColor;

    /// <summary>
    /// True grays the immediate button's sprites and labels and hides its speed-up effect; false
    /// restores colors and shows it.
    /// </summary>
    void SetGray_ImmeUp(bool enable)
    {
        SetActive(Components.FX_UI_Button_SpeededUp, !enable);

        GetControl<UISprite>(Components.Sprite_ImmBuilt).gray = enable;
        GetControl<UISprite>(Components.Sprite_Gold).gray = enable;
        GetControl<UILabel>(Components.Label_ImmBuilt).color = enable ? Color.gray : _generalColor;

        GetControl<UILabel>(Components.Label_GoldNum).color = enable ? Color.gray : _goldColor;
    }

    /// <summary>
    /// True grays the build button, its time label and the clock; false restores the captured
    /// colors.
    /// </summary>
    void SetGray_Up(bool enable)
    {
        GetControl<UISprite>(Components.Sprite_Built).gray = enable;
        GetControl<UILabel>(Components.Label_Built).color = enable ? Color.gray : _generalColor;
        GetControl<UILabel>(Components.Label_BuiltTime).color = enable ? Color.gray : _timeColor;
        GetControl<UISprite>(Components.Sprite_Clock).gray = enable;
    }
	
    /// <summary>
    /// Takes the work record from the server reply. Work whose completion equals its start ends at
    /// once, so no countdown starts. Otherwise the hire slider is swapped for the progress slider,
    /// and the countdown restarts so only one repeat runs.
    /// </summary>
    public void Recv(PROTOCOL.FLATBUFFERS.GS_COMMAND_ACK pAck, PROTOCOL.COMMON.WORK_INFO workinfo)
    { 
        _workinfo = workinfo;
        if (null == _workinfo)
            return;

        if (_workinfo.COMPLETETIME == _workinfo.STARTTIME)
            return;

        if (null != _sliderTimeleft)
        {

            _sliderTimeleft.gameObject.SetActive(true);
            sliderHire.gameObject.SetActive(false);
        }

        _totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;

        base.CancelInvoke("Update_TimeLeft");
        base.InvokeRepeating("Update_TimeLeft", 0f, 1f);
    }

    /// <summary>
    /// Restores the hire slider and stops the countdown.
    /// </summary>
    public void Hide_AccelerationUI()
    {
        if (null != _sliderTimeleft)
            _sliderTimeleft.gameObject.SetActive(false);

        sliderHire.gameObject.SetActive(true);

        base.CancelInvoke("Update_TimeLeft");
    }

    /// <summary>
    /// Runs once per second after _workinfo is set. Remaining time is floored at 0 and the total
    /// raised to 1 to avoid dividing by zero. Progress is 1 minus left over total: 150 left of 600
    /// gives 0.75. The remaining time is assumed to share the unit of COMPLETETIME minus STARTTIME.
    /// </summary>
    void Update_TimeLeft()
    {
        long timeleft = PublicMethod.leftUTCDueDay(_workinfo.COMPLETETIME);

        if (timeleft < 0)
            timeleft = 0;

        if (_totalTime < 1)
            _totalTime = 1;

        if (null != _sliderTimeleft)
            _sliderTimeleft.value = 1f - timeleft / (float)_totalTime;

        string strTIme = PublicMethod.TimeToString(timeleft);

        if (null != _lblTimeLeft)
            _lblTimeLeft.text = strTIme;

        if (null != _lblHireTime)
            _lblHireTime.text = strTIme;
    }



    /// <summary>
    /// Forwards the change to the top bar, then recomputes costs and rows. With no bar present it
    /// returns before recalculating.
    /// </summary>
    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        if (null == _topResourceBar)
        {
            return;
        }

        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);

        Calc_NeedResource();
        SetGrid_Need_Item();
    }

    /// <summary>
    /// Scans from the last entry back, so the highest-index producible missile is chosen. If
    /// entries 0 to 2 of 0 to 4 can be made, it jumps to 2; with none, nothing changes.
    /// </summary>
    void SetFocusToMakableUnit()
    {
		for(int i = customGrid._dataManager._TotalDataList.Count-1; i >=0; i --)
        {
            MissileFactoryGridItemInfo data = customGrid._dataManager._TotalDataList[i] as MissileFactoryGridItemInfo;
            if (data == null)
                continue;

            if (data.CanHire)
            {
                customGrid.JumpOnTarget(i);
                pageGrid.SetPageDot(i);
                return;
            }
        }
    }

    /// <summary>
    /// Any forge change recomputes; kind and count are not used.
    /// </summary>
    void OnChangeForge(int kind, int count)
    {
        Calc_NeedResource();
        SetGrid_Need_Item();
    }

    #region " Set NeedResource Item "
    /// <summary>
    /// Builds need rows: a building-level row when Kind exceeds Value0, then one row per resource
    /// with a positive need. The slider path updates existing rows in place, so it neither adds nor
    /// drops rows.
    /// </summary>
    void SetGrid_Need_Item(bool bSliderChange = false, bool bUnitSelect = false)
    {
        _GridNeed.gameObject.SetActive(true);

        List<object> needResources = new List<object>();

        bool bIsBuild = _NrBuildingDataInfo.Value0 >= selectedInfo.unitElem.Kind;

        MissileInfoData missileUnitInfo = MissileInfo.Find(selectedInfo.unitElem.Kind);


        if (!bIsBuild)
        {
            string strName = string.Empty;
            // Level the factory needs for this tier, shown with the building name.
            int level = Datas.BuildingInfo.GetLevelForTier(DEFINE.GameDefine.KIND_BUILD_MISSILEFACTORY, selectedInfo.unitElem.Kind);
            strName = PublicUIMethod.GetLevelString() + level.ToString() + " " + NTextManager.Instance.GetText(_NrBuildingDataInfo.Name);//건물 이름

            string strTexture = string.Empty;
            strTexture = "icon_building";

            needResources.Add(new GridItem_NeedResourceInfo(strTexture, strName, bIsBuild, DEFINE.GameDefine.KIND_BUILD_MISSILEFACTORY, 1, false, DEFINE.GameDefine.eNEED_RESOURCE_TYPE.BUILDING_LEVEL, this));
        }

        SetActive(Components.Label_Alarm, false);

        long needFood = m_requiredResource.Food;
        long needIron = m_requiredResource.Iron;
        long needOil = m_requiredResource.Oil;
        long needSilver = m_requiredResource.Silver;

        if (needFood > 0)
            needResources.Add(new GridItem_NeedResourceInfo("item_Food_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Food, needFood), (NrTSingleton<User>.Instance.Food >= needFood), DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, needFood, needIron, needOil, needSilver));
        if (needIron > 0)
            needResources.Add(new GridItem_NeedResourceInfo("item_iron_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Iron, needIron), (NrTSingleton<User>.Instance.Iron >= needIron), DEFINE.GameDefine.eRESOURCE_TYPE.IRON, needFood, needIron, needOil, needSilver));
        if (needOil > 0)
            needResources.Add(new GridItem_NeedResourceInfo("item_Oil_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Oil, needOil), (NrTSingleton<User>.Instance.Oil >= needOil), DEFINE.GameDefine.eRESOURCE_TYPE.OIL, needFood, needIron, needOil, needSilver));
        if (needSilver > 0)
            needResources.Add(new GridItem_NeedResourceInfo("item_silver_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Silver, needSilver), (NrTSingleton<User>.Instance.Silver >= needSilver), DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, needFood, needIron, needOil, needSilver));

        Vector2 vec = Vector2.zero;

        // Resets the cap to MaxHireCount and lowers the count to it. With bUnitSelect and a
        // maximum of 0, the cap is 1, and a count of 0 is left unchanged.
        LimitedCount = MaxHireCount;
        if (bUnitSelect && LimitedCount < 1)
            LimitedCount = 1;
        if (LimitedCount < CurHireCount)
        {
            CurHireCount = LimitedCount;
        }

        if (bSliderChange == false)
        {
            _GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);
            _GridNeed.InsertRange(0, needResources);
        }
        else
        {
            Update_Need_Item(needFood, needIron, needOil, needSilver);
            
        }

    }

    /// <summary>
    /// Writes the new totals into every row. Rows whose kind matches a resource type also get fresh
    /// have/need text and an enough flag, then each row redraws.
    /// </summary>
    void Update_Need_Item(long iFood, long iIron, long iOil, long iSilver)
    {
        for (int i = 0; i < _GridNeed._dataManager._TotalDataCount; i++)
        {
            GridItem_NeedResourceInfo info = _GridNeed._dataManager._TotalDataList[i] as GridItem_NeedResourceInfo;

            if (info == null)
                continue;

            info._needFood = iFood;
            info._needIron = iIron;
            info._needOil = iOil;
            info._needSilver = iSilver;

            if (info._itemKind == (int)DEFINE.GameDefine.eRESOURCE_TYPE.FOOD)
            {
                info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Food, iFood);
                info._check = NrTSingleton<User>.Instance.Food >= iFood;
            }
            else if (info._itemKind == (int)DEFINE.GameDefine.eRESOURCE_TYPE.IRON)
            {
                info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Iron, iIron);
                info._check = NrTSingleton<User>.Instance.Iron >= iIron;
            }
            else if (info._itemKind == (int)DEFINE.GameDefine.eRESOURCE_TYPE.OIL)
            {
                info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Oil, iOil);
                info._check = NrTSingleton<User>.Instance.Oil >= iOil;
            }
            else if (info._itemKind == (int)DEFINE.GameDefine.eRESOURCE_TYPE.SILVER)
            {
                info._needText = PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Silver, iSilver);
                info._check = NrTSingleton<User>.Instance.Silver >= iSilver;
            }

            info.Update();
        }
    }

    #endregion

    /// <summary>
    /// Follows position, building record, work index from object id, then the work table. Any
    /// missing step leaves _workinfo null and _bIsProducing unchanged.
    /// </summary>
    private void SetWorkInfo_ByPosIndex()
    {
        int posIndex = TerritoryController.Instance.GetBuildingController_ByKind(DEFINE.GameDefine.KIND_BUILD_MISSILEFACTORY).BuildingData.posIndex;

        _workinfo = null;

        if (false == NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(posIndex))
        {
            return;
        }

        PROTOCOL.COMMON.BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.BuildingDic[posIndex];

        long workIDX = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(buildInfo.i64IDX);

        // A negative work index means the building has no work.
        if (0 > workIDX)
        {
            return;
        }
        if (NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(workIDX) == false)
        {
            return;
        }

        _workinfo = NrTSingleton<Territory>.Instance.WorkDic[workIDX];

        if (null != _sliderTimeleft)
        {

            _sliderTimeleft.gameObject.SetActive(true);
            sliderHire.gameObject.SetActive(false);
        }

        _totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;

        // Found work counts as producing, so the build button acts as acceleration.
        _bIsProducing = true;

        base.CancelInvoke("Update_TimeLeft");
        base.InvokeRepeating("Update_TimeLeft", 0f, 1f);
    }

    public void Update_MissileCount()
    {
        if (null == NrTSingleton<Territory>.Instance)
            return;
        if (selectedInfo == null)
            return;
    }

    /// <summary>
    /// Sends only when the territory check on this building returns true. Each packet is built in a
    /// delegate passed to SendBytes with its request and reply IDs, and carries Kind, count,
    /// position and the current resource and gold snapshot.
    /// </summary>
    private void Send_GS_COMMAND_MISSILE_TYPE_REQ_For_Hire(int Tier, int hireCount, bool immHire, bool playSound)
    {

        if (true == NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(buildingController.BuildingData.idx))
        {
            if (immHire)
            {
                System.Func<object> func = delegate
                {
                    if(playSound)
                        PublicSoundMethod.PlayBarrackTrainSound(Tier);
                    return GS_IMMEDIATE_COMMAND_MISSILE_REQ.CreateGS_IMMEDIATE_COMMAND_MISSILE_REQ(
                        NFlatBufferBuilder.FBB, Tier, hireCount,
                        (short)buildingController.BuildingData.posIndex,
                        ASSET.CreateASSET(NFlatBufferBuilder.FBB,
                        NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
                };
                NFlatBufferBuilder.SendBytes<GS_IMMEDIATE_COMMAND_MISSILE_REQ>(
                            ePACKET_ID.GS_IMMEDIATE_COMMAND_MISSILE_REQ,
                            ePACKET_ID.GS_IMMEDIATE_COMMAND_MISSILE_ACK,
                            func);
            }
            else
            {
                // The flag below is encoded as 1 or 0 by Convert.ToByte and is 0 in this branch.
                sbyte commandType = 12;
                System.Func<object> func = delegate
                {
                    if(playSound)
                        PublicSoundMethod.PlayBarrackTrainSound(Tier);
                    return GS_COMMAND_MISSILE_TYPE_REQ.CreateGS_COMMAND_MISSILE_TYPE_REQ(
                            NFlatBufferBuilder.FBB,
                            commandType, Tier, hireCount,
                            (short)buildingController.BuildingData.posIndex,
                            (sbyte)System.Convert.ToByte(immHire),
                            ASSET.CreateASSET(NFlatBufferBuilder.FBB,
                            NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold));
                };
                NFlatBufferBuilder.SendBytes<GS_COMMAND_MISSILE_TYPE_REQ>(
                            ePACKET_ID.GS_COMMAND_MISSILE_TYPE_REQ,
                            ePACKET_ID.GS_COMMAND_MISSILE_TYPE_ACK,
                            func);
            }
        }
    }

    /// <summary>
    /// Exposes the missile grid to the base form.
    /// </summary>
    public override InfinityGrid GetInfinityGrid()
    {
        return customGrid;
    }

    /// <summary>
    /// Returns the index of the first entry with the given Kind, paired with -1; Kind 3 at index 2
    /// gives (2, -1). A null grid or no match gives (-1, -1).
    /// </summary>
    public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(InfinityGrid infinityGrid, int itemKind)
    {
        if (null == infinityGrid)
        {
            return new KeyValuePair<int, int>(-1, -1);
        }

        for (int i = 0; i < infinityGrid._dataManager._TotalDataList.Count; ++i)
        {
            MissileFactoryGridItemInfo data = infinityGrid._dataManager._TotalDataList[i] as MissileFactoryGridItemInfo;
            if (null == data || null == data.unitElem)
            {
                continue;
            }

            if (data.unitElem.Kind == itemKind)
            {
                return new KeyValuePair<int, int>(i, -1);
            }
        }

        return new KeyValuePair<int, int>(-1, -1);
    }

    /// <summary>
    /// Loads the missile background from the bundle path on every Open.
    /// </summary>
    void ChangeBG()
    {
        string keyname = "Assets/Bundles/UI/Texture/Missile_Tex/UITex_Missile_BG.tga";

        GetControl<UITexture>(Components.Texture_BG).mainTexture = Assets.Bundles.Load<Texture>(keyname);
    }
}
