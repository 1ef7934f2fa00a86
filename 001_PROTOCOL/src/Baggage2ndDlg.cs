/*
 * Shows a reward popup for one item, filled from either a second-baggage reward acknowledgement or
 * a lighthouse reward acknowledgement. Open schedules a gold background effect on the item sprite
 * 0.1 seconds later, and Close hands that effect back to FXManager. The confirm button, the X
 * button and the background collider all close the popup.
 */
using UnityEngine;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

/// <summary> 획득하기 팝업 </summary>
public class Baggage2ndDlg : UIForm
{
    /// <summary>
    /// Cached in BindUIControls and passed to UpdateItemGrade, so binding must happen before either
    /// SetData overload runs.
    /// </summary>
    private UISprite _gradeSprite;
    private UISprite _backSprite;
    private UILabel _volumeLabel;
    /// <summary>
    /// Holds the effect instance from InvokeFx; it is null when none is active, which lets Close
    /// skip the release.
    /// </summary>
    private GameObject _effect;

    public Baggage2ndDlg() 
	{ }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _gradeSprite = GetControl<UISprite>(Components.Sprite_Grade);
        _backSprite = GetControl<UISprite>(Components.Sprite_Dark01);
        _volumeLabel = GetControl<UILabel>(Components.Label_ItemVol_01);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Confirm, OnClick_Confirm);
        BindEvent<UIButton>(Components.Button_X, OnClick_Confirm);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    public override void Init()
    {
        base.Init();
    }
	
    public override void SetControl()
    {
        base.SetControl();
    }

    public override void Close()
    {
        // The effect is released under the same kind it was acquired with, and clearing the field
        // prevents a second release on a later Close.
        if( _effect != null )
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_KIND_GOLDBG1, _effect);
            _effect = null;
        }

        base.Close();
    }

    public override void Open()
    {
        base.Open();
        // Invoke looks the method up by name, so renaming InvokeFx stops the effect without a
        // compile error.
        Invoke("InvokeFx", 0.1f);
    }

    public void SetData(GS_BAGGAGE_2ND_REWARDITEM_GET_ACK pAck)
    {
        var itemInfo = Datas.ItemInfo.Find(pAck.Itemkind);
        // An unknown item kind returns early and leaves the popup's previous contents in place.
        if (itemInfo == null)
            return;

        SetText(Components.Label_Contents, NTextManager.Instance.GetText(itemInfo.Name));
        SetSprite(Components.Sprite_Item, itemInfo.IconAtlas, itemInfo.Icon);
        PublicUIMethod.UpdateItemGrade(pAck.Itemkind, _gradeSprite, _volumeLabel, _backSprite);

        // No count is shown for this reward, so the count label is hidden.
        SetActive(Components.Label_ItemNum_2, false);
    }

    public void SetData(GS_LIGHTHOUSE_REWARD_ACK pAck)
    {
        var itemInfo = Datas.ItemInfo.Find(pAck.Itemkind);
        if (itemInfo == null)
            return;

        SetText(Components.Label_Contents, NTextManager.Instance.GetText(itemInfo.Name));
        SetText(Components.Label_ItemNum_2, PublicUIMethod.ThousandSeparateString(pAck.AddItemCount));
        SetSprite(Components.Sprite_Item, itemInfo.IconAtlas, itemInfo.Icon);
        PublicUIMethod.UpdateItemGrade(pAck.Itemkind, _gradeSprite, _volumeLabel, _backSprite);

        // The count label is filled and shown only by this lighthouse overload.
        SetActive(Components.Label_ItemNum_2, true);
    }

    public enum Components
    {
        Back_Collider,
        Button_X,
        Label_Contents,
        Sprite_Item,
        Button_Confirm,
        Sprite_Grade,
        Label_ItemVol_01,
        Sprite_Dark01,
        Label_ItemNum_2,
    }

    void OnClick_Confirm()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Closing from the background skips the click sound that the buttons play.
    /// </summary>
    void OnClick_EmptySpace()
    {
        Close();
    }

    void InvokeFx()
    {
        _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_KIND_GOLDBG1, GetGameObject(Components.Sprite_Item), false, -1);
    }
    
}
