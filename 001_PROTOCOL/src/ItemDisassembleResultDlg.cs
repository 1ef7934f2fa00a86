/*
 * Popup that shows the outcome of disassembling equipment. SetResultItem fills the icon, the name
 * with count, and the text, and records whether the result was critical. Open then starts a
 * delayed effect only when it was critical, so SetResultItem must come before Open for the effect
 * to play. Every close path goes through Close, which runs the one-shot _onClose callback,
 * releases the effect and clears the critical flag.
 */
using System.Collections;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;
using FlatBuffers;
using Datas;
using ScrollGrid;
using DG.Tweening;
using ValtaNix;
using UnityEngine;

//-------------------------------------------------------------------
// 분해 결과창의 스크립트.
public class ItemDisassembleResultDlg : UIForm
{
    // 분해 결과창의 구성 요소.
    public enum Components
    {	// 창의 닫기버튼.
        Back_Collider = 0, Button_x, Button_Confirm,
        // 보상 아이템의 이름.
        Label_ItemName, Label_Explane,
        // 아이콘 슬롯.
        Button_IconSlot_01, Sprite_Icon_01, Sprite_MaterialBack_01, Label_MasterPoint
    }

    // 창이 닫힐 때 호출할 메서드의 선언.
    public delegate void VoidDelegate();
    // 창이 닫힐 때 호출할 메서드의 변수. 화면이 사라질 때 지워진다.
    public VoidDelegate _onClose = null;
    /// <summary>
    /// Cached in BindUIControls; SetResultItem checks it for null before writing.
    /// </summary>
    UILabel _explanetext;
    /// <summary>
    /// Effect instance taken from FXManager; it stays non-null until ReleaseEffect returns it.
    /// </summary>
    GameObject              _effect;
    /// <summary>
    /// Set by SetResultItem, read by ActiveEffect on Open, reset to false on Close.
    /// </summary>
    bool _isCritical;

    //-------------------------------------------------------------------
    // 분해 결과창의 생성자.
    public ItemDisassembleResultDlg() { }
    //-------------------------------------------------------------------
    public override void Init()
    {
        base.Init();
    }

    //-------------------------------------------------------------------
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _explanetext = GetControl<UILabel>(Components.Label_Explane);
    }

    //-------------------------------------------------------------------
    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_x, Click_Exit);
        BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    //-------------------------------------------------------------------
    public override void Open()
    {
        base.Open();
        // Uses the _isCritical value left by the latest SetResultItem call.
        ActiveEffect();
    }

    //-------------------------------------------------------------------
    public void SetInfo(EQUIPMENT_INFO equipmentInfo)
    {
    }

    //-------------------------------------------------------------------
    public override void Close()
    {
        base.Close();
        // The callback runs once and is then cleared, so a later Close does not call it again
        // unless it is assigned anew.
        if (_onClose != null)
        {
            _onClose();
            _onClose = null;
        }
        // Runs after the callback, so _onClose still sees the effect and the critical flag as they
        // were.
        ReleaseEffect();
        _isCritical = false;
    }

    //-------------------------------------------------------------------
    public override void CloseProcess()
    {
        base.CloseProcess();
    }

    //-------------------------------------------------------------------
    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    //-------------------------------------------------------------------
    void Click_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    //-------------------------------------------------------------------
    void Click_Confirm()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, @"ui_common_click",
            AudioManager.ePlayType.FORCE);
        Close();
    }

    //-------------------------------------------------------------------
    void OnClick_EmptySpace()
    {
        // 창을 닫는다.
        Close();
    }

    //-------------------------------------------------------------------
    public void SetResultItem(GS_EQUIPMENT_DISASSEMBLE_ACK ack)
    {
        ItemInfoData rewardItemInfo = null;

        // Only the first reward (index 0) is shown; if its kind has no ItemInfo entry, nothing is
        // filled in.
        rewardItemInfo = ItemInfo.Find(ack.GetRewardItemKind(0));

        if (rewardItemInfo == null)
            return;

        // The equipment must still be found in the inventory, or the method stops before touching
        // any control.
        EQUIPMENT_INFO ei = NrTSingleton<Inventory>.Instance.GetEquipment(ack.EquipmentID);

        if (ei == null)
            return;

        SetSprite( Components.Sprite_Icon_01, rewardItemInfo.IconAtlas, rewardItemInfo.Icon );
        // Text is the localized name, then " X ", then the count; for example, a count of 3 gives
        // "<name> X 3".
        GetControl<UILabel>(Components.Label_ItemName).text = NTextManager.Instance.GetText(rewardItemInfo.Name) + " X " + ack.GetRewardItemCount(0).ToString();
        
        _isCritical = ack.IsCritical;

        if (_explanetext != null)
        {
            if (_isCritical)
                _explanetext.text = NTextManager.Instance.GetText("TEARDOWN_CRITICAL_SUCCESS_MESSAGE");
            else
                _explanetext.text = NTextManager.Instance.GetText("UI_WORKSHOP_DISASSEMBLE_RESULT_DESC");
        }
    }

    //-------------------------------------------------------------------
    void ActiveEffect()
    {
        if (_isCritical)
            StartCoroutine(CoActiveEffect());
    }

    //-------------------------------------------------------------------
    IEnumerator CoActiveEffect()
    {
        // Waits 0.2 seconds, then takes the effect only if none is held, so repeated opens do not
        // stack instances.
        yield return YieldInstructionCache.WaitForSeconds(0.2f);
        {
            if (_effect == null)
            {
                _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.SCRIPT_FX_DisassembleResult, gameObject);
            }
        }
    }

    //-------------------------------------------------------------------
    void ReleaseEffect()
    {
        // Gives the instance back under the same kind it was taken with and clears the field, so
        // the next critical open can take a new one.
        if (_effect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.SCRIPT_FX_DisassembleResult, _effect);
            _effect = null;
        }
    }
}
