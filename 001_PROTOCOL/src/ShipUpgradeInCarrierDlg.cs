/*
 * Shows one selected ship's upgrade options in a four-row grid, next to a pooled 3D model of that
 * ship, a progress bar for an ongoing work item and the ship's upgrade point total. InitShipData
 * or SetShipInfo must set _SelectShipID and _SelectShipKind first, because CreateList, SetShipName
 * and GetUpgradePoint all read them. They then rebuild the grid rows, swap the model for a fresh
 * pooled one and collect its camera points and shadow. UIUpdate keeps the progress bar and point
 * label current. A user resource change refreshes the rows in place through RefreshWithoutCreate.
 * Close_End returns the model and gold box effect to their pools, and CloseProcess clears the
 * rows.
 */
using Datas;
using GameLogic.BuffEx;
using PROTOCOL.COMMON;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Dialog form driven by the UIForm lifecycle. Init builds the empty grid, the Bind methods wire
/// controls and buttons, and the ship-selection methods fill in the content.
/// </summary>
public class ShipUpgradeInCarrierDlg : UIForm
{
    /// <summary>
    /// Keys that BindUIControls registers with BindControl&lt;Components&gt;. GetControl and
    /// BindEvent then look controls up by these values.
    /// </summary>
    public enum Components
    {
        Grid_Upgrade,
        Button_Return,
        Button_Gold,
        Sprite_Goldbox,

        Button_Test1,
        Button_Test2,
        Button_Test3,

        Slider_Progress,
        Label_LeftTime,
        Label_NoUpgrade,
        Label_UpgradePoint,
        Label_ShipName2,
        Button_Left,
        Button_Right,
    }


    public enum MaterialType
    {
        Normal,
        Silhouette
    }

    private InfinityGrid _GridInfinity;
    private GameObject _goShipModel;
    private UISlider _slider;
    private UILabel _lblRemainTime;
    private UILabel _lblShipName;
    private WORK_INFO _workInfo;
    private Transform _trShipRoot;
    private Transform _trCamRot;
    private Transform _trCamera_ShipUpgrade;
    private GameObject _goShadow;
    private GameObject _upgradeEffect;
    private GameObject _goldBoxEffect;
    /// <summary>
    /// Pool kind that MakeShipRecycleModel writes back through ref. The model is returned to the
    /// pool only while this is above zero.
    /// </summary>
    private int RecyclerKind;
    private TopResourceBar _topResourceBar;
    private bool _bUpgradeMaster = false;
    private bool _bLowUpgradePoint = false;
    /// <summary>
    /// Camera points named "p0", "p1" and so on, taken from the dialog's hierarchy when a model
    /// with a ShipSilhouetteController is built. Entry 0 is the default view used by
    /// CancelUpgradeButton.
    /// </summary>
    private List<Transform> _trShipCamPoint = new List<Transform>();
    private int _iLowestUpgradePoint = 200;
    /// <summary>
    /// A value of zero or less means no ship is selected. CloseProcess reopens the unit setting
    /// dialog only when this is above zero.
    /// </summary>
    public long _SelectShipID;
    public int _SelectShipKind;

    public WORK_INFO WorkInfo
    {
        get { return _workInfo; }
        set { _workInfo = value; }
    }

    public int LowestUpgradePoint
    {
        get { return _iLowestUpgradePoint; }
    }

    public bool UpgradeMaster
    {
        get { return _bUpgradeMaster; }
    }

    public bool LowUpgradePoint
    {
        get { return _bLowUpgradePoint; }
    }

    /// <summary>
    /// Subscribes while the form is active and unsubscribes in OnDisable, so a hidden dialog stops
    /// reacting to resource changes.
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
    /// Passes false so a pending WaitImmUpgradeComplete flag survives a plain resource change. The
    /// slot data is updated in place without rebuilding the grid rows.
    /// </summary>
    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
        RefreshWithoutCreate(false);
    }

    public GameObject UpgradeEffect
    {
        get { return _upgradeEffect; }
        set { _upgradeEffect = value; }
    }

    /// <summary>
    /// RefreshWithoutCreate clears this when called with its default of true. Nothing in this class
    /// sets it to true.
    /// </summary>
    public bool WaitImmUpgradeComplete
    {
        get;
        set;
    }

    /// <summary>
    /// Prepares the grid with no data. Rows are inserted later by CreateList after a ship is
    /// chosen.
    /// </summary>
    public override void Init()
    {
        base.Init();

        _GridInfinity = GetControl<InfinityGrid>(Components.Grid_Upgrade);

        // The serialized template item gets the row view component and is hidden, so only
        // instances the grid creates are visible.
        GameObject item = _GridInfinity._serializeInfo.item;
        item.AddComponent<GridItem_ShipUpgradeInCarrier>();
        item.SetActive(false);

        List<object> objs = new List<object>();
        _GridInfinity.Init(objs, item);

        _slider = GetControl<UISlider>(Components.Slider_Progress);
        _lblRemainTime = GetControl<UILabel>(Components.Label_LeftTime);
        _lblShipName = GetControl<UILabel>(Components.Label_ShipName2);

        // The strengthen effect is optional. When found it starts hidden, and Open hides it again
        // on each opening.
        Transform transUpgradeEff = transform.FindChildRecursive("FX_UI_Strengthen");
        if (transUpgradeEff != null)
        {
            _upgradeEffect = transUpgradeEff.gameObject;
            _upgradeEffect.SetActive(false);
        }

        // Reuses a TopResourceBar already on this object and adds one only if none exists.
        // OnChangeUserResource and the ship-selection methods rely on it being set.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if(_topResourceBar == null)
        {
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        }

        _topResourceBar.Init(gameObject);   
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, Click_Return);
        this.BindEvent<UIButton>(Components.Button_Right, Click_Right);
        this.BindEvent<UIButton>(Components.Button_Left, Click_Left);
        this.BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
    }

    #region Ship Upgrade
    /// <summary>
    /// Selects a ship by id and kind and builds the grid, model and effects. The work info found
    /// here only decides whether the progress bar or the NoUpgrade label is shown; _workInfo itself
    /// is left unchanged.
    /// </summary>
    public void InitShipData(long shipUID, int shipKind)
    {
        _SelectShipID = shipUID;
        _SelectShipKind = shipKind;

        WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfoByTargetIDX(shipUID);
        if (workInfo != null)
        {
            _slider.gameObject.SetActive(true);
            GetControl<UILabel>(Components.Label_NoUpgrade).gameObject.SetActive(false);
        }
        else
        {
            _slider.gameObject.SetActive(false);
            GetControl<UILabel>(Components.Label_NoUpgrade).gameObject.SetActive(true);
        }

        // CreateList reads _SelectShipID, so it has to come after the id is stored.
        CreateList();

        _trCamRot = transform.FindChildRecursive("LookAt");
        _trCamera_ShipUpgrade = transform.FindChildRecursive("Camera_ShipUpgrade");
        _trShipRoot = transform.FindChildRecursive("3DShipRoot");

        // Returns any earlier model to its pool so the next block builds a fresh one. If a model
        // exists but RecyclerKind is not above zero, the old model is kept and the whole setup
        // block is skipped.
        if (_goShipModel != null && RecyclerKind > 0)
        {
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
            _goShipModel = null;
        }

        if (_goShipModel == null)
        {
            Ship ship = User.Instance.GetShipInfo(shipUID);

            // Returning here also skips the gold box effect, the resource bar update and hiding
            // the main UI.
            if (ship == null)
            {
                return;
            }

            // RecyclerKind is written through ref, and later releases use it.
            _goShipModel = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.TERRITORY_INFO_SHIP, ship.ShipKind, ref RecyclerKind);
            if (_goShipModel == null)
            {
                // No model is stored, so the next pick tries again. Returning here skips the name,
                // camera, shadow and gold box setup.
                return;
            }

            _goShipModel.SetActive(true);
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel); //기본적인 레이어 값 세팅 한번 해줍니다.
            PublicMethod.VisibleHeadUpIcon(_goShipModel, false);    //타이틀 UI는 제거합니다.

            _goShipModel.transform.parent = _trShipRoot.transform;
            _goShipModel.transform.SetLayersRecursively("NGUI_3D");
            _goShipModel.transform.localPosition = Vector3.zero;
            _goShipModel.transform.localRotation = Quaternion.Euler(0, 0, 0);
            // Scales the model up 100 times for the NGUI 3D layer and mirrors it on x through the
            // negative value.
            _goShipModel.transform.localScale = new Vector3(-100, 100, 100);

            //무늬설정 하라면서요. + 실루엣 설정도 해야져?
            ShipDyeController shipDyeController = _goShipModel.GetComponent<ShipDyeController>();
            if (shipDyeController != null)
            {
                var shipSailPaintingInfo = ship.GetShipSailPaintingInfo();
                if (shipSailPaintingInfo != null)
                {
                    shipDyeController.SetShipPattern(ref shipSailPaintingInfo);
                }
            }

            //전체 실루엣이나 몽롱이펙트처럼 여러 오브젝트를 전환시켜줘야할때...
            ShipSilhouetteController shipSilhouetteController = _goShipModel.GetComponent<ShipSilhouetteController>();
            if (shipSilhouetteController != null)
            {
                // One camera point "p0", "p1", … is looked up for each entry in objData.
                // CancelUpgradeButton and Select_UpgradeButton move the camera onto these points.
                for (int i = 0; i < shipSilhouetteController.objData.Count; i++)
                {
                    _trShipCamPoint.Add(transform.FindChildRecursive("p" + i));
                }
            }

            // The shadow object is searched among the children. Select_UpgradeButton hides it and
            // CancelUpgradeButton shows it again.
            ShadowController shadowController = _goShipModel.GetComponentInChildren<ShadowController>();
            if (shadowController != null)
            {
                _goShadow = shadowController.gameObject;
            }

            ShipAniController shipAniCtrl = _goShipModel.GetComponent<ShipAniController>();
            if (shipAniCtrl != null)
            {
                shipAniCtrl.MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);
            }

            // Reads _SelectShipKind, set at the top of this method.
            SetShipName();
            // Puts the camera on the default point 0 and resets the silhouette to part 0.
            CancelUpgradeButton();
        }

        // The gold box effect is acquired only once while the dialog stays open. Close_End
        // releases it and sets the field back to null.
        if (null == _goldBoxEffect)
        {
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_RECYCLE_GOLDBOX_018, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }

        _topResourceBar.UpdateResource();

        // Hides the main UI while this dialog is up. Close_End shows it again.
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }


    public override void Open()
    {
        base.Open();

        if (_upgradeEffect != null)
            _upgradeEffect.SetActive(false);
    }
    /// <summary>
    /// Selects a ship by id alone and ignores ids of zero or less. Unlike InitShipData, it clears
    /// the existing rows first, takes the kind from the ship record, stores the work info in
    /// _workInfo and hides the unit setting dialog.
    /// </summary>
    public void SetShipInfo(long shipID)
    {
        if (shipID <= 0)
        {
            return;
        }

        //함선별 업그레이드 셋팅하고..
        _GridInfinity.RemoveRange(0, _GridInfinity._dataManager._TotalDataCount);
        _SelectShipID = shipID;

        Ship ship = User.Instance.GetShipInfo(shipID);

        // The grid is already empty and _SelectShipID already updated when this return is taken.
        if (ship == null)
        {
            return;
        }

        _SelectShipKind = ship.ShipKind;

        // Stored so that Update_TimeProgress can compute the bar from it each frame.
        _workInfo = NrTSingleton<Territory>.Instance.GetWorkInfoByTargetIDX(shipID);
        if (_workInfo != null)
        {
            _slider.gameObject.SetActive(true);
            GetControl<UILabel>(Components.Label_NoUpgrade).gameObject.SetActive(false);
        }
        else
        {
            _slider.gameObject.SetActive(false);
            GetControl<UILabel>(Components.Label_NoUpgrade).gameObject.SetActive(true);
        }

        CreateList();

        _trCamRot = transform.FindChildRecursive("LookAt");
        _trCamera_ShipUpgrade = transform.FindChildRecursive("Camera_ShipUpgrade");
        _trShipRoot = transform.FindChildRecursive("3DShipRoot");

        if (_goShipModel != null && RecyclerKind > 0)
        {
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
            _goShipModel = null;
        }

        if (_goShipModel == null)
        {
            Ship instanceShip = User.Instance.GetShipInfo(shipID);

            if (instanceShip == null)
            {
                return;
            }

            _goShipModel = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.TERRITORY_INFO_SHIP, instanceShip.ShipKind, ref RecyclerKind);
            if (_goShipModel == null)
            {
                return;
            }

            _goShipModel.SetActive(true);
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel); //기본적인 레이어 값 세팅 한번 해줍니다.
            PublicMethod.VisibleHeadUpIcon(_goShipModel, false);    //타이틀 UI는 제거합니다.

            _goShipModel.transform.parent = _trShipRoot.transform;
            _goShipModel.transform.SetLayersRecursively("NGUI_3D");
            _goShipModel.transform.localPosition = Vector3.zero;
            _goShipModel.transform.localRotation = Quaternion.Euler(0, 0, 0);
            _goShipModel.transform.localScale = new Vector3(-100, 100, 100);

            //무늬설정 하라면서요. + 실루엣 설정도 해야져?
            ShipDyeController shipDyeController = _goShipModel.GetComponent<ShipDyeController>();
            if (shipDyeController != null)
            {
                var shipSailPaintingInfo = instanceShip.GetShipSailPaintingInfo();
                if (shipSailPaintingInfo != null)
                {
                    shipDyeController.SetShipPattern(ref shipSailPaintingInfo);
                }
            }

            //전체 실루엣이나 몽롱이펙트처럼 여러 오브젝트를 전환시켜줘야할때...
            ShipSilhouetteController shipSilhouetteController = _goShipModel.GetComponent<ShipSilhouetteController>();
            if (shipSilhouetteController != null)
            {
                for (int i = 0; i < shipSilhouetteController.objData.Count; i++)
                {
                    _trShipCamPoint.Add(transform.FindChildRecursive("p" + i));
                }
            }

            ShadowController shadowController = _goShipModel.GetComponentInChildren<ShadowController>();
            if (shadowController != null)
            {
                _goShadow = shadowController.gameObject;
            }

            ShipAniController shipAniCtrl = _goShipModel.GetComponent<ShipAniController>();
            if (shipAniCtrl != null)
            {
                shipAniCtrl.MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);
            }

            SetShipName();
            CancelUpgradeButton();
        }

        if (null == _goldBoxEffect)
        {
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_RECYCLE_GOLDBOX_018, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }

        _topResourceBar.UpdateResource();

        // Hides the unit setting dialog while this one is open. CloseProcess makes it active
        // again.
        UnitSettingDlg dlg = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg");

        if(dlg != null && dlg.gameObject.activeInHierarchy)
        {
            dlg.gameObject.SetActive(false);
        }        

        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// Scans the grid's live row objects for the one showing data index 0. Slots with index -1 or
    /// no object are skipped. Returns null when row 0 is not currently instantiated.
    /// </summary>
    private GridItem_ShipUpgradeInCarrier GetFirstItem()
    {
        foreach (var item in _GridInfinity._rollingObjManager.RollingObjList)
        {
            if (item == null || item._idx == -1)
                continue;

            if (item._obj == null)
                continue;

            if (item._idx == 0)
            {
                var shipUpgradeInCarrierItem = item._obj.GetComponent<GridItem_ShipUpgradeInCarrier>();
                if (shipUpgradeInCarrierItem != null)
                    return shipUpgradeInCarrierItem;
            }
        }   
        return null;
    }

    /// <summary>
    /// Returns the upgrade item of the first row's view, or null when that row is not instantiated.
    /// </summary>
    public GameObject GetFirstUpgradeItem()
    {
        GridItem_ShipUpgradeInCarrier shipUpgradeInCarrierItem = GetFirstItem();

        if (shipUpgradeInCarrierItem != null)
            return shipUpgradeInCarrierItem.GetUpgradeItem();

        return null;
    }

    /// <summary>
    /// Returns the upgrade button of the first row's view, or null when that row is not
    /// instantiated.
    /// </summary>
    public GameObject GetFirstUpgradeButton()
    {
        GridItem_ShipUpgradeInCarrier shipUpgradeInCarrierItem = GetFirstItem();

        if (shipUpgradeInCarrierItem != null)
            return shipUpgradeInCarrierItem.GetUpgradeButton();

        return null;
    }

    /// <summary>
    /// Moves the camera to the point whose name equals rotPoint and shows the part named partsName.
    /// If several points match, the last one wins. If none match, index stays 0, so the default
    /// view is used.
    /// </summary>
    public void Select_UpgradeButton(string rotPoint, string partsName)
    {
        int index = 0;
        for (int i = 0; i < _trShipCamPoint.Count; i++)
        {
            if (rotPoint == _trShipCamPoint[i].name)
                index = i;
        }
        // The pivot moves to the parent of the chosen point and turns to face the point, while the
        // camera slides onto the point. Both tweens take one second. With no camera point the
        // camera stays, and a model without a silhouette controller has no part to show.
        if (_trShipCamPoint.Count > 0)
        {
            // The pivot jumps to the parent of the point. LookRotation of the vector from the
            // pivot to the point gives the rotation that faces it.
            _trCamRot.transform.position = _trShipCamPoint[index].parent.position;
            Vector3 dir = _trShipCamPoint[index].position - _trCamRot.position;
            Quaternion rotation = Quaternion.LookRotation(dir);
            iTween.RotateTo(_trCamRot.gameObject, rotation.eulerAngles, 1f);
            iTween.MoveTo(_trCamera_ShipUpgrade.gameObject, _trShipCamPoint[index].position, 1f);
        }
        ShipSilhouetteController shipSilhouetteController = _goShipModel != null ? _goShipModel.GetComponent<ShipSilhouetteController>() : null;
        // Names from "p0" to "p6" map to 0 through 6. Any other name gives -1, which is still
        // passed on to UpgradePart.
        int partsIndex = GetPartsIndex(partsName);
        if (shipSilhouetteController != null)
            shipSilhouetteController.UpgradePart(partsIndex);

        if (_goShadow != null)
            _goShadow.SetActive(false);
    }

    /// <summary>
    /// Returns the camera to point 0 and resets the silhouette to part 0. Without a camera point
    /// the camera stays, and without a model that has a ShipSilhouetteController no part is reset.
    /// </summary>
    public void CancelUpgradeButton()
    {
        if (_trShipCamPoint.Count > 0)
        {
            _trCamRot.transform.position = _trShipCamPoint[0].parent.position;
            Vector3 dir = _trShipCamPoint[0].position - _trCamRot.position;
            Quaternion rotation = Quaternion.LookRotation(dir);
            iTween.RotateTo(_trCamRot.gameObject, rotation.eulerAngles, 1f);
            iTween.MoveTo(_trCamera_ShipUpgrade.gameObject, _trShipCamPoint[0].position, 1f);
        }
        ShipSilhouetteController shipSilhouetteController = _goShipModel != null ? _goShipModel.GetComponent<ShipSilhouetteController>() : null;
        if (shipSilhouetteController != null)
            shipSilhouetteController.UpgradePart(0);

        if (_goShadow != null)
            _goShadow.SetActive(true);
    }

    /// <summary>
    /// Builds four row objects that hold 16 upgrade slots and inserts them into the grid. Slot i
    /// goes to row i / 4 and column i % 4; for example, slot 9 lands in row 2, column 1.
    /// </summary>
    void CreateList()
    {
        List<object> objs = new List<object>();
        int lineNum = 4;
        GridItem_ShipUpgradeInfo2[] data = new GridItem_ShipUpgradeInfo2[lineNum];
        for (int i = 0; i < lineNum; i++)
        {
            data[i] = new GridItem_ShipUpgradeInfo2();
            objs.Add(data[i]);
        }

        // Returning here skips InsertRange, so the grid keeps no rows for a missing ship or ship
        // data.
        Ship SelectShip = User.Instance.GetShipInfoAll(_SelectShipID);
        if (SelectShip == null)
        {
            return;
        }

        ShipInfoData shipInfoData = ShipInfo.Find(SelectShip.ShipKind);
        if (shipInfoData == null)
        {
            return;
        }

        SHIP_UPGRADEINFO shipUpgradeInfo = null;
        int level = 0;
        int lastLevel = 1;      // 가장 낮은 레벨의 강화정보
        int count = 0;

        List<ShipUpgradeInfoData> ShipUpgradeInfoDatas = null;
        ShipUpgradeInfoData shipUpgradeInfoData = null;


        for (int i = 0; i < 16; i++)
        {
            ShipUpgradeInfoDatas = shipInfoData.GetUpgradeKind(i).GetGroup();

            int nLineNumber = i / 4;
            // Every row gets its line number, including rows whose slots are all locked.
            data[nLineNumber].SetLineNumber(nLineNumber);

            // A slot with no upgrade group is marked locked and receives no data.
            if (ShipUpgradeInfoDatas == null || ShipUpgradeInfoDatas.Count <= 0)
            {
                data[i / 4].SetLock(i % 4, true);
                continue;
            }

            //현재 함선의 강화 단계를 가져옴
            shipUpgradeInfo = SelectShip.GetShipUpgradeInfo_FromKindGroup(shipInfoData.GetUpgradeKind(i));

            // The level shown is the next one: 1 when no upgrade record exists, otherwise the
            // stored level plus 1.
            if (shipUpgradeInfo == null)
            {
                level = 1;
            }
            else
            {
                level = shipUpgradeInfo.UpgradeLevel + 1;
            }

            // The level is capped at UpgradeMaxLv. With a max of 5, a stored level of 4 gives 5,
            // and a stored level of 5 gives 6, which is capped to 5.
            level = shipInfoData.UpgradeMaxLv < level ? shipInfoData.UpgradeMaxLv : level;
            lastLevel = -1;
            int nBuffValue = 0;

            //현재 보여지고 있는 강화 정보 그룹의 강화 정보를 가져옴
            for (int j = 0; j < ShipUpgradeInfoDatas.Count; j++)
            {
                nBuffValue = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(0, 0L, new BuffCondition());
                if (nBuffValue >= 0)
                {
                    lastLevel = j;
                }
            }

            if (lastLevel < 0)
                continue;

            shipUpgradeInfoData = ShipUpgradeInfoDatas[lastLevel].Kind.Get(level);
            data[i / 4].SetData(i % 4, shipUpgradeInfoData);
            count++;
        }

        // Inserts all four rows at once and hides the template again, because grid setup may have
        // shown it.
        _GridInfinity.InsertRange(0, objs);
        _GridInfinity._serializeInfo.item.SetActive(false);
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Restores the main UI. The model's layers, head-up icon and silhouette part are reset before
    /// it goes back to the pool, so the pooled instance returns in its default state.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

        if (_goShipModel != null && RecyclerKind > 0)
        {
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);
            PublicMethod.VisibleHeadUpIcon(_goShipModel, true);
            ShipSilhouetteController shipSilhouetteController = _goShipModel.GetComponent<ShipSilhouetteController>();
            if (shipSilhouetteController != null)
            {
                shipSilhouetteController.UpgradePart(0);
            }
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
            _goShipModel = null;
        }

        if (null != _goldBoxEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_UI_RECYCLE_GOLDBOX_018, _goldBoxEffect);
            _goldBoxEffect = null;
        }
    }
    #endregion

    /// <summary>
    /// Clears the rows and, when a ship was selected, makes the unit setting dialog hidden by
    /// SetShipInfo active again.
    /// </summary>
    public override void CloseProcess()
    {
        base.CloseProcess();
        _GridInfinity.RemoveRange(0, _GridInfinity._dataManager._TotalDataCount);

        if (_SelectShipID > 0)
        {
            UnitSettingDlg dlg = UIFormManager.Instance.GetUIForm<UnitSettingDlg>("UnitSetting_Dlg");

            if(dlg != null && !dlg.gameObject.activeInHierarchy)
            {
                dlg.gameObject.SetActive(true);
            }            
        }
    }
    /// <summary>
    /// Full rebuild: the old rows are dropped before CreateList inserts four new ones.
    /// </summary>
    public override void Refresh()
    {
        _GridInfinity.RemoveRange(0, _GridInfinity._dataManager._TotalDataCount);
        CreateList();
    }

    /// <summary>
    /// Updates the slot data of the existing rows in place, using the same next-level and cap rule
    /// as CreateList. The group comes from each slot's current data, so slots that CreateList left
    /// empty stay empty.
    /// </summary>
    public void RefreshWithoutCreate(bool immUpgradeComplete = true)
    {
        int lineNum = 4;

        Ship SelectShip = User.Instance.GetShipInfoAll(_SelectShipID);
        if (SelectShip == null)
        {
            return;
        }

        ShipInfoData shipInfoData = ShipInfo.Find(SelectShip.ShipKind);
        if (shipInfoData == null)
        {
            return;
        }

        SHIP_UPGRADEINFO shipUpgradeInfo = null;
        List<ShipUpgradeInfoData> ShipUpgradeInfoDatas = null;
        int level = 0;
        int lastLevel = 1;

        ShipUpgradeInfoData shipUpgradeInfoData = null;

        if(immUpgradeComplete == true)
        { 
            WaitImmUpgradeComplete = false;
        }

        for (int i = 0; i < _GridInfinity._dataManager._TotalDataCount; i++)
        {
            GridItem_ShipUpgradeInfo2 refreshShipInfoItem = _GridInfinity._dataManager._TotalDataList[i] as GridItem_ShipUpgradeInfo2;
            if (refreshShipInfoItem == null)
            {
                continue;
            }

            for (int j = 0; j < lineNum; j++)
            {
                if (refreshShipInfoItem.shipUpgradeData[j] == null)
                {
                    continue;
                }

                // Both the group list and the ship's stored upgrade record are looked up from the
                // group of the data already in the slot.
                ShipUpgradeInfoDatas = ((int)refreshShipInfoItem.shipUpgradeData[j].Group).GetGroup();
                shipUpgradeInfo = SelectShip.GetShipUpgradeInfo_FromKindGroup(refreshShipInfoItem.shipUpgradeData[j].Group);

                if (shipUpgradeInfo == null)
                {
                    level = 1;
                }
                else
                {
                    level = shipUpgradeInfo.UpgradeLevel + 1;
                }

                level = shipInfoData.UpgradeMaxLv < level ? shipInfoData.UpgradeMaxLv : level;
                lastLevel = -1;
                int nBuffValue = 0;

                if (ShipUpgradeInfoDatas != null)
                {
                    for (int k = 0; k < ShipUpgradeInfoDatas.Count; k++)
                    {
                        nBuffValue = (int)NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(0, 0L, new BuffCondition());
                        if (nBuffValue >= 0)
                        {
                            lastLevel = k;
                        }
                    }
                }

                if (lastLevel < 0)
                    continue;

                shipUpgradeInfoData = ShipUpgradeInfoDatas[lastLevel].Kind.Get(level);
                refreshShipInfoItem.SetData(j, shipUpgradeInfoData);
            }

            // Only rows whose view currently exists are told to redraw. The others show the new
            // data when the grid next builds them.
            if (refreshShipInfoItem.IsExtension && null != refreshShipInfoItem.gridItem)
            {
                GridItem_ShipUpgradeInCarrier upgradeInCarrier = refreshShipInfoItem.gridItem as GridItem_ShipUpgradeInCarrier;
                if (null != upgradeInCarrier)
                    upgradeInCarrier.Refresh_WithoutCreate();
            }
        }
    }

    /// <summary>
    /// Called per update. The progress bar runs only while its slider is visible, and the point
    /// label is rewritten on every call.
    /// </summary>
    public override void UIUpdate()
    {
        if (_slider != null && _slider.gameObject.activeInHierarchy == true)
        {
            Update_TimeProgress();
        }

        int iUpgradePoint = GetUpgradePoint();
        SetText(Components.Label_UpgradePoint, string.Format("{0}", iUpgradePoint));
    }

    void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
    }

    /// <summary>
    /// Total duration is COMPLETETIME minus STARTTIME, and remaining time comes from COMPLETETIME.
    /// Once the remaining time is zero or less, the slider is hidden, which also stops UIUpdate
    /// from calling this again.
    /// </summary>
    void Update_TimeProgress()
    {
        if (_workInfo == null)
        {
            return;
        }

        long curProgTime = _workInfo.COMPLETETIME - _workInfo.STARTTIME;                // curProgTime: 설치 시간초
        long elapsedProgTime = PublicMethod.leftUTCDueDay(_workInfo.COMPLETETIME);      // elapsedProgTime: 남은 시간초

        if (elapsedProgTime <= 0)
        {
            _slider.gameObject.SetActive(false);
            return;
        }

        _lblRemainTime.text = PublicMethod.TimeToString(elapsedProgTime);

        // Fill is the elapsed share, computed in float. For example, 600 seconds in total with 150
        // left gives 1 - 0.25 = 0.75.
        float percent = 1 - (float)(elapsedProgTime / (float)curProgTime);
        _slider.value = percent;
    }

    /// <summary>
    /// Plays the click sound and opens a notice box with the texts for the key
    /// ERROR_NOT_DEVELOPMENT_YET.
    /// </summary>
    void Click_Left()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        msgBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"),
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
    }

    void Click_Right()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg");
        msgBox.Set(ValtaNix.NTextManager.Instance.GetText("UI_COMMON_NOTICE"), ValtaNix.NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"),
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
    }
    /// <summary>
    /// Sends the gold shop list request, tagged with the gold-button entry route.
    /// </summary>
    void OnClick_GoldBox()
    {
        User.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    /// <summary>
    /// Shows the localized name of _SelectShipKind and hides both arrow buttons. Nothing is shown
    /// if the kind has no ship data.
    /// </summary>
    public void SetShipName()
    {
        ShipInfoData shipInfoData = ShipInfo.Find(_SelectShipKind);
        if (shipInfoData == null)
        {
            return;
        }

        _lblShipName.text = ValtaNix.NTextManager.Instance.GetText(shipInfoData.Name);

        ShowLeftRightButton(false);
    }

    public void SetUpgradeName(string upgradeName)
    {
        ShowLeftRightButton(false);
    }

    /// <summary>
    /// Both arrow buttons are shown or hidden together.
    /// </summary>
    void ShowLeftRightButton(bool bShow)
    {
        GetControl<UIButton>(Components.Button_Left).gameObject.SetActive(bShow);
        GetControl<UIButton>(Components.Button_Right).gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Scrolls the grid with a spring motion toward the row at index.
    /// </summary>
    public void MoveGrid(int index)
    {
        _GridInfinity.SpringTarget(index);


    }

    /// <summary>
    /// Only "p0" through "p6" match; for example, "p4" gives 4, and "p7" or an empty name gives -1.
    /// </summary>
    public int GetPartsIndex(string partsName)
    {
        for (int i = 0; i < 7; i++)
        {
            if (partsName == "p" + i)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 when no ship is selected. Otherwise it returns the buff total for the stat kind of
    /// the ship's class, with the ship's SpecEnchantPoint as the second argument.
    /// </summary>
    public int GetUpgradePoint()
    {
        int iUpgradePoint = 0;

        Ship SelectShip = User.Instance.GetShipInfoAll(_SelectShipID);
        if (SelectShip == null)
        {
            return iUpgradePoint;
        }

        ShipInfoData shipInfoData = ShipInfo.Find(SelectShip.ShipKind);

        iUpgradePoint = (int)User.Instance.GetBuffStatManager().GetTotal((int)shipInfoData.UnitClass.GetUpgradePointStatKind(), shipInfoData.SpecEnchantPoint);

        return iUpgradePoint;
    }

    /// <summary>
    /// Starts from true and clears it when any row reports it is not mastered, so a grid with no
    /// rows counts as mastered. The result is cached for the UpgradeMaster property.
    /// </summary>
    public bool CheckIsMasterUpgrade()
    {
        _bUpgradeMaster = true;

        for (int i = 0; i < _GridInfinity._dataManager._TotalDataCount; i++)
        {
            GridItem_ShipUpgradeInfo2 refreshShipInfoItem = _GridInfinity._dataManager._TotalDataList[i] as GridItem_ShipUpgradeInfo2;
            if (refreshShipInfoItem == null)
            {
                continue;
            }

            if(!refreshShipInfoItem.IsUpgradeMaster(_SelectShipID))
            {
                _bUpgradeMaster = false;
            }
        }

        return _bUpgradeMaster;
    }

    /// <summary>
    /// Compares the ship's points with the smallest lowest point over all rows. For example, 150
    /// points with row minimums of 200 and 300 gives true. With no rows, the minimum stays
    /// int.MaxValue, so any smaller point total also gives true.
    /// </summary>
    public bool CheckIsLowPoint()
    {
        int iUpgradePoint = GetUpgradePoint();
        _bLowUpgradePoint = false;

        int lowestValue = int.MaxValue;
        for (int i = 0; i < _GridInfinity._dataManager._TotalDataCount; i++)
        {
            GridItem_ShipUpgradeInfo2 refreshShipInfoItem = _GridInfinity._dataManager._TotalDataList[i] as GridItem_ShipUpgradeInfo2;
            if (refreshShipInfoItem == null)
            {
                continue;
            }

            if(refreshShipInfoItem.GetLowestPoint() < lowestValue)
            {
                lowestValue = refreshShipInfoItem.GetLowestPoint();
            }
        }

        if(iUpgradePoint < lowestValue)
        {
            _bLowUpgradePoint = true;
        }

        return _bLowUpgradePoint;
    }

}
