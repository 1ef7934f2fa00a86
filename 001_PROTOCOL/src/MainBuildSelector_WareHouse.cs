/*
 * Builds the menu for building kind 13 and adds a trade-info button. At max level the button takes
 * slot 2; below it, the button takes slot 3 while slot 2 carries the upgrade action. The click
 * opens the city info form directly only when the quote refresh request returns false.
 */
using ValtaNix;
using UnityEngine;

public class MainBuildSelector_WareHouse : MainBuildSelectDlg.MainBuildSelector {
    /// <summary>
    /// Button count with work allowed below max level; at max the count is one less.
    /// </summary>
    int _btnCount = 3;
    public MainBuildSelector_WareHouse(MainBuildSelectDlg i_dlg)
    : base(i_dlg) {

    }

    public override int GetButtonCount() {

        // Blocked work gives 2 while the building is upgrading and 1 otherwise.
        if (!_canWork()) {
            if (_isBuildingUpgrade()) {
                return 2;
            }
            return 1;
        }

        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(13) >= DEFINE.GameDefine.BUILD_LEVEL_MAX) {
            return _btnCount - 1;
        }
        return _btnCount;
    }

    public override void BindUIEvents() {
        base.BindUIEvents();
        _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button3);
    }

    public override void Open() {
        base.Open();

        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(13) >= DEFINE.GameDefine.BUILD_LEVEL_MAX) {
            _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button3);
            _mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_02, true);
            _mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_02, "Icon_Trade_Town_information");
            _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_02, NTextManager.Instance.GetText("UI_TRADE_INFO"));
        }
        else {
            _mainBuildSelectDlg.SetActive(MainBuildSelectDlg.Components.Button_03, true);
            _mainBuildSelectDlg.SetSprite(MainBuildSelectDlg.Components.Sprite_03, "Icon_Trade_Town_information");
            _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_TRADE_INFO"));
            AttachBuildUpgrade(DEFINE.GameDefine.KIND_BUILD_WAREHOUSE, MainBuildSelectDlg.Components.Button_02);
        }
        AttachQuestEffect();
        
        if (!_canWork()) {
            return;
        }
    }

    void Click_Button3(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        // Only a false return opens and pushes the form here; the tutorial step is cleared and the
        // menu closed either way.
        if (!NrTSingleton<User>.Instance.RequestQuotesRefresh()) {
            WareHouseCityInfoDlg cityDlg = UIFormManager.Instance.OpenUIForm<WareHouseCityInfoDlg>("WareHouseMainDlg", "UI Root", true);
            UIFormManager.Instance.Push_UI(cityDlg);
        }
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.gameObject.name, pSender.name);
        Close();
    }

    /// <summary>
    /// Only slot 3 is relabeled, even at max level where the trade label sits in slot 2.
    /// </summary>
    public override void SetTextForLanguageChanged() {
        _mainBuildSelectDlg.SetText(MainBuildSelectDlg.Components.Label_03, NTextManager.Instance.GetText("UI_TRADE_INFO"));
    }
}
