/*
 * Shows a popup with one ship kind's details: picture, grade numeral, two active skills, class,
 * upgrade passive and a grid of stat rows. It also shows sell and upgrade buttons when it is
 * opened from the bunker outside FieldStage. Init must run first, because it prepares the grid
 * template and captures the original background height and grid position. InitPopUp then stores
 * the ship kind and the optional owned ship, and calls SetContentsShip, which fills the widgets
 * and picks one of two grid builders depending on whether a ship instance was given. Button
 * handlers hide this form, open another dialog and hand it Show as its return callback. Close_End
 * runs this form's own return callback and restores the head and main UI that InitPopUp hid.
 */
using System.Collections.Generic;
using Datas;
using NTextManager = ValtaNix.NTextManager;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public partial class ShipyardDetailDlg : UIForm
{
    /// <summary>
    /// Scrolling stat grid. Init prepares its template row, and the two SetGrid methods replace all
    /// of its rows together.
    /// </summary>
    private ScrollGrid.InfinityGrid m_ShipDetaileGrid;

    /// <summary>
    /// Owned ship instance, or null when only a ship kind is being previewed. Null makes the sell,
    /// upgrade, sail painting and acceleration handlers return early, and switches the grid and
    /// passive display to kind-only data.
    /// </summary>
    private Ship m_Ship;
    /// <summary>
    /// Static data for the ship kind. When the lookup returns null, SetContentsShip returns at once
    /// and leaves the popup content unchanged.
    /// </summary>
    private ShipInfoData m_ShipInfoData;

    public UISprite _popupBG;

    private UILabel labelShipPassive;
    
    /// <summary>
    /// Despite its name, this holds the background sprite's original height. It is captured once in
    /// Init so AdjustHeight always works from the unmodified size.
    /// </summary>
    float _originBGPosY;
    /// <summary>
    /// Original local Y of the grid's grandparent transform, which is the block that AdjustHeight
    /// shifts.
    /// </summary>
    float _originpopupGridPosY;
    
    /// <summary>
    /// Write-only flag. When true, and the main stage is not FieldStage, the sell and upgrade
    /// buttons are shown; Show and the button handlers also drive the UnderBunkerDlg UI from it.
    /// </summary>
    public bool IsFromBunker { set { _IsFromUnderBunker = value; } }
    bool _IsFromUnderBunker;
    /// <summary>
    /// Invoked in Close_End so the form that opened this popup can reappear. If it is left null,
    /// closing only restores the head and main UI.
    /// </summary>
    public EventDelegate.Callback _PrevUIFormShow = null;

    // Init 초기화
    public override void Init()
    {
        base.Init();

        // The template row gets its item component and is deactivated before being handed to the
        // grid, so it acts only as a prototype for rows.
        m_ShipDetaileGrid = GetControl<ScrollGrid.InfinityGrid>(Components.MoreInfo_Popup_Grid_Info);
        GameObject item = GetGameObject(Components.MoreInfo_GridItem);
        item.AddComponent<GridItem_PopUpHangar>();
        item.SetActive(false);
        m_ShipDetaileGrid._serializeInfo.item = item;

        Transform infoUI = transform.FindChildRecursive("Info");
        if (infoUI)
        {
            infoUI.gameObject.SetActive(true);
        }

        // The grid starts with an empty data list; rows are inserted later by SetGridShipStatus or
        // SetGridHasShipStatus.
        System.Collections.Generic.List<object> grid = new System.Collections.Generic.List<object>();

        // 정보 초기화
        m_ShipDetaileGrid.Init(grid, item);

        _popupBG = GetControl<UISprite>(Components.Sprite_Bg);
        _originBGPosY = _popupBG.gameObject.GetComponent<UISprite>().height;
        GameObject tables = m_ShipDetaileGrid.transform.parent.gameObject;
        // Reads the grandparent of the grid's parent, which must be the same transform that
        // AdjustHeight later moves.
        _originpopupGridPosY = tables.transform.parent.localPosition.y;

        labelShipPassive = GetControl<UILabel>(Components.Label_Ship_Passive);
    }

    // 팝업 초기화
    public void InitPopUp(int shipKind, Ship ship = null)
    {
        // 선박 정보를 바꾼다.
        m_Ship = ship;
        // Find may return null for an unknown kind. In that case SetContentsShip returns
        // immediately and the previous content stays.
        m_ShipInfoData = ShipInfo.Find(shipKind);
        
        // 이것들은 항상 사용함
        // 스킬
         SetActive(Components.Skill, true);
        // 선단 정보
         SetActive(Components.Ship_Info, true);

        // 사용하지 않는 UI 들은 다 끈다.
        // 티어 혹은 몇직
         SetActive(Components.Label_Tier, false);
        // 선박 패시브
         SetActive(Components.Debuff_Having, false);
        // 선박 패시브
         SetActive(Components.Debuff_NoHaving, false);
        // 항공기 정보
         SetActive(Components.Label_DetailInfo, false);

        // 소유자 정보용
         SetActive(Components.Label_DetailInfo_Ship, true);

        // 업그레이드 버튼 배경
         SetActive(Components.Sprite_Btn_Bg, false);
        

        // Content is filled after the fixed toggles above, and SetContentsShip then switches on
        // its own set of widgets.
        SetContentsShip();

        // Hides the head UI and main UI. Close_End reverses both, so opening and closing should
        // stay paired.
        PublicUIMethod.CloseAllHeadUI();
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }


    // 컨틀롤러 연결
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    // 이벤트 연결
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        // Tapping the full-screen back collider closes the popup like the close button, but
        // without the click sound.
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Popup_Hangar_Btn_Close, Click_Close);
        BindEvent<UIButton>(Components.Button_Ship_Passive, OnClick_PassivePopup);
        // Both skill boxes open the same skill popup for the whole ship kind rather than for a
        // single skill.
        BindEvent<UIButton>(Components.Sprite_Bg_01, OnClick_SkillDetailInfo);
        BindEvent<UIButton>(Components.Sprite_Bg_02, OnClick_SkillDetailInfo);
        BindEvent<UIButton>(Components.Btn_Sell_popup, OnClick_ShipSell);
        // This is the initial binding. SetUpgradeButtonStatus rebinds this button to the
        // acceleration handler while the ship is upgrading.
        BindEvent<UIButton>(Components.Btn_Upgrade_popup, OnClick_ShipUpgrade);
    }

    // 열기
    public override void Open()
    {
        base.Open();
    }

    public override void Close_End()
    {
        base.Close_End();

        // The callback runs after the base close finishes and before the head and main UI are
        // reopened.
        if (_PrevUIFormShow != null)
            _PrevUIFormShow();

        PublicUIMethod.OpenAllHeadUI();
        PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    // 도움말
    protected override void BindHelp(int index = 1)
    {
    }

    // 팝업 안의 선원 설정
    public void SetContentsShip()
    {
        if (m_ShipInfoData == null)
        {
            return;
        }
        // Help is bound through the base implementation directly, because this class's own
        // BindHelp override does nothing.
        base.BindHelp();

        // 아래에서 보는게 아니면 무조건 컨트롤러는 재배치
        if (_IsFromUnderBunker == false || GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            // Outside the bunker, or whenever the main stage is FieldStage, the popup shrinks by
            // 100 and the action buttons are hidden. For example, a bunker visit on FieldStage
            // still gets the compact layout.
            AdjustHeight(-100);
            SetActive(Components.Btn_Sell_popup, false);
            SetActive(Components.Btn_Upgrade_popup, false);
        }
        else
        {
            AdjustHeight(0);
            SetActive(Components.Btn_Sell_popup, true);
            SetActive(Components.Btn_Upgrade_popup, true);
        }


        SetActive(Components.MoreInfo_Popup, true);

        // 스프라이트
        SetSprite(Components.Sprite_AirCraft, PublicUIMethod.GetShipSpriteName(m_ShipInfoData.Kind));

        // 계급 표시 (로마 숫자)
        SetActive(Components.Label_Grade_Info, true);
        // The grade numeral is derived from the ship kind value itself.
        SetText(Components.Label_Grade_Info, PublicUIMethod.ConvertRomanNum(m_ShipInfoData.Kind));

        // 스킬창
        var skillInfo01 = ShipSkillInfo.Find(m_ShipInfoData.GetSpecActiveSkillIndex(0));
        // If a skill is not found, that slot's name and icon keep whatever an earlier call set,
        // because neither is cleared here.
        if (skillInfo01 != null)
        {
            SetText(Components.Label_SkillName01, NTextManager.Instance.GetText(skillInfo01.SkillName));
            SetSprite(Components.Sprite_SkillBgIcon_01, "Atlas_Icon_Skill_new", skillInfo01.Icon);
        }

        var skillInfo02 = ShipSkillInfo.Find(m_ShipInfoData.GetSpecActiveSkillIndex(1));
        if (skillInfo02 != null)
        {
            SetText(Components.Label_SkillName02, NTextManager.Instance.GetText(skillInfo02.SkillName));
            SetSprite(Components.Sprite_SkillBgIcon_02, "Atlas_Icon_Skill_new", skillInfo02.Icon);
        }

        var unitClassString = PublicUIMethod.GetShipUnitClassString(m_ShipInfoData.UnitClass);
        SetSprite(Components.Sprite_Ship_Type, unitClassString);

        if (m_Ship != null)
        {
            // Only an owned ship is looked up for an upgrade passive. A null result falls back to
            // the same plain class display used for a null ship.
            var shipUpgratePassiveData = PublicMethod.GetShipUpgradePassiveInfoData(m_Ship.ShipUID);
            if (shipUpgratePassiveData != null)
            {
                SetActive(Components.Ship_Type_Having, true);
                SetActive(Components.Ship_Type_NoHaving, false);

                labelShipPassive.text = NTextManager.Instance.GetText(shipUpgratePassiveData.Name);
                labelShipPassive.color = PublicUIMethod.GetShipUpgradePassiveColor(shipUpgratePassiveData);
                
                SetSprite(Components.Sprite_Ship_Type_Having, unitClassString);
                SetText(Components.Label_Ship_Type_Having, PublicUIMethod.GetShipTypeString_Common(m_ShipInfoData.UnitClass).ToString());
                SetTooltip(Components.Label_Ship_Type_Having, PublicUIMethod.GetHelpString_ShipTitle(m_ShipInfoData.UnitClass).ToString(), PublicUIMethod.GetHelpString_ShipDesc(m_ShipInfoData.UnitClass).ToString(), Datas.eHelpPivot.Up);

                // Passive strength is the buff's quantity at the passive's buff level. It fills
                // DescShort, and that text plus the passive name fill the generic passive help
                // string.
                double damageVal = Datas.BuffInfo.Find(shipUpgratePassiveData.BuffUid).MakeQuantity(shipUpgratePassiveData.BuffLevel);
                SetTooltip(Components.Label_Ship_Passive, NTextManager.Instance.GetText(shipUpgratePassiveData.Name), string.Format(NTextManager.Instance.GetText("UI_HELP_SHIP_SKILL_PASSIVE_DESC"), NTextManager.Instance.GetText(shipUpgratePassiveData.Name), string.Format(NTextManager.Instance.GetText(shipUpgratePassiveData.DescShort), damageVal)), Datas.eHelpPivot.Down, false);
            }
            else
            {
                SetActive(Components.Ship_Type_Having, false);
                SetActive(Components.Ship_Type_NoHaving, true);
                SetSprite(Components.Sprite_Ship_Type_NoHaving, unitClassString);
                SetText(Components.Label_Ship_Type_NoHaving, PublicUIMethod.GetShipTypeString_Common(m_ShipInfoData.UnitClass).ToString());
                SetTooltip(Components.Label_Ship_Type_NoHaving, PublicUIMethod.GetHelpString_ShipTitle(m_ShipInfoData.UnitClass).ToString(), PublicUIMethod.GetHelpString_ShipDesc(m_ShipInfoData.UnitClass).ToString(), Datas.eHelpPivot.Up);
            }
        }
        else
        {
            SetActive(Components.Ship_Type_Having, false);
            SetActive(Components.Ship_Type_NoHaving, true);
            SetSprite(Components.Sprite_Ship_Type_NoHaving, unitClassString);
            SetText(Components.Label_Ship_Type_NoHaving, PublicUIMethod.GetShipTypeString_Common(m_ShipInfoData.UnitClass).ToString());
            SetTooltip(Components.Label_Ship_Type_NoHaving, PublicUIMethod.GetHelpString_ShipTitle(m_ShipInfoData.UnitClass).ToString(), PublicUIMethod.GetHelpString_ShipDesc(m_ShipInfoData.UnitClass).ToString(), Datas.eHelpPivot.Up);
        }
        
        // 기타 스트링
        SetActive(Components.Label_Name_00, true);
        SetText(Components.Label_Name_00, NTextManager.Instance.GetText(m_ShipInfoData.Name));

        // 항공기 정보 메세지
        SetText(Components.Label_DetailInfo_Ship, NTextManager.Instance.GetText(m_ShipInfoData.Instruction));

        SetText(Components.Label_Sell, NTextManager.Instance.GetText("BUTTON_DECOMMISSION"));

        // 그리드에 표시
        if (m_Ship == null)
        {
            // The passive button stays hidden in both branches; only the passive icon depends on
            // having a ship.
            SetActive(Components.Button_Ship_Passive, false);
            SetActive(Components.Sprite_Passive_icon, false);
            
            // Preview path: the stats come from a temporary ship built from the kind alone.
            SetGridShipStatus();
        }
        else
        {
            SetActive(Components.Button_Ship_Passive, false);
            SetActive(Components.Sprite_Passive_icon, true);
            SetGridHasShipStatus();
        }
        
        // Runs last so the upgrade label and its binding reflect the ship just shown.
        SetUpgradeButtonStatus();
    }

    public void SetUpgradeButtonStatus()
    {
        SetText(Components.Label_Upgrade, NTextManager.Instance.GetText("UI_ABILITYINFO_SOURCE_SHIP_UPGRADE"));

        // The button wording resets first so an earlier speed-up label does not linger. Rebinding
        // happens only for an owned ship opened from the bunker.
        if (_IsFromUnderBunker && m_Ship != null)
        {
            if (m_Ship.IsShipUpgrading()) // 업그레이드중
            {
                SetText(Components.Label_Upgrade, NTextManager.Instance.GetText("UI_SHIP_BUTTON_UPGRADE_SPEEDUP"));
                // While the ship is upgrading, the same button speeds up the running upgrade
                // instead of starting a new one.
                BindEvent<UIButton>(Components.Btn_Upgrade_popup, OnClick_UpgradeAcceleration);
            }
            else
            {
                BindEvent<UIButton>(Components.Btn_Upgrade_popup, OnClick_ShipUpgrade);
            }
        }
    }
    private void SetGridShipStatus()
    {
        m_ShipDetaileGrid.Clear();
        // After Clear, every data row counted by the data manager is removed, so no rows from a
        // previous ship remain before the new ones are inserted.
        m_ShipDetaileGrid.RemoveRange(0, m_ShipDetaileGrid._dataManager._TotalDataCount);

        GridItem_PopUpHangarInfo.GridItem_PopUpHangarType type = GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeNoneAddShip;


        System.Collections.Generic.List<object> grid = new System.Collections.Generic.List<object>();
        grid.Clear();

        Ship tempShip = new Ship();
        // The temporary ship has only the kind set and every other value zero. It is passed with
        // true, where the owned-ship path passes the real ship with false.
        tempShip.SetShipInfo(0, m_ShipInfoData.Kind, 0, 0, 0, 0, 0);
        var status = UIExtensions.GetShipStatusDetail(tempShip, true);

        GridItem_PopUpHangarInfo item = null;

        // 첫번째 것은 무시해도된다.
        for (int i = 1; i < status.Count; ++i)
        {
            // Starting at index 1 skips the first status entry. Each row keeps its source index,
            // so a status list of 6 entries yields rows 1 to 5.
            var info = status[i];
            item = new GridItem_PopUpHangarInfo(i, type, info.Title, info.Value);
            grid.Add(item);
        }

        m_ShipDetaileGrid.InsertRange(0, grid);
    }

    private void SetGridHasShipStatus()
    {
        m_ShipDetaileGrid.Clear();
        m_ShipDetaileGrid.RemoveRange(0, m_ShipDetaileGrid._dataManager._TotalDataCount);

        var type = GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeAddShip;


        System.Collections.Generic.List<object> grid = new System.Collections.Generic.List<object>();
        grid.Clear();

        if (m_Ship == null)
        {
            Close();
        }

        // A ship whose kind has no static data gets no rows, since the grid was already emptied
        // above.
        var shipinfo = ShipInfo.Find(m_Ship.ShipKind);
        if (shipinfo == null)
            return;

        var status = UIExtensions.GetShipStatusDetail(m_Ship, false);

        GridItem_PopUpHangarInfo item = null;
        
       // 첫번째 것은 무시해도된다.
        for(int i = 1;i<status.Count;++i)
        {
            var info = status[i];
            item = new GridItem_PopUpHangarInfo(i, type, info.Title, info.Value);
            grid.Add(item);
        }

        m_ShipDetaileGrid.InsertRange(0, grid);
    }

    private void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    public override void Show()
    {
        base.Show();
        
        if (_IsFromUnderBunker == true)
        {
            // Returning to this popup from a child dialog shows the bunker UI again and refreshes
            // the upgrade button. This way the button matches the ship's current upgrade state.
            UnderBunkerDlg underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");

            if (null != underBunkerDlg)
            {
                underBunkerDlg.UnderBunkerUIShow();
            }
            SetUpgradeButtonStatus();
        }
    }

    public void OnClick_PassivePopup()
    {
    }

    public void OnClick_SkillDetailInfo()
    {
        // The skill popup is keyed by kind, so it also works for previews without a ship.
        var popDlg = UIFormManager.Instance.OpenUIForm<ShipSkillPopupDlg>("ShipSkillPopupDlg", "UI Root", true) as ShipSkillPopupDlg;

        if (popDlg != null)
        {
            popDlg.InitPopUp(m_ShipInfoData.Kind);
            popDlg.Open();
        }
    }

    void OnClick_SailPainting(GameObject sender)
    {
        if (m_Ship == null)
        {
            return;
        }

        // This popup and the bunker UI stay hidden while the colour dialog is open. Show is passed
        // as that dialog's return callback to bring them back.
        Hide();

        if (_IsFromUnderBunker == true)
        {
            UnderBunkerDlg underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");

            if (null != underBunkerDlg)
            {
                underBunkerDlg.UnderBunkerUIHide();
            }
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        // Reports the click to the tutorial using this form's name and the sender object's name.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, name, sender.name);

        ShipColorDlg shipColorDlg = UIFormManager.Instance.GetUIForm<ShipColorDlg>("ShipColor_Dlg", "UI Root");
        if (null != shipColorDlg)
        {
            // Region is 1 by default and 2 for a bunker unit, and is passed to the colour dialog
            // together with the ship UID.
            int region = 1;

            if (m_Ship.IsBunkerUnit == true)
            {
                region = 2;
            }
            shipColorDlg.SettingShipInfo(m_Ship.ShipUID, region);
            shipColorDlg.Open();
            shipColorDlg._PrevUIFormShow = Show;
        }
    }

    void OnClick_ShipUpgrade(GameObject sender)
    {
        if (m_Ship == null)
        {
            return;
        }

        Hide();

        if (_IsFromUnderBunker == true)
        {
            UnderBunkerDlg underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");

            if (null != underBunkerDlg)
            {
                underBunkerDlg.UnderBunkerUIHide();
            }
        }
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        var popDlg = UIFormManager.Instance.GetUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root");
        if(popDlg != null)
        {
            // The selection is set before Open, and ScrollUpdate runs after Open so the list
            // refreshes for that ship.
            popDlg.SetSelectShipInfo(m_Ship.ShipUID, m_Ship.ShipKind);
            popDlg.Open();
            popDlg.ScrollUpdate();
            popDlg._PrevUIFormShow = this.Show;
        }
    }

    void OnClick_UpgradeAcceleration(GameObject sender)
    {
        if (m_Ship == null)
        {
            return;
        }

        AccelerationDlg dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
        if(dlg != null)
        {
            // Each work entry whose command type is SHIP_UPGRADE is handed to the acceleration
            // dialog by its work ID.
            Dictionary<long, PROTOCOL.COMMON.WORK_INFO> dicWork = new Dictionary<long, PROTOCOL.COMMON.WORK_INFO>();
            NrTSingleton<Territory>.Instance.GetShipUpgradeWorkDic(dicWork);

            foreach(PROTOCOL.COMMON.WORK_INFO data in dicWork.Values)
            {
                if(data.COMMANDTYPE == (int)DEFINE.GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE)
                {
                    // A rejected entry shows the not-enough-gold warning and returns before
                    // anything is hidden, so this popup stays open.
                    if(dlg.SetUnit_ByWorkID(data.IDX) == false)
                    {
                        PublicUIMethod.WarningEnoughGold();
                        return;
                    }
                }
            }

            // Hiding happens only after every matching entry was accepted.
            Hide();

            if(_IsFromUnderBunker == true)
            {
                UnderBunkerDlg underBunkerDlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");

                if (null != underBunkerDlg)
                {
                    underBunkerDlg.UnderBunkerUIHide();
                }
            }

            dlg.Open();
            dlg._PrevUIFormShow = this.Show;
        }
    }

    void OnClick_ShipSell(GameObject sender)
    {
        if (m_Ship == null)
        {
            return;
        }

        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        // Selling is handed off completely, with this form passed along to the sell process.
        Ship.SellShipProcess(m_Ship.ShipUID, m_Ship.ShipKind, this);
    }

    void OnClick_EmptySpace()
    {
        Close();
    }


    /////////////////        팝업 폼 변경 

    public void AdjustHeight(float h)
    {
        // Guards against calls made before Init has captured the background.
        if (_popupBG == null)
        {
            return;
        }

        // Values are always computed from those captured in Init, so repeated calls do not add up.
        // With an original height of 600, h = -100 gives 500 and moves the grid block 50 below its
        // original Y.
        _popupBG.gameObject.GetComponent<UISprite>().height = (int)(_originBGPosY + h);

        Vector3 localpos = new Vector3(0,0,0);
        GameObject tables = m_ShipDetaileGrid.transform.parent.gameObject;
        localpos = tables.transform.parent.localPosition;
        localpos.y = _originpopupGridPosY + h/2;
        tables.transform.parent.localPosition =  localpos;
    }
}
