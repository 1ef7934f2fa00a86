/*
 * Drives one slot of the cave storage grid. A slot shows a stored ship, an empty slot or a locked
 * slot, and each slot offers an extension menu of ship actions. SetGridData picks which of the
 * three roots to show from the slot info. For a ship slot it looks up the live Ship by UID and
 * fills in its durability, class, name and sprites. UpdateShipUpgradeButton then re-reads the
 * ship's upgrade work so that menu button 2 toggles between "upgrade" and "speed up" and gets a
 * pooled button effect. The menu buttons open other dialogs or send a cave take-out request.
 */
using System.Collections;
using UnityEngine;
using PROTOCOL;
using PROTOCOL.COMMON;
using PROTOCOL.GAME.ID;
using DEFINE;
using ValtaNix;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class GridItem_ShipCaveOrganization : InfinityGridItem
{
    /// <summary>
    /// These names are the keys passed to BindControl, GetControl, SetActive and SetText.
    /// StorageShip, Empty and Lock are the slot roots, and SetGridData shows at most one of them at
    /// a time.
    /// </summary>
    public enum Components : int { 
        StorageShip = 0,
        Empty,
        Lock,
        Label_ShipName,
        Label_Condition,
        Label_ConditionNum,
        Label_Lock,
        Sprite_Ship,
        Sprite_Tier,
        Fx_UpgradeGlow,
        Sprite_KindShip,

        Button_Menu_1,
        Button_Menu_2,
        Button_Menu_3,
        Button_Menu_4,
        Button_Menu_5,
        Sprite_ItemImage_2,
        Label_Menu_2,
    }

    /// <summary>
    /// The owning storage dialog, fetched once in BindEvents. It is used to hide the other slots'
    /// extensions and to open the crew dialog.
    /// </summary>
    CaveStorageDlg parentDlg;

    UISprite _spShip;
    GridItem_ShipCaveOrganizationInfo info;
    /// <summary>
    /// The upgrade work found for this slot's ship on its last refresh. ClickButtonMenu_2 relies on
    /// it, so it is only as current as the last SetGridItemShip or UpdateShipUpgradeButton call.
    /// </summary>
    WORK_INFO _workInfo = null;

    /// <summary>
    /// A pooled button effect, held so that only one is attached at a time. It must go back to the
    /// pool through ReleaseButtonEffect.
    /// </summary>
    protected GameObject _effect = null;
    /// <summary>
    /// Applied to every ship name label, whatever the ship's condition.
    /// </summary>
    UnityEngine.Color32 _grayColor = new UnityEngine.Color32(190, 190, 190, 255);

    #region [[ PUBLIC FUNCTIONS ]]
    public GridItem_ShipCaveOrganizationInfo Info { get { return info; } }

    public override void BindControls()
    {
        base.BindControls();
        this.BindControl<Components>();
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        // The lookup only runs while parentDlg is unset, so rebinding keeps the first dialog
        // found.
        if (parentDlg == null)
        {
            parentDlg = UIFormManager.Instance.GetUIForm<CaveStorageDlg>("CaveStorageDlg", "UI Root");
        }
        this.BindEvent<UIButton>(Components.StorageShip, ClickStorageShip);
        this.BindEvent<UIButton>(Components.Empty, ClickEmpty);
        this.BindEvent<UIButton>(Components.Lock, ClickLock);
        this.BindEvent<UIButton>(Components.Button_Menu_1, ClickButtonMenu_1);
        this.BindEvent<UIButton>(Components.Button_Menu_2, ClickButtonMenu_2);
        this.BindEvent<UIButton>(Components.Button_Menu_3, ClickButtonMenu_3);
        this.BindEvent<UIButton>(Components.Button_Menu_4, ClickButtonMenu_4);
        this.BindEvent<UIButton>(Components.Button_Menu_5, ClickButtonMenu_5);
    }

    /// <summary>
    /// Refreshes the durability, class and name of a slot that is already showing a ship, without
    /// re-running the slot layout. It also writes the fresh durability back into info.
    /// </summary>
    public void UpdateShipFreight()
    {
        int _Durability = 0;            // 내구도

        if (info == null) return;

        Ship info_ship = User.Instance.GetBunkerShipInfo(info.shipUID);
        if (info_ship == null) return;

        // 내구도 계산
        info_ship.InitCalcDuability();
        _Durability = info_ship.ShipDuability;
        info.durability = _Durability;

        // Ship Class(함종)
        UISprite uiClass = GetControl<UISprite>(Components.Sprite_KindShip);
        if (null != uiClass)
        {
            DEFINE.GameDefine.eSHIP_CLASS_TYPE shipclass = info_ship.GetClass();
            uiClass.spriteName = PublicUIMethod.GetShipTypeString(shipclass);
        }

        // Name
        UpdateShipName(info_ship.GetShipName(true));

        // 잔존 적재량/현재 내구력/내구력
        UILabel uiLabel = GetControl<UILabel>(Components.Label_ConditionNum);

        // There are three colour cases, using NGUI colour tags. If durability is 20 or less,
        // "cur/max" is all red. If it is below max, only the current value is red, because [-]
        // ends the colour before the slash. If it is at max, the text is white. For example, 15 of
        // 100 shows all red, and 60 of 100 shows a red 60 with a plain 100.
        if (20 >= _Durability)
        {
            uiLabel.text = string.Format("{0}\n[ff3838]{1}/{2}", info_ship.GetRemainLoadage(), _Durability, info_ship.GetMaxDurability());  // 잔존 적재량 + 현재 내구력 + 합계 내구력
        }
        else if (_Durability < info_ship.m_maxDurability)
        {
            uiLabel.text = string.Format("{0}\n[ff3838]{1}[-]/{2}", info_ship.GetRemainLoadage(), _Durability, info_ship.m_maxDurability);  // 잔존 적재량 + 현재 내구력 + 합계 내구력
        }
        else
        {
            uiLabel.text = string.Format("{0}\n[ffffff]{1}/{2}", info_ship.GetRemainLoadage(), _Durability, info_ship.m_maxDurability);    // 잔존 적재량 + 현재 내구력 + 합계 내구력
        }
    }

    /// <summary>
    /// Used by UpdateShipFreight, and resets the colour to gray each time.
    /// </summary>
    public void UpdateShipName(string shipname)
    {
        UILabel uiName = GetControl<UILabel>(Components.Label_ShipName);

        uiName.text = shipname;
        uiName.color = _grayColor;
    }

    /// <summary>
    /// The slot info is expected at index 1 of the grid data array. If it is not a
    /// GridItem_ShipCaveOrganizationInfo, info becomes null and nothing is refreshed.
    /// </summary>
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        info = obj[1] as GridItem_ShipCaveOrganizationInfo;
        if (info == null) return;

        SetGridData();        
    }

    /// <summary>
    /// Requires info to be set. It hides all roots and drops any effect first, so a recycled grid
    /// item never keeps visuals from its previous data.
    /// </summary>
    public void SetGridData()
    {
        InitGridItem();

        if (_effect != null)
        {
            ReleaseButtonEffect();
        }

        // There is no default branch, so a type outside these three leaves all three roots hidden.
        switch (info.type)
        {
            case GridItem_ShipCaveOrganizationInfo.GridItem_ShipCaveType.eTypeShip:
                SetGridItemShip();
                break;

            case GridItem_ShipCaveOrganizationInfo.GridItem_ShipCaveType.eTypeEmpty:
                SetGridItemEmpty();
                break;

            case GridItem_ShipCaveOrganizationInfo.GridItem_ShipCaveType.eTypeLock:
                SetGridItemLock();
                break;
        }

        // The upgrade button is refreshed only while the item is active. OnEnable repeats the
        // refresh once it becomes active.
        if (gameObject.activeInHierarchy)
        {
            UpdateShipUpgradeButton();
        }
    }

    void InitGridItem()
    {
        SetActive(Components.StorageShip, false);
        SetActive(Components.Empty, false);
        SetActive(Components.Lock, false);
    }
    void SetGridItemShip()
    {
        SetActive(Components.StorageShip, true);
        int _Durability = 0;            // 내구도

        // If the ship is no longer in the bunker, the root stays shown but its labels and sprites
        // keep their earlier values.
        Ship info_ship = User.Instance.GetBunkerShipInfo(info.shipUID);
        if (info_ship == null) return;
        // 내구도 계산
        info_ship.InitCalcDuability();
        _Durability = info_ship.ShipDuability;

        // Ship Class(함종)
        UISprite uiClass = GetControl<UISprite>(Components.Sprite_KindShip);
        if (null != uiClass)
        {
            DEFINE.GameDefine.eSHIP_CLASS_TYPE shipclass = info_ship.GetClass();
            uiClass.spriteName = PublicUIMethod.GetShipTypeString(shipclass);
        }

        // The durability is stored on info so that later code reading info.durability sees the
        // value just calculated.
        info.durability = _Durability;
        _workInfo = Territory.Instance.GetWorkInfoByTargetIDX(info.shipUID);

        // ShipName
        UILabel uiName = GetControl<UILabel>(Components.Label_ShipName);

        uiName.text = info_ship.GetShipName(true);
        uiName.color = _grayColor;

        // 잔존 적재량/현재 내구력/내구력
        UILabel uiLabel = GetControl<UILabel>(Components.Label_ConditionNum);

        if (20 >= _Durability)
        {
            uiLabel.text = string.Format("{0}\n[ff3838]{1}/{2}[-]", info_ship.GetRemainLoadage(), _Durability, info_ship.m_maxDurability);  // 잔존 적재량 + 현재 내구력 + 합계 내구력
        }
        else if (_Durability < info_ship.m_maxDurability)
        {
            uiLabel.text = string.Format("{0}\n[ff3838]{1}[-]/{2}", info_ship.GetRemainLoadage(), _Durability, info_ship.m_maxDurability);  // 잔존 적재량 + 현재 내구력 + 합계 내구력
        }
        else
        {
            uiLabel.text = string.Format("{0}\n[ffffff]{1}/{2}[-]", info_ship.GetRemainLoadage(), _Durability, info_ship.m_maxDurability);  // 잔존 적재량 + 현재 내구력 + 합계 내구력
        }

        
        _spShip = GetControl<UISprite>(Components.Sprite_Ship);
        // ShipKind is padded to two digits after a literal zero. Kind 7 gives "Ship_007" and a
        // tier sprite "07", while kind 123 gives "Ship_0123".
        SetSprite(Components.Sprite_Ship, string.Format("Ship_0{0:D2}", info_ship.ShipKind));
        // N 함정 Tier 표현
        SetSprite(Components.Sprite_Tier, string.Format("{0:D2}", info_ship.ShipKind));

        SetActive(Components.Fx_UpgradeGlow, false);

        _workInfo = Territory.Instance.GetWorkInfoByTargetIDX(info.shipUID);
        // The glow only appears for upgrade work whose complete time differs from its start time.
        // UpdateShipUpgradeButton uses the same test to choose the speed-up state.
        if (_workInfo != null && PublicUIMethod._GetCurWorkType(_workInfo.IDX) == GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_UPGRADE_SHIP && _workInfo.COMPLETETIME != _workInfo.STARTTIME)
        {
            SetActive(Components.Fx_UpgradeGlow, true);
            SetSprite(Components.Fx_UpgradeGlow, string.Format("Ship_Alpha_0{0:D2}", info_ship.ShipKind));
        }
    }

    void SetGridItemEmpty()
    {
        SetText(Components.Label_Lock, NTextManager.Instance.GetText("UI_CAVE_SLOT_OPEN"));
        SetActive(Components.Empty, true);
    }

    void SetGridItemLock()
    {
        SetText(Components.Label_Lock, NTextManager.Instance.GetText("UI_CAVE_SLOT_LOCK"));
        SetActive(Components.Lock, true);
    }

    public GridItem_ShipCaveOrganizationInfo GetInfo()
    {
        return info;
    }
    void SetGray()
    {
        _spShip.gray = !Ship.IsVoyageable(info.durability, info.m_eShipClass);
    }

    /// <summary>
    /// Only ship slots respond to this click. Each click flips the extension window between shown
    /// and hidden.
    /// </summary>
    public void ClickStorageShip()
    {
        if (info.type != GridItem_ShipCaveOrganizationInfo.GridItem_ShipCaveType.eTypeShip) return;
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        if (ExtensionWindow.gameObject.activeSelf)
        {
            HideExtensionWindow();
        }
        else
        {
            ShowExtensionWindow();
        }
    }

    /// <summary>
    /// Only empty slots respond, and they open the cave storage list so the player can choose a
    /// ship to store.
    /// </summary>
    public void ClickEmpty()
    {
        if (info.type != GridItem_ShipCaveOrganizationInfo.GridItem_ShipCaveType.eTypeEmpty) return;
        AudioManager.Instance.PlayUI( UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // 동굴 보관함 목록창 Window
        UIFormManager.Instance.OpenUIForm<CaveStorageListDlg>("CaveStorageListDlg", "UI Root");
    }

    public void ClickLock()
    {
        if (info.type != GridItem_ShipCaveOrganizationInfo.GridItem_ShipCaveType.eTypeLock) return;
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        PopUpAlarmDlg uiPopupAlarm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
        // The popup is only filled in if the alarm dialog exists.
        if (uiPopupAlarm)
        {
            string message = string.Empty;

            BuffInfoData buff1 = BuffInfo.Find((int)ConstInfo.CaveStorageBuffId1);
            BuffInfoData buff2 = BuffInfo.Find((int)ConstInfo.CaveStorageBuffId2);
            // Each buff is read at its highest level, LevelLength. Its quantity is the number of
            // slots that buff can unlock.
            BuffInfo.LVDATA level1 = buff1.GetLevelData(buff1.LevelLength);
            BuffInfo.LVDATA level2 = buff2.GetLevelData(buff2.LevelLength);

            // Slot indexes are checked against cumulative ranges. With quantities of 2 and 3,
            // indexes 0 to 1 get the first message and 2 to 4 get the second. Index 5 and above
            // leaves message empty, so no popup is set.
            if (info.shipIndex < level1.quantity)
            {
                message = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_SLOT_OPEN_01"));    // 고급 기술 연구 필요
            }
            else if (info.shipIndex < level1.quantity + level2.quantity)
            {
                message = string.Format(NTextManager.Instance.GetText("ALRAM_CAVE_SLOT_OPEN_02"));    // 초특급 기술 연구 필요
            }

            if (message != string.Empty)
                uiPopupAlarm.Set(message, "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE);
        }
    }

    public void HideExtensionWindow()
    {
        SetExtensionWindow(false);
    }

    /// <summary>
    /// Re-reads the ship's work each time and updates the label, icon and effect of menu button 2.
    /// With no upgrade work, or with upgrade work whose complete time equals its start time, the
    /// button shows "upgrade" with no effect. Otherwise it shows "speed up" with the effect
    /// attached.
    /// </summary>
    void UpdateShipUpgradeButton()
    {
        if (info == null) return;
        _workInfo = Territory.Instance.GetWorkInfoByTargetIDX(info.shipUID);
        if (_workInfo != null && PublicUIMethod._GetCurWorkType(_workInfo.IDX) == GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_UPGRADE_SHIP)
        {
            if (_workInfo.COMPLETETIME == _workInfo.STARTTIME)
            {
                SetText(Components.Label_Menu_2, NTextManager.Instance.GetText("QUEST_SUBJECT_SHIP_UPGRADE"));
                SetSprite(Components.Sprite_ItemImage_2, "icon_ShipUpgrade");
                ReleaseButtonEffect();
            }
            else
            {
                SetText(Components.Label_Menu_2, NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP"));
                SetSprite(Components.Sprite_ItemImage_2, "icon_Speedup");
                AttachButtonEffect(GetGameObject(Components.Button_Menu_2));
            }
        }
        else
        {
            SetText(Components.Label_Menu_2, NTextManager.Instance.GetText("QUEST_SUBJECT_SHIP_UPGRADE"));
            SetSprite(Components.Sprite_ItemImage_2, "icon_ShipUpgrade");
            ReleaseButtonEffect();
        }
    }

    /// <summary>
    /// The parent dialog is told this slot's index before this slot's window opens, and then the
    /// button state is refreshed.
    /// </summary>
    public void ShowExtensionWindow()
    {
        parentDlg.AllItemHideExtension(info.shipIndex);
        SetExtensionWindow(true);

        UpdateShipUpgradeButton();
    }


    public void OnEnable()
    {
        UpdateShipUpgradeButton();
    }

    public void OnDisable()
    {
        UpdateShipUpgradeButton();
    }
    /// <summary>
    /// If the item is inactive, the coroutine waits one frame. It stops if the parent is null or an
    /// effect already exists. After a 0.1 s wait it checks _effect again, so two overlapping starts
    /// acquire only one instance.
    /// </summary>
    IEnumerator CoAttacthBtnEffect(GameObject effectParentObject)
    {
        if (!gameObject.activeInHierarchy)
            yield return null;

        if (effectParentObject == null)
            yield break;

        if (_effect != null)
            yield break;

        yield return YieldInstructionCache.WaitForSeconds(0.1f);

        if (_effect == null)
        {
            // The instance is put on the "C4" layer here. ReleaseButtonEffect moves it back to
            // "NGUI_2D" before returning it to the pool.
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_2317, effectParentObject, true, LayerMask.NameToLayer("C4"));
            _effect.transform.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// Any existing effect is released first, so calling this again replaces the effect rather than
    /// stacking a second one.
    /// </summary>
    public void AttachButtonEffect(GameObject effectParentObject)
    {
        if (_effect != null)
            ReleaseButtonEffect();

        StartCoroutine(CoAttacthBtnEffect(effectParentObject));
    }

    public void ReleaseButtonEffect()
    {
        if (_effect != null)
        {
            _effect.transform.SetLayersRecursively("NGUI_2D");
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_2317, _effect);
            // Clearing the field lets the next AttachButtonEffect acquire a new instance.
            _effect = null;
        }
    }

    public void ClickButtonMenu_1()
    {
        PublicSoundMethod.Play_SelectIcon();
        
    }

    public void ClickButtonMenu_2()
    {
        // Acts only when the cached work is a ship upgrade. The acceleration dialog opens only
        // after it has accepted the work ID.
        if (_workInfo != null && PublicUIMethod._GetCurWorkType(_workInfo.IDX) == GameDefine.eCOMMAND_TYPE.COMMAND_TYPE_UPGRADE_SHIP)
        {
            AccelerationDlg _kWorkAccelerationDlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
            if (null == _kWorkAccelerationDlg) return;

            if (!_kWorkAccelerationDlg.SetUnit_ByWorkID(_workInfo.IDX))
            {
                return;
            }

            // 작업 가속 Window 열기
            UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
        }
    }

    public void ClickButtonMenu_3()
    {
        PublicSoundMethod.Play_SelectIcon();
        // Opens the repair dialog focused on this slot's ship.
        RepairDlg _kDlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root");
        if (_kDlg != null)
            _kDlg.Show(BaseGridDlg.ShowState.SHIP, info.shipUID);
    }

    public void ClickButtonMenu_4()
    {
        PublicSoundMethod.Play_SelectIcon();
        // Crew editing goes through the parent dialog, keyed by the ship UID.
        parentDlg.OpenCrewOrganizationDlg(info.shipUID);
    }

    /// <summary>
    /// Takes the ship out of the cave. If the count of held ships has reached the cave building's
    /// Value3 at its current level, it opens the list dialog in change mode instead of sending the
    /// request. The method stops quietly if the cave building, its data or its info row is missing.
    /// </summary>
    public void ClickButtonMenu_5()
    {
        TerritoryBuildingController _kContoller = TerritoryController.Instance.GetBuildingController_ByKind((int)DEFINE.GameDefine.eBUILDING.CAVE);
        if (_kContoller == null) return;
        if (_kContoller.BuildingData == null) return;

        BuildingInfoData _kBuildingInfo = BuildingInfo.Find(_kContoller.BuildingData.kind, _kContoller.BuildingData.Level);
        if (_kBuildingInfo == null) return;

        int havebaseShip = User.Instance._ListShipInfo.Count;
        Ship shipLaunchingCeremony = User.Instance.GetLaunchingCeremonyShip();
        // For example, 10 ships with one held for the launching ceremony counts as 9. With Value3
        // at 9, the change dialog opens instead of the take-out request.
        if (shipLaunchingCeremony != null)
            havebaseShip--;         // 출항 의식으로 묶어 놓은 배는 제외

        if (havebaseShip >= _kBuildingInfo.Value3)
        {
            // 동굴 함정 목록 보여주며 변경하는 팝업을 띄워준다.
            // 동굴 보관함 목록창 Window
            CaveStorageListDlg uiCaveStrageListDlg = UIFormManager.Instance.OpenUIForm<CaveStorageListDlg>("CaveStorageListDlg", "UI Root");
            if (uiCaveStrageListDlg != null)
                uiCaveStrageListDlg.SetCaveStrageListMode(CaveStorageListDlg.eCAVELIST_MODE.eCAVELIST_MODE_CHANGE, info.shipUID);
        }
        else
        {
            // The request carries the ship UID and ConstInfo.CaveShipPositionindex as the target
            // position.
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_TAKEOUT_REQ>
                (ePACKET_ID.GS_SHIP_CAVE_TAKEOUT_REQ, ePACKET_ID.GS_SHIP_CAVE_TAKEOUT_REQ, () =>
                {
                    object CreateGS_SHIP_CAVE_TAKEOUT_REQ = PROTOCOL.FLATBUFFERS.GS_SHIP_CAVE_TAKEOUT_REQ.CreateGS_SHIP_CAVE_TAKEOUT_REQ(FlatBuffers.NFlatBufferBuilder.FBB
                    , info.shipUID, ConstInfo.CaveShipPositionindex);
                    return CreateGS_SHIP_CAVE_TAKEOUT_REQ;
                });
        }
    }

    #endregion
}
