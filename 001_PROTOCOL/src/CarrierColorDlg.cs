/*
 * Lets the player preview sail paint on a pooled 3D carrier model and send the chosen type,
 * pattern and mask to the game server. InitDlg or SetCamoInfo loads the carrier's saved painting
 * into two copies: an untouched initial one and an editable current one. It then builds the model
 * and fills one or two InfinityGrids for the chosen tab. Centring a grid item, or pressing Random,
 * writes into the current copy and re-applies it through the model's CarrierDyeController.
 * OnClick_Paint serialises the current copy into a FlatBuffers request, and Close_End returns the
 * model to the pool and empties both grids.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PROTOCOL;
using ScrollGrid;
using ValtaNix;
using System;

/// <summary>
/// Dialog form whose controls are resolved through the Components enum, with the carrier model
/// parented under the "3DShipRoot" child.
/// </summary>
public class CarrierColorDlg : UIForm
{
    /// <summary>
    /// Members that BindControl&lt;Components&gt;() registers and that GetControl, SetActive,
    /// SetText and BindEvent use to look up controls.
    /// </summary>
    public enum Components
    {
        Tap_Button_Left,
        Tap_Button_Right,
        Button_Return,
        Button_Gold,
        Button_DetailInfo,
        Button_Left,
        Button_Right,
        Button_Random_0,
        Button_AllPainting,
        Button_Painting_0,
        Button_Random_1,
        Button_Painting_1,
        Tap_Button_01,
        Tap_Button_02,
        Label_01,
        Label_02,
        Label_Cash,
        Label_Random_0,
        Label_Random_1,
        Label_AllPainting,
        Label_Painting_0,
        Label_Painting_1,
        Label_Title,
        Grid_Color_01,
        Grid_Color_02,
        Select_02,
        Slider_Scale,
        Color_Bar_03,
        FB_CaptureBox,
        Button_Facebook,
        Label_CarrierLevel,
        Label_CarrierName,
        Label_Grade,
    }

    public EventDelegate.Callback _PrevUIFormShow = null;
    /// <summary>
    /// Painting as loaded when the dialog was set up. It is only read to choose which grid index to
    /// jump to when a tab is rebuilt, and is never edited.
    /// </summary>
    private PROTOCOL.COMMON.CARRIER_SAIL_PAINTING InitSailPaintingInfo = new PROTOCOL.COMMON.CARRIER_SAIL_PAINTING();
    /// <summary>
    /// Working copy that tab switches, centred grid items and Random edit. OnClick_Paint sends it,
    /// and it is passed by ref to CarrierDyeController.SetPattern.
    /// </summary>
    private PROTOCOL.COMMON.CARRIER_SAIL_PAINTING curSailPaintingInfo = new PROTOCOL.COMMON.CARRIER_SAIL_PAINTING();
    /// <summary>
    /// Set once a tab has been built, so SetTab can skip rebuilding the same tab.
    /// InitCarrierPaintingData and ReyclerClear reset it.
    /// </summary>
    private bool firstTabLoad = false;
    /// <summary>
    /// Pool kind the current model was acquired with. A value of 0 means _goCarrierModel did not
    /// come from the pool, so the release paths skip it.
    /// </summary>
    private int RecyclerKind = 0;
    private GameObject _goCarrierModel;
    private Transform _trCarrierRoot;
    private Transform _trCamRot;

    private InfinityGrid _GridColor1;
    private InfinityGrid _GridColor2;
    private SailColorGridItemInfo _SailColorGrildIItemInfo;
    private SailGridItemInfo _SailImageGridItemInfo;

    /// <summary>
    /// Static, so one wave effect instance is shared by every dialog instance and survives across
    /// opens.
    /// </summary>
    private static GameObject waveEffect = null;
    private CarrierDyeController dyeController = null;

    private long CurCarrierID = 0;
    private SAssetCarrierDye mSAssetCarrierDye;
    /// <summary>
    /// Lazily instantiates the wave prefab on first access or after the object has been destroyed,
    /// since Unity's == null is then true, and returns the cached instance otherwise.
    /// </summary>
    public static GameObject WaveEffect
    {
        get
        {
            if (waveEffect == null)
                waveEffect = GameObject.Instantiate(Assets.Bundles.Load<GameObject>("Assets/Bundles/Effects/Prefabs/Territory/FX_Territory_Carrier_Wave.prefab")) as GameObject;

            return waveEffect;
        }
    }
    /// <summary>
    /// Dereferences _GridColor1 and _GridColor2, so BindUIControls must already have assigned them.
    /// Both grids start with an empty data list and are filled later by SetTab.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // The template item is renamed, given a GridItem_SailImage and deactivated before Init, so
        // the grid's copies carry that component, which the centre callbacks read.
        _GridColor1._serializeInfo.item.name = "Grid_Color_01";
        _GridColor1._serializeInfo.item.AddComponent<GridItem_SailImage>();
        _GridColor1._serializeInfo.item.SetActive(false);
        _GridColor1.AddOnCenterCallback(OnCenterCallback_Grid1);
        _GridColor1.Init(new List<object>(), _GridColor1._serializeInfo.item);

        _GridColor2._serializeInfo.item.name = "Grid_Color_02";
        _GridColor2._serializeInfo.item.AddComponent<GridItem_SailImage>();
        _GridColor2._serializeInfo.item.SetActive(false);
        _GridColor2.AddOnCenterCallback(OnCenterCallback_Grid2);
        _GridColor2.Init(new List<object>(), _GridColor2._serializeInfo.item);

        mSAssetCarrierDye = SAssetCarrierDye.Instance();
    }

    /// <summary>
    /// Hides the controls for the alternate buttons and the scale slider, and caches the two grid
    /// controls that Init and SetTab use.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        SetActive(Components.Button_Random_0, false);
        SetActive(Components.Button_Painting_0, false);
        SetActive(Components.Button_AllPainting, false);
        SetActive(Components.Button_Left, false);
        SetActive(Components.Button_Right, false);
        SetActive(Components.Slider_Scale, false);

        _GridColor1 = GetControl<InfinityGrid>(Components.Grid_Color_01);
        _GridColor2 = GetControl<InfinityGrid>(Components.Grid_Color_02);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Tap_Button_Left, OnClick_TabLeft);
        BindEvent<UIButton>(Components.Tap_Button_Right, OnClick_TabRight);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);

        // Only the "_1" Random and Painting buttons get handlers. Their "_0" counterparts are
        // hidden in BindUIControls.
        BindEvent<UIButton>(Components.Button_Random_1, OnClick_Random);
        BindEvent<UIButton>(Components.Button_Painting_1, OnClick_Paint);
        BindEvent<UIButton>(Components.Button_Facebook, OnClick_ShareFacebook);
    }

    /// <summary>
    /// The child lookups are repeated on each Open, and MakeCarrierModel uses both transforms. The
    /// main UI is hidden while this dialog is up and restored in Close.
    /// </summary>
    public override void Open()
    {
        base.Open();
        _trCarrierRoot = transform.FindChildRecursive("3DShipRoot");
        _trCamRot = transform.FindChildRecursive("Camera_ShipDyed");

        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// Entry point by carrier ID. It stops without touching the UI when SettingCarrierIDs rejects
    /// the ID. Otherwise the painting data is loaded before the model and tab are built, because
    /// both read it.
    /// </summary>
    public void InitDlg(long carrierID)
    {
        if (!SettingCarrierIDs(carrierID))
            return;

        InitCarrierPaintingData();
        ChangeLabel();
        MakeCarrierModel();
        SetTab(curSailPaintingInfo.carrierType);
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    /// <summary>
    /// Alternate entry that takes the painting directly and uses the user's current CARRIERID. It
    /// does not reset firstTabLoad, so if a tab is already loaded and the type is unchanged, SetTab
    /// leaves the existing grids in place.
    /// </summary>
    internal void SetCamoInfo(PROTOCOL.COMMON.CARRIER_SAIL_PAINTING camoInfo)
    {
        CurCarrierID = NrTSingleton<User>.Instance.CARRIERID;
        InitSailPaintingInfo.Set(camoInfo);
        curSailPaintingInfo.Set(camoInfo);
                
        ChangeLabel();
        MakeCarrierModel();
        SetTab(curSailPaintingInfo.carrierType);
    }

    public override void Close()
    {
        base.Close();

        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// Runs after the close finishes. It returns the model to the pool and removes every grid
    /// entry, using each grid's total data count as the range.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();

        ReyclerClear();
        _GridColor1.RemoveRange(0, _GridColor1._dataManager._TotalDataCount);
        _GridColor2.RemoveRange(0, _GridColor2._dataManager._TotalDataCount);
    }

    /// <summary>
    /// Grid 1 holds patterns, so centring an item stores its ImageIndex as carrierPattern and
    /// repaints the model. A missing object, component or info stops before any change, but the
    /// click sound has already played.
    /// </summary>
    void OnCenterCallback_Grid1(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (centeredObject == null)
            return;

        GridItem_SailImage targetItem = centeredObject.GetComponent<GridItem_SailImage>();

        if (targetItem == null)
            return;

        _SailImageGridItemInfo = targetItem.GetInfo();

        if (targetItem.GetInfo() == null)
            return;

        curSailPaintingInfo.carrierPattern = _SailImageGridItemInfo.ImageIndex;
        SetPattern(_SailImageGridItemInfo.ImageIndex);
    }

    /// <summary>
    /// Same flow as the grid 1 callback, but the centred ImageIndex becomes carrierMask, which is
    /// only shown on the custom tab.
    /// </summary>
    void OnCenterCallback_Grid2(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (centeredObject == null)
            return;

        GridItem_SailImage targetItem = centeredObject.GetComponent<GridItem_SailImage>();

        if (targetItem == null)
            return;

        _SailImageGridItemInfo = targetItem.GetInfo();

        if (targetItem.GetInfo() == null)
            return;

        curSailPaintingInfo.carrierMask = _SailImageGridItemInfo.ImageIndex;
        SetMask(_SailImageGridItemInfo.ImageIndex);
    }

    /// <summary>
    /// Only caches the centred GridItem_SailColor info and does not change the painting or the
    /// model.
    /// </summary>
    void OnCenterCallback_Grid3(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (centeredObject == null)
            return;

        GridItem_SailColor targetItem = centeredObject.GetComponent<GridItem_SailColor>();

        if (targetItem == null)
            return;

        _SailColorGrildIItemInfo = targetItem.GetInfo();

        if (targetItem.GetInfo() == null)
            return;
    }

    /// <summary>
    /// Waits one frame with yield null, then jumps the grid to the index. OnClick_Random starts
    /// this as a coroutine, so the jump lands on the next frame rather than inside the click
    /// handler.
    /// </summary>
    IEnumerator CenterOnTarget(InfinityGrid grid, uint index)
    {
        yield return null;
        grid.JumpOnTarget((int)index);
    }

    /// <summary>
    /// A non-zero ID replaces CurCarrierID. Zero keeps the previous CurCarrierID and is accepted
    /// only while TerritoryCarrierController.curCarrierController is non-null.
    /// </summary>
    bool SettingCarrierIDs(long carrierID)
    {
        if (0 != carrierID)
        {
            CurCarrierID = carrierID;
            return true;
        }

        if (TerritoryCarrierController.curCarrierController == null)
            return false;

        return true;
    }

    /// <summary>
    /// Both copies are cleared, and firstTabLoad is reset so the following SetTab always rebuilds
    /// the grids. If the carrier is not found, both copies stay cleared without a carrier ID.
    /// </summary>
    void InitCarrierPaintingData()
    {
        curSailPaintingInfo.clear();
        InitSailPaintingInfo.clear();
        firstTabLoad = false;

        Carrier targetCarrier = NrTSingleton<User>.Instance.GetCarrierInfo(CurCarrierID);
        if (targetCarrier == null)
            return;

        // With no saved camo info, both copies stay cleared but still carry the carrier ID, which
        // OnClick_Paint later sends.
        if (null == targetCarrier.GetCarrierCamoInfo())
        {
            curSailPaintingInfo.clear();
            InitSailPaintingInfo.clear();
            curSailPaintingInfo.i64CarrierID = CurCarrierID;
            InitSailPaintingInfo.i64CarrierID = CurCarrierID;
        }
        else
        {
            PROTOCOL.COMMON.CARRIER_SAIL_PAINTING SPInfo = targetCarrier.GetCarrierCamoInfo();
            InitSailPaintingInfo.Set(SPInfo);
            curSailPaintingInfo.Set(SPInfo);
        }
    }

    /// <summary>
    /// Builds the normal-tab pattern list in grid 1. Nothing is added unless the model and its dye
    /// controller exist.
    /// </summary>
    void CreateNormalList()
    {
        if (_goCarrierModel == null)
            return;

        if (null == InitSailPaintingInfo)
            return;

        List<object> objList = new List<object>();

        objList.Clear();

        if (dyeController != null)
        {
            // The count is NormalPresetCount + 1, so index 0 is included. For example, 5 presets
            // give items 0 through 5, all with kind 0.
            for (int i = 0; i < (mSAssetCarrierDye.NormalPresetCount + 1); ++i)
            {
                objList.Add(new SailGridItemInfo(1, curSailPaintingInfo.carrierType, 0, (ushort)i));
            }
            _GridColor1.InsertRange(0, objList);

            // Jumps to the saved pattern only when the saved type matches the tab being shown.
            // Otherwise it jumps to item 0, because a saved index from the other tab's list would
            // not match this one.
            if (InitSailPaintingInfo.carrierType == curSailPaintingInfo.carrierType)
                _GridColor1.JumpOnTarget((int)InitSailPaintingInfo.carrierPattern);
            else
                _GridColor1.JumpOnTarget(0);

            objList.Clear();
        }
    }

    /// <summary>
    /// Custom tab: grid 1 gets CustomPatternCount + 1 patterns with kind 0, and grid 2 gets
    /// CustomMaskCount + 1 masks with kind 1. Each grid then jumps to the saved index under the
    /// same same-type rule as the normal list.
    /// </summary>
    void CreateCustomList()
    {
        if (_goCarrierModel == null)
            return;

        if (null == InitSailPaintingInfo)
            return;

        List<object> objList = new List<object>();

        objList.Clear();

        if (dyeController != null)
        {
            for (int i = 0; i < (mSAssetCarrierDye.CustomPatternCount + 1); ++i)
            {
                objList.Add(new SailGridItemInfo(1, curSailPaintingInfo.carrierType, 0, (ushort)i));
            }
            _GridColor1.InsertRange(0, objList);

            if (InitSailPaintingInfo.carrierType == curSailPaintingInfo.carrierType)
                _GridColor1.JumpOnTarget((int)InitSailPaintingInfo.carrierPattern);
            else
                _GridColor1.JumpOnTarget(0);

            objList.Clear();
            for (int i = 0; i < (mSAssetCarrierDye.CustomMaskCount + 1); ++i)
            {
                objList.Add(new SailGridItemInfo(1, curSailPaintingInfo.carrierType, 1, (ushort)i));
            }
            _GridColor2.InsertRange(0, objList);

            if (InitSailPaintingInfo.carrierType == curSailPaintingInfo.carrierType)
                _GridColor2.JumpOnTarget(InitSailPaintingInfo.carrierMask);
            else
                _GridColor2.JumpOnTarget(0);
        }
    }

    /// <summary>
    /// Tab and button labels come from text keys. The gold amount is the user's current Gold,
    /// formatted with thousand separators.
    /// </summary>
    void ChangeLabel()
    {
        GetControl<UILabel>(Components.Label_01).text = NTextManager.Instance.GetText("UI_PAINT_TAP_PATTERN");
        GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_PAINT_TAP_DECK");
        GetControl<UILabel>(Components.Label_Random_1).text = NTextManager.Instance.GetText("UI_PAINT_BUTTON_RANDOM");
        GetControl<UILabel>(Components.Label_Painting_1).text = NTextManager.Instance.GetText("UI_PAINT_BUTTON_PAINTING");
        GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold);
    }

    /// <summary>
    /// Swaps in a fresh pooled model for CurCarrierID and fills the level, name and grade labels.
    /// It also applies the saved painting and places the shared wave effect and the preview camera.
    /// </summary>
    void MakeCarrierModel()
    {
        // Any previous pooled model is released first. A fallback model with RecyclerKind 0 is not
        // released.
        if (_goCarrierModel != null && RecyclerKind > 0)
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goCarrierModel);

        Carrier targetCarrier = NrTSingleton<User>.Instance.GetCarrierInfo(CurCarrierID);
        if (targetCarrier == null)
            return;

        Datas.CarrierInfoData info = Datas.CarrierInfo.Find(targetCarrier.m_iCarrierKind);

        if (null == info)
            return;

        SetText(Components.Label_CarrierLevel, PublicUIMethod.GetLevelString(targetCarrier.m_iCarrierLevel));
        SetText(Components.Label_CarrierName, NTextManager.Instance.GetText(info.Name));
        SetText(Components.Label_Grade, PublicUIMethod.GetSquadronGradeStringKey(info.Grade));
        SetTextColor(Components.Label_Grade, PublicUIMethod.GetColorAircraftGrade((short)info.Grade));

        // Pool kind is 400 plus the carrier group. Anything outside 401 to 406 falls back to 401:
        // group 3 gives 403, while group 0 (400) or group 7 (407) gives 401.
        RecyclerKind = 400 + info.Group;

        if (RecyclerKind <= 400 || RecyclerKind >= 407)
            RecyclerKind = 401;

        RecyclerKind = Recycler.KindId.GetKindValue(Recycler.RecycleType.BaseKind, RecyclerKind);
        _goCarrierModel = RecycleManager.Instance.AcquireInstance(RecyclerKind);

        // If the pool returns nothing, the dialog's own gameObject becomes the model and
        // RecyclerKind is zeroed so it is never released to the pool. The method returns before
        // the labels and transforms below are set up.
        if (_goCarrierModel == null)
        {
            _goCarrierModel = gameObject;
            RecyclerKind = 0;
            return;
        }
        PublicMethod.VisibleHeadUpIcon(_goCarrierModel, false);
        PublicMethod.ReyclerShipScriptDefaultSetting(_goCarrierModel);

        _goCarrierModel.SetActive(true);
        _goCarrierModel.transform.parent = _trCarrierRoot.transform;
        _goCarrierModel.transform.SetLayersRecursively("NGUI_3D");
        _goCarrierModel.transform.localPosition = Vector3.zero;
        _goCarrierModel.transform.localRotation = Quaternion.Euler(0, 0, 0);
        // The model is placed at the root's origin with no rotation and a scale of 50, on the
        // "NGUI_3D" layer set recursively.
        _goCarrierModel.transform.localScale = new Vector3(50f, 50f, 50f);

        // The saved camo info from the carrier, not curSailPaintingInfo, is applied here. A
        // carrier with no camo info keeps the model's current look.
        dyeController = _goCarrierModel.GetComponent<CarrierDyeController>();
        if (dyeController != null)
        {
            PROTOCOL.COMMON.CARRIER_SAIL_PAINTING camoInfo = targetCarrier.GetCarrierCamoInfo();
            if (camoInfo != null)
                dyeController.SetPattern(ref camoInfo);
        }

        // The shared wave effect is reparented under the "DM_FX_Move" child at its origin with
        // unit scale, so it follows whichever model was just set up.
        Transform BaseBone = transform.FindChildRecursive("DM_FX_Move");
        WaveEffect.transform.SetParent(BaseBone, Vector3.zero, new Quaternion());
        WaveEffect.transform.localScale = Vector3.one;

        WaveEffect.SetActive(true);

        // The preview camera pivot copies the local position, rotation and scale of the "p2"
        // child.
        _trCamRot.transform.localPosition = transform.FindChildRecursive("p2").localPosition;
        _trCamRot.transform.localRotation = transform.FindChildRecursive("p2").localRotation;
        _trCamRot.transform.localScale = transform.FindChildRecursive("p2").localScale;
    }

    /// <summary>
    /// Restores the pooled model's script defaults and head-up icon before releasing it. Non-pooled
    /// fallbacks are skipped.
    /// </summary>
    void ReyclerClear()
    {
        if (_goCarrierModel != null && RecyclerKind > 0)
        {
            PublicMethod.ReyclerShipScriptDefaultSetting(_goCarrierModel);
            PublicMethod.VisibleHeadUpIcon(_goCarrierModel, true);
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goCarrierModel);
            firstTabLoad = false;
        }
    }
    /// <summary>
    /// Switches between tab 0 (normal) and tab 1 (custom): it hides and empties both grids, records
    /// the type in the current copy, then shows and fills the grids for that tab.
    /// </summary>
    void SetTab(uint tabIndex)
    {
        // Reselecting the tab that is already built is ignored, which keeps the grid positions the
        // player has chosen.
        if (firstTabLoad && curSailPaintingInfo.carrierType == tabIndex)
            return;

        firstTabLoad = true;
        SetActive(Components.Grid_Color_01, false);
        SetActive(Components.Grid_Color_02, false);
        SetActive(Components.Select_02, false);
        _GridColor1.RemoveRange(0, _GridColor1._dataManager._TotalDataCount);
        _GridColor2.RemoveRange(0, _GridColor2._dataManager._TotalDataCount);

        curSailPaintingInfo.carrierType = tabIndex;
        // Values other than 0 and 1 leave both grids hidden and empty. Tab 0 shows only grid 1,
        // while tab 1 also shows grid 2 and its selection marker.
        switch ((int)curSailPaintingInfo.carrierType)
        {
            case 0:
                SetActive(Components.Grid_Color_01, true);
                SetActive(Components.Tap_Button_01, true);
                SetActive(Components.Tap_Button_02, false);
                SetActive(Components.Color_Bar_03, true);
                CreateNormalList();
                break;
            case 1:
                SetActive(Components.Grid_Color_01, true); SetActive(Components.Grid_Color_02, true); SetActive(Components.Select_02, true);
                SetActive(Components.Tap_Button_01, false);
                SetActive(Components.Tap_Button_02, true);
                SetActive(Components.Color_Bar_03, true);
                CreateCustomList();
                break;
        }

    }

    /// <summary>
    /// Stores the pattern and repaints the model from the whole current copy, so the mask and type
    /// are applied together with it.
    /// </summary>
    void SetPattern(uint listIndex)
    {
        if (_goCarrierModel == null)
            return;

        curSailPaintingInfo.carrierPattern = listIndex;
        CarrierDyeController cdc = _goCarrierModel.GetComponent<CarrierDyeController>();
        cdc.SetPattern(ref curSailPaintingInfo);
    }

    /// <summary>
    /// Mask counterpart of SetPattern. It repaints with the full current copy in the same way.
    /// </summary>
    void SetMask(ushort listIndex)
    {
        if (_goCarrierModel == null)
            return;

        curSailPaintingInfo.carrierMask = listIndex;
        CarrierDyeController cdc = _goCarrierModel.GetComponent<CarrierDyeController>();
        cdc.SetPattern(ref curSailPaintingInfo);
    }

    void OnClick_Exit()
    {
        Close();

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
    }

    void OnClick_TabLeft()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        SetTab(0);
    }

    void OnClick_TabRight()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        SetTab(1);
    }

    void OnClick_GoldBox()
    {
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    /// <summary>
    /// Reports the click to the tutorial before any checks, so a click counts even when no model is
    /// present.
    /// </summary>
    void OnClick_Random(GameObject sender)
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

        if (_goCarrierModel == null)
            return;

        CarrierDyeController cdc = _goCarrierModel.GetComponent<CarrierDyeController>();
        if (cdc == null)
            return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
        uint patternRandom = 0;
        ushort maskRandom = 0;
        // The model is repainted immediately. The grids are centred on the same indices one frame
        // later through CenterOnTarget.
        switch ((int)curSailPaintingInfo.carrierType)
        {
            case 0:
                // Random.Range with int bounds excludes the upper bound. With NormalPresetCount 5
                // this picks 1 to 5 and never 0.
                patternRandom = (uint)UnityEngine.Random.Range(1, mSAssetCarrierDye.NormalPresetCount + 1);
                StartCoroutine(CenterOnTarget(_GridColor1, patternRandom));
                curSailPaintingInfo.carrierPattern = patternRandom;

                cdc.SetPattern(ref curSailPaintingInfo);
                break;
            case 1:
                patternRandom = (uint)UnityEngine.Random.Range(1, mSAssetCarrierDye.CustomPatternCount + 1);
                // The custom pattern is drawn from 1 upward, but the mask may be 0. For example,
                // CustomMaskCount 3 gives a mask of 0 to 3, and the non-zero pattern always passes
                // OnClick_Paint's check.
                maskRandom = (ushort)UnityEngine.Random.Range(0, mSAssetCarrierDye.CustomMaskCount + 1);

                StartCoroutine(CenterOnTarget(_GridColor1, patternRandom));
                StartCoroutine(CenterOnTarget(_GridColor2, maskRandom));

                curSailPaintingInfo.carrierPattern = patternRandom;
                curSailPaintingInfo.carrierMask = maskRandom;

                cdc.SetPattern(ref curSailPaintingInfo);
                break;
        }
    }

    /// <summary>
    /// Checks the current copy and sends it as a sail-colour set request. Nothing here changes the
    /// initial copy or the UI.
    /// </summary>
    void OnClick_Paint(GameObject sender)
    {
        // On the custom tab, a mask without a pattern is refused with an alert, and no request is
        // sent.
        if (curSailPaintingInfo.carrierType == 1 && curSailPaintingInfo.carrierMask != 0 && curSailPaintingInfo.carrierPattern == 0)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_PAINT_TAP_DECK_ERROR"));
            return;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

        // The builder reads curSailPaintingInfo when SendBytes invokes it, not when the lambda is
        // created. Type, pattern and mask are cast to byte, so values above 255 keep only their
        // low 8 bits.
        Func<object> fpMaker = () =>
        {
            object kMaker = PROTOCOL.FLATBUFFERS.GS_CARRIER_SAILCOLOR_SET_REQ.CreateGS_CARRIER_SAILCOLOR_SET_REQ(
              FlatBuffers.NFlatBufferBuilder.FBB,
              curSailPaintingInfo.i64CarrierID,
              0,
              PROTOCOL.FLATBUFFERS.CARRIER_SAIL_PAINTING_INFO.CreateCARRIER_SAIL_PAINTING_INFO(
                FlatBuffers.NFlatBufferBuilder.FBB,
                curSailPaintingInfo.i64CarrierID,
                (byte)curSailPaintingInfo.carrierType,
                (byte)curSailPaintingInfo.carrierPattern,
                (byte)curSailPaintingInfo.carrierMask));
            return kMaker;
        };

        // The request ID is paired with GS_CARRIER_SAILCOLOR_SET_ACK as the expected reply.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CARRIER_SAILCOLOR_SET_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_SAILCOLOR_SET_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_CARRIER_SAILCOLOR_SET_ACK,
            fpMaker);

    }

    /// <summary>
    /// Only opens an alarm popup with the ERROR_NOT_DEVELOPMENT_CONTENTS text.
    /// </summary>
    void OnClick_ShareFacebook()
    {
        PopUpAlarmDlg pDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        pDlg.Set(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
    }

    /// <summary>
    /// Returns a screen-space rectangle centred on the FB_CaptureBox collider's centre.
    /// </summary>
    private Rect GetPanelRect()
    {
        BoxCollider capturable = GetControl<BoxCollider>(Components.FB_CaptureBox);

        // The collider size is passed through WorldToScreenPoint as if it were a point. The
        // resulting x and y are then scaled by the root's local scale to give the rectangle's
        // width and height.
        Vector3 vSize = UICamera.mainCamera.WorldToScreenPoint(capturable.size);
        Vector3 vCenter = capturable.transform.TransformPoint(capturable.center);
        float fWidth = vSize.x * (transform.root.localScale.x);
        float fHeight = vSize.y * (transform.root.localScale.y);

        vCenter = UICamera.mainCamera.WorldToScreenPoint(vCenter);
        Rect temp = new Rect(
            vCenter.x - (fWidth / 2.0f),
            vCenter.y - (fHeight / 2.0f),
            fWidth,
            fHeight
            );

        return temp;
    }
}
