/*
 * Popup showing one obtained item: icon, name, count, description, volume label and title.
 * BindUIControls caches the volume label that SetItemOnlyOneInfo hands to SetCommonItemInfo, so
 * binding must come before filling. The confirm button, the close button and a tap on the
 * background each close the popup.
 */
using PROTOCOL;
using ValtaNix;
using UnityEngine;

public class GetItemOnly1PopupDlg : UIForm
{
    public enum Components
    {
        Back_Collider,

        Button_x,
        Label_Title,
        Label_ItemVol,

        Sprite_ItemIcon,
        Label_ItemName,
        Label_ItemCount,
        Label_ItemInfo,

        Button_Confirm,
        Label_Confirm,
    }

    #region Member Variables
    private UILabel _lbItemVolume;
    #endregion

    #region Override Method

    public GetItemOnly1PopupDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        // Cached once so SetItemOnlyOneInfo can pass the label object straight to
        // SetCommonItemInfo.
        _lbItemVolume = GetControl<UILabel>(Components.Label_ItemVol);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
        BindEvent<UIButton>(Components.Button_x, Click_X);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();

        // The confirm text is set again on every open.
        SetText(Components.Label_Confirm, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
    }

    public override void Close()
    {
        base.Close();
    }
    #endregion

    #region Public Method

    /// <summary>
    /// Fills the popup for itemKind. An unknown kind returns at once and leaves the previous
    /// contents on screen.
    /// </summary>
    public void SetItemOnlyOneInfo( int itemKind , int itemCount , string titleTextKey = "")
    {
        Datas.ItemInfoData data =
            Datas.ItemInfo.Find(itemKind);

        if(data == null)
        {
            return;
        }

        PublicUIMethod.SetCommonItemInfo(data, _lbItemVolume);

        SetSprite(Components.Sprite_ItemIcon, data.IconAtlas, data.Icon);
        SetText(Components.Label_ItemName, NTextManager.Instance.GetText(data.Name));
        // itemCount is formatted into the UI_ITEM_OBTAIN_POPUP text.
        SetText(Components.Label_ItemCount, string.Format(NTextManager.Instance.GetText("UI_ITEM_OBTAIN_POPUP"), itemCount));
		SetText(Components.Label_ItemInfo, NTextManager.Instance.GetText(PublicUIMethod.GetDescKeyString(data)));

        // Only an empty key, the default, selects the standard title. Any other value, null
        // included, is passed to GetText as the title key.
        if (titleTextKey == string.Empty)
        {
            SetText(Components.Label_Title , NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
        }
        else
        {
            SetText(Components.Label_Title , NTextManager.Instance.GetText(titleTextKey));
        }
    }
    #endregion

    #region Event

    private void Click_X()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    private void Click_Confirm()
    {
        // Confirm plays its own sound, while the close button plays the common click and the
        // background tap plays none.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2", AudioManager.ePlayType.FORCE);
        Close();
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }

    #endregion
}
