/*
 * Builds the menu for building kind 53 and adds a trade button that requests the black market
 * list. When work is allowed, the trade button goes to slot 2 at level 24 or higher and to slot 3
 * below it, where slot 2 carries the upgrade action. GetButtonCount returns the matching 2 or 3.
 */
using ValtaNix;
using UnityEngine;

public class MainBuildSelector_TradingDelegation : MainBuildSelectDlg.MainBuildSelector {
    public MainBuildSelector_TradingDelegation(MainBuildSelectDlg i_dlg)
    : base(i_dlg) {
    }

    /// <summary>
    /// Blocked work gives 2 with no trade button. For example, level 10 with work allowed gives 3.
    /// </summary>
    public override int GetButtonCount() {
        if (!_canWork()) {
            return 2;
        }

        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(53) >= 24) {
            return 2;
        }
        return 3;
    }

    public override void BindUIEvents() {
        base.BindUIEvents();

        // Slot 3 is bound to trade for every layout, and at level 24 or more Open also binds slot
        // 2 to it.
        _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_Button_Trade);
    }

    public override void Open() {
        base.Open();

        // Blocked work stops here, before any trade button or quest effect is added.
        if (!_canWork()) {
            return;
        }

        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(53) >= 24) {
            _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_02, Click_Button_Trade);
            _mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_02).gameObject.SetActive(true);
            _mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_02).spriteName = "icon_Store";
            _mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_02).text = NTextManager.Instance.GetText("UI_TRADE_BUTTON");
        }
        else {
            _mainBuildSelectDlg.GetControl<UIButton>(MainBuildSelectDlg.Components.Button_03).gameObject.SetActive(true);
            _mainBuildSelectDlg.GetControl<UISprite>(MainBuildSelectDlg.Components.Sprite_03).spriteName = "icon_Store";
            _mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_TRADE_BUTTON");
            AttachBuildUpgrade(DEFINE.GameDefine.KIND_BUILD_TRADING_DELEGATION, MainBuildSelectDlg.Components.Button_02);
        }

        AttachQuestEffect();
    }

    void Click_Button_Trade(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        // Sends the list request, whose reply opens the shop; the menu closes without waiting for it.
        NrTSingleton<User>.Instance.BlackMarket.SendGetList(true);
        Close();
    }

    /// <summary>
    /// Only slot 3 is relabeled, and slot 4 gets a literal string rather than a text-table lookup.
    /// </summary>
    public override void SetTextForLanguageChanged() {
        _mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_03).text = NTextManager.Instance.GetText("UI_TRADE_BUTTON");
        _mainBuildSelectDlg.GetControl<UILabel>(MainBuildSelectDlg.Components.Label_04).text = "블랙 마아켓";
    }
}
