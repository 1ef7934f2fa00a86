/*
 * Builds the menu for building kind 63 with a bunker button and, while a bunker unit is repairing,
 * a ship-repair button right after it. Open picks a start slot: 2 normally, or 1 at max level with
 * work allowed. It reaches the matching sprite and label by fixed offsets in the Components enum.
 * Slots from two past the start onward are hidden, and GetButtonCount has to agree with this
 * layout. Blocked work gets an acceleration highlight check instead of the quest effect.
 */
using ValtaNix;
using UnityEngine;

// 지하병영
public class MainBuildSelector_UnderBunker : MainBuildSelectDlg.MainBuildSelector {
    public MainBuildSelector_UnderBunker(MainBuildSelectDlg i_dlg)
    : base(i_dlg) {
        
    }

    /// <summary>
    /// Returns the current level of kind 63, not a maximum; callers compare it with
    /// BUILD_LEVEL_MAX.
    /// </summary>
    private int BuildLevelMax {
        get {
            return NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(63);
        }
    }

    public override void BindUIEvents() {
        base.BindUIEvents();
        _mainBuildSelectDlg.BindEvent<UIButton>(MainBuildSelectDlg.Components.Button_03, Click_UnderBunker);
    }

    /// <summary>
    /// When work is blocked the count is 3. Otherwise it is 2 at MAX or 3 below it. Either way add 1
    /// while a bunker unit is repairing. For example, below MAX with a repair running gives 4.
    /// </summary>
    public override int GetButtonCount() {
        int addedButtonCnt = NrTSingleton<User>.Instance.IsBunkerUnitRepairing() ? 1 : 0;

        if (!_canWork()) {
            if (_isBuildingUpgrade()) {
                return 3 + addedButtonCnt;
            }
            return 3 + addedButtonCnt;
        }

        if (BuildLevelMax >= DEFINE.GameDefine.BUILD_LEVEL_MAX) {
            return 2 + addedButtonCnt;
        }
        return 3 + addedButtonCnt;

    }

    void Click_UnderBunker(GameObject pSender) {
        PublicSoundMethod.Play_SelectIcon();
        UnderBunkerDlg dlg = UIFormManager.Instance.GetUIForm<UnderBunkerDlg>("UnderBunkerDlg", "UI Root");
        if (null != dlg) {
            dlg.Open();
        }

        Close();
    }

    void Click_ShipRepair(GameObject pSender) {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.gameObject.name, pSender.name);
        PublicSoundMethod.Play_SelectIcon();
        RepairDlg dlg = UIFormManager.Instance.OpenUIForm<RepairDlg>("RepairDlg", "UI Root", true);
        if (null != dlg) {
            dlg.OpenRepairList(RepairDlg.ShowState.SHIP);
        }
        Close();
    }

    public override void Open() {
        base.Open();

        // 버튼 갯수 먼저 정하기
        int startIdx = 2;
        if (BuildLevelMax >= DEFINE.GameDefine.BUILD_LEVEL_MAX && _canWork()) {
            --startIdx;
        }
        _mainBuildSelectDlg.SetActive((MainBuildSelectDlg.Components)startIdx, true);

        // Sprites sit 11 and labels 6 positions after their button. So start slot 1 uses sprite 12
        // and label 7, and start slot 2 uses sprite 13 and label 8.
        _mainBuildSelectDlg.SetSprite((MainBuildSelectDlg.Components)(11 + startIdx), "icon_bunker");
        _mainBuildSelectDlg.SetText((MainBuildSelectDlg.Components)(6 + startIdx), NTextManager.Instance.GetText("UI_GUILD_BUILDING_PLACE"));
        _mainBuildSelectDlg.BindEvent<UIButton>((MainBuildSelectDlg.Components)startIdx, Click_UnderBunker);

        // 선박 수리중
        bool isRepairingShip = NrTSingleton<User>.Instance.IsBunkerUnitRepairing();
        if (isRepairingShip) {
            // The repair entry is one slot after the bunker; for example, start slot 2 puts it at
            // button 3, sprite 14 and label 9.
            _mainBuildSelectDlg.SetActive((MainBuildSelectDlg.Components)(1 + startIdx), true);
            _mainBuildSelectDlg.SetSprite((MainBuildSelectDlg.Components)(12 + startIdx), "icon_allrepair");
            _mainBuildSelectDlg.SetText((MainBuildSelectDlg.Components)(7 + startIdx), NTextManager.Instance.GetText("UI_SHIP_REPAIR_BUTTON"));
            _mainBuildSelectDlg.BindEvent<UIButton>((MainBuildSelectDlg.Components)(1 + startIdx), Click_ShipRepair);
        }

        // 나머지 꺼
        for (int i = startIdx + 2; i < (int)MainBuildSelectDlg.Components.List_Len; ++i) {
            _mainBuildSelectDlg.SetActive((MainBuildSelectDlg.Components)i, false);
        }

        
        if (!_canWork()) {
            AttachAccEffect();
            return;
        }
        AttachQuestEffect();
    }

    /// <summary>
    /// Highlights slot 2 only when building kind 1 is at level 4 or lower, a work ID is held, its
    /// info is found and the time left is at least 60. For example, completion at 1000 with now at
    /// 950 leaves 50, so nothing is highlighted.
    /// </summary>
    void AttachAccEffect() {
        if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1) > 4) {
            return;
        }

        // 명령이 없을 때
        if (_mainBuildSelectDlg.CurWorkID.Count <= 0) {
            return;
        }

        // 업그레이드 잔여 시간이 60초 넘게 남았을 때
        PROTOCOL.COMMON.WORK_INFO info = NrTSingleton<Territory>.Instance.GetWorkInfo(_mainBuildSelectDlg.CurWorkID[0]);
        if (null == info) {
            return;
        }

        if (info.COMPLETETIME - PublicMethod.GetUTCDueDay(0) < 60) {
            return;
        }

        _mainBuildSelectDlg.AttachButtonEffect(MainBuildSelectDlg.Components.Button_02);
    }
}
