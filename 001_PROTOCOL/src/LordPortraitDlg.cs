/*
 * Lets the player pick a lord portrait from a centering scroll grid and change to it by paying
 * gold or spending a portrait-change ticket. Open fills the grid with one entry per lord-character
 * row, centers the current image, and shows either the gold button or the ticket button depending
 * on whether a ticket is held. Centering on a row sets _selectedItem, its glow, the large preview
 * and the scale tween. The use buttons check the selection and then send GS_LORD_BASE_SET_REQ.
 * Resource changes reach the top bar only while the dialog is enabled, and CloseProcess undoes
 * what Open set up.
 */
using UnityEngine;
using System.Collections.Generic;
using UserProfile;
using ValtaNix;
using ScrollGrid;
using Object = UnityEngine.Object;

public class LordPortraitDlg : UIForm
{
    public enum Components
    {
        Button_Return,
        Button_UseGold,
        Button_UseItem,
        Grid_ImageKind,
        Sprite_InvenPortrait,
        Button_Gold,
        Sprite_Goldbox,
        Label_GoldNum,
        Label_ItmeNum,
        Texture_LordImg,
    }

    private const string _texturePath = "Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png";

    private UITexture _textureLordImg;
    private UIButton _btnUseGold;
    private UIButton _btnUseItem;

    private InfinityGrid _customGrid;
    private List<object> _listGridItem = new List<object>();
    /// <summary>
    /// Null until centering lands on a GridItem_LordImage; both use buttons do nothing while it is
    /// null.
    /// </summary>
    private GridItem_LordImage _selectedItem = null;

    private TopResourceBar _topResourceBar;
    /// <summary>
    /// Acquired by Open and released by CloseProcess.
    /// </summary>
    private GameObject _goldBoxEffect;

    public LordPortraitDlg()
        : base()
    {

    }

    public override	void BindUIControls()
    {
		base.BindUIControls();

        base.BindControl<Components>();

        _btnUseGold = GetControl<UIButton>(Components.Button_UseGold);
        _btnUseItem = GetControl<UIButton>(Components.Button_UseItem);
        _customGrid = GetControl<InfinityGrid>(Components.Grid_ImageKind);
        _textureLordImg = GetControl<UITexture>(Components.Texture_LordImg);
    }
    
    public override	void BindUIEvents()
    {
		base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
        BindEvent<UIButton>(Components.Button_UseGold, OnClick_UseGold);
        BindEvent<UIButton>(Components.Button_UseItem, OnClick_UseItem);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);
    }

    public override	void Init()
	{
        base.Init();

        // The serialized template row is prepared and the center callback is registered before
        // _customGrid.Init receives the template.
        GameObject GridInstance = _customGrid._serializeInfo.item;
        GridInstance.name = "GridItem_LordImage";
        GridInstance.AddComponent<GridItem_LordImage>();
        GridInstance.SetActive(false);
        _customGrid.AddOnCenterCallback(OnCenterCallback);
        _customGrid.Init(_listGridItem, GridInstance);

        // An existing TopResourceBar is reused so a repeated Init does not add a second one.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        }

        _topResourceBar.Init(gameObject);

        // The price defaults to 50 and is replaced by Value6 of the ticket's item info when that
        // info exists; Open and OnClick_UseGold use the same rule.
        int itemTicketGoldPrice = 50;

        Datas.ItemInfoData itemUseGoldInfo = Datas.ItemInfo.GetFromItemTicketType(DEFINE.GameDefine.eTICKET_TYPE.PORTRAIT_CHANGE_TICKET);
        if (null != itemUseGoldInfo)
        {
            itemTicketGoldPrice = itemUseGoldInfo.Value6;
        }
        SetText(Components.Label_GoldNum, itemTicketGoldPrice.ToString());
	}

    public void OnEnable()
    {
        // Paired with the removal in OnDisable, so resource changes are forwarded to the top bar
        // only while this dialog is enabled.
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

    public override	void Open()
	{
        PublicUIMethod.HideBackUI();
        base.Open();

        // With a ticket held, only the item button shows, with a count of 1; otherwise only the
        // gold button shows, with the price.
        if (NrTSingleton<Inventory>.Instance.GetTicket(DEFINE.GameDefine.eTICKET_TYPE.PORTRAIT_CHANGE_TICKET) != null)
        {
            _btnUseGold.gameObject.SetActive(false);
            _btnUseItem.gameObject.SetActive(true);
            SetText(Components.Label_ItmeNum, "1");
        }
        else
        {
            _btnUseGold.gameObject.SetActive(true);
            _btnUseItem.gameObject.SetActive(false);
            int itemTicketGoldPrice = 50;

            Datas.ItemInfoData itemUseGoldInfo = Datas.ItemInfo.GetFromItemTicketType(DEFINE.GameDefine.eTICKET_TYPE.PORTRAIT_CHANGE_TICKET);
            if (null != itemUseGoldInfo)
            {
                itemTicketGoldPrice = itemUseGoldInfo.Value6;
            }
            SetText(Components.Label_GoldNum, itemTicketGoldPrice.ToString());
        }

        _listGridItem.Clear();
        // One grid entry is added for each non-null lord-character row, and the row's Kind becomes
        // the image index.
        for (int i = 0; i < Datas.LordCharacterInfo.Length; i++)
        {
            Datas.LordCharacterInfoData info = Datas.LordCharacterInfo.Get(i);
            if (info == null)
            {
                continue;
            }

            GridItem_LordImageInfo data = new GridItem_LordImageInfo();
            data._imageIndex = info.Kind;

            _listGridItem.Add(data);
        }
        _customGrid.InsertRange(0, _listGridItem);
        int ImageID = ProfileImageManager.GetMyProfileImageID();
        // The jump target is the image ID minus one, so ID 3 centers row 2; this matches the rows
        // when the table's kinds run 1, 2, 3 and so on, in order.
        _customGrid.JumpOnTarget(ImageID - 1, true, true);

        // The main top bar is hidden while this dialog is open and shown again in CloseProcess.
        UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").gameObject.SetActive(false);

        // 골드박스 가이드 이펙트
        if (null == _goldBoxEffect)
        {
            // Acquired only when none is held, so opening again without a CloseProcess in between
            // does not stack effects.
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_GUIDE_GOLDBOX, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
        }

        _topResourceBar.UpdateResource();
    }

    

    public override void Close_End()
    {
        base.Close_End();
        // The back UI hidden at the start of Open is shown again only when IsPrevUIFormOpen
        // reports false for this form.
        if (false == UIFormManager.IsPrevUIFormOpen(this))
        {
            PublicUIMethod.ShowBackUI();
        }
    }

    public override	void CloseProcess()
    {
        // 골드박스 가이드 이펙트
        if (null != _goldBoxEffect)
        {
            // Released and set to null so the next Open acquires a fresh instance.
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_GUIDE_GOLDBOX, _goldBoxEffect);
            _goldBoxEffect = null;
        }

        base.CloseProcess();
        // All rows are removed here, and Open inserts them again, so the list always matches the
        // current table.
        _customGrid.RemoveRange(0, _customGrid._dataManager._TotalDataCount);

        UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root").gameObject.SetActive(true);
    }
    
    private void OnCenterCallback(GameObject centeredObject)
    {
        // Selection and glow are cleared first, so a null or non-portrait centered object leaves
        // nothing selected.
        _selectedItem = null;
        _HideAllObjGlow();  // 우선 다 꺼보자.

        if (null == centeredObject)
        {
            return;
        }

        GridItem_LordImage temp = centeredObject.GetComponent<GridItem_LordImage>();
        if (null == temp)
        {
            return;
        }

        _selectedItem = temp;
        _selectedItem.SetGlow(true);
        // The large preview follows the selected row's image index.
        SetTexture_LordImg(_selectedItem.GetImageIndex());

        // Every row is reset to scale 1 before the centered one is tweened; in the reverse order
        // the reset would also undo the centered row's enlargement.
        SetInitScaling();
        OnDragFinished(centeredObject);
    }

    private void OnDragFinished(GameObject centerObject)
    {
        // A click sound plays on every centering.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.NONE);

        // 센터된 놈 오버사이즈 하자
        TweenScale scaleTweenerEditable = centerObject.GetComponent<TweenScale>();
        if (scaleTweenerEditable)
        {
            // Tweens the centered row from its current scale to the tween's configured target,
            // over the tween's own duration; a row without TweenScale stays at scale 1.
            TweenScale.Begin(centerObject, scaleTweenerEditable.duration, scaleTweenerEditable.to);
        }
    }

    private void SetInitScaling()
    {
        if (0 == _customGrid._rollingObjManager.RollingObjList.Count)
        {
            return;
        }

        for (int i = 0; i < _customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            if (_customGrid._rollingObjManager.RollingObjList[i] == null)
            {
                continue;
            }

            var scaleTweener = _customGrid._rollingObjManager.RollingObjList[i]._obj.GetComponent<TweenScale>();
            // Disabling the tween stops any running scale animation before the scale is forced to
            // 1.
            scaleTweener.enabled = false;
            _customGrid._rollingObjManager.RollingObjList[i]._obj.transform.localScale = Vector3.one;
        }
    }

    private void SetTexture_LordImg(int index)
    {
        if (_textureLordImg != null)
        {
            Texture textureObject = Assets.Bundles.Load<Texture>(string.Format(_texturePath, index));
            // If the load fails, the preview keeps the texture it already had.
            if (textureObject)
            {
                _textureLordImg.mainTexture = textureObject;
            }
        }
    }

    private void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        UIFormManager.Instance.CloseUIForm<LordPortraitDlg>("LordPortraitDlg");
    }

    private void OnClick_UseGold()
    {    
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        int itemTicketGoldPrice = 50;
        
        Datas.ItemInfoData itemUseGoldInfo = Datas.ItemInfo.GetFromItemTicketType(DEFINE.GameDefine.eTICKET_TYPE.PORTRAIT_CHANGE_TICKET);
        if (null != itemUseGoldInfo)
        {
            itemTicketGoldPrice = itemUseGoldInfo.Value6;
        }

        // The gold check comes before the selection check, so too little gold raises the warning
        // even when nothing is selected.
        if (itemTicketGoldPrice > NrTSingleton<User>.Instance.Gold)
        {
            PublicUIMethod.WarningEnoughGold();
            return;
        }

        if (null == _selectedItem)
        {
            return;
        }

        // 현재 사진과 같을 경우.
        if (ProfileImageManager.GetMyProfileImageID() == _selectedItem.GetImageIndex())
        {
            MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			msgBox.Set(
				NTextManager.Instance.GetText("UI_COMMON_WARNING"),
				NTextManager.Instance.GetText("ERROR_LORD_SAME_PROFILE_IMAGE"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				null, null, null, MessageBoxDlg.DlgTypeFlag.None
			);
            return;
        }

        // The ticket may be null on this path, in which case a held count of 0 is sent.
        Item lordPortraitItem = NrTSingleton<Inventory>.Instance.GetTicket(DEFINE.GameDefine.eTICKET_TYPE.PORTRAIT_CHANGE_TICKET);
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_BASE_SET_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_BASE_SET_REQ,
            () =>
        {
            // The gold path sends the price first, followed by two zeros; OnClick_UseItem sends 0,
            // the ticket kind and 1 instead. Both then send the image index as a short, an empty
            // name vector, the current gold and the held ticket count.
            var ret = PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ.CreateGS_LORD_BASE_SET_REQ(
                FlatBuffers.NFlatBufferBuilder.FBB,
                itemTicketGoldPrice,
                0,
                0,
                (short)_selectedItem.GetImageIndex(),
                PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ.CreateNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty)),
                NrTSingleton<User>.Instance.Gold,
                (lordPortraitItem == null ? 0 : lordPortraitItem.num)
            );

            return ret;
        }, false);
    }

    private void OnClick_UseItem()
    {
        Datas.ItemInfoData itemDataInfo = Datas.ItemInfo.GetFromItemTicketType(DEFINE.GameDefine.eTICKET_TYPE.PORTRAIT_CHANGE_TICKET);
        
        // Looks up the ticket by its item kind; if none is held, a warning is shown and nothing is
        // sent.
        Item lordPortraitItem = NrTSingleton<Inventory>.Instance.GetItem(itemDataInfo.Kind);
        if (null == lordPortraitItem)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			msgBox.Set(
				NTextManager.Instance.GetText("UI_COMMON_WARNING"),
				NTextManager.Instance.GetText("ERROR_LORD_NEED_IMAGECHANGING_ITEM"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				null, null, null, MessageBoxDlg.DlgTypeFlag.None
			);
            return;
        }

        if (null == _selectedItem)
        {
            return;
        }

        // 현재 사진과 같을 경우.
        if (ProfileImageManager.GetMyProfileImageID() == _selectedItem.GetImageIndex())
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");
			msgBox.Set(
				NTextManager.Instance.GetText("UI_COMMON_WARNING"),
				NTextManager.Instance.GetText("ERROR_LORD_SAME_PROFILE_IMAGE"),
				NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
				null, null, null, MessageBoxDlg.DlgTypeFlag.None
			);
            return;
        }

        // This sound plays only when the request is about to be sent, after every check has
        // passed.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE);

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_BASE_SET_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_LORD_BASE_SET_REQ,
            () =>
        {
            var ret = PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ.CreateGS_LORD_BASE_SET_REQ(
                FlatBuffers.NFlatBufferBuilder.FBB,
                0,
                itemDataInfo.Kind,
                1,
                (short)_selectedItem.GetImageIndex(),
                PROTOCOL.FLATBUFFERS.GS_LORD_BASE_SET_REQ.CreateNameVector(FlatBuffers.NFlatBufferBuilder.FBB, TKString.StringBytes(string.Empty)),
                NrTSingleton<User>.Instance.Gold,
                lordPortraitItem.num
            );

            return ret;
        }, false);
    }

    void OnClick_GoldBox()
    {
        // Requests the gold shop list, tagged with the gold-button entry route.
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    private void _HideAllObjGlow()
    {
        // An empty rolling list needs no work.
        if (0 >= _customGrid._rollingObjManager.RollingObjList.Count)
        {
            return;
        }

        for (int i = 0; i < _customGrid._rollingObjManager.RollingObjList.Count; ++i)
        {
            ScrollGrid.RollingObject RollingObj = _customGrid._rollingObjManager.RollingObjList[i];
            if (RollingObj == null)
            {
                continue;
            }

            // Rows without a GridItem_LordImage component are skipped; every other row loses its
            // glow.
            GridItem_LordImage lordImg = RollingObj._obj.GetComponent<GridItem_LordImage>();
            if (null == lordImg)
            {
                continue;
            }
            lordImg.SetGlow(false);
        }
    }
}
