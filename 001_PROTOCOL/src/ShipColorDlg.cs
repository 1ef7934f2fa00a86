/*
 * Runs a ship sail-painting dialog: the player picks a camouflage tab, pattern, colour and scale
 * on a 3D ship preview and sends the choice to the game server. SettingShipInfo records which ship
 * and list to use before Open. Open then builds the ship list, copies the ship's saved painting
 * into two records (a saved snapshot and an edited copy), spawns a pooled ship model and fills two
 * infinity grids for the current tab. Grid centring, the slider and the random button change only
 * the edited copy and the model. Paint buttons serialise that copy into FlatBuffers requests, and
 * Close_End returns the model to its pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ScrollGrid;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using System;
using DEFINE;
using Datas;
using ValtaNix;
using Vector3 = UnityEngine.Vector3;

public class ShipColorDlg : UIForm
{
    /// <summary>
    /// Control names bound by BindControl&lt;Components&gt;() in BindUIControls; each member is
    /// looked up with GetControl, GetTransform, GetGameObject or SetActive.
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
        Sprite_Guild_Color,
        Sprite_Guild_Color_02,
        Button_Random_0,
        Button_AllPainting,
        Button_Painting_0,
        Button_Random_1,
        Button_Painting_1,

        Tap_Button_01,
        Tap_Button_02,

        Label_01,
        Label_02,
        Label_Guild_Color_02,
        Label_Guild_Color,
        Label_Cash,

        Label_Random_0,
        Label_Random_1,
        Label_AllPainting,
        Label_Painting_0,
        Label_Painting_1,
        Label_Title,

        Label_Ship_Tier,
        Label_Ship_Name,

        Sprite_SelectUnitType,
        Label_SelectUnitType,

        Grid_Color_01,
        Grid_Color_02,
        Slider_Scale,
        Color_Bar_03,

        Guild_Color,
        Guild_Color_02,

        FB_CaptureBox,
        Button_Facebook,

        ScrollView_Color_02,
        Color_Bar_02,
    }

    /// <summary>
    /// Selects how SettingShipIDs fills the ship list; SettingShipInfo casts a plain int to it, so
    /// 0, 1 and 2 map to None, Territory_Ship and Bunker_Ship. With None the list stays empty and
    /// the left and right arrows do nothing.
    /// </summary>
    public enum OpenType
    {
        None,
        Territory_Ship,
        Bunker_Ship,
    }

    /// <summary>
    /// Invoked at the end of Close_End when set, so the caller can show the form that was hidden
    /// behind this dialog.
    /// </summary>
    public EventDelegate.Callback _PrevUIFormShow;

    /// <summary>
    /// Snapshot of the painting as last loaded or accepted for the current ship. SetTab and
    /// AddPattern compare the edited copy's type against it to decide whether to restore saved
    /// values or start from zero.
    /// </summary>
    PROTOCOL.COMMON.SHIP_SAIL_PAINTING initSailPaintingInfo = new PROTOCOL.COMMON.SHIP_SAIL_PAINTING(0);
    /// <summary>
    /// Painting being edited; grid callbacks, the slider and the random button write into it, and
    /// the paint and guild-save requests are built from its fields.
    /// </summary>
    PROTOCOL.COMMON.SHIP_SAIL_PAINTING curSailPaintingInfo = new PROTOCOL.COMMON.SHIP_SAIL_PAINTING(0);

    /// <summary>
    /// Pool key returned by MakeShipRecycleModel; zero marks a model that did not come from the
    /// pool, and both release paths skip models with a zero key.
    /// </summary>
    private int RecyclerKind;
    private GameObject _goShipModel;
    private Transform trShipRoot;
    private Transform trCamRot;

    private InfinityGrid gridFirst;
    private InfinityGrid gridSecond;
    private UISlider scaleSlider;

    /// <summary>
    /// Lets the first SetTab call rebuild the grids even when the requested tab equals the current
    /// type; ReyclerClear sets it back to false so a newly selected ship is rebuilt too.
    /// </summary>
    private bool firstTabLoad;

    /// <summary>
    /// Ship UIDs the left and right arrows cycle through, indexed by _CurShipIndex.
    /// </summary>
    List<long> _dummyShipIDs = new List<long>();
    private ShipDyeController dyeController;
    private SAssetShipDye mSAssetShipDye;
    private long _CurShipID;
    private int _CurShipIndex;
    private OpenType _openType;

    /// <summary>
    /// Relies on gridFirst and gridSecond having been assigned in BindUIControls. Each grid's item
    /// template gets a GridItem_SailImage component, is hidden, and is registered with a centre
    /// callback before the grid starts with an empty list; AddPattern fills it later.
    /// </summary>
    public override void Init()
    {
        base.Init();
        gridFirst._serializeInfo.item.name = "Grid_Color_01";
        gridFirst._serializeInfo.item.AddComponent<GridItem_SailImage>();
        gridFirst._serializeInfo.item.SetActive(false);
        gridFirst.AddOnCenterCallback(OnCenterCallback_Grid1);
        gridFirst.Init(new List<System.Object>(), gridFirst._serializeInfo.item);

        gridSecond._serializeInfo.item.name = "Grid_Color_02";
        gridSecond._serializeInfo.item.AddComponent<GridItem_SailImage>();
        gridSecond._serializeInfo.item.SetActive(false);
        gridSecond.AddOnCenterCallback(OnCenterCallback_Grid2);
        gridSecond.Init(new List<System.Object>(), gridSecond._serializeInfo.item);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        // Only the first random and paint buttons are shown; the second paint button is still
        // bound to the same handler in BindUIEvents.
        SetActive(Components.Button_Random_1, false);
        SetActive(Components.Button_Painting_1, false);

        gridFirst = GetControl<InfinityGrid>(Components.Grid_Color_01);
        gridSecond = GetControl<InfinityGrid>(Components.Grid_Color_02);
        scaleSlider = GetControl<UISlider>(Components.Slider_Scale);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // tap button
        this.BindEvent<UIButton>(Components.Tap_Button_Left, OnClick_TabLeft);
        this.BindEvent<UIButton>(Components.Tap_Button_Right, OnClick_TabRight);
        this.BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
        this.BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        this.BindEvent<UIButton>(Components.Button_Random_0, OnClick_Random);
        this.BindEvent<UIButton>(Components.Button_AllPainting, OnClick_AllPaint);
        this.BindEvent<UIButton>(Components.Button_Painting_0, OnClick_Paint);
        this.BindEvent<UIButton>(Components.Button_Painting_1, OnClick_Paint);
        this.BindEvent<UIButton>(Components.Button_Left, OnClick_Left);
        this.BindEvent<UIButton>(Components.Button_Right, OnClick_Right);
        this.BindEvent<UIButton>(Components.Sprite_Guild_Color, OnClick_GuildColorSave);
        this.BindEvent<UIButton>(Components.Sprite_Guild_Color_02, OnClick_GuildColorLoad);
        this.BindEvent<UIButton>(Components.Button_Facebook, OnClick_ShareFacebook);
        this.BindEvent<UISlider>(Components.Slider_Scale, OnSliderScale_Callback);
    }

    public override void Open()
    {
        base.Open();

        // Looked up on every Open; MakeShipModel parents the model under the ship root and moves
        // the camera pivot to the "p1" marker.
        trShipRoot = transform.FindChildRecursive("3DShipRoot");
        trCamRot = transform.FindChildRecursive("Camera_ShipDyed");

        GetGameObject(Components.Button_Left).SetActive(true);
        GetGameObject(Components.Button_Right).SetActive(true);

        // Set again by AddPattern when SetTab fills the grids, so this value stays only if that
        // step returns early.
        scaleSlider.value = curSailPaintingInfo.ShipScaleFloat;
        
        // Order matters: the ship list and _CurShipID must exist before the painting data is read,
        // and MakeShipModel must create the model and load mSAssetShipDye before SetTab calls
        // AddPattern, which uses both.
        SettingShipIDs();
        InitShipPaintingData();
        ChangeLabel();
        MakeShipModel();
        SetTab(curSailPaintingInfo.mShipType);


        SetActive(Components.Button_Facebook, User.UseFacebook());

        // With the Facebook button shown, both guild colour widgets move left by the same 138
        // units (349 to 211 and 24 to -114), leaving room for the share button.
        if (User.UseFacebook())
        {
            var tmpPos = GetTransform(Components.Guild_Color_02).localPosition;
            tmpPos.x = 211;
            GetTransform(Components.Guild_Color_02).localPosition = tmpPos;

            tmpPos = GetTransform(Components.Guild_Color).localPosition;
            tmpPos.x = -114;
            GetTransform(Components.Guild_Color).localPosition = tmpPos;
        }
        else
        {
            var pos = GetTransform(Components.Guild_Color_02).localPosition;
            pos.x = 349;
            GetTransform(Components.Guild_Color_02).localPosition = pos;

            pos = GetTransform(Components.Guild_Color).localPosition;
            pos.x = 24;
            GetTransform(Components.Guild_Color).localPosition = pos;
        }

        // When MakeShipModel could not build a model, _goShipModel is the dialog's own object, so
        // this lookup runs on the dialog.
        dyeController = _goShipModel.GetComponent<ShipDyeController>();
    }

    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    public override void Close()
    {
        base.Close();
    }
    
    /// <summary>
    /// Releases the preview model, empties both grids so the next Open starts from an empty list,
    /// then hands control back through _PrevUIFormShow.
    /// </summary>
    public override void Close_End()
    {
        base.Close_End();
        ReyclerClear();

        gridFirst.RemoveRange(0, gridFirst._dataManager._TotalDataCount);
        gridSecond.RemoveRange(0, gridSecond._dataManager._TotalDataCount);

        if (_PrevUIFormShow != null)
        {
            _PrevUIFormShow();
        }
    }

    // first grid click set pattern
    private void OnCenterCallback_Grid1(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon();

        if (centeredObject == null)
            return;

        GridItem_SailImage _selectIndexInfo = centeredObject.GetComponent<GridItem_SailImage>();
        if (_selectIndexInfo == null)
            return;

        if (_selectIndexInfo.info == null)
            return;

        SetPattern((ushort)_selectIndexInfo.GetInfoIndex());
    }

    // second grid click set pattern color
    private void OnCenterCallback_Grid2(GameObject centeredObject)
    {
        PublicSoundMethod.PlayClickCommon();

        if (centeredObject == null)
            return;

        GridItem_SailImage _selectIndexInfo = centeredObject.GetComponent<GridItem_SailImage>();
        if (_selectIndexInfo == null)
            return;

        if (_selectIndexInfo.info == null)
            return;

        SetPatternColor((ushort)_selectIndexInfo.GetInfoIndex());
    }

    /// <summary>
    /// Stores the slider as an inverted 0 to 200 scale. A slider value of 0.625 gives 62.5, then
    /// 200 - 62.5 = 137.5, which truncates to 137 when cast to uint; 1.0 gives 100 and 0 gives 200.
    /// Ignored while pattern 0 is selected or no model exists.
    /// </summary>
    private void OnSliderScale_Callback()
    {
        if (curSailPaintingInfo.mShipPattern == 0)
            return;

        if (_goShipModel == null)
            return;

        var scaleValue = scaleSlider.value * 100;
        var convertValue = 200 - scaleValue;

        curSailPaintingInfo.mShipScale = (uint)convertValue;

        _goShipModel.GetComponent<ShipDyeController>().SetScale(curSailPaintingInfo.mShipType, curSailPaintingInfo.ShipScaleToShader);
    }

    /// <summary>
    /// Defers the jump by one frame before centring the grid on the given index; SetGuildSail
    /// starts it as a coroutine for both grids.
    /// </summary>
    System.Collections.IEnumerator CenterOnTarget(InfinityGrid grid, uint index)
    {
        yield return null;
        grid.JumpOnTarget((int)index, true);
    }

    /// <summary>
    /// Rebuilds _dummyShipIDs for the current OpenType. Territory mode scans user ship slots 0 to
    /// 10, skips empty slots and ships with a nonzero ShipGroupID, then points _CurShipIndex at the
    /// ship shown by the current territory object. Bunker mode walks the bunker dictionary and also
    /// skips ships with a positive CarrierID.
    /// </summary>
    void SettingShipIDs()
    {
        _dummyShipIDs.Clear();

        switch(_openType)
        {
            case OpenType.Territory_Ship:
                {
                    for (int i = 0; i < 11; i++)
                    {
                        Ship tShipInfo = NrTSingleton<User>.Instance.GetShipInfoIndex(i);
                        if (tShipInfo == null)
                            continue;

                        if (tShipInfo.ShipGroupID != 0)
                            continue;

                        _dummyShipIDs.Add(tShipInfo.ShipUID);
                    }

                    // Without a territory controller or its ship data the list is kept but the
                    // current index is left as set by SettingShipInfo.
                    if (TerritoryObjectController.CurTerritoryObjectController == null)
                        return;

                    TerritoryShip tTerritoryObjShip = TerritoryObjectController.CurTerritoryObjectController.ObjectData;

                    if (tTerritoryObjShip == null)
                        return;

                    for (int i = 0; i < _dummyShipIDs.Count; i++)
                    {
                        if (_dummyShipIDs[i] == tTerritoryObjShip.shipID)
                        {
                            _CurShipID = _dummyShipIDs[i];
                            _CurShipIndex = i;
                            break;
                        }
                    }
                }
                break;

            case OpenType.Bunker_Ship:
                foreach(var tData in NrTSingleton<User>.Instance._dicShipBunkerInfo)
                {
                    var tShipInfo = tData.Value;

                    if (tShipInfo == null)
                        continue;

                    if (tShipInfo.ShipGroupID != 0)
                        continue;

                    if (tShipInfo.CarrierID > 0)
                        continue;
                    
                    _dummyShipIDs.Add(tShipInfo.ShipUID);
                }
                break;
        }
    }


    /// <summary>
    /// Must be called before Open: Open reads _openType and _CurShipID. The index starts at 0 and
    /// SettingShipIDs may move it to the ship's real position.
    /// </summary>
    public void SettingShipInfo(long shipID, int openType = 0)
    {
        _openType = (OpenType)openType;
        _CurShipID = shipID;
        _CurShipIndex = 0;
    }

    /// <summary>
    /// Resets both painting records, then copies the ship's saved painting into each. A ship with
    /// no saved painting keeps the cleared records with only the ship ID filled in, so later
    /// requests still carry the right ship. An unknown ship leaves both records cleared.
    /// </summary>
    void InitShipPaintingData()
    {
        curSailPaintingInfo.clear();
        initSailPaintingInfo.clear();

        Ship tShipData = NrTSingleton<User>.Instance.GetSearchShipInfo(_CurShipID);

        if (tShipData == null)
            return;

        if (tShipData.GetShipSailPaintingInfo() == null)
        {
            curSailPaintingInfo.clear();
            initSailPaintingInfo.clear();

            curSailPaintingInfo.i64ShipID = _CurShipID;
            initSailPaintingInfo.i64ShipID = _CurShipID;
        }
        else
        {
            PROTOCOL.COMMON.SHIP_SAIL_PAINTING temp = tShipData.GetShipSailPaintingInfo();

            initSailPaintingInfo.Set(ref temp);
            curSailPaintingInfo.Set(ref temp);
        }
    }

    /// <summary>
    /// Fills the pattern grid and the colour grid for one tab, from the normal camouflage lists for
    /// tab 0 and the custom lists otherwise. Each grid gets one more item than its list; a list of
    /// 5 patterns yields items 0 to 5. When the edited type matches the saved type, both grids and
    /// the slider move to the saved values. Otherwise they go to item 0 and slider 0.625.
    /// </summary>
    void AddPattern(uint tabIndex = 0)
    {
        if (_goShipModel == null)
            return;

        if (dyeController == null)
            dyeController = _goShipModel.GetComponent<ShipDyeController>();

        List<System.Object> tTempList = new List<System.Object>();
        tTempList.Clear();

        int tempCount = 0;

        if (tabIndex == 0)
            tempCount = mSAssetShipDye.NormalCamoInfo.ListPattern.Length + 1;
        else
            tempCount = mSAssetShipDye.CustomCamoInfo.ListPattern.Length + 1;

        for (int i = 0; i < tempCount; i++)
        {
            // The third constructor argument is 0 for pattern items here and 1 for colour items
            // below; the last argument is the item's position, later read back by GetInfoIndex.
            tTempList.Add(new SailGridItemInfo(0, tabIndex, 0, (ushort)i));
        }

        gridFirst.InsertRange(0, tTempList);


        if (initSailPaintingInfo.mShipType == curSailPaintingInfo.mShipType)
            gridFirst.JumpOnTarget((int)initSailPaintingInfo.mShipPattern, true);
        else
            gridFirst.JumpOnTarget(0, true);
        
        tTempList.Clear();

        tempCount = 0;

        if (tabIndex == 0)
            tempCount = mSAssetShipDye.NormalCamoInfo.ListColor.Length + 1;
        else
            tempCount = mSAssetShipDye.CustomCamoInfo.ListColor.Length + 1;

        for (int i = 0; i < tempCount; i++)
        {
            tTempList.Add(new SailGridItemInfo(0, tabIndex, 1, (ushort)i));
        }

        gridSecond.InsertRange(0, tTempList);

        if (initSailPaintingInfo.mShipType == curSailPaintingInfo.mShipType)
            gridSecond.JumpOnTarget(initSailPaintingInfo.mShipColor, true);
        else
            gridSecond.JumpOnTarget(0, true);

        if (initSailPaintingInfo.mShipType == curSailPaintingInfo.mShipType)
            scaleSlider.value = initSailPaintingInfo.ShipScaleFloat;
        else
            scaleSlider.value = 0.625f;
    }

    /// <summary>
    /// Applies localised captions and shows the user's gold with thousands separators; runs again
    /// on every ship change, which also refreshes the gold amount.
    /// </summary>
    void ChangeLabel()
    {
        GetControl<UILabel>(Components.Label_01).text = NTextManager.Instance.GetText("UI_PAINT_TAP_PATTERN");
        GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_PAINT_TAP_DECK");
        GetControl<UILabel>(Components.Label_Guild_Color).text = NTextManager.Instance.GetText("UI_PAINT_GUILD_COLOR_SAVE");
        GetControl<UILabel>(Components.Label_Guild_Color_02).text = NTextManager.Instance.GetText("UI_PAINT_GUILD_COLOR_LOAD");
        GetControl<UILabel>(Components.Label_Random_0).text = NTextManager.Instance.GetText("UI_PAINT_BUTTON_RANDOM");
        GetControl<UILabel>(Components.Label_AllPainting).text = NTextManager.Instance.GetText("UI_PAINT_BUTTON_ALLSHIP");
        GetControl<UILabel>(Components.Label_Painting_0).text = NTextManager.Instance.GetText("UI_PAINT_BUTTON_PAINTING");
        GetControl<UILabel>(Components.Label_Random_1).text = NTextManager.Instance.GetText("UI_PAINT_BUTTON_RANDOM");
        GetControl<UILabel>(Components.Label_Painting_1).text = NTextManager.Instance.GetText("UI_PAINT_BUTTON_PAINTING");
        GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold);
    }

    /// <summary>
    /// Returns any pooled model, then spawns a pooled model for the current ship's kind. It fills
    /// the tier, name and class widgets, applies the saved painting, and moves the camera pivot to
    /// the "p1" marker. The model goes under the ship root on the NGUI_3D layer at 100x scale, so
    /// the UI camera can render it.
    /// </summary>
    void MakeShipModel()
    {
        // Release happens before the ship lookup, so a failed lookup leaves the previous model
        // reference set even though it was already returned to the pool.
        if (_goShipModel != null && RecyclerKind > 0)
        {
            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
        }

        Ship tShipInfo = NrTSingleton<User>.Instance.GetSearchShipInfo(_CurShipID);

        if (tShipInfo == null)
            return;

        GetControl<UILabel>(Components.Label_Ship_Tier).text = PublicUIMethod.ConvertRomanNum(tShipInfo.ShipKind);
        GetControl<UILabel>(Components.Label_Ship_Name).text = tShipInfo.GetShipName();

        GetControl<UISprite>(Components.Sprite_SelectUnitType).spriteName = PublicUIMethod.GetShipTypeIconName_Common(tShipInfo.GetClass());
        GetControl<UILabel>(Components.Label_SelectUnitType).text = PublicUIMethod.GetShipTypeString_Common((int)tShipInfo.GetClass());

        _goShipModel = ShipInfoDataExtensions.MakeShipRecycleModel(Recycler.KIND_OBJ.TERRITORY_INFO_SHIP, tShipInfo.ShipKind, ref RecyclerKind);

        // If no model can be made, the dialog's own object stands in and RecyclerKind 0 keeps
        // ReyclerClear and the next MakeShipModel from releasing it to a pool.
        if (_goShipModel == null)
        {
            _goShipModel = gameObject;
            RecyclerKind = 0;
            return;
        }

        PublicMethod.VisibleHeadUpIcon(_goShipModel, false);
        PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);

        _goShipModel.SetActive(true);
        _goShipModel.transform.parent = trShipRoot.transform;

        _goShipModel.transform.SetLayersRecursively("NGUI_3D");
        _goShipModel.transform.localPosition = Vector3.zero;
        _goShipModel.transform.localRotation = Quaternion.Euler(0, 0, 0);
        _goShipModel.transform.localScale = new Vector3(100, 100, 100);

        ShipDyeController controller = _goShipModel.GetComponent<ShipDyeController>();

        if (controller != null)
        {
            PROTOCOL.COMMON.SHIP_SAIL_PAINTING temp = tShipInfo.GetShipSailPaintingInfo();
            if(temp != null)
            {
                controller.SetShipPattern(ref temp);
            }
        }

        // Loaded here and read by AddPattern for pattern and colour counts, so SetTab must follow
        // MakeShipModel.
        mSAssetShipDye = SAssetShipDye.Instance();

        trCamRot.transform.localPosition = transform.FindChildRecursive("p1").localPosition;
        trCamRot.transform.localRotation = transform.FindChildRecursive("p1").localRotation;
        trCamRot.transform.localScale = transform.FindChildRecursive("p1").localScale;

        ShipAniController aniController = _goShipModel.GetComponent<ShipAniController>();

        if (aniController != null)
        {
            aniController.MakeShipWaveObject(ShipAniController.eShipWaveType.e_WAVE_TYPE_TERRITORY_IDLE);
            aniController.SetEffectLayer("NGUI_3D");
        }
    }

    void ReyclerClear()
    {
        if (_goShipModel != null && RecyclerKind > 0)
        {
            PublicMethod.ReyclerShipScriptDefaultSetting(_goShipModel);
            PublicMethod.VisibleHeadUpIcon(_goShipModel, true);

            RecycleManager.Instance.ReleaseInstance(RecyclerKind, _goShipModel);
            _goShipModel = null;
            dyeController = null;
            firstTabLoad = false;
        }
    }

    /// <summary>
    /// Applies a guild painting to the edited copy and also makes it the saved snapshot. Later tab
    /// switches back to this type restore the guild values. It repaints the model and recentres
    /// both grids one frame later.
    /// </summary>
    public void SetGuildSail(SHIP_SAIL_PAINTING_INFO camoInfo)
    {
        if (_goShipModel == null)
            return;

        if (curSailPaintingInfo == null)
            return;

        curSailPaintingInfo.Set(curSailPaintingInfo.i64ShipID, camoInfo);
        initSailPaintingInfo.Set(ref curSailPaintingInfo);

        if (dyeController == null)
        {
            dyeController = _goShipModel.GetComponent<ShipDyeController>();
        }
        dyeController.SetShipPattern(ref curSailPaintingInfo);

        if (curSailPaintingInfo.mShipType == 0)
        {
            StartCoroutine(CenterOnTarget(gridFirst, initSailPaintingInfo.mShipPattern));
            StartCoroutine(CenterOnTarget(gridSecond, initSailPaintingInfo.mShipColor));
        }
        else
        {
            StartCoroutine(CenterOnTarget(gridFirst, initSailPaintingInfo.mShipPattern));
            StartCoroutine(CenterOnTarget(gridSecond, initSailPaintingInfo.mShipColor));
        }
    }

    /// <summary>
    /// Switches between the normal tab (0) and the custom tab (1). A repeat call for the current
    /// tab returns early once loaded. Otherwise guild widgets and grids are hidden, the edited type
    /// is set, and values are reset or restored. The grids are then emptied and refilled through
    /// AddPattern.
    /// </summary>
    void SetTab(uint tabIndex)
    {
        if (firstTabLoad && curSailPaintingInfo.mShipType == tabIndex)
            return;

        firstTabLoad = true;

        SetActive(Components.Grid_Color_01, false);
        SetActive(Components.Grid_Color_02, false);

        SetActive(Components.Sprite_Guild_Color, false);
        SetActive(Components.Sprite_Guild_Color_02, false);

        SetActive(Components.Label_Guild_Color, false);
        SetActive(Components.Label_Guild_Color_02, false);

        curSailPaintingInfo.mShipType = (ushort)tabIndex;

        // Switching to a type other than the saved one starts from pattern 0, colour 0 and scale
        // 100; switching back restores every saved field.
        if (initSailPaintingInfo.mShipType != curSailPaintingInfo.mShipType)
        {
            gridFirst.JumpOnTarget(0, true);
            gridSecond.JumpOnTarget(0, true);

            curSailPaintingInfo.mShipPattern = 0;
            curSailPaintingInfo.mShipColor = 0;
            curSailPaintingInfo.mShipScale = 100;
        }
        else
        {
            curSailPaintingInfo.Set(ref initSailPaintingInfo);
        }

        gridFirst.RemoveRange(0, gridFirst._dataManager._TotalDataCount);
        gridSecond.RemoveRange(0, gridSecond._dataManager._TotalDataCount);

        // Guild load is offered to any guild member; guild save only to rank 5, matching the check
        // in OnClick_GuildColorSave.
        if (NrTSingleton<User>.Instance.GUILDID > 0)
        {
            SetActive(Components.Label_Guild_Color_02, true);
            SetActive(Components.Sprite_Guild_Color_02, true);

            if (NrTSingleton<User>.Instance.GuildMemberRank == 5)
            {
                SetActive(Components.Sprite_Guild_Color, true);
                SetActive(Components.Label_Guild_Color, true);
            }
        }

        SetActive(Components.Grid_Color_01, true);
        SetActive(Components.Grid_Color_02, true);

        SetActive(Components.Color_Bar_03, true);

        SetActive(Components.Tap_Button_01, false);
        SetActive(Components.Tap_Button_02, false);

        // Only the custom tab shows the second colour scroll view and bar.
        if (tabIndex == 0)
        {
            SetActive(Components.Tap_Button_01, true);
            SetActive(Components.ScrollView_Color_02, false);
            SetActive(Components.Color_Bar_02, false);
        }
        else
        {
            SetActive(Components.Tap_Button_02, true);
            SetActive(Components.ScrollView_Color_02, true);
            SetActive(Components.Color_Bar_02, true);
        }
        
        AddPattern(curSailPaintingInfo.mShipType);
    }

    /// <summary>
    /// Records the pattern in the edited copy and repaints the model for the current type; the dye
    /// controller is fetched again on every call.
    /// </summary>
    void SetPattern(ushort listIndex)
    {
        if (_goShipModel == null)
            return;

        curSailPaintingInfo.mShipPattern = listIndex;
        _goShipModel.GetComponent<ShipDyeController>().SetTexture(curSailPaintingInfo.mShipType, listIndex);
    }

    /// <summary>
    /// Records the colour in the edited copy and recolours the model for the current type.
    /// </summary>
    void SetPatternColor(ushort listIndex)
    {
        if (_goShipModel == null)
            return;

        curSailPaintingInfo.mShipColor = listIndex;
        _goShipModel.GetComponent<ShipDyeController>().SetColor(curSailPaintingInfo.mShipType, listIndex);
    }


    #region Button Callback

    void OnClick_Exit()
    {
        Close();

        AudioManager.Instance.PlayUI(
            UICamera.mainCamera.gameObject,
            "ui_common_click",
            AudioManager.ePlayType.FORCE,
            0.0f, 0.0f, 1.0f);
    }

    void OnClick_TabRight()
    {
        PublicSoundMethod.PlayClickCommon();

        SetTab(1);
    }

    void OnClick_TabLeft()
    {
        PublicSoundMethod.PlayClickCommon();

		SetTab (0);
    }

    void OnClick_GoldBox()
    {
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    /// <summary>
    /// Reports the click to the tutorial before any check, so the tutorial step clears even without
    /// a model. SetRandom writes a random painting into the edited copy by reference, and UpdateUI
    /// then moves the grids and slider to match it.
    /// </summary>
    void OnClick_Random(GameObject sender)
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

        if (_goShipModel == null)
            return;

        ShipDyeController controller = _goShipModel.GetComponent<ShipDyeController>();
        if (controller == null)
            return;

        AudioManager.Instance.PlayUI(
            UICamera.mainCamera.gameObject,
            "ui_common_click",
            AudioManager.ePlayType.FORCE,
            0.0f, 0.0f, 1.0f);

        controller.SetRandom(ref curSailPaintingInfo);

        UpdateUI();
    }

    /// <summary>
    /// Moves both grids and the slider to the edited copy's values. This can fire the grid centre
    /// callbacks, which write the same indices back.
    /// </summary>
    void UpdateUI()
    {
        gridFirst.JumpOnTarget((int)curSailPaintingInfo.mShipPattern, true);
        gridSecond.JumpOnTarget(curSailPaintingInfo.mShipColor, true);
        scaleSlider.value = curSailPaintingInfo.ShipScaleFloat;
    }

    void OnClick_Paint(GameObject sender)
    {
        // A custom-tab painting with pattern 0 and a nonzero colour shows the deck error popup and
        // sends nothing.
        if (curSailPaintingInfo.mShipType == 1 && curSailPaintingInfo.mShipPattern == 0 && curSailPaintingInfo.mShipColor != 0)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_PAINT_TAP_DECK_ERROR"), null);
            return;
        }

        AudioManager.Instance.PlayUI(
            UICamera.mainCamera.gameObject,
            "ui_common_click",
            AudioManager.ePlayType.FORCE,
            0.0f, 0.0f, 1.0f);

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, sender.name);

        // Sends the edited painting for this ship only; the 0 after the ship ID differs from the 1
        // sent by OnClick_GuildColorSave. Each field is cast to byte, so values above 255 keep
        // only their low 8 bits.
        NFlatBufferBuilder.SendBytes<GS_SHIP_SAILCOLOR_SET_REQ>(ePACKET_ID.GS_SHIP_SAILCOLOR_SET_REQ, ePACKET_ID.GS_SHIP_SAILCOLOR_SET_ACK, () =>
        {
            var request = GS_SHIP_SAILCOLOR_SET_REQ.CreateGS_SHIP_SAILCOLOR_SET_REQ(NFlatBufferBuilder.FBB, curSailPaintingInfo.i64ShipID, 0,
                          SHIP_SAIL_PAINTING_INFO.CreateSHIP_SAIL_PAINTING_INFO(NFlatBufferBuilder.FBB, curSailPaintingInfo.i64ShipID,
                          (byte)curSailPaintingInfo.mShipType, (byte)curSailPaintingInfo.mShipPattern, (byte)curSailPaintingInfo.mShipColor, (byte)curSailPaintingInfo.shipScale)
                      );
            return request;
        }, false);
    }

    /// <summary>
    /// Same check and payload as OnClick_Paint, but the request names the user's UID instead of a
    /// single ship, through the all-ships packet.
    /// </summary>
    void OnClick_AllPaint()
    {
        if (curSailPaintingInfo.mShipType == 1 && curSailPaintingInfo.mShipPattern == 0 && curSailPaintingInfo.mShipColor != 0)
        {
            PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_PAINT_TAP_DECK_ERROR"), null);
            return;
        }

        AudioManager.Instance.PlayUI(
            UICamera.mainCamera.gameObject,
            "ui_common_click",
            AudioManager.ePlayType.FORCE,
            0.0f, 0.0f, 1.0f);


        NFlatBufferBuilder.SendBytes<GS_SHIP_SAILCOLOR_ALL_SET_REQ>(ePACKET_ID.GS_SHIP_SAILCOLOR_ALL_SET_REQ, ePACKET_ID.GS_SHIP_SAILCOLOR_ALL_SET_ACK, () =>
        {
            var request = GS_SHIP_SAILCOLOR_ALL_SET_REQ.CreateGS_SHIP_SAILCOLOR_ALL_SET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID,
                  SHIP_SAIL_PAINTING_INFO.CreateSHIP_SAIL_PAINTING_INFO(NFlatBufferBuilder.FBB, curSailPaintingInfo.i64ShipID,
                  (byte)curSailPaintingInfo.mShipType, (byte)curSailPaintingInfo.mShipPattern, (byte)curSailPaintingInfo.mShipColor, (byte)curSailPaintingInfo.shipScale)
                  );
            return request;
        },false);
    }

    /// <summary>
    /// Steps to the previous ship, wrapping from index 0 to the last entry; with 3 ships, index 0
    /// becomes 2. The old model is released first, then the detail dialog, painting data, labels,
    /// model and saved tab are rebuilt in Open's order.
    /// </summary>
    void OnClick_Left()
    {
        if (_dummyShipIDs.Count == 0)
            return;

        ReyclerClear();

        PublicSoundMethod.PlayClickCommon();

        _CurShipIndex--;

        if (_CurShipIndex < 0)
        {
            _CurShipIndex = _dummyShipIDs.Count - 1;
        }

        _CurShipID = _dummyShipIDs[_CurShipIndex];

        ChangeMainDetailShip();

        InitShipPaintingData();
        ChangeLabel();
        MakeShipModel();
        SetTab(initSailPaintingInfo.mShipType);
    }

    /// <summary>
    /// Steps to the next ship, wrapping past the end back to 0; with 3 ships, index 2 becomes 0.
    /// The rebuild order matches OnClick_Left.
    /// </summary>
    void OnClick_Right()
    {
        if (_dummyShipIDs.Count == 0)
            return;

        ReyclerClear();

        PublicSoundMethod.PlayClickCommon();

        _CurShipIndex++;

        if (_CurShipIndex >= _dummyShipIDs.Count)
        {
            _CurShipIndex = 0;
        }

        _CurShipID = _dummyShipIDs[_CurShipIndex];

        ChangeMainDetailShip();

        InitShipPaintingData();
        ChangeLabel();
        MakeShipModel();
        SetTab(initSailPaintingInfo.mShipType);
    }

    /// <summary>
    /// Keeps an open MainDetailShipDlg showing the same ship; skipped when no ship ID is set or
    /// that dialog is not found.
    /// </summary>
    private void ChangeMainDetailShip()
    {
        var dlg = UIFormManager.Instance.FindUIForm<MainDetailShipDlg>();

        if (_CurShipID != 0 && dlg)
        {
            dlg.SetDetailShip(_CurShipID);
        }
    }


    /// <summary>
    /// Requests the guild's stored painting for this user and guild; does nothing when the user has
    /// no guild.
    /// </summary>
    void OnClick_GuildColorLoad()
    {
        if (NrTSingleton<User>.Instance.GUILDID <= 0)
            return;

        AudioManager.Instance.PlayUI(
            UICamera.mainCamera.gameObject,
            "ui_common_click",
            AudioManager.ePlayType.FORCE,
            0.0f, 0.0f, 1.0f);

        NFlatBufferBuilder.SendBytes<GS_GUILD_SAILCOLOR_GET_REQ>(ePACKET_ID.GS_GUILD_SAILCOLOR_GET_REQ, ePACKET_ID.GS_GUILD_SAILCOLOR_GET_ACK, () =>
        {
            var request = GS_GUILD_SAILCOLOR_GET_REQ.CreateGS_GUILD_SAILCOLOR_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID
                  , NrTSingleton<User>.Instance.GUILDID);
            return request;
        }, true);
    }

    /// <summary>
    /// Stores the edited painting as the guild painting by sending the per-ship packet with 1 after
    /// the ship ID; allowed only for a guild member of rank 5.
    /// </summary>
    void OnClick_GuildColorSave()
    {
        if (NrTSingleton<User>.Instance.GUILDID <= 0)
            return;

        if (NrTSingleton<User>.Instance.GuildMemberRank != 5)
            return;

        AudioManager.Instance.PlayUI(
            UICamera.mainCamera.gameObject,
            "ui_common_click",
            AudioManager.ePlayType.FORCE,
            0.0f, 0.0f, 1.0f);

        NFlatBufferBuilder.SendBytes<GS_SHIP_SAILCOLOR_SET_REQ>(ePACKET_ID.GS_SHIP_SAILCOLOR_SET_REQ, ePACKET_ID.GS_SHIP_SAILCOLOR_SET_ACK, () =>
        {
            var request = GS_SHIP_SAILCOLOR_SET_REQ.CreateGS_SHIP_SAILCOLOR_SET_REQ(NFlatBufferBuilder.FBB, curSailPaintingInfo.i64ShipID, 1,
                        SHIP_SAIL_PAINTING_INFO.CreateSHIP_SAIL_PAINTING_INFO(NFlatBufferBuilder.FBB, curSailPaintingInfo.i64ShipID,
                            (byte)curSailPaintingInfo.mShipType, (byte)curSailPaintingInfo.mShipPattern, (byte)curSailPaintingInfo.mShipColor, (byte)curSailPaintingInfo.shipScale)
                        );
            return request;
        }, false);
    }

    /// <summary>
    /// Shows a not-yet-available alarm popup instead of sharing.
    /// </summary>
    void OnClick_ShareFacebook()
    {
        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>();
        dlg.Set(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", "");
    }

    #endregion

    /// <summary>
    /// Reads the capture area from the current render target into an RGB24 texture and resizes it
    /// to the capture box size. It saves the result as a JPG in persistentDataPath. The file name
    /// is the current tick count plus a random number from 0 to 999.
    /// </summary>
    void ShareFB()
    {
        Rect rect = GetPanelRect();
        Texture2D _tex = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        _tex.ReadPixels(rect, 0, 0);
        _tex.Apply();

        PublicUIMethod.ShowLoadingSpin(true);
        BoxCollider coll = GetControl<BoxCollider>(Components.FB_CaptureBox);
        Texture2D resizedTex = SocialManager.Instance.ResizeTexture(_tex, (int)coll.size.x, (int)coll.size.y);
        string fileName = string.Format("fb{0}{1}.jpg", DateTime.Now.Ticks,
            UnityEngine.Random.Range(0, 1000));
        byte[] im = resizedTex.EncodeToJPG();
        string path = System.IO.Path.Combine(Application.persistentDataPath, fileName);
        System.IO.File.WriteAllBytes(path, im);
    }

    /// <summary>
    /// Builds a text summary of the territory ship's stats: a title line through the out parameter,
    /// then one line per stat showing the current value and its gain over the base spec. Returns
    /// empty strings when there is no territory controller, ship data or ship table entry.
    /// </summary>
    string GetShipStat(out string title)
    {
        string global = string.Empty;
        title = string.Empty;
        if (TerritoryObjectController.CurTerritoryObjectController == null)
            return global;

        TerritoryShip temp = TerritoryObjectController.CurTerritoryObjectController.ObjectData;

        if (temp == null)
            return global;

        Ship _CurShipInfo = NrTSingleton<User>.Instance.GetShipInfo(temp.shipID);

        Datas.ShipInfoData shipinfoData = Datas.ShipInfo.Find(_CurShipInfo.ShipKind);

        if (shipinfoData == null)
            return global;

        int curStat = 0;
        int specStat = 0;

        // Class text starts as kind 1 and stays so for any UnitClass other than 2 or 3.
        string strClass = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_1");
        if (shipinfoData.UnitClass == 1)
        {
            strClass = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_1");
        }
        else if (shipinfoData.UnitClass == 2)
        {
            strClass = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_2");
        }
        else if (shipinfoData.UnitClass == 3)
        {
            strClass = NTextManager.Instance.GetText("UI_SHIP_CLASS_KIND_3");
        }

        title = string.Format("{0} : {1}\n", 
            NTextManager.Instance.GetText("ROYALSOCIETY_CATEGORY_SHIP"),
            NTextManager.Instance.GetText(shipinfoData.Name));
        
        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("UI_SHIP_CLASS"),
            strClass);

        curStat = _CurShipInfo.GetCurMaxLodage();
        specStat = _CurShipInfo.GetCurMaxLodage() - shipinfoData.SpecMaxloadge;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("UI_SHIP_TOTAL_CAPACITY"),
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetMaxDurability();
        specStat = _CurShipInfo.GetMaxDurability() - shipinfoData.SpecDurability;

        // Durability prints the ship's current durability before the slash and the maximum, with
        // its upgrade gain, after it.
        global += string.Format("{0} : {1}/{2}\n",
            NTextManager.Instance.GetText("UI_SHIP_UPGRADE_MAX_ENDURANCE"),
            _CurShipInfo.ShipDuability,
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetCurGunPowerToShip();
        specStat = _CurShipInfo.GetCurGunPowerToShip() - shipinfoData.SpecGunpowerToShip;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("SHIP_UPGRADE_GUNPOWER_SHIP_DESC"),
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetCurGunPowerToTroop();
        specStat = _CurShipInfo.GetCurGunPowerToTroop() - shipinfoData.SpecGunpowerToTroop;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("SHIP_UPGRADE_GUNPOWER_TROOP_DESC"),
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetCurFireSpeed();
        specStat = _CurShipInfo.GetCurFireSpeed() - shipinfoData.SpecFireSpeed;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("UI_SHIP_FIRE_SPEED"),
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetCurArmor();
        specStat = _CurShipInfo.GetCurArmor() - shipinfoData.SpecArmor;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("UI_SHIP_UPGRADE_ARMOUR"),
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetCurSpeed(GameDefine.eBUFF_STAT_KIND.SPEED);
        specStat = _CurShipInfo.GetCurSpeed(GameDefine.eBUFF_STAT_KIND.SPEED) - shipinfoData.SpecSpeed;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("SHIP_UPGRADE_SAIL_SPEED_DESC"),
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetCurTurn();
        specStat = _CurShipInfo.GetCurTurn() - shipinfoData.SpecTurn;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("UI_SHIP_UPGRADE_TURNING_ABILITY"),
            GetUpgradeString(curStat, specStat));

        curStat = _CurShipInfo.GetCurCapGunpowder();
        specStat = _CurShipInfo.GetCurCapGunpowder() - shipinfoData.SpecGunpowder;

        global += string.Format("{0} : {1}\n",
            NTextManager.Instance.GetText("UI_SHIP_GUNPOWDER_CAPACITY"),
            GetUpgradeString(curStat, specStat));

        return global;
    }

    /// <summary>
    /// Formats a stat with its gain: current 120 with gain 20 gives "120(+20)", and a gain of 0
    /// gives just "120". A negative gain prints as "(+-5)".
    /// </summary>
    string GetUpgradeString(int curStat, int upgradeStat)
    {
        string temp = "{0}(+{1})";
        return upgradeStat == 0 ? curStat.ToString() : string.Format(temp, curStat.ToString(), upgradeStat);
    }

    /// <summary>
    /// Builds the capture rectangle in screen pixels around the capture box. The box size goes
    /// through WorldToScreenPoint and is multiplied by the root scale. The rectangle is centred on
    /// the box centre's screen point: centre (400,300) with width 200 and height 100 gives a
    /// rectangle at (300,250) sized 200x100.
    /// </summary>
    Rect GetPanelRect()
    {
        var coll = GetControl<BoxCollider>(Components.FB_CaptureBox);

        Vector3 size = UICamera.mainCamera.WorldToScreenPoint(coll.size);
        var worldPos = coll.transform.TransformPoint(coll.center);

        float width = size.x * transform.root.localScale.x;
        float height = size.y * transform.root.localScale.y;

        worldPos = UICamera.mainCamera.WorldToScreenPoint(worldPos);
        var rect = new Rect(worldPos.x - width / 2, worldPos.y - height / 2, width, height);

        return rect;
    }
}
