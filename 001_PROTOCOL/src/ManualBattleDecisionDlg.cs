/*
 * Shows a timed prompt asking whether to join a manual battle for one ship group, and sends the
 * start or cancel request based on the answer. OpenMessageBox opens the form, raises its depth and
 * calls SetType, which fills the texts and builds the _onOk (start) and _onNo (cancel) request
 * delegates. _onExit defaults to the cancel delegate. UIUpdate counts down to the end time and
 * closes the form when the time runs out. Close sends the cancel request whenever anyReq is still
 * false and _onNo is set, so a timeout counts as giving up.
 */
using UnityEngine;
using System;
using System.Text;
using DG.Tweening;
using PROTOCOL.GAME.ID;

/// <summary>
/// 수동전투 참여 여부(준비/포기)를 결정하는 Dlg.
/// 남은 시간(lEndTime까지)이 0이 되면 닫힘
/// </summary>
public class ManualBattleDecisionDlg : UIForm
{
    public enum Components
    {
        Back_Collider = 0,
        Label_Title,
        Label_Contents,
        Label_Time,
        Button_Yes,
        Button_No,
        Button_Exit,
        Label_Yes,
        Label_No,

        Sprite_ItemIcon,
        Sprite_RoundIcon,
        Sprite_Round,

        Contents_NonIcon,
        Contents_Icon,
        Ani_MessageBox
    }

    /// <summary>
    /// Static and shared by every instance; each use clears it before formatting the remaining-time
    /// text.
    /// </summary>
    public static StringBuilder m_stringBuilder = new StringBuilder();

    public delegate void VoidDelegate();
    VoidDelegate _onOk;
    VoidDelegate _onNo;
    VoidDelegate _onExit;

    public delegate bool CloseDelegate(); // buttonNo, buttonExit 이벤트 발동시 체크가능.  return 값으로 Close() 할지 반환 판단.
    CloseDelegate _onCloseCallback;

    UILabel _labelTitle;
    UILabel _labelContents;
    UILabel _labelTime;
    UIButton _buttonYes;
    UIButton _buttonNo;
    UIButton _buttonExit;
    UILabel _labelYes;
    UILabel _labelNo;

    private long m_lStartTime,
        m_lEndTime,
        m_lRemainTime;
    private long m_lShipGroupID;

    bool anyReq = false; // On / Off 여부에 따른 OnNo 함수 호출

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _labelTitle = GetControl<UILabel>(Components.Label_Title);
        _buttonYes = GetControl<UIButton>(Components.Button_Yes);
        _buttonNo = GetControl<UIButton>(Components.Button_No);
        _buttonExit = GetControl<UIButton>(Components.Button_Exit);
        _labelYes = GetControl<UILabel>(Components.Label_Yes);
        _labelNo = GetControl<UILabel>(Components.Label_No);
        _labelContents = GetControl<UILabel>(Components.Label_Contents);
        _labelTime = GetControl<UILabel>(Components.Label_Time);
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Yes, ButtonOK);
        BindEvent<UIButton>(Components.Button_No, ButtonNo);
        BindEvent<UIButton>(Components.Button_Exit, ButtonExit);
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // The label is rebuilt only when the remaining value changes, not on every UIUpdate call.
        long lRemainTime = PublicMethod.leftUTCDueDay(m_lEndTime);

        if (lRemainTime != m_lRemainTime)
        {
            m_lRemainTime = lRemainTime;

            m_stringBuilder.Clear();
            m_stringBuilder.AppendFormat(ValtaNix.NTextManager.Instance.GetText("ALERT_MANUAL_BATTLE_TIME_REMAIN"), m_lRemainTime);
            _labelTime.text = m_stringBuilder.ToString();
        }

        // At zero or below the form closes. Close then sends the cancel request if no request was
        // sent, so an unanswered prompt counts as abandoning.
        if (lRemainTime <= 0)
        {
            Close();
        }
    }

    /// <summary>
    /// Each call resets _onExit, _closeFunc and anyReq, so a SetExitDelegate call made before this
    /// one is lost; call SetExitDelegate after OpenMessageBox.
    /// </summary>
    private void SetType(long lStartTime, long lEndTime, long lShipGroupID)
    {
        m_lStartTime = lStartTime;
        m_lEndTime = lEndTime;
        m_lShipGroupID = lShipGroupID;
        // Stored here so the first UIUpdate rewrites the label only once the value moves.
        m_lRemainTime = PublicMethod.leftUTCDueDay(m_lEndTime);

        m_stringBuilder.Clear();
        m_stringBuilder.AppendFormat(ValtaNix.NTextManager.Instance.GetText("ALERT_MANUAL_BATTLE_TIME_REMAIN"), m_lRemainTime);

        _labelTitle.text = ValtaNix.NTextManager.Instance.GetText("ALERT_MANUAL_BATTLE_TITLE");
        _labelContents.text = ValtaNix.NTextManager.Instance.GetText("ALERT_MANUAL_BATTLE_MESSAGE");
        _labelTime.text = m_stringBuilder.ToString();
        _labelYes.text = ValtaNix.NTextManager.Instance.GetText("ALERT_MANUAL_BATTLE_READY");
        _labelNo.text = ValtaNix.NTextManager.Instance.GetText("ALERT_MANUAL_BATTLE_ABANDON");

        SetSprite(Components.Button_Yes, "Button_Bule_05");
        SetSprite(Components.Button_No, "Button_Bule_02");

        // The start request carries the user's UID and the stored ship group id. anyReq is set so
        // a later Close does not also send the cancel.
        _onOk = delegate()
        {
            Func<object> Send_request = () =>
            {
                var writer = FlatBuffers.NFlatBufferBuilder.FBB;

                var asd = PROTOCOL.FLATBUFFERS.GS_MANUAL_BATTLE_START_REQ.CreateGS_MANUAL_BATTLE_START_REQ(writer,
                        NrTSingleton<User>.Instance.UID, m_lShipGroupID
                    );

                return asd;
            };

            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MANUAL_BATTLE_START_REQ>(
                ePACKET_ID.GS_MANUAL_BATTLE_START_REQ, ePACKET_ID.GS_MANUAL_BATTLE_START_ACK,
                Send_request, true
            );

            anyReq = true;
        };

        // Also sets anyReq, so once the cancel is sent, Close will not send it a second time.
        _onNo = delegate()
        {
            Func<object> Send_request = () =>
            {
                var writer = FlatBuffers.NFlatBufferBuilder.FBB;

                var asd = PROTOCOL.FLATBUFFERS.GS_MANUAL_BATTLE_CANCEL_REQ.CreateGS_MANUAL_BATTLE_CANCEL_REQ(writer,
                        NrTSingleton<User>.Instance.UID, m_lShipGroupID
                    );

                return asd;
            };

            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MANUAL_BATTLE_CANCEL_REQ>(
                ePACKET_ID.GS_MANUAL_BATTLE_CANCEL_REQ, ePACKET_ID.GS_MANUAL_BATTLE_CANCEL_ACK,
                Send_request, true
            );

            anyReq = true;
        };

        // Exit shares the cancel delegate unless SetExitDelegate replaces it.
        _onExit = _onNo;

        // Clears close actions queued by an earlier use of the form, so a reused dialog does not
        // replay them.
        _closeFunc = null;
        anyReq = false;
    }

    public void SetClosePredicate(CloseDelegate closeCallback) // buttonNo, buttonExit 이벤트 발동시 체크가능.  return 값으로 Close() 할지 반환 판단.
    {
        _onCloseCallback = closeCallback;
    }

    public void SetExitDelegate(VoidDelegate onExit)
    {
        _onExit = onExit;
    }

    public void HideExitButton()
    {
        _buttonExit.gameObject.SetActive(false);
    }

    private void ButtonOK() // 수동전투 준비(실제 수동전투 로비 입장) 버튼
    {
        UIFormManager.Instance.BlockEscapeButton(true);
        PublicSoundMethod.PlayClickCommon();

        if (_onOk != null)
        {
            // The start request is queued on _closeFunc rather than sent here.
            _closeFunc += () => { _onOk(); };
        }

        // Clearing both delegates means Close finds _onNo null and skips the automatic cancel, and
        // an exit action can no longer fire.
        _onExit = null;
        _onNo = null;
        
        Close();
    }

    private void ButtonNo() // 포기 버튼
    {
        PublicSoundMethod.PlayClickCommon();

        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

        // Set 100 above this dialog's depth so the confirmation draws over it.
        dlg.SetPanelDepth(GetPanelDepth() + 100);
        // The cancel button gets no callback, so declining only dismisses the confirmation and
        // leaves this prompt open.
        dlg.Set(
        // 알림
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_INFO"),
        // 포기 경고
            ValtaNix.NTextManager.Instance.GetText("UI_FIELD_RETREAT_WARNING"),
        // 확인, 
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
            delegate()
            {
                // If the predicate returns true, the dialog stays open and no cancel is queued on
                // _closeFunc.
                if (_onCloseCallback != null && _onCloseCallback() == true)
                    return;

                if (_onNo != null)
                {
                    _closeFunc += () => { _onNo(); };
                }

                Close();
            }, 
        // 취소
            ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"),null
        );
    }

    private void ButtonExit()
    {
        PublicSoundMethod.PlayClickCommon();
        MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

        dlg.SetPanelDepth(GetPanelDepth() + 100);
        dlg.Set(
        // 알림
                ValtaNix.NTextManager.Instance.GetText("UI_COMMON_INFO"),
        // 포기 경고
                ValtaNix.NTextManager.Instance.GetText("UI_FIELD_RETREAT_WARNING"),
        // 확인, 
                ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                delegate()
                {
                    // Unlike ButtonNo, the exit delegate runs before the close predicate is
                    // checked, so it fires even when the predicate keeps the dialog open.
                    if (_onExit != null)
                    {
                        _onExit();
                    }

                    if (_onCloseCallback != null && _onCloseCallback() == true)
                        return;

                    Close();
                },
        // 취소
                ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), null
            );
    }

    public override void onClick_Escape()
    {
        // Escape goes through the same give-up confirmation as the No button.
        ButtonNo();
    }

    public override void Close()
    {
        base.Close();

        // While anyReq is still false and _onNo is set, closing sends the cancel request; this
        // covers the timeout in UIUpdate.
        if (!anyReq)
        {
            if (_onNo != null)
            {
                _onNo();
            }
        }
    }

    public static ManualBattleDecisionDlg OpenMessageBox(long lStartTime, long lEndTime, long lShipGroupID)
    {
        // Gets or creates the form under UI Root, and returns null if none is available.
        ManualBattleDecisionDlg dlg = UIFormManager.Instance.GetUIForm<ManualBattleDecisionDlg>("ManualBattleDecisionDlg", "UI Root");

        if (dlg != null)
        {
            dlg.Open();
            // Raised 3000 above its own depth so it sits over other UI.
            dlg.SetPanelDepth(dlg.GetPanelDepth() + 3000);

            dlg.SetType(lStartTime, lEndTime, lShipGroupID);

            return dlg;
        }   

        return null;
    }
}
