/*
 * Builds the workshop menu for building kind 23 from three inputs: whether work is allowed, the
 * current building's work command, and whether crafted equipment is held in the inventory. At max
 * level with work allowed, slot 2 crafts and slot 3 disassembles. Otherwise the craft button goes
 * to slot 3 during an equipment craft or remake, to slot 2 when crafted equipment is held, and to
 * slot 3 beside the upgrade action in any other case. GetButtonCount walks the same cases. The
 * craft click opens the industry form with the crafted item, the running work, or nothing, in that
 * order.
 */
using ValtaNix;
using UnityEngine;

public class MainBuildSelector_Workshop : MainBuildSelectDlg.MainBuildSelector {

    /// <summary>
    /// Count below max level with work allowed; at max the count is one less.
    /// </summary>
    int _btnCount = 3;

    public MainBuildSelector_Workshop(MainBuildSelectDlg i_dlg)
    : base(i_dlg) {

    }

    public override int GetButtonCount() {
        // With no selected building there are no buttons.
        if (null == TerritoryBuildingController.CurBuildingController) {
            return 0;
        }

        // Running work gives 2 for a level-up and 3 for an equipment craft, a remake or any other
        // command.
        if (!_canWork() && (null != TerritoryBuildingController.CurBuildingController.BuildingData.workInfo)) {
            if (TerritoryBuildingController.CurBuildingController.BuildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.COMMAND_TYPE.CT_LEVELUP) {
                return 2;
            }
            else if ((TerritoryBuildingController.CurBuildingController.BuildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.COMMAND_TYPE.CT_PRODUCT_EQUIP)
                || (TerritoryBuildingController.CurBuildingController.BuildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.COMMAND_TYPE.CT_PRODUCT_EQUIP_REMAKE)) {   // 장비 제작
                return 3;
            }
            return 3;
        }

        // Held crafted equipment gives 2 regardless of level.
        if (null != NrTSingleton<Inventory>.Instance.CraftedEquipment) {
            return 2;
        }

        // For example, kind 23 at max level with work allowed gives 3 - 1 = 2, for craft and
        // disassemble.
        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(23) >= DEFINE.GameDefine.BUILD_LEVEL_MAX) {
            return _btnCount - 1;
        }
        return _btnCount;
    }

    public override void BindUIEvents() {
        base.BindUIEvents();
        // Slot 3 starts bound to craft; at max level with work allowed, Open rebinds it to
        // disassemble.
        _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
    }

    public override void Open() {
        base.Open();

        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(23) >= DEFINE.GameDefine.BUILD_LEVEL_MAX && _canWork()) {
            _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
            _mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
            _mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_Workshop");
            _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, NTextManager.Instance.GetText("UI_WORKSHOP_CRAFTING"));

            _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button4);
            _mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
            _mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_Disassemble");
            _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE"));
        }
        else {
            // With no work ID the base layout stays and the quest effect is skipped, since this
            // returns before AttachQuestEffect.
            if (_mainBuildSelectDlg.CurWorkID.Count <= 0) {
                return;
            }

            // The checks run in order, so a running craft wins over held equipment, which wins
            // over the upgrade layout.
            if (!_canWork() && (null != TerritoryBuildingController.CurBuildingController.BuildingData.workInfo)
                && ((TerritoryBuildingController.CurBuildingController.BuildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.COMMAND_TYPE.CT_PRODUCT_EQUIP)
                    || (TerritoryBuildingController.CurBuildingController.BuildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.COMMAND_TYPE.CT_PRODUCT_EQUIP_REMAKE))) {   // 장비 제작
                _mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
                _mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_Workshop");
                _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_WORKSHOP_CRAFTING"));
                _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
            }
            else if (null != NrTSingleton<Inventory>.Instance.CraftedEquipment) {
                // 제작 완료만
                _mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
                _mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "icon_Workshop");
                _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, NTextManager.Instance.GetText("UI_WORKSHOP_CRAFTING"));
                _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
            }
            else {
                AttachBuildUpgrade(DEFINE.GameDefine.KIND_BUILD_WORKSHOP, MainBuildSelectDlg.Components.Button_02);
                _mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
                _mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "icon_Workshop");
                _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_WORKSHOP_CRAFTING"));
                _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
            }
        }

        AttachQuestEffect();
    }

    /// <summary>
    /// The held crafted item is checked before the building's work, so a finished item is shown
    /// even while other work runs.
    /// </summary>
    void Click_Button3(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();

        PROTOCOL.COMMON.EQUIPMENT_INFO equipment = NrTSingleton<Inventory>.Instance.CraftedEquipment;
        if (null != equipment) {
            IndustryDlg_new dlg = UIFormManager.Instance.OpenUIForm<IndustryDlg_new>("IndustryDlg_new", "UI Root", true);
            dlg.GetCompletedEquipment(equipment);
        }
        else if (null != TerritoryBuildingController.CurBuildingController.BuildingData.workInfo) {
            IndustryDlg_new dlg = UIFormManager.Instance.OpenUIForm<IndustryDlg_new>("IndustryDlg_new", "UI Root", true);
            dlg.SetWorkState(TerritoryBuildingController.CurBuildingController.BuildingData.workInfo);
        }
        else {
            UIFormManager.Instance.OpenUIForm<IndustryDlg_new>("IndustryDlg_new", "UI Root", true);
        }
        Close();
    }

    /// <summary>
    /// The disassemble button only plays a sound and closes the menu.
    /// </summary>
    void Click_Button4(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        Close();
    }

    /// <summary>
    /// Relabels the craft button after a language switch: slot 2 while a craft or remake runs and
    /// cannot be accelerated, otherwise slot 3. Nothing changes when the dialog is missing or no
    /// work ID is held.
    /// </summary>
    public override void SetTextForLanguageChanged() {
        if (null == _mainBuildSelectDlg) {
            return;
        }

        if (_mainBuildSelectDlg.CurWorkID.Count <= 0) {
            return;
        }
    
        if (!_canWork() && ( null != TerritoryBuildingController.CurBuildingController)) {
            if (TerritoryBuildingController.CurBuildingController.BuildingData != null &&
                TerritoryBuildingController.CurBuildingController.BuildingData.workInfo != null && 
                (((TerritoryBuildingController.CurBuildingController.BuildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.COMMAND_TYPE.CT_PRODUCT_EQUIP)
                || (TerritoryBuildingController.CurBuildingController.BuildingData.workInfo.COMMANDTYPE == (int)DEFINE.GameDefine.COMMAND_TYPE.CT_PRODUCT_EQUIP_REMAKE))
                && !PublicUIMethod.canAccelerate(_mainBuildSelectDlg.CurWorkID[0]))) {
                _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, NTextManager.Instance.GetText("UI_WORKSHOP_CRAFTING"));
                return;
            }
        }
        

        _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_WORKSHOP_CRAFTING"));

    }
}
