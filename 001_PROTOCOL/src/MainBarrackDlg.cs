/*
 * Runs the barracks screen: the player picks an infantry unit tier from a scrolling grid, chooses
 * how many to train, and sends a timed or an instant training request to the server. Open looks up
 * the barracks building and its level data, restores any running work timer, fills the unit grid
 * and focuses a hireable entry. Centering a grid item sets selectedInfo, which the cost and count
 * methods read. Calc_NeedResource turns the selected unit and CurHireCount into the cached
 * _requiredResource, label text and button graying, and IsHirePossible, IsImmHirePossible and
 * SetGrid_Need_Item reuse that cached cost, so it must run again whenever the unit, the count or
 * the player's stock changes. Server replies come in through Recv or RecvArmyType, which start a
 * once-a-second countdown that Close_End and Hide_AccelerationUI cancel.
 */
using DEFINE;
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using FlatBuffers;
using GameLogic.BuffEx;
using ScrollGrid;
using PROTOCOL.GAME.ID;
using WORK_INFO = PROTOCOL.COMMON.WORK_INFO;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
using BUILD_INFO = PROTOCOL.COMMON.BUILD_INFO;
using ASSET = PROTOCOL.FLATBUFFERS.ASSET;
using static DEFINE.GameDefine;

/// <summary>
/// Implements the 360 preview caller interface so the preview dialog can hand control back through
/// OnReturn.
/// </summary>
public class MainBarrackDlg : UIForm, Hangar360PreviewDlg.IHangar360Caller
{
    /// <summary>
    /// Upper bound for one training order. Update_MaxHireCount sets it from the level data's Value1
    /// and then adjusts it with buffs, and the slider and the typed input are both scaled against
    /// it.
    /// </summary>
    private int MaxHireCount = 10;
    /// <summary>
    /// Rebuilt by AddItem with one BarrackGridItemInfo per trainable infantry tier, then handed to
    /// gridArmy.InsertRange.
    /// </summary>
    private List<object> listGridItem = new List<object>();
    /// <summary>
    /// Effects in this list are force-released in Close_End; null entries are skipped.
    /// </summary>
    private List<GameObject> listFX = new List<GameObject>();

    protected InfinityGrid gridArmy;
    protected InfinityGrid gridNeed;
    protected UIPageGrid pageGrid;
    UISlider sliderHire;
    /// <summary>
    /// Count the player currently wants to train. Calc_NeedResource and SetGrid_Need_Item clamp it
    /// to LimitedCount, and every per-unit cost is multiplied by it.
    /// </summary>
    private int CurHireCount = 0;
    /// <summary>
    /// Scratch ceiling for CurHireCount, recomputed in Calc_NeedResource and SetGrid_Need_Item;
    /// after Calc_NeedResource it is at least 1.
    /// </summary>
    private int LimitedCount = 0;
    /// <summary>
    /// Owned count of the selected unit kind, refreshed by UIUpdate for the owned label.
    /// </summary>
    private int selectedUnitCount = 0;

    public GameObject armyGridItemPrefab;
    public GameObject needGridItemPrefab;
    /// <summary>
    /// Data of the centered grid item. It is assigned only in OnCenterCallback and stays null until
    /// the first item is centered.
    /// </summary>
    private BarrackGridItemInfo selectedInfo;
    /// <summary>
    /// Barracks level data, found in Open. Value0 is compared with a unit's Kind as the highest
    /// trainable tier, and Value1 seeds MaxHireCount.
    /// </summary>
    private Datas.BuildingInfoData _NrBuildingDataInfo = null;
    private UILabel label_gold = null;
    private bool _isOpenComplete = false;

    /// <summary>
    /// Last centered grid object; OnDragFinished replays its scale tween.
    /// </summary>
    private GameObject _centerObject = null;
    //골드 구매 이펙트
    private GameObject _goldBoxEffect = null;
    // 훈련 관련
    UISprite _BuiltSprite;
    UISprite _ImmBuiltSprite;
    UISprite _sprClock;
    UILabel _lblHireTime;
    UISlider _sliderTimeleft;
    UILabel _lblTimeLeft;
    /// <summary>
    /// Active work record for the barracks, or null when nothing is training. Its STARTTIME and
    /// COMPLETETIME drive the countdown.
    /// </summary>
    WORK_INFO _workinfo;
    /// <summary>
    /// Length of the running work (COMPLETETIME minus STARTTIME), used as the denominator of the
    /// progress slider.
    /// </summary>
    long _totalTime = 0L;
    /// <summary>
    /// True while training is running or has just been requested. In that state the train button
    /// acts as a speed-up button and an instant order is refused.
    /// </summary>
    bool _bIsProducing = false;

    /// <summary>
    /// Controller of the territory's barracks building, fetched in Open; its BuildingData supplies
    /// kind, level, position index and idx for lookups and requests.
    /// </summary>
    TerritoryBuildingController buildingController;
    UIInput inputRecruit;
    private int _lackItemCount;
    /// <summary>
    /// While set, OnClick_Hire returns before sending anything. Open clears it each time the dialog
    /// opens.
    /// </summary>
    private bool _buttonLock;
    public bool ButtonLock
    {
        get{ return _buttonLock; }
        set{ _buttonLock = value; }
    }

    /// <summary>
    /// Subscribes to resource and forge change events so costs are recomputed while the dialog is
    /// active. OnDisable removes the same two handlers, so each Add is paired with one Remove.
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
    #region Bind

    /// <summary>
    /// Fetches controls by their Components key and caches the designer label colors, so that
    /// SetGray_Up and SetGray_ImmeUp can restore them after graying.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        gridArmy = GetControl<InfinityGrid>(Components.Grid_Item);
        gridNeed = GetControl<InfinityGrid>(Components.Grid_NeedCondiotion);
        sliderHire = GetControl<UISlider>(Components.Slider_Hire);

        inputRecruit = GetControl<UIInput>(Components.Input_Recruit);

        _lblHireTime = GetControl<UILabel>(Components.Label_BuiltTime);

        // Read before any graying happens, so these are the original colors that the gray helpers
        // switch back to.
        _goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;
        _timeColor = GetControl<UILabel>(Components.Label_BuiltTime).color;
        _generalColor = Color.white;

        
        _sliderTimeleft = GetControl<UISlider>(Components.Slider_Timeleft);
        _lblTimeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
        _lbOwned = GetControl<UILabel>(Components.Label_Owned);

        _lbSelectUnitTier = GetControl<UILabel>(Components.Label_SelectUnitTier);
        _lbSelectUnitType = GetControl<UILabel>(Components.Label_SelectUnitType);
        _spSelectUnitType = GetControl<UISprite>(Components.Sprite_SelectUnitType);

        // Reuses a TopResourceBar already on this object, or adds one, then initializes it with
        // this dialog's root.
        _topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
        }
        _topResourceBar.Init(base.gameObject);


        if (null != inputRecruit)
        {
            // The recruit input shows 1 while it is empty.
            inputRecruit.defaultText = "1";
        }

        //아직 사용하지 않는 버튼.
        SetActive(Components.Button_ListBook, false);
    }

    /// <summary>
    /// Wires buttons, the hire slider and the recruit input to their handlers.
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
            // Pressing return submits the input; OnSubmitRecruit then clamps and applies the typed
            // count.
            inputRecruit.onReturnKey = UIInput.OnReturnKey.Submit;
            EventDelegate.Add(inputRecruit.onSubmit, OnSubmitRecruit);
        }
        BindEvent<UIButton>(Components.Button_Sprite_Plus, OnClick_Plus);
        BindEvent<UIButton>(Components.Button_Sprite_Minus, OnClick_Minus);
        BindEvent<UIButton>(Components.Button_360Preview, OnClick_360Preview);
    }

    /// <summary>
    /// Swaps the large unit picture for the material ArmyInfo returns for the index.
    /// OnCenterCallback passes the unit Kind.
    /// </summary>
    public void ChangeMainTexture(int index)
    {
        textureUnit.material = Datas.ArmyInfo.GetTextureMaterial(index);
    }
	#endregion
	#region Init

	/// <summary>
	/// Turns each grid's template item into a typed prefab by adding BarrackGridItem or
	/// GridItem_NeedResource and hiding the template, registers the centering callback, and starts
	/// both grids with empty lists. AddItem fills the army grid later, in Open.
	/// </summary>
	public override void Init()
    {
        base.Init();
        armyGridItemPrefab = gridArmy._serializeInfo.item;
        armyGridItemPrefab.AddComponent<BarrackGridItem>();
        armyGridItemPrefab.SetActive(false);
        gridArmy.AddOnCenterCallback(OnCenterCallback);
        gridArmy.Init(listGridItem, gridArmy._serializeInfo.item);

        label_gold = GetControl<UILabel>(Components.Label_ImmBuilt);

        pageGrid = GetControl<UIPageGrid>(Components.DotIndicator);


        //필요자원 _프리팹
        _NeedGridItemPrefab = gridNeed._serializeInfo.item;
        _NeedGridItemPrefab.AddComponent<GridItem_NeedResource>();
        _NeedGridItemPrefab.SetActive(false);

        List<object> infoArray = new List<object>();
        gridArmy.Init(infoArray, armyGridItemPrefab);


        // The need grid shares OnCenterCallback. That handler returns early for any centered
        // object without a BarrackGridItem component.
        gridNeed.AddOnCenterCallback(OnCenterCallback);
        List<object> infoArrayNeed = new List<object>();
        gridNeed.Init(infoArrayNeed, _NeedGridItemPrefab);

        SetGlow_AllGridItem(false);

        _topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
        }
        _topResourceBar.Init(base.gameObject);

        
        // Cached here because ChangeMainTexture writes to it on every unit change.
        textureUnit = GetControl<UITexture>(Components.Texture_Unit);        
    }
    //해당 다이얼로그에 속하는 컨트롤을 가져온다.
    public override void SetControl()
    {
        // Besides caching controls, it shows the DetailInfo panel and hides the
        // DetailInfo_Aircraft panel and the preview button.
        base.SetControl();
        BindControl<Components>();

        _lblTime = GetControl<UILabel>(Components.Label_BuiltTime);
        labelBuilt = GetControl<UILabel>(Components.Label_Built);
        _sliderTimeleft = GetControl<UISlider>(Components.Slider_Timeleft);
        _lblTimeLeft = GetControl<UILabel>(Components.Label_TimeLeft);
        _sprClock = GetControl<UISprite>(Components.Sprite_Clock);
        _goldColor = GetControl<UILabel>(Components.Label_GoldNum).color;
        _BuiltSprite = GetControl<UISprite>(Components.Sprite_Built);
        _ImmBuiltSprite = GetControl<UISprite>(Components.Sprite_ImmBuilt);

        SetActive(Components.Button_360Preview, false);
        SetActive(Components.DetailInfo, true);
        SetActive(Components.DetailInfo_Aircraft, false);        

    }
    #endregion


    #region OpenClose
    /// <summary>
    /// Sets up the dialog from the barracks' current state and closes it again if the barracks
    /// level data cannot be found.
    /// </summary>
    public override void Open()
    {
        // Using the type name as the dialog name lets the tutorial calls in the click handlers
        // identify this dialog.
        name = GetType().Name;
        base.Open();
        ButtonLock = false;
        // Hides the main UI while the barracks is open; CloseProcess makes the matching call with
        // true.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        //Open때는 무조건 열려잇다는 가정
        buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.BARRACK);
        if (buildingController == null)
        {
            buildingController = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING_KIND.BARRACK);
        }
        // Level data is keyed by building kind and level. Without it no limits can be computed, so
        // the dialog closes right away.
        _NrBuildingDataInfo = BuildingInfo.Find(
            buildingController.BuildingData.kind,
            buildingController.BuildingData.Level);
        if (_NrBuildingDataInfo == null)
        {
            CloseUIForm();
            return;
        }

        // SetWorkInfo_ByPosIndex runs first so that _bIsProducing is already correct when
        // Calc_NeedResource below picks the button text and graying.
        SetWorkInfo_ByPosIndex();
        Update_MaxHireCount();
        AddItem();
        // (20150819) 생산가능 유닛 중에 가장 높은 레벨의 유닛에 포커스 
        SetFocusToMakableUnit();
        if (_isOpenComplete == false)
        {
            _isOpenComplete = true;
        }

        // Both calls read selectedInfo.unitElem, so a unit must be selected by this point.
        Calc_NeedResource(false);
        SetGrid_Need_Item(false, false);
        SetText(Components.Label_Food, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food)));
        SetText(Components.Label_Iron, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron)));
        SetText(Components.Label_Oil, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil)));
        SetText(Components.Label_Silver, string.Format("{0}", PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver)));

        // The gold box effect is acquired only once per open and released in Close_End.
        if (_goldBoxEffect == null)
        {
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_SYSTEM_SPRITE_CLICK_BASYC_0_84_0_FBX, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }
        _topResourceBar.UpdateResource();
        TutorialGuide currentGuide = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (currentGuide != null)
        {
            // When the current tutorial guide has kind 19, the grid jumps to the first entry
            // instead of the hireable one focused above.
            if (currentGuide.Kind == 19)
            {
                gridArmy.JumpOnTarget(0);
            }
        }
        GetControl<UISprite>(Components.Sprite_Gold).UpdateAnchors();
		ChangeBG ();
    }

    //UI갱신
    public override void UIUpdate()
    {
        base.UIUpdate();
        // Refreshes the owned-count label for the selected kind on every UI update.
        selectedUnitCount = NrTSingleton<Territory>.Instance.GetUnitCount(selectedInfo.unitElem.Kind);
        _lbOwned.text = string.Format(NTextManager.Instance.GetText("UNIT_ARMY_OWN_COUNT_FORM"), selectedUnitCount.ToString());
    }
    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Releases the gold box effect and any listed effects, empties the need grid and stops the
    /// countdown, so Update_TimeLeft does not run after the dialog has closed.
    /// </summary>
    public override void Close_End()
    {
        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_SYSTEM_SPRITE_CLICK_BASYC_0_84_0_FBX, _goldBoxEffect, false);
            _goldBoxEffect = null;
        }

        for (int i = 0; i < listFX.Count; i++)
        {
            if (listFX[i] != null)
            {
                FXManager.Instance.ReleaseForce(listFX[i]);
            }
        }

        base.Close_End();
        gridNeed.RemoveRange(0, gridNeed._dataManager._TotalDataCount);

        CancelInvoke("Update_TimeLeft");
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
        // Restores the main UI that Open hid.
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }
	#endregion
	#region Click

	/// <summary>
	/// Reports the click to the tutorial with this dialog's name and the sender's name, then
	/// closes.
	/// </summary>
	void OnClick_Exit(GameObject sender)
    {
		PublicSoundMethod.PlayClickCommon ();

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, name, sender.name);
		CloseUIForm();
    }

    /// <summary>
    /// Opens the detail dialog for the selected unit by setting currentTier to its Kind; nothing
    /// happens without a selection.
    /// </summary>
    void OnClick_ShowDetailInfo()
	{
		PublicSoundMethod.PlayClickCommon ();

		if(this.selectedInfo == null)
		{
			return;
		}
		BarrackDetailDlg detailDlg = UIFormManager.Instance.GetUIForm<BarrackDetailDlg>(typeof(BarrackDetailDlg).Name);
		if ((bool)detailDlg)
		{
			detailDlg.currentTier = this.selectedInfo.unitElem.Kind;
			detailDlg.SetOnlyDetialInfo(false, 0);
			detailDlg.Open();
		}

	}
    void OnClick_Plus()
    {
        // Steps the hire slider up by one unit, working from CurHireCount within MaxHireCount.
        PublicUIMethod.SliderButtonPlus1(sliderHire, MaxHireCount, CurHireCount);
    }

    void OnClick_Minus()
    {
        // Steps the hire slider down by one unit, working from CurHireCount within MaxHireCount.
        PublicUIMethod.SliderButtonMinus1(sliderHire, MaxHireCount, CurHireCount);
    }


	/// <summary>
	/// Each resource button opens the purchase dialog for that resource.
	/// </summary>
	void OnClick_ResourceFood()
    {
		PurchaseResourceDlg.OpenFood ();
    }
	void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil ();
    }
	void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron ();
    }
	void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver ();
    }
    void OnClick_GoldBox()
    {
        // Requests the shop gold list and tags the request as coming from the gold button.
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    /// <summary>
    /// Instant training. The checks run in this order: IsImmHirePossible, a selection, the tier
    /// limit, then the in-flight flag. _bIsProducing is set before sending so that a second tap is
    /// ignored.
    /// </summary>
    void OnClick_ImmHire()
    {
        string resultStr = string.Empty;
        if (!IsImmHirePossible(out resultStr))
        {
			// An empty message means IsImmHirePossible has already shown the gold warning, so no
			// second popup appears.
			if(resultStr.Equals(string.Empty)){
				return;
			}
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (dlg != null)
			{
				dlg.Set (resultStr, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
            return;
        }
        
        if(this.selectedInfo == null)
        {
            CloseUIForm();
            return;
        }        
        else if(_NrBuildingDataInfo.Value0 < this.selectedInfo.unitElem.Kind)
		{
			// Value0 is the highest Kind the current barracks level allows. For example, Value0 3
			// with a Kind 4 unit shows this warning with both numbers filled in.
			MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),string.Format(NTextManager.Instance.GetText("UI_BARRACK_AVAILABLE_TROOP_SELECTED_TIER_FORMAT"), _NrBuildingDataInfo.Value0, this.selectedInfo.unitElem.Kind), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            return;
        }

        if (_bIsProducing)
        {
            return;
        }

        _bIsProducing = true;
        // immHire true selects the immediate request packet, and playSound false means no training
        // sound for this path.
        Send_GS_COMMAND_ARMY_TYPE_REQ_For_Hire(this.selectedInfo.unitElem.Kind, CurHireCount, true, false);
    }

    /// <summary>
    /// Timed training. While work is running this button acts as speed-up. Otherwise it checks
    /// capacity, resources, the lock, the selection and the tier in that order; each failure shows
    /// a message and, from the selection check on, resets the tutorial guide.
    /// </summary>
    void OnClick_Hire()
    {
        //이미 생산 중이면 바로 생산 처리
        if (_bIsProducing)
        {
            OnClick_Accel();
            return;
        }

        // Checked before IsHirePossible so that the over-capacity message wins, even though
        // IsHirePossible also tests capacity.
        if (IsFullCapacity())
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (dlg != null)
            {
                dlg.Set(NTextManager.Instance.GetText("ERROR_AFV_OVERCAPACITY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            }
            return;
        }

        if (!IsHirePossible())
        {
			PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			if (dlg != null)
			{
				dlg.Set (NTextManager.Instance.GetText("ERROR_PRODUCTION_FAIL_LACK"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
			}
            return;
        }

        if( ButtonLock )
        {
            return;
        }

        if (this.selectedInfo == null)
        {
            CloseUIForm();
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }

        if (_NrBuildingDataInfo.Value0 < this.selectedInfo.unitElem.Kind)
		{
			PublicSoundMethod.PlayClickCommon ();

			MessageBoxDlg messageBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            messageBox.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"),string.Format(NTextManager.Instance.GetText("UI_BARRACK_AVAILABLE_TROOP_SELECTED_TIER_FORMAT"), _NrBuildingDataInfo.Value0, this.selectedInfo.unitElem.Kind), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }
        // Recomputes the cost from the current stock, because IsHirePossible used the cached
        // value. A non-OK result is shown through the network error handler with its code.
        eRESULT useCash = Calc_NeedResource(false);
        if(useCash != eRESULT.OK)
        {
			PublicSoundMethod.PlayClickCommon ();
            ErrorNetworkHandler.OnError((int)useCash);
            NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
            return;
        }
        SetGrid_Need_Item(false, false);
        
        // Sends a timed order with the training sound, reports the tutorial step, marks production
        // and closes. Open later rebuilds _bIsProducing from the territory work list.
        Send_GS_COMMAND_ARMY_TYPE_REQ_For_Hire(this.selectedInfo.unitElem.Kind, CurHireCount, false, true);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, name, "Button_Hire");
        _bIsProducing = true;
		Close ();
    }


    /// <summary>
    /// Opens the acceleration dialog for the running work, only when there is work info and it can
    /// be accelerated.
    /// </summary>
    void OnClick_Accel()
    {
        if (_workinfo == null)
        {
            return;
        }

        //가속이 가능한 경우는 해도되고
        bool canAccel = PublicUIMethod.canAccelerate(_workinfo.IDX);
        if (canAccel == false)
        {
            return;
        }

        AccelerationDlg accelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg");
        if (null == accelerationDlg)
        {
            return;
        }

        // The acceleration dialog decides from the building position whether it has anything to
        // show. If it does not, the dialog is closed instead of opened.
        bool canShow = accelerationDlg.SetBuilding_PosIndex(buildingController.BuildingData.posIndex);
        if (canShow)
        {
            UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
        }
        else
        {
            UIFormManager.Instance.CloseUIForm<AccelerationDlg>("AccelerationDlg");
        }
    }
    #endregion

    #region Center
    /// <summary>
    /// Runs whenever the army grid centers an item. It makes that item the selection and refreshes
    /// limits, costs, need rows, slider, input, page dot, glow, scale and unit visuals.
    /// </summary>
    void OnCenterCallback(GameObject centeredObject)
    {
        if (centeredObject == null)
        {
            return;
        }

        var gridItem = centeredObject.GetComponent<BarrackGridItem>();
        if (gridItem == null)
        {
            return;
        }

        selectedInfo = gridItem.GetInfo() as BarrackGridItemInfo;
        if (selectedInfo == null)
        {
            return;
        }        
        Update_MaxHireCount();
        Calc_NeedResource(true);
        SetGrid_Need_Item(false, true);
        // The slider and the input are both written from the reset CurHireCount, so they agree
        // after a unit change.
        sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);

        inputRecruit.value = string.Format("{0}", CurHireCount);
        UpdateOwnCount();
        // Kind minus one is used as the dot index; for example, Kind 3 lights dot 2.
        pageGrid.SetReturnDot(selectedInfo.unitElem.Kind - 1);
        if (this.buildingController.BuildingData.GetStatus() == TerritoryBuilding.Status.UPGRADING)
        {
            // Calls made above hide Label_Alarm, so only the text is set here while the barracks
            // is upgrading.
            GetControl<UILabel>(Components.Label_Alarm).text = NTextManager.Instance.GetText("ERROR_NOW_BUILDING");
        }
        // Every item loses its glow first, so only the centered one stays highlighted.
        SetGlow_AllGridItem(false);
        centeredObject.GetComponent<BarrackGridItem>().SetGlow(true);

        _centerObject = centeredObject;
        // Resets all scales to one and disables their tweens before OnDragFinished replays the
        // tween on the centered object only.
        SetInitScaling();
        OnDragFinished();



        ChangeMainTexture(this.selectedInfo.unitElem.Kind);
		// Type sprite, type label and tier label all come from the selected unit's ArmyClass and
		// Kind.
		_spSelectUnitType.spriteName = PublicUIMethod.GetArmyTypeString_Common ((DEFINE.GameDefine.eUNIT_CLASS_TYPE)this.selectedInfo.unitElem.ArmyClass);
		_lbSelectUnitType.text = PublicUIMethod.GetArmyTypeString ((DEFINE.GameDefine.eUNIT_CLASS_TYPE)this.selectedInfo.unitElem.ArmyClass);
        _lbSelectUnitTier.text = string.Format(NTextManager.Instance.GetText("UNIT_TIER_FORM"), PublicUIMethod.GetTierString(this.selectedInfo.unitElem.Kind).ToString());
    }
    /// <summary>
    /// Plays the click sound and restarts the centered object's TweenScale toward its target scale
    /// with its own duration. It needs _centerObject to be set and to carry a TweenScale.
    /// </summary>
    void OnDragFinished()
    {
        PublicSoundMethod.PlayClickCommon();
        TweenScale ts = _centerObject.GetComponent<TweenScale>();
        TweenScale.Begin(_centerObject, ts.duration, ts.to);        
    }

    /// <summary>
    /// Maps the slider position to a hire count and refreshes cost and need rows when that count
    /// changes.
    /// </summary>
    void OnSliderChange()
    {
		if(this.selectedInfo == null){
			return;
		}
        //Slider가 0보다 작은 경우 0으로 설정
        sliderHire.value = Mathf.Clamp(sliderHire.value, 0f, 1f);

        //Slider에 해당하는 값을 구해온다
        int tempHireCount = PublicUIMethod.SliderCountFrom1(sliderHire.value, MaxHireCount);

        //Slider값에 해당하는 카운트가 현재 카운트와 다를 경우 갱신한다
        if (tempHireCount != CurHireCount)
        {
            PublicSoundMethod.PlaySliderMoveing();
            CurHireCount = tempHireCount;
 		   
               Calc_NeedResource(false);
                // bSliderChange true updates the existing need rows in place instead of rebuilding
                // the grid.
                SetGrid_Need_Item(true, false);
                

            //입력한 값이 MAX 값보다 클 경우 처리
            if (tempHireCount > MaxHireCount)
            {
                CurHireCount = MaxHireCount;
                //Slider PointValue계산
                sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
            }

            // Writes the final count back into the text input so it matches the slider.
            inputRecruit.value = string.Format("{0}", CurHireCount);
            GetControl<UISprite>(Components.Sprite_Gold).UpdateAnchors();
        }
    }

    /// <summary>
    /// Applies a typed hire count, then syncs the slider and costs.
    /// </summary>
    void OnSubmitRecruit()
    {
        int tempCount = 0;
        if(int.TryParse(inputRecruit.value, out tempCount) == false)
        {
            tempCount = 0;
        }
        if (tempCount != CurHireCount)
        {
            // Typed values are clamped to 1..MaxHireCount. For example, "25" with a max of 10
            // becomes 10, and text that fails to parse becomes 0 and then 1.
            CurHireCount = Mathf.Clamp(tempCount, 1, MaxHireCount);
            inputRecruit.value = string.Format("{0}", CurHireCount);
            //Slider PointValue계산
            sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
            
                Calc_NeedResource(false); 
                SetGrid_Need_Item(false, false);


            //입력한 값이 MAX 값보다 클 경우 처리
            if (MaxHireCount < tempCount)
            {
                CurHireCount = MaxHireCount;
                inputRecruit.value = string.Format("{0}", CurHireCount);
                //Slider PointValue계산
                sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
            }
        }
    }
    //현재 선택된 Info,건물의 레벨정보에 따라 생산 유닛 수를 갱신
    void Update_MaxHireCount()        
    {
        // Starting from 0 means a missing level record gives a max of 0. Value1 is the base, and
        // the buff assistant adjusts it for the selected unit's class.
        MaxHireCount = 0;
        if (_NrBuildingDataInfo != null)
        {
            MaxHireCount = (int)_NrBuildingDataInfo.Value1;
        }

        // 유닛생산 특성치 감안하여 생산 가능 유닛 수 재계산
        if (this.selectedInfo != null)
        {
            DEFINE.GameDefine.eUNIT_CLASS_TYPE unitClass = (DEFINE.GameDefine.eUNIT_CLASS_TYPE)this.selectedInfo.unitElem.ArmyClass;
            MaxHireCount = (int)NrTSingleton<BuffAssistant>.Instance.CalcToProduceTroopCapacity(unitClass, MaxHireCount);
        }

        // Each recomputation resets the chosen count to the full maximum.
        CurHireCount = MaxHireCount;
    }

    #endregion
    #region Need Resource ,ProduceComplete
    /// <summary>
    /// Called when training finishes. It clears the work state, then recomputes cost and rebuilds
    /// the need rows with the unit-select flag, so the count floor is 1 and the button returns to
    /// train mode.
    /// </summary>
    public void ProduceComplete()
    {
        _workinfo = null;
        _bIsProducing = false;
        Calc_NeedResource(false);
        SetGrid_Need_Item(false, true);
        UpdateOwnCount();
        sliderHire.value = PublicUIMethod.SliderValueFrom1(CurHireCount, MaxHireCount);
        inputRecruit.value = string.Format("{0}", CurHireCount);
    }
    /// <summary>
    /// Writes the selected unit's localized name into Label_Name; nothing is written if ArmyInfo
    /// has no entry for the Kind.
    /// </summary>
    void UpdateOwnCount()
    {
        if(this.selectedInfo == null)
        {
            return;
        }
        var armyInfo = Datas.ArmyInfo.Find(this.selectedInfo.unitElem.Kind);
        if (armyInfo != null)
        {
            SetText(Components.Label_Name, string.Format("{0}", NTextManager.Instance.GetText(armyInfo.Name)));
        }
    }

    /// <summary>
    /// Computes the buffed cost of CurHireCount units of the selected type and caches it in
    /// _requiredResource. It updates the time and gold labels, grays both buttons, and returns the
    /// first resource shortfall as an error code, or OK.
    /// </summary>
    eRESULT Calc_NeedResource(bool bUnitSelect = false)
    {

        var type = (DEFINE.GameDefine.eUNIT_CLASS_TYPE)(this.selectedInfo.unitElem.ArmyClass);

        long iTotalValue = 0L; //추가생산비용

        long iTotalGold = 0;
        long N_needCash = 0;

        //제한 값 수정
        int MaxLimmitHireCount = (int)PublicMethod.GetCurrentBuildingMaxAmount((int)DEFINE.GameDefine.eBUILDING_KIND.ARMY_INGAME, 0);
        int totalUnitCount = 0;

        // 전체 유닛 수 가져오기
        if( NrTSingleton<Territory>.Instance != null )
        {
            totalUnitCount = NrTSingleton<Territory>.Instance.TotalUnitCount();
        }

        // Example: capacity 100, 95 owned and MaxHireCount 10 give LimitedCount 5, so a
        // CurHireCount of 10 is cut to 5.
        LimitedCount = MaxHireCount;
        // 건물 제한 수보다 건물 생산수가 많으면 건물 제한 수로.
        if(MaxLimmitHireCount<totalUnitCount+LimitedCount)
        {
            LimitedCount = MaxLimmitHireCount - totalUnitCount;
        }

        // The floor of 1 keeps the order from dropping to zero even when the army is full;
        // capacity 100 with 100 owned gives 0, which is raised to 1.
        if( LimitedCount <= 0 )
        {
            LimitedCount = 1;
        }

        if (LimitedCount < CurHireCount)
        {
            CurHireCount = LimitedCount;
        }

        // Each per-unit cost is cast to long before multiplying by the count. The buff assistant
        // then adjusts these totals in place through the ref argument.
        _requiredResource.Set(
            (long)this.selectedInfo.unitElem.BuildFood * CurHireCount,
            (long)this.selectedInfo.unitElem.BuildIron * CurHireCount,
            (long)this.selectedInfo.unitElem.BuildOil * CurHireCount,
            (long)this.selectedInfo.unitElem.BuildSilver * CurHireCount,
            (long)this.selectedInfo.unitElem.BuildTime * CurHireCount
            );

        NrTSingleton<BuffAssistant>.Instance.CalcToProduceTroops(type, ref _requiredResource);

        long iFood = _requiredResource.Food;
        long iIron = _requiredResource.Iron;
        long iOil = _requiredResource.Oil;
        long iSilver = _requiredResource.Silver;
        long N_BuildTime = _requiredResource.TimeSec;

        eRESULT resultVal = eRESULT.OK;

        // Checked in the order food, iron, oil, silver, and only the first shortfall is reported.
        if (!NrTSingleton<User>.Instance.IsEnoughFood(iFood))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_FOOD;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughIron(iIron))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_IRON;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughOil(iOil))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_OIL;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughSilver(iSilver))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_SILVER;
        }

        int speedBuffIndex = 0;
        // Picks the training-speed buff that matches the unit class; other classes keep index 0.
        switch (type)
        {
            case (DEFINE.GameDefine.eUNIT_CLASS_TYPE.AIRCRAFT_FRIENDLY):
                {
                    speedBuffIndex = (int)eBUFF_STAT_KIND.TRAIN_TIME_UP_AIR;
                }
                break;
            case (DEFINE.GameDefine.eUNIT_CLASS_TYPE.TANK_FRIENDLY):
                {
                    speedBuffIndex = (int)eBUFF_STAT_KIND.TRAIN_TIME_UP_ARMOUR;
                }
                break;
            case (DEFINE.GameDefine.eUNIT_CLASS_TYPE.INFANTRY_FRIENDLY):
                {
                    speedBuffIndex = (int)eBUFF_STAT_KIND.TRAIN_TIME_UP_TROOPER;
                }
                break;
        }

        string speedBuffString = PublicUIMethod.GetSpeedBuffString(speedBuffIndex, new BuffCondition());

        // TimeSpan prints the buffed seconds, so 3725 becomes 01:02:05, followed by the speed buff
        // text.
        SetText(Components.Label_BuiltTime, string.Format("{0}{1}", TimeSpan.FromSeconds((double)_requiredResource.TimeSec), speedBuffString));
        // Gold needed to cover the cached cost from the player's own assets; iTotalValue adds
        // nothing here.
        N_needCash = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(_requiredResource);
        iTotalGold = N_needCash + iTotalValue;
        GetControl<UILabel>(Components.Label_GoldNum).text = PublicUIMethod.ThousandSeparateString(iTotalGold);
        
        
        bool bEnoughBuildingCapacity_Army = true;

        // Uses CurHireCount after clamping, so with the floor of 1 a full army still marks
        // capacity as insufficient.
        if (MaxLimmitHireCount < totalUnitCount + CurHireCount)
        {
            bEnoughBuildingCapacity_Army = false;
        }

        
        // While producing, the train button reads as speed-up and is never grayed.
        if (_bIsProducing)
        {
            UILabel lbl = GetControl<UILabel>(Components.Label_Built);
            if (null != lbl)
            {
                lbl.text = NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");
            }
            SetGray_Up(false);
        }
        else
        {
            UILabel lbl = GetControl<UILabel>(Components.Label_Built);
            if (null != lbl)
            {
                lbl.text = NTextManager.Instance.GetText("UI_ARMY_BUTTON_PRODUCTION");
            }

            // Otherwise it is grayed on a resource shortfall, on a unit that cannot be hired, or
            // when the order exceeds capacity.
            if ((resultVal != eRESULT.OK) || !selectedInfo.CanHire || !bEnoughBuildingCapacity_Army)
            {
                SetGray_Up(true);
            }
            else
            {
                SetGray_Up(false);
            }
        }

        // The instant button is grayed while producing, when gold is short, when the unit cannot
        // be hired, or when capacity is exceeded.
        if (_bIsProducing)
        {
            SetGray_ImmeUp(true);
        }
        else if (iTotalGold > NrTSingleton<User>.Instance.Gold || !selectedInfo.CanHire || !bEnoughBuildingCapacity_Army)
        {
            SetGray_ImmeUp(true);
        }
        else
        {
            SetGray_ImmeUp(false);
        }
        // Only the resource check decides the return value; CanHire and capacity affect the
        // graying but not the result.
        return resultVal;
    }

    /// <summary>
    /// Repeats the four resource checks against the cost cached by the last Calc_NeedResource. It
    /// also requires the unit to be hireable and the order to fit under the buffed capacity.
    /// </summary>
    bool IsHirePossible()
    {   
        long iFood = _requiredResource.Food;
        long iIron = _requiredResource.Iron;
        long iOil = _requiredResource.Oil;
        long iSilver = _requiredResource.Silver;
        long N_BuildTime = _requiredResource.TimeSec;

        eRESULT resultVal = eRESULT.OK;

        if (!NrTSingleton<User>.Instance.IsEnoughFood(iFood))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_FOOD;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughIron(iIron))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_IRON;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughOil(iOil))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_OIL;
        }
        else if (!NrTSingleton<User>.Instance.IsEnoughSilver(iSilver))
        {
            resultVal = eRESULT.UR_FAIL_SETTLE_ITEMUSE_SILVER;
        }

        bool bResourceEnough = (resultVal == eRESULT.OK);
        return bResourceEnough && selectedInfo.CanHire && !IsFullCapacity();
    }

    /// <summary>
    /// True when owned units plus CurHireCount exceed the capacity after the ARMY_ALL_PRODUCE_UP
    /// buff. For example, capacity 100 buffed to 120 with 115 owned and 10 requested gives 125,
    /// which is full.
    /// </summary>
    bool IsFullCapacity()
    {
        int MaxLimmitHireCount = (int)PublicMethod.GetCurrentBuildingMaxAmount((int)DEFINE.GameDefine.eBUILDING_KIND.ARMY_INGAME, 0);
        //생산동안 렙업등 건물변경이 생길수도 잇으니. 유저 전체커페서티 적용
        int MaxBuildingUnit = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((int)eBUFF_STAT_KIND.ARMY_ALL_PRODUCE_UP, MaxLimmitHireCount, new BuffCondition(), null);

        int totalUnitCount = 0;
        if (NrTSingleton<Territory>.Instance != null)
        {
            totalUnitCount = NrTSingleton<Territory>.Instance.TotalUnitCount();
        }

        if (MaxBuildingUnit < (totalUnitCount + CurHireCount))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks an instant order in the order: producing, gold, capacity, hireable. resultStr carries
    /// the message to show, or empty text when the gold warning has already been shown.
    /// </summary>
    bool IsImmHirePossible(out string resultStr)
    {
        long iTotalValue = 0;
        long N_needCash = 0;
        N_needCash = NrTSingleton<User>.Instance.CalcNeedGoldFromMyAssets(_requiredResource);

        long iTotalGold = N_needCash + iTotalValue;


        if (_bIsProducing)
        {
            resultStr = NTextManager.Instance.GetText("ERROR_ARMY_PRODUCTION_FAIL_PRODUCING");
            return false;
        }

        if (iTotalGold > NrTSingleton<User>.Instance.Gold)
        {
            PublicUIMethod.WarningEnoughGold();
            resultStr = string.Empty;
            return false;
        }

        if (IsFullCapacity())
        {
            resultStr = NTextManager.Instance.GetText("ERROR_AFV_OVERCAPACITY");
            return false;
        }

        if (!selectedInfo.CanHire)
        {
            resultStr = NTextManager.Instance.GetText("ERROR_PRODUCTION_FAIL_LACK");
            return false;
        }
        // OnClick_ImmHire reads resultStr only on failure, so the success text is never displayed
        // there.
        resultStr = "정상";
        return true;
    }
	#endregion
	/// <summary>
	/// Clears and refills the army grid with friendly infantry entries up to
	/// ConstInfo.ArmyBuildBlock, then sizes the page dots to match.
	/// </summary>
	void AddItem()
    {
        listGridItem.Clear();
		gridArmy.RemoveRange (0, gridArmy._dataManager._TotalDataCount);

        BarrackGridItemInfo info = null;
		
        for (int i = 0; i < Datas.ArmyInfo.Length; ++i)
        {
            var v = Datas.ArmyInfo.Get(i);
            if (((DEFINE.GameDefine.eUNIT_CLASS_TYPE)v.ArmyType) != DEFINE.GameDefine.eUNIT_CLASS_TYPE.INFANTRY_FRIENDLY)
            {
                continue;
            }
            //무기고에서 관리해야하는 유닛은 배럭에선 제외
            if(Datas.ConstInfo.ArmyBuildBlock < v.Kind)
            {
                continue;
            }
            info = new BarrackGridItemInfo(v);
            // Each entry keeps the barracks controller.
            info.buildingController = buildingController;
            listGridItem.Add(info);
        }
		gridArmy.InsertRange (0, listGridItem);

        // One page dot per listed unit, so dot indexes line up with grid indexes.
        pageGrid.SetPageInfo(listGridItem.Count, null);
    }


    void Set_NeedResourcesControls(bool pState)
    {

    }

    void CloseUIForm()
    {
        UIFormManager.Instance.CloseUIForm<MainBarrackDlg>(this.GetType().Name);
    }

    /// <summary>
    /// Waits one frame, then centers the grid on a tier converted to a 0-based index. Tier 1 maps
    /// to index 0, and tiers of 0 or below also map to 0.
    /// </summary>
    IEnumerator CenterOnTarget(int pTier)
    {
        yield return null;
        pTier--;
        if(pTier < 0)
        {
            pTier = 0;
        }
        gridArmy.CenterOnTarget(pTier);
        _isOpenComplete = true;
    }

    /// <summary>
    /// Sets the glow on the pooled rolling objects the army grid currently shows, skipping empty
    /// slots. It returns as soon as an object has no BarrackGridItem.
    /// </summary>
    void SetGlow_AllGridItem(bool pState)
    {
        if (gridArmy._rollingObjManager.RollingObjList.Count == 0) return;
        BarrackGridItem item;
        for (int i = 0; i < gridArmy._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (gridArmy._rollingObjManager.RollingObjList[i] == null) continue;
            item = gridArmy._rollingObjManager.RollingObjList[i]._obj.GetComponent<BarrackGridItem>();            
            if (item == null) return;
            item.SetGlow(pState);
        }
    }

    /// <summary>
    /// Disables every visible item's scale tween and snaps it back to unit scale, so only the
    /// centered item is enlarged afterwards.
    /// </summary>
    void SetInitScaling()
    {
        if (gridArmy._rollingObjManager.RollingObjList.Count == 0) return;        
        for (int i = 0; i < gridArmy._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (gridArmy._rollingObjManager.RollingObjList[i] == null) continue;
            TweenScale ts = gridArmy._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
            ts.enabled = false;
            gridArmy._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Grays or restores the instant-train button, hiding its speed-up effect while grayed and
    /// bringing back the cached label colors when enabled.
    /// </summary>
    void SetGray_ImmeUp(bool enable)
    {
        SetActive(Components.FX_UI_Button_SpeededUp, !enable);

        GetControl<UISprite>(Components.Sprite_ImmBuilt).gray = enable;
        GetControl<UISprite>(Components.Sprite_Gold).gray = enable;

        GetControl<UILabel>(Components.Label_ImmBuilt).color = (enable == true ? Color.gray : _generalColor);
        GetControl<UILabel>(Components.Label_GoldNum).color = (enable == true ? Color.gray : _goldColor);
    }
    /// <summary>
    /// Grays or restores the timed-train button, its label, time label and clock, using the colors
    /// cached in BindUIControls when enabled.
    /// </summary>
    void SetGray_Up(bool enable)
    {
        GetControl<UISprite>(Components.Sprite_Built).gray = enable;
        GetControl<UILabel>(Components.Label_Built).color = (enable == true ? Color.gray : _generalColor);
        GetControl<UILabel>(Components.Label_BuiltTime).color = (enable == true ? Color.gray : _timeColor);
        GetControl<UISprite>(Components.Sprite_Clock).gray = enable;
    }

    /// <summary>
    /// Handles a command reply. It stores the work record and, for a work of non-zero length, swaps
    /// the hire slider for the progress slider and starts the countdown.
    /// </summary>
    public void Recv(GS_COMMAND_ACK pAck, WORK_INFO workinfo)
    {
        _workinfo = workinfo;
        if (_workinfo == null)
        {
            return;
        }
        // A work with equal start and complete times has nothing to count down, so no timer
        // starts.
        if (_workinfo.COMPLETETIME == _workinfo.STARTTIME)
        {
            return;
        }

        if (null != _sliderTimeleft)
        {
            sliderHire.gameObject.SetActive(false);
            _sliderTimeleft.gameObject.SetActive(true);
        }

        _totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;

        // Cancelling first keeps a single repeating timer. The first tick runs at once (delay 0),
        // then once per second.
        CancelInvoke("Update_TimeLeft");
        InvokeRepeating("Update_TimeLeft", 0, 1);
    }

    /// <summary>
    /// Same handling as Recv, for the army-type command reply.
    /// </summary>
    public void RecvArmyType(GS_COMMAND_ARMY_TYPE_ACK pAck, WORK_INFO workinfo)
    {
        _workinfo = workinfo;
        if (_workinfo == null)
        {
            return;
        }
        if (_workinfo.COMPLETETIME == _workinfo.STARTTIME)
        {
            return;
        }

        if (null != _sliderTimeleft)
        {
            sliderHire.gameObject.SetActive(false);
            _sliderTimeleft.gameObject.SetActive(true);
        }

        _totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;

        CancelInvoke("Update_TimeLeft");
        InvokeRepeating("Update_TimeLeft", 0, 1);
    }

    /// <summary>
    /// Reverses the countdown view: hides the progress slider, shows the hire slider and stops the
    /// timer.
    /// </summary>
    public void Hide_AccelerationUI()
    {
        if (null != _sliderTimeleft)
        {
            _sliderTimeleft.gameObject.SetActive(false);
        }
        sliderHire.gameObject.SetActive(true);

        CancelInvoke("Update_TimeLeft");
    }

    /// <summary>
    /// Countdown tick. It reads the seconds left until COMPLETETIME and updates the progress slider
    /// and both time labels.
    /// </summary>
    void Update_TimeLeft()
    {
        long leftTime = PublicMethod.leftUTCDueDay(_workinfo.COMPLETETIME);
        // Once the deadline passes the value turns negative, so it is held at zero.
        if (leftTime < 0)
        {
            leftTime = 0;
        }

        // Guards the division below against a zero-length total.
        if (_totalTime < 1)
        {
            _totalTime = 1;
        }

        // 왼쪽 프로그레스 움직이기
        if (null != _sliderTimeleft)
        {
            // Progress is the elapsed fraction; a 600-second work with 150 seconds left shows
            // 0.75.
            _sliderTimeleft.value = 1.0f - (float)(leftTime / (float)_totalTime);
        }

        // 시간 표시
        string strLeftTime = PublicMethod.TimeToString(leftTime);  // 다 사용되고 한번 더 불러서 -가 나와버려서 걍 0초로 보이게 해놨음

        // 알림톡 표기 - 왼쪽
        if (null != _lblTimeLeft)
        {
            _lblTimeLeft.text = strLeftTime;
        }

        // 알림톡 표기 - 오른쪽
        if (null != _lblHireTime)
        {
            _lblHireTime.text = strLeftTime;
        }

    }

    /// <summary>
    /// On any resource change it forwards the change to the top bar, then recomputes cost and
    /// refreshes the need rows against the new stock.
    /// </summary>
    void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);

        Calc_NeedResource(false);
        SetGrid_Need_Item(false, false);
    }

    /// <summary>
    /// Opens the 360 preview for the selected unit inside an additively loaded scene.
    /// </summary>
    void OnClick_360Preview()
    {
        PublicSoundMethod.PlayClickCommon();
        if (selectedInfo == null)
        {
            return;
        }

		HangarManager.SetMode((int)HangarManager.Mode.Mode1);
		// Loading additively keeps this dialog's scene alive underneath the preview.
		UnityEngine.SceneManagement.SceneManager.LoadScene("HangarTestArmy", UnityEngine.SceneManagement.LoadSceneMode.Additive);
		MonoBehaviourInvoke.Invoke(this, () =>
		{
			// Once opened, the preview gets this dialog as caller and the selected unit, with no
			// arrow targets. It unloads the extra scene when it closes, and this dialog stays
			// hidden until OnReturn shows it.
			Hangar360PreviewDlg dlg = UIFormManager.Instance.OpenUIForm<Hangar360PreviewDlg>("Hangar360PreviewDlg", "UI Root", true);
			if (dlg != null)
			{
				var value = this.selectedInfo.unitElem;
				dlg.SetInfo(this, value);
				dlg.SetArrowButtonState(new List<int>(), 0);
				dlg._closeFunc += () => {
					UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("HangarTestArmy");
				};
				this.Hide();
			}
		});
	}

    /// <summary>
    /// Scans the army grid from the last entry backward and jumps to the first hireable one it
    /// meets, moving the page dot with it. If none is hireable, the focus stays where it was.
    /// </summary>
    void SetFocusToMakableUnit()
    {
		for(int i=gridArmy._dataManager._TotalDataList.Count-1;0<=i;--i )
		{
			var o = gridArmy._dataManager._TotalDataList[i];
			var data = o as BarrackGridItemInfo;
			if( null == data )
			{
				continue;
			}

			if(data.CanHire)
			{
				gridArmy.JumpOnTarget(i);
				pageGrid.SetPageDot(i);
				return;
			}
		}
    }
    /// <summary>
    /// Recomputes cost and fully rebuilds the need rows when the forge changes.
    /// </summary>
    void OnChangeForge(int kind, int num)
    {
        Calc_NeedResource();
        SetGrid_Need_Item();
    }
    /// <summary>
    /// Builds the requirement rows for the selected unit: an unmet barracks level, an unmet
    /// research node, and each resource with a positive cost. It then rebuilds the need grid, or
    /// updates rows in place when called from the slider.
    /// </summary>
    void SetGrid_Need_Item(bool bSliderChange = false, bool bUnitSelect = false)
    {
        gridNeed.gameObject.SetActive(true);
        List<object> _NeedInfoarrayNeed = new List<object>();

        // 인게임등급 3단계 컨텐츠 배럭이 5단계 이하 달설 안함     
        bool bSatisfyBarrack = (_NrBuildingDataInfo.Value0 >= this.selectedInfo.unitElem.Kind);

        // 병과 연구 5단계(현지 사령관) 달성 안함
        bool bSatisfyResearch = true;
        // ArmyInfo's unlock condition names a research node key and the level that node must
        // reach.
        var ArmyInfo = Datas.ArmyInfo.Find(this.selectedInfo.unitElem.Kind);
        int reqKey = ArmyInfo.UnlockCondition.Key;
        int reqVal = ArmyInfo.UnlockCondition.Value;

        RSNode node = NrTSingleton<User>.Instance._rsSkillTree.GetNode(reqKey);

        // A node that exists is checked by level. A missing node fails only when the key is
        // positive, so a key of 0 or less means no research requirement.
        if (node != null)
        {
            bSatisfyResearch = (node.STOCK._level >= reqVal);
        }
        else if(0<reqKey)
        {
            bSatisfyResearch = false;
        }

        if (!bSatisfyBarrack)
        {
            string needResourcesTxt = "";
            // The row text joins the level prefix, the barracks level that unlocks this tier, and
            // the building name.
            needResourcesTxt = string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), BuildingInfo.GetLevelForTier((int)DEFINE.GameDefine.eBUILDING_KIND.BARRACK, this.selectedInfo.unitElem.Kind), NTextManager.Instance.GetText(_NrBuildingDataInfo.Name));
            string iconString = string.Empty;
            iconString = "icon_building";
            _NeedInfoarrayNeed.Add(new GridItem_NeedResourceInfo(iconString, needResourcesTxt, bSatisfyBarrack, (int)DEFINE.GameDefine.eBUILDING_KIND.BARRACK, 1,false, DEFINE.GameDefine.eNEED_RESOURCE_TYPE.BUILDING, this));
        }
        if (!bSatisfyResearch)
        {
            var UiInfo = RoyalsocietyUiInfo.Find(reqKey);
            // The research row takes its name and kind from RoyalsocietyUiInfo for the required
            // key.
            _NeedInfoarrayNeed.Add(new GridItem_NeedResourceInfo("icon_Reserch", NTextManager.Instance.GetText(UiInfo.Name), bSatisfyResearch, (int)DEFINE.GameDefine.eBUILDING_KIND.BARRACK, UiInfo.Kind,false, DEFINE.GameDefine.eNEED_RESOURCE_TYPE.SKILL, this));
        }
        SetActive(Components.Label_Alarm, false);

        long iFood = _requiredResource.Food;
        long iOil = _requiredResource.Oil;
        long iIron = _requiredResource.Iron;
        long iSilver = _requiredResource.Silver;       

        //필요재료 표시

        if (iFood > 0)
        {
            // Resource rows appear only for costs above zero. Each is marked satisfied when the
            // current stock covers the cost, and each carries all four totals.
            _NeedInfoarrayNeed.Add(new GridItem_NeedResourceInfo("item_Food_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Food, iFood), (NrTSingleton<User>.Instance.Food >= iFood), DEFINE.GameDefine.eRESOURCE_TYPE.FOOD, iFood, iIron, iOil, iSilver));
        }

        if (iIron > 0)
        {
            _NeedInfoarrayNeed.Add(new GridItem_NeedResourceInfo("item_iron_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Iron, iIron), (NrTSingleton<User>.Instance.Iron >= iIron), DEFINE.GameDefine.eRESOURCE_TYPE.IRON, iFood, iIron, iOil, iSilver));
        }

        if (iOil > 0)
        {
            _NeedInfoarrayNeed.Add(new GridItem_NeedResourceInfo("item_Oil_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Oil, iOil), (NrTSingleton<User>.Instance.Oil >= iOil), DEFINE.GameDefine.eRESOURCE_TYPE.OIL, iFood, iIron, iOil, iSilver));
        }

        if (iSilver > 0)
        {
            _NeedInfoarrayNeed.Add(new GridItem_NeedResourceInfo("item_silver_base", PublicUIMethod.HaveNeedCompareString(NrTSingleton<User>.Instance.Silver, iSilver), (NrTSingleton<User>.Instance.Silver >= iSilver), DEFINE.GameDefine.eRESOURCE_TYPE.SILVER, iFood, iIron, iOil, iSilver));
        }

        Vector2 pos = Vector2.zero;

        // Here the ceiling is MaxHireCount itself. The floor of 1 applies only when a unit has
        // just been selected.
        LimitedCount = MaxHireCount;

        if (bUnitSelect && LimitedCount < 1)
        {
            LimitedCount = 1;
        }

        if (LimitedCount < CurHireCount)
        {
            CurHireCount = LimitedCount;
        }
        
        string iconName = string.Empty;
        // Kinds above 1 use the previous number; Kind 3 gives forge_Simple_002, and Kind 1 gives
        // forge_Simple_001. D3 zero-pads to three digits.
        if (this.selectedInfo.unitElem.Kind > 1)
        {
            //건물 이미지는 오직 3티어부터 있으며.
            iconName = string.Format("forge_Simple_{0:D3}", this.selectedInfo.unitElem.Kind - 1);
        }
        else
        {
            iconName = string.Format("forge_Simple_{0:D3}", this.selectedInfo.unitElem.Kind);
        }

        // A full rebuild replaces all rows. The in-place path only refreshes the texts and checks
        // of rows that already exist.
        if (!bSliderChange)
        {
            gridNeed.RemoveRange(0, gridNeed._dataManager._TotalDataCount);
            gridNeed.InsertRange(0, _NeedInfoarrayNeed);
        }
        else
        {
            Update_Need_Item(iFood, iIron, iOil, iSilver);
        }
    }
    /// <summary>
    /// Refreshes the resource rows already in the need grid with new totals; rows of other types
    /// are passed over.
    /// </summary>
    void Update_Need_Item(long iFood, long iIron, long iOil, long iSilver)
    {
        for (int i = 0; i < gridNeed._dataManager._TotalDataCount; ++i)
        {
            GridItem_NeedResourceInfo info = gridNeed._dataManager._TotalDataList[i] as GridItem_NeedResourceInfo;
            if (info == null)
                continue;
            {
                // Item kinds 1 to 4 are matched to food, iron, oil and silver. Any other kind
                // keeps its text and check but still calls Update.
                if (info._itemKind == 1)
                {
					info._needText = PublicUIMethod.HaveNeedCompareString (NrTSingleton<User>.Instance.Food,iFood);
					info._check = (NrTSingleton<User>.Instance.Food >= iFood);
                }
                else if (info._itemKind == 2)
                {
					info._needText = PublicUIMethod.HaveNeedCompareString (NrTSingleton<User>.Instance.Iron,iIron);
					info._check = (NrTSingleton<User>.Instance.Iron >= iIron);

                }
                else if (info._itemKind == 3)
                {
					info._needText = PublicUIMethod.HaveNeedCompareString (NrTSingleton<User>.Instance.Oil,iOil);
					info._check = (NrTSingleton<User>.Instance.Oil >= iOil);
                }
                else if (info._itemKind == 4)
                {
					info._needText = PublicUIMethod.HaveNeedCompareString (NrTSingleton<User>.Instance.Silver,iSilver);
					info._check = (NrTSingleton<User>.Instance.Silver >= iSilver);
                }
                info.Update();
            }
        }
    }
    /// <summary>
    /// Restores production state when the dialog opens, by finding the barracks in the territory by
    /// position index and looking up its active work.
    /// </summary>
    void SetWorkInfo_ByPosIndex()
    {
        int iPosIdx = buildingController.BuildingData.posIndex;
        _workinfo = null;
        _bIsProducing = false;

        if (!NrTSingleton<Territory>.Instance.BuildingDic.ContainsKey(iPosIdx))
        {
            return;
        }

        BUILD_INFO buildInfo = NrTSingleton<Territory>.Instance.BuildingDic[iPosIdx];

        // A negative index means the building has no work, so the dialog stays in train mode.
        long iWorkIDX = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(buildInfo.i64IDX);
        if (iWorkIDX < 0L)
        {
            return;
        }

        if (NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(iWorkIDX))
        {
            _workinfo = NrTSingleton<Territory>.Instance.WorkDic[iWorkIDX];

            if (null != _sliderTimeleft)
            {
                sliderHire.gameObject.SetActive(false);
                _sliderTimeleft.gameObject.SetActive(true);
            }

            // Same countdown setup as Recv, and production is also marked so the train button acts
            // as speed-up.
            _totalTime = _workinfo.COMPLETETIME - _workinfo.STARTTIME;
            _bIsProducing = true;

            CancelInvoke("Update_TimeLeft");
            InvokeRepeating("Update_TimeLeft", 0, 1);
        }
    }

    public void Update_UnitCount()
    {
        if (NrTSingleton<Territory>.Instance == null)
        {
            return;
        }

        if(this.selectedInfo == null)
        {
            return;
        }
    }
	#region 생산 신청. 및 Send 구문

	/// <summary>
	/// Builds and sends the training request as a FlatBuffer packet, immediate or timed, with the
	/// current resource stock attached. It sends only when the territory check on the building idx
	/// returns true.
	/// </summary>
	void Send_GS_COMMAND_ARMY_TYPE_REQ_For_Hire(int Tier, int hireCount, bool immHire, bool playSound)
    {
        if (NrTSingleton<Territory>.Instance.CheckAreadyRegistWorkAndErrorMessage(this.buildingController.BuildingData.idx))
        {
            if (immHire)
            {
                FlatBuffers.NFlatBufferBuilder.SendBytes<GS_IMMEDIATE_COMMAND_ARMY_REQ>(
                    ePACKET_ID.GS_IMMEDIATE_COMMAND_ARMY_REQ
                    , ePACKET_ID.GS_IMMEDIATE_COMMAND_ARMY_ACK
                    , () =>
                    {
                        if (playSound)
                        {
                            // The sound plays inside the builder callback, so it sounds only when
                            // the packet is actually built.
                            PublicSoundMethod.PlayBarrackTrainSound(Tier);
                        }
                        // The immediate request carries tier, count, position and the four
                        // resource stocks, with gold passed as 0.
                        return GS_IMMEDIATE_COMMAND_ARMY_REQ.CreateGS_IMMEDIATE_COMMAND_ARMY_REQ(
                             NFlatBufferBuilder.FBB
                             , Tier
                             , hireCount
                             , (short)this.buildingController.BuildingData.posIndex
                             , ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, 0)
                         );
                    }
                );
            }
            else
            {
                // Product is the default command type; the cash variant is chosen when items are
                // lacking and immHire is set.
                SByte commandType = (SByte)COMMAND_TYPE.COMMAND_TYPE_ARMY_PRODUCT;
                if(0<_lackItemCount && immHire)
                {
                    commandType = (SByte)COMMAND_TYPE.COMMAND_TYPE_ARMY_PRODUCT_USE_CASH;
                }
                FlatBuffers.NFlatBufferBuilder.SendBytes<GS_COMMAND_ARMY_TYPE_REQ>(
                    ePACKET_ID.GS_COMMAND_ARMY_TYPE_REQ
                    , ePACKET_ID.GS_COMMAND_ARMY_TYPE_ACK
                    , () =>
                    {
                        if (playSound)
                        {
                            PublicSoundMethod.PlayBarrackTrainSound(Tier);
                        }
                        // immHire travels as an sbyte 0 or 1, and this asset includes the player's
                        // gold.
                        return GS_COMMAND_ARMY_TYPE_REQ.CreateGS_COMMAND_ARMY_TYPE_REQ(
                             NFlatBufferBuilder.FBB
                             , commandType
                             , Tier
                             , hireCount
                             , (short)this.buildingController.BuildingData.posIndex
                             , (sbyte)Convert.ToByte(immHire)
                             , ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold)  
                         );
                    }
                );
            }
        }
    }

	#endregion

	#region ScrollGridChange
	public override InfinityGrid GetInfinityGrid()
	{
		// Exposes the army grid to the base form's scroll-grid handling.
		return gridArmy;
	}
	/// <summary>
	/// Finds the army-grid index of the entry whose unit Kind matches. It returns (index, -1) on a
	/// match and (-1, -1) for a null grid or no match.
	/// </summary>
	public override KeyValuePair<int, int> GetInfinityGridItemIndexByKind(InfinityGrid infinityGrid, int itemKind)
	{
		if(null == infinityGrid)
		{
			return new KeyValuePair<int, int>(-1, -1);
		}
		for(int i=0; i<infinityGrid._dataManager._TotalDataList.Count; ++i)
		{
			var o = infinityGrid._dataManager._TotalDataList[i];
			var data = o as BarrackGridItemInfo;
			if( null == data || null == data.unitElem)
			{
				continue;
			}

			if( data.unitElem.Kind == itemKind )
			{
				return new KeyValuePair<int, int>(i, -1);
			}
		}
		return new KeyValuePair<int, int>(-1, -1);
	}
	#endregion
    #region Component
    /// <summary>
    /// Keys passed to GetControl, SetActive, BindEvent and SetText to reach this dialog's controls.
    /// </summary>
    public enum Components
    {
        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
        Button_Gold,
        Sprite_Goldbox,
        Sprite_Gold,

        Button_Built,
        Button_ImmBuilt,
        Button_Return,
        Button_DetailInfo,



        Grid_Item,
        Grid_NeedCondiotion,
        DotIndicator,

        Label_Need,
        Label_Alarm,

        Label_Food,
        Label_Iron,
        Label_Oil,
        Label_Silver,

        Label_Name,


        Label_Built,
        Label_BuiltTime,
        Label_GoldNum,
        Label_ImmBuilt,

        Sprite_Clock,
        Slider_Timeleft,
        Label_TimeLeft,

        Sprite_ImmBuilt,
        Sprite_Built,

        Button_360Preview,

        DetailInfo_Aircraft,
        Label_Grade,
        DetailInfo,
        Label_SelectUnitTier,
        Sprite_SelectUnitType,
        Label_SelectUnitType,
        Slider_Hire,
        Input_Recruit,
        Button_Sprite_Plus,
        Button_Sprite_Minus,
        Label_Owned,
        Button_ListBook,
        Texture_Unit,
		Texture_BG,
        FX_UI_Button_SpeededUp,
    }
	UITexture textureUnit;
	private UILabel _lbOwned;
	private UILabel _lbSelectUnitTier;
	private UISprite _spSelectUnitType;
	private UILabel _lbSelectUnitType;
    #endregion

    static CloseFunc cid = null;
    
    /// <summary>
    /// Loads the vehicle background texture from the asset bundles into Texture_BG; Open calls it
    /// last.
    /// </summary>
    void ChangeBG()
	{
		string path = "Assets/Bundles/UI/Texture/Vehicle_Tex/UITex_Vehicle_BG.tga";
		this.GetControl<UITexture> (Components.Texture_BG).mainTexture = Assets.Bundles.Load<Texture>(path);
	}

    /// <summary>
    /// Cached buffed cost of the current order. Calc_NeedResource fills it, and IsHirePossible,
    /// IsImmHirePossible and SetGrid_Need_Item read it, so they see the values from the most recent
    /// Calc_NeedResource run.
    /// </summary>
    BuffAssistant.RequireToProduce _requiredResource = new BuffAssistant.RequireToProduce();

    public GameObject _NeedGridItemPrefab;

    private TopResourceBar _topResourceBar;
    private UILabel _lblTime;

    private UILabel labelBuilt;

    private Color _goldColor;
    private Color _timeColor;
    private Color _generalColor;

    /// <summary>
    /// The preview offers no neighbor navigation from this dialog, so both arrow callbacks report
    /// false.
    /// </summary>
    bool Hangar360PreviewDlg.IHangar360Caller.OnClickLeft()
    {
        return false;
    }

    bool Hangar360PreviewDlg.IHangar360Caller.OnClickRight()
    {
        return false;
    }

    /// <summary>
    /// Shows this dialog again, since it was hidden when the preview opened.
    /// </summary>
    bool Hangar360PreviewDlg.IHangar360Caller.OnReturn()
    {
        Show();
        return true;
    }

    /// <summary>
    /// Returns the barracks level that unlocks the given tier, as BuildingInfo defines it.
    /// </summary>
    public int FindArmyLevel(int selectTier)
    {
        return Datas.BuildingInfo.GetLevelForTier((int)DEFINE.GameDefine.eBUILDING_KIND.BARRACK, selectTier);
    }
}
