/*
 * Fills the build-select menu for the current squadron with two buttons: repair in slot 1 and
 * squadron organization in slot 2. Open first checks that the squadron has an ID above zero.
 * Without one, it raises an alarm popup and returns, so no slot is touched. Otherwise it lays out
 * both slots, hiding repair while the squadron's carrier ID is positive. Each click handler plays
 * a sound, clears any tutorial step waiting on that click, opens its form and closes the menu. The
 * quest helpers highlight a slot only when the recommended quest is processing with a matching
 * condition kind.
 */
using ValtaNix;
using UnityEngine;

public class MainBuildSelector_Squadron : MainBuildSelectDlg.MainBuildSelector {
    public MainBuildSelector_Squadron(MainBuildSelectDlg i_dlg)
    : base(i_dlg) {

    }

    /// <summary>
    /// This override does not call the base binding, so slots 1 and 2 get only these two handlers.
    /// The select sound also plays whenever binding runs.
    /// </summary>
    public override void BindUIEvents() {
        PublicSoundMethod.Play_SelectIcon();
        _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_01, Click_Repair);
        _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_SquadronOrganization);
    }

    public override void Open() {

        // Zero or a negative ID counts as no fleet. For example, an ID of 0 shows the
        // ERROR_NO_HAVE_FLEET text and leaves the menu unchanged.
        if (TerritorySquadronController.CurTerritorySquadronController.ObjectData.m_SquadronData.m_lSquadronID <= 0) {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            if (null != dlg) {
                dlg.Set(NTextManager.Instance.GetText("ERROR_NO_HAVE_FLEET"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }
            return;
        }

        // 정박 중이면, 정비 탭 패스.
        bool isDocked = TerritorySquadronController.CurTerritorySquadronController.ObjectData.m_SquadronData.m_lCarrierID > 0;

        // The base layout is applied only after the fleet check has passed.
        base.Open();

        // With a carrier ID of 5, the repair button is hidden and only organization shows, yet
        // GetButtonCount still returns 2.
        _mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_01).gameObject.SetActive(!isDocked);
        _mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_01).spriteName = "icon_allrepair";
        _mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_01).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR");

        _mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
        _mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_hangar_produce";
        _mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_ORGANIZE_TROOP");
        AttachQuestEffect();
    }

    public override int GetButtonCount() {
        return 2;
    }

    /// <summary>
    /// Opens the ship detail form, switches the object camera with Set and hands Reset to the form
    /// as its close callback, so closing the detail view restores the camera.
    /// </summary>
    void Click_Detail(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.gameObject.name, pSender.name);
        PublicMethod.EnableTerritoryShipCamera(false);
        MainDetailShipDlg dlg = UIFormManager.Instance.OpenUIForm<MainDetailShipDlg>("MainDetailShipDlg", "UI Root", true);

        CamController_Object cam = TerritoryObjectController.CurTerritoryObjectController.gameObject.GetComponentInChildren<CamController_Object>();
        cam.Set();
        dlg._closeFunc = cam.Reset;

        Close();
    }

    // 정비
    void Click_Repair(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.name, pSender.name);
        // Without squadron data the handler returns before Close, so the menu stays open.
        if (null == TerritorySquadronController.CurTerritorySquadronController.ObjectData.m_SquadronData) {
            return;
        }

        RepairDlg dlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
        if (null != dlg) {
            dlg.Show(RepairDlg.ShowState.SQUADRON, TerritorySquadronController.CurTerritorySquadronController.ObjectData.m_SquadronData.m_lSquadronID);
        }
        Close();
    }

    // 편대 구성
    void Click_SquadronOrganization(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.name, pSender.name);
        UIFormManager.Instance.OpenUIForm<SquadronOrganizationDlg>("SquadronOrganizationDlg", "UI Root", true);
        Close();
    }

    /// <summary>
    /// Each guard returns early. Slot 1 is highlighted only for a processing recommended quest
    /// whose condition is ship repair.
    /// </summary>
    void AttachRepairEffect() {
        Quest rcmdQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
        if (null == rcmdQuest) {
            return;
        }

        if (rcmdQuest.CompleteType != QuestList.QuestCompleteType.PROCESSING) {
            return;
        }

        if (rcmdQuest.Info.ConditionKind != (int)QUEST_CONDITION_KIND.SHIP_REPAIR) {
            return;
        }

        _mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_01);
    }

    /// <summary>
    /// Uses the same guards as the repair helper, but the condition must be a squadron click and
    /// slot 2 is highlighted.
    /// </summary>
    void AttachOrganEffect() {
        Quest rcmdQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
        if (null == rcmdQuest) {
            return;
        }

        if (rcmdQuest.CompleteType != QuestList.QuestCompleteType.PROCESSING) {
            return;
        }

        if (rcmdQuest.Info.ConditionKind != (int)QUEST_CONDITION_KIND.SQUADRON_CLICK) {
            return;
        }

        _mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
    }

    /// <summary>
    /// This override changes no labels.
    /// </summary>
    public override void SetTextForLanguageChanged() {
    }
}
