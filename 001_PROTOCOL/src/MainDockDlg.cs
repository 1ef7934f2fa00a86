/*
 * Lists the user's ships in a scrolling grid, shows the resource amounts, name, description, owned
 * count and a 3D model of whichever item is centered, and sells the selected ship. Init prepares
 * both grids and registers OnCenterCallback, Open fills the resource labels and finds the model
 * root, and Show fills the ship grid. Centering an item sets selectShipItemInfo, which SellShip
 * and SetShipModel then read. The displayed model and its pool key (_goShipModel, RecyclerKind)
 * persist between centerings and go back to RecycleManager either on the next centering or in
 * Close_End, which also empties the grid and clears the selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Datas;
using ScrollGrid;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class MainDockDlg : UIForm
{
    /// <summary>
    /// These values are handed to BindControl, GetControl, GetGameObject, BindEvent and SetText to
    /// address the dialog's controls.
    /// </summary>
    public enum Components
    {
        Button_Sell,
        Button_ImmBuilt,		// 즉시 완성
        Button_Return,						// 빠져나가기

        GridItem_Ship,		// 슈팅 그리드 예시
        Grid_Ship,        // 슈팅 그리드
        Grid_NeedCondiotion,        // 필요 재료

        Label_Food,			// 식량
        Label_Iron,		// 철
        Label_Oil, // 기름
        Label_Silver,		// 은
        Label_Name,			// 선종 이름
        Label_Own,				// 소유
        Label_Description,		// 선종 설명

        Button_DetailInfo,


        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
    }

    // 그리드 데이터 //
    InfinityGrid _GridShip;					    // 스크롤 그리드
    InfinityGrid _GridNeed;					    // 스크롤 그리드
    public GameObject _ShipGridItemPrefab;	    // 그리드 예시 오브젝트
    /// <summary>
    /// Null until an item is centered and again after Close_End; SellShip checks it before selling.
    /// </summary>
    GridItem_ShipInfo selectShipItemInfo;       // 그리드 슈팅 정보
    public GameObject _NeedGridItemPrefab;		// 그리드 필요 재료 정보
    // 그리드 데이터 //
    Transform _trShipRoot;                      // 배 모델링 Root
    /// <summary>
    /// Pooled instance; it is returned to RecycleManager under RecyclerKind rather than destroyed.
    /// </summary>
    GameObject _goShipModel;                    // 배 모델링

    /// <summary>
    /// Filled by ref from MakeShipRecycleModel; release paths run only while it is above zero.
    /// </summary>
    int RecyclerKind;

    public MainDockDlg()
        : base()
    {
    }
    /// <summary>
    /// Each grid's serialized item template gets its item component and is hidden before the grid
    /// is initialized with an empty list. At this point the ship grid has no rolling objects yet,
    /// so the closing glow reset returns at once.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _GridShip       = GetControl<InfinityGrid>(Components.Grid_Ship);				            // grid
        _GridNeed       = GetControl<InfinityGrid>(Components.Grid_NeedCondiotion);				// grid
        _ShipGridItemPrefab = _GridShip._serializeInfo.item;				                            // grid 아이템
        _ShipGridItemPrefab.AddComponent<GridItem_ShipUnit>();
        _ShipGridItemPrefab.SetActive(false);
        // Registered once here; every later centering of a ship item drives selection, scaling and
        // model creation.
        _GridShip.AddOnCenterCallback(OnCenterCallback);

        _NeedGridItemPrefab = _GridNeed._serializeInfo.item;				                            // grid 아이템
        _NeedGridItemPrefab.AddComponent<GridItem_NeedResource>();
        _NeedGridItemPrefab.SetActive(false);
        // 초기값 //
        List<object> shipList = new List<object>();
        _GridShip.Init(shipList, _ShipGridItemPrefab);

        List<object> needList = new List<object>();
        _GridNeed.Init(needList, _NeedGridItemPrefab);

        SetGlow_AllGridItem(false);
    }

    public override void BindUIControls()
    {
        // 부모 UI 컨트롤을 본다.
        base.BindUIControls();

        // 컨트롤들과 변수들 연결
        BindControl<Components>();
    }
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Sell, SellShip);
        // Return goes through Close, so the model release and grid clearing happen in Close_End.
        BindEvent<UIButton>(Components.Button_Return, Close);

        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
    }

    /// <summary>
    /// With nothing selected only a click sound plays; otherwise the selected ship's UID is sold.
    /// </summary>
    public void SellShip()
    {
        if (selectShipItemInfo == null)
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
            return;
        }

        SellShipProcess(selectShipItemInfo.shipUID);
    }

    /// <summary>
    /// Resource labels are filled once per open from the User singleton and are not refreshed
    /// elsewhere in this class.
    /// </summary>
    public override void Open()
    {
        base.Open();

        // 주둔지 나갈 buttons hide
        PublicUIMethod.HideBackUI();
        // 정보//
        GetControl<UILabel>(Components.Label_Food).text      = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);
        GetControl<UILabel>(Components.Label_Iron).text  = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);
        GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
        GetControl<UILabel>(Components.Label_Silver).text     = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);
        GetGameObject(Components.Button_DetailInfo).gameObject.SetActive(false);
        // 배값 //
        _trShipRoot = transform.FindChildRecursive("3DShipRoot");
    }

    /// <summary>
    /// The grid is rebuilt on every Show; Close_End empties it, so items do not pile up across
    /// openings.
    /// </summary>
    public override void Show()
    {
        base.Show();
        SetAllDockInfo();
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
        base.Close_End();

        // 주둔지로 돌아가면 buttons show
        PublicUIMethod.ShowBackUI();

        // The model's head-up icon is turned back on before pooling, because SetShipModel hid it.
        if (_goShipModel != null && RecyclerKind > 0)
        {       
            PublicMethod.VisibleHeadUpIcon(_goShipModel, true);
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
            _goShipModel = null;
        }
        
        // Removes all items from index 0 to the full data count, leaving the grid empty for the
        // next SetAllDockInfo.
        _GridShip.RemoveRange(0, _GridShip._dataManager._TotalDataCount);
        selectShipItemInfo = null;

        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// Order matters: selection is stored first because SetShipModel reads selectShipItemInfo, and
    /// all items are reset to scale one before the centered item's tween restarts.
    /// </summary>
    void OnCenterCallback(GameObject centeredObject)
    {
        if (centeredObject == null)
            return;

        SelectShipyardShipInfo(centeredObject.GetComponent<GridItem_ShipUnit>());
        SetInitScaling();
        OnDragFinished(centeredObject);
        SetShipModel();
    }

    /// <summary>
    /// Restarts the item's scale tween from its current scale to the tween's own target and
    /// duration; items without a TweenScale only play the sound.
    /// </summary>
    void OnDragFinished(GameObject centerObject)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        TweenScale t = centerObject.GetComponent<TweenScale>();
        if (t)
        {
            TweenScale.Begin(centerObject, t.duration, t.to);
        }
    }

    void SetInitScaling()
    {
        if (_GridShip._rollingObjManager.RollingObjList.Count == 0)
        {
            return;
        }

        // Null slots are skipped; every other rolling object has its tween disabled and its scale
        // set to one.
        for (int i = 0; i < _GridShip._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_GridShip._rollingObjManager.RollingObjList[i] == null)
                continue;

            TweenScale t = _GridShip._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
            t.enabled = false;
            _GridShip._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }

    // 선종들 그리드 생성 //
    public void SetAllDockInfo()
    {   
        GridItem_ShipInfo item = null;
        List<object> shipList = new List<object>();
        shipList.Clear();

        // With no ships at all the method returns before touching the grid.
        if (NrTSingleton<Territory>.Instance.ShipDic.Count <= 0)
            return;

        // 선종 리스트 //
        int cnt = 0;
        foreach (PROTOCOL.COMMON.SHIP_INFO shipInfo in NrTSingleton<Territory>.Instance.ShipDic.Values)
        {
            if (shipInfo == null)
                continue;

            ShipInfoData data = ShipInfo.Find(shipInfo.ShipKind);
            if (data == null)
                continue;

            Ship userShipInfo = NrTSingleton<User>.Instance.GetShipInfo(shipInfo.shipUID);

            if (userShipInfo == null)
                continue;

            if (userShipInfo.m_posIndex < 0)
				continue;

			if (userShipInfo.ShipGroupID > 0)
				continue;

			item            = new GridItem_ShipInfo(data);
            item.shipUID    = shipInfo.shipUID;
            item.shipIndex  = cnt;
            item.shipKind   = data.Kind;
            item.strName    = NTextManager.Instance.GetText(data.Name);
            shipList.Add(item);
            cnt++;
        }

        // 선종 그리드로 셋팅 //
        _GridShip.InsertRange(0, shipList);
        _GridShip.JumpOnTarget(0);
    }

    /// <summary>
    /// The selected kind and the current building's posIndex, narrowed to short, go with the sale,
    /// and the dialog closes right after the call without waiting for a reply.
    /// </summary>
    public void SellShipProcess(long shipID)
    {
        Ship.SellShip( shipID, selectShipItemInfo.shipKind, (short)TerritoryBuildingController.CurBuildingController.BuildingData.posIndex );
        Close();
    }

    // 배에 대한 정보(선종, 필요 재료) 셋팅 //
    void SelectShipyardShipInfo(GridItem_ShipUnit gridItemUnit)
    {
        if (gridItemUnit == null)
            return;

        if (gridItemUnit.Info == null)
            return;

        selectShipItemInfo = gridItemUnit.Info;
     
        // 필요 재료 그리드 새로고침 //
        _GridNeed.RemoveRange(0, _GridNeed._dataManager._TotalDataCount);

        // 필요 재료 그리드 //
        SetGrid_Need_Item(gridItemUnit);

        // 선종 이름, 설명 //
        ShipInfoData shipKindInfo = ShipInfo.Find(selectShipItemInfo.shipKind);
        if (shipKindInfo != null)
			SetText(Components.Label_Description, string.Format("{0}",NTextManager.Instance.GetText(shipKindInfo.Instruction)));
        SetText(Components.Label_Name, string.Format("{0}",NTextManager.Instance.GetText(shipKindInfo.Name)));

        // 선종 소유 갯수 //    
        int ownNum = NrTSingleton<Territory>.Instance.GetShipNumByKind(gridItemUnit.Info.shipKind);
		// The owned count of this kind is put into a localized format string.
		SetText(Components.Label_Own, string.Format(NTextManager.Instance.GetText("UI_BARRACK_CURRENT_COUNT_TROOP_FORMAT"), ownNum) );

        // Grid에 의해 Glow 해제
        SetGlow_AllGridItem(false);
        // Every item's glow goes off first, so only the centered item glows.
        gridItemUnit.SetGlow(true);
    }

    /// <summary>
    /// Shows a percentage of each cost, rounded up. It starts at 30 and adds Value1 read as parts
    /// of 10000. Example: Value1 2500 gives 30 + 25 = 55, so a food cost of 1000 shows ceil(550.0)
    /// = 550, and a cost of 7 at 30 shows ceil(2.1) = 3. If there is no building data, the grid
    /// stays empty.
    /// </summary>
    void SetGrid_Need_Item(GridItem_ShipUnit gridItemUnit)
    {
        List<object> resourceList   = new List<object>();

        // 수종별 재료 정보 //

        BuildingInfoData temp = BuildingInfo.Find(TerritoryBuildingController.CurBuildingController.BuildingData.kind, TerritoryBuildingController.CurBuildingController.BuildingData.Level);
        if (temp == null)
            return;

        int discount = 30;// basicboost
        discount += (int)(((float)temp.Value1 / 10000) * 100f);

        int food    = Mathf.CeilToInt(gridItemUnit.Info.foodCost    * discount / 100f);
        int iron    = Mathf.CeilToInt(gridItemUnit.Info.ironCost    * discount / 100f);
        int oil     = Mathf.CeilToInt(gridItemUnit.Info.oilCost     * discount / 100f);
        int silver  = Mathf.CeilToInt(gridItemUnit.Info.silverCost  * discount / 100f);

        // Each entry carries its own resource type plus all four amounts, alongside its icon name
        // and thousands-separated label.
        resourceList.Add(new GridItem_NeedResourceInfo("icon_resource_bread", PublicUIMethod.ThousandSeparateString(food), true, DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_FOOD, food, iron, oil, silver));
        resourceList.Add(new GridItem_NeedResourceInfo("icon_resource_iron", PublicUIMethod.ThousandSeparateString(iron), true, DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_IRON, food, iron, oil, silver));
        resourceList.Add(new GridItem_NeedResourceInfo("icon_resource_wood", PublicUIMethod.ThousandSeparateString(oil), true, DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_OIL, food, iron, oil, silver));
        resourceList.Add(new GridItem_NeedResourceInfo("icon_resource_silver", PublicUIMethod.ThousandSeparateString(silver), true, DEFINE.GameDefine.eRESOURCE_TYPE.RESOURCE_SILVER, food, iron, oil, silver));

        _GridNeed.InsertRange(0, resourceList);
        _GridNeed.CenterOnTarget(0);
    }

    // 그리의 모든 아이템 Glow 끔/킴 //
    void SetGlow_AllGridItem(bool pState)
    {
        if (_GridShip._rollingObjManager.RollingObjList.Count == 0)
        {
            return;
        }

        GridItem_ShipUnit item = null;

        for (int i = 0; i < _GridShip._rollingObjManager.RollingObjList.Count; i++)
        {
            if (_GridShip._rollingObjManager.RollingObjList[i] == null)
                continue;

            item = _GridShip._rollingObjManager.RollingObjList[i]._obj.GetComponent<GridItem_ShipUnit>();
            if (item == null) return;
            item.SetGlow(pState);
        }
    }

    // 배 모델링 생성 //
    void SetShipModel()
    {   
        // 이전 모델링은 제거 //
        if (_goShipModel != null && RecyclerKind > 0)
        {
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
            _goShipModel = null;
        }

        // Returns with no model shown if the kind data or user ship is missing or creation fails;
        // in those cases the main UI call below is skipped too.
        if (_goShipModel == null)
        {
            ShipInfoData shipKindInfo = ShipInfo.Find(selectShipItemInfo.shipKind);
            if (shipKindInfo == null)
                return;
            Ship userShipInfo = NrTSingleton<User>.Instance.GetShipInfo(selectShipItemInfo.shipUID);
            if (userShipInfo == null)
                return;
            
            // RecyclerKind is written here by ref and later decides how the instance is released.
            _goShipModel = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.BUILDING_TERRITORY_PREVIEW_SHIP_OBJ, selectShipItemInfo.shipKind, ref this.RecyclerKind);
            if (_goShipModel == null)
            {
                return;
            }
            
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);
            PublicMethod.VisibleHeadUpIcon(_goShipModel, false);
            _goShipModel.SetActive(true);
            _goShipModel.transform.parent = _trShipRoot.transform;
            // Sets the whole hierarchy to the NGUI_3D layer, placed at the root's origin with no
            // rotation and scaled by 100.
            _goShipModel.transform.SetLayersRecursively("NGUI_3D");
            _goShipModel.transform.localPosition = Vector3.zero;
            _goShipModel.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            _goShipModel.transform.localScale = new Vector3(100f, 100f, 100f);

            ShipDyeController sailDyeController = _goShipModel.GetComponent<ShipDyeController>();
            if (sailDyeController != null)
            {
                // A sail painting is applied only when the ship has one and the model has a
                // ShipDyeController.
                PROTOCOL.COMMON.SHIP_SAIL_PAINTING SelectedSailPainting = userShipInfo.GetShipSailPaintingInfo();
                if (SelectedSailPainting != null)
                    sailDyeController.SetShipPattern(ref SelectedSailPainting);
            }

            ShipAniController anicom = _goShipModel.gameObject.GetComponentInChildren<ShipAniController>();
            if (anicom != null)
            {
                // The model gets the territory idle wave and its damage state turned off.
                anicom.MakeShipWaveObject( ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);
                anicom.SetDamageLevel(ShipAniController.DamageState.OFF, true); 
            }
        }

        // 조선소에서는 버튼들을 눌러줘야 한다.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

    }

    #region 자원 구매 + 소모값
    /// <summary>
    /// Each resource button opens the purchase dialog for its own resource.
    /// </summary>
    void OnClick_ResourceFood()
    {
        PurchaseResourceDlg.OpenFood();
    }

    void OnClick_ResourceIron()
    {
        PurchaseResourceDlg.OpenIron();
    }

    void OnClick_ResourceOil()
    {
        PurchaseResourceDlg.OpenOil();
    }

    void OnClick_ResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver();
    }

    #endregion
}
