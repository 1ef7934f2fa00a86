/*
 * Shows the watchtower menu with one button at max level and two below it.
 */
using UnityEngine;

public class MainBuildSelector_WatchTower : MainBuildSelectDlg.MainBuildSelector {
    private WatchtowerDlg _dlg;

    public MainBuildSelector_WatchTower(MainBuildSelectDlg i_dlg)
    : base(i_dlg) {

    }

    public override int GetButtonCount() {
        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(DEFINE.GameDefine.KIND_BUILD_WATCHTOWER) >= DEFINE.GameDefine.BUILD_LEVEL_MAX) {
            return 1;
        }

        // The upgrade action is attached to slot 2 as a side effect of counting, and only below
        // max level.
        AttachBuildUpgrade(DEFINE.GameDefine.KIND_BUILD_WATCHTOWER, MainBuildSelectDlg.Components.Button_02);
        return 2;
    }

    public override void BindUIEvents() {
        base.BindUIEvents();
        _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
    }

    public override void Open() {
        // Any held watchtower form is hidden before the base layout is reapplied.
        if (null != _dlg) {
            _dlg.Hide();
        }

        base.Open();
        AttachQuestEffect();
    }

    void Click_Button3(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        Close();
    }

    public override void SetTextForLanguageChanged() {

    }
}
