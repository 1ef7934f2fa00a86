/*
 * Lists buff items that can be used or bought for one city buff. Each row shows the owned count,
 * icon, texts and either a Use or a Buy button. SetGridData looks up the item and city-buff table
 * rows. If the item is owned, it enables Use. If not, it shows a gold-priced Buy button, except
 * for the one-hour shield kind, which gets a disabled Use button. Both clicks check whether a buff
 * item is already in use, may ask for confirmation through MessageBoxDlg, and send a FlatBuffers
 * request. BindControls must run before SetBuyButtonGray, because the label colors it restores are
 * captured there.
 */
using ValtaNix;
using PROTOCOL.GAME;
using UnityEngine;

/// <summary>
/// Row data: the city buff kind, the item kind to show, whether a buff item of this buff is already
/// running, and that running item's name key.
/// </summary>
public class BuffDetaillistGridItemInfo : InfinityGridItemInfo
{
    public int CityBuffKind = 0/*CityBuffInfo.KIND*/;
    public int ItemKind = 0;
    public bool IsUseItem = false;
    /// <summary>
    /// Compared against the item's Name key in SetGridData to mark the item currently in use.
    /// </summary>
    public string UsingItemName = string.Empty;
    public BuffDetaillistGridItemInfo(int _CityBuffKind, int _ItemKind, string _UsingItemName , bool _IsUseItem)
    {
        ItemKind = _ItemKind;
        CityBuffKind = _CityBuffKind;
        IsUseItem = _IsUseItem;
        UsingItemName = _UsingItemName;
    }
}


public class GridItem_BuffDetaillist : InfinityGridItem
{
    public enum Components
    {
        Label_ItemNum,
        Sprite_ItemImage,
        Sprite_Grade,
        Label_ItemVol,
        Label_BuffName,
        Label_Description,
        Button_Use,
        Button_Buy,
        Label_Gold,

        Button_Use_01,
        Button_Buy_01,
        Label_Explanation,
        Sprite_Item_Effect,

        Sprite_Gold,
        Label_Buy
    }

    /// <summary>
    /// With none owned, an item of this Kind is never offered for gold. It shows a grayed, disabled
    /// Use button instead.
    /// </summary>
    public const int ONE_HOUR_SHIELD_KIND = 3100;       // 방패 보호시간 1시간(UserItem.xlsx를 참조)

    /// <summary>
    /// Set by SetGridData. The click handlers read it, so a row must be bound before its buttons
    /// are pressed.
    /// </summary>
    BuffDetaillistGridItemInfo info;

    /// <summary>
    /// The colors captured in BindControls. SetBuyButtonGray puts them back when the buy button is
    /// re-enabled.
    /// </summary>
    Color _goldColor;
    Color _generalColor;

    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();
        _goldColor = GetControl<UILabel>(Components.Label_Gold).color;
        _generalColor = GetControl<UILabel>(Components.Label_Buy).color;
    }

    protected override void BindEvents()
    {
        base.BindEvents();

        BindEvent<UIButton>(Components.Button_Use, OnClick_Button_Use);
        BindEvent<UIButton>(Components.Button_Buy, OnClick_Button_Buy);
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        info = obj[1] as BuffDetaillistGridItemInfo;

        if (null == info)
        {
            return;
        }

        // Both table rows are required. If either lookup fails, the method returns and leaves all
        // controls as they were.
        Datas.ItemInfoData _itemInfo = Datas.ItemInfo.Find(info.ItemKind);
        Datas.CityBuffInfoData _CityInfo = Datas.CityBuffInfo.Find(info.CityBuffKind);

        if (null == _CityInfo)
        {
            return;
        }

        if (null == _itemInfo)
        {
            return;
        }

        // The owned count decides between the Use path and the Buy path below.
        int itemCount = NrTSingleton<Inventory>.Instance.GetItemNum(info.ItemKind);

        UIAtlas itemAtlas =  AtlasManager.Instance.Get(_itemInfo.IconAtlas);
        if(null != itemAtlas)
        {
            SetSprite(Components.Sprite_ItemImage, itemAtlas, _itemInfo.Icon, false);
        }
              
        SetText(Components.Label_ItemVol, _itemInfo.GetItemVolumnText());
        SetText(Components.Label_Explanation, NTextManager.Instance.GetText(_CityInfo.Tip));
        SetText(Components.Label_Description, NTextManager.Instance.GetText(_itemInfo.Instruction));
        SetText(Components.Label_BuffName, NTextManager.Instance.GetText(_itemInfo.Name));

        // The highlight matches by text key (Name), not by item kind.
        if (info.UsingItemName == _itemInfo.Name)
        {
            SetActive(Components.Sprite_Item_Effect, true);
        }
        else
        {
            SetActive(Components.Sprite_Item_Effect, false);
        }

        // When owned, the count and an enabled Use button are shown and the Buy button is hidden.
        if (itemCount > 0)
        {
            SetActive(Components.Label_ItemNum, true);

            SetActive(Components.Button_Use_01, true);
            GetControl<UISprite>(Components.Button_Use).gray = false;
            GetControl<UIButton>(Components.Button_Use).enabled = true;

            SetActive(Components.Button_Buy_01, false);
            SetText(Components.Label_ItemNum, itemCount.ToString());
        }
        else if (itemCount <= 0)
        {
            SetActive(Components.Label_ItemNum, false);

            if (_itemInfo.Kind == ONE_HOUR_SHIELD_KIND)
            {
                SetActive(Components.Button_Use_01, true);
                GetControl<UISprite>(Components.Button_Use).gray = true;
                GetControl<UIButton>(Components.Button_Use).enabled = false;

                SetActive(Components.Button_Buy_01, false);
            }
            else
            {
                SetActive(Components.Button_Use_01, false);

                SetActive(Components.Button_Buy_01, true);

                // The Buy button is grayed and disabled when gold is below the price in Value6.
                // For example, 500 gold against a price of 800 gives a gray button.
                SetBuyButtonGray(NrTSingleton<User>.Instance.Gold < _itemInfo.Value6);
            }
            
            // The price label is filled in both sub-branches, with thousand separators.
            SetText(Components.Label_Gold, PublicUIMethod.ThousandSeparateString(_itemInfo.Value6));
        }

        // The gold icon and label are re-anchored after the text changes so their layout follows
        // the new label width.
        GetControl<UISprite>(Components.Sprite_Gold).UpdateAnchors();
        GetControl<UILabel>(Components.Label_Gold).UpdateAnchors();
    }

    /// <summary>
    /// Plays the item's use sound, then sends GS_ITEM_USE_REQ. The message is built inside the
    /// delegate handed to SendBytes rather than up front, using the shared builder
    /// NFlatBufferBuilder.FBB.
    /// </summary>
    void UseItem(int ItemKind, int ItemCount)
    {
        PublicSoundMethod.PlayItemGridItemUseing(ItemKind);

        System.Func<object> OnAfterFadeOut = delegate
       {
           var itemData = PROTOCOL.FLATBUFFERS.USE_ITEM.CreateUSE_ITEM(FlatBuffers.NFlatBufferBuilder.FBB, ItemKind, 1, ItemCount);
           object msg = PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, itemData);

           return msg;
       };

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, OnAfterFadeOut);
    }

    /// <summary>
    /// The inventory count is re-read at click time, so a click does nothing when none is owned. If
    /// a table row is missing, only a click sound plays. With no buff item in use, the item is sent
    /// at once. Otherwise the time and level check must pass, and an overlap confirmation follows.
    /// </summary>
    void OnClick_Button_Use()
    {
        int ItemCount = NrTSingleton<Inventory>.Instance.GetItemNum(info.ItemKind);

        if (ItemCount > 0)
        {
            Datas.ItemInfoData _ItemData = Datas.ItemInfo.Find(info.ItemKind);
            if (null == _ItemData)
            {
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                return;
            }

            Datas.CityBuffInfoData _CityData = Datas.CityBuffInfo.Find(info.CityBuffKind);
            if (null == _CityData)
            {
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                return;
            }
                        
            // 현재 사용중인 버프 아이템 정보와 서버 정보를 신뢰성 있게 있다고 가정함 (우선은 클라 정보로만 판단한다)
            if (false == info.IsUseItem)
            {
                UseItem(info.ItemKind, ItemCount);
            }
            else
            {
                AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1.0f);
                
                // 레벨 제한 조건에 걸리면 막는다
                bool isLimit = PublicUIMethod.CheckTimeAndLevel(info.CityBuffKind, _ItemData.Value4, _ItemData.Value7, info.ItemKind);
                // A false result stops here, without a dialog or a request.
                if (isLimit == false)
                {
                    return;
                }

                // Confirming re-sends with the count captured when the button was clicked.
                MessageBoxDlg.VoidDelegate OnOkay = () =>
                {
                    UseItem(info.ItemKind, ItemCount);
                };

                string title = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                // The overlap text gets four arguments: the new item's name, the running item's
                // name, the new item's name again, and the city buff comment.
                string content = string.Format(NTextManager.Instance.GetText("CITY_BUFF_OVERLAP_ITEM_MESSAGE"), NTextManager.Instance.GetText(_ItemData.Name),
                                                                                          NTextManager.Instance.GetText(info.UsingItemName),
                                                                                          NTextManager.Instance.GetText(_ItemData.Name),
                                                                                          NTextManager.Instance.GetText(_CityData.Comment));
                string okay = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
                string cancel = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

                MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                dlg.Set(title, content, okay, OnOkay, cancel, null, MessageBoxDlg.DlgTypeFlag.None);
            }
        }
    }

    /// <summary>
    /// Sends GS_CITY_BUFF_USE_GOLD_REQ with the user's gold, the price and the item kind. Gold is
    /// read when the delegate runs, not when BuyItem is called.
    /// </summary>
    void BuyItem(int ItemNeedGold, int ItemKind)
    {
        System.Func<object> OnAfterFadeOut = delegate
        {
            var msg = PROTOCOL.FLATBUFFERS.GS_CITY_BUFF_USE_GOLD_REQ.CreateGS_CITY_BUFF_USE_GOLD_REQ(FlatBuffers.NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Gold, ItemNeedGold, ItemKind);
            return msg;
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_CITY_BUFF_USE_GOLD_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_CITY_BUFF_USE_GOLD_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_CITY_BUFF_USE_GOLD_REQ, OnAfterFadeOut);
    }

    /// <summary>
    /// 골드 구입 버튼 클릭 시
    /// </summary>
    void OnClick_Button_Buy()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0, 0, 1.0f);

        // A positive balance is the only gold test before the first dialog. The price is compared
        // with gold only in the overlap branch further down.
        if (NrTSingleton<User>.Instance.Gold > 0)
        {
            Datas.ItemInfoData ItemInfo = Datas.ItemInfo.Find(info.ItemKind);
            if (null == ItemInfo)
            {
                return;
            }

            Datas.CityBuffInfoData CityInfo = Datas.CityBuffInfo.Find(info.CityBuffKind);
            if (null == CityInfo)
            {
                return;
            }

            // Used as the Yes action of the second, overlap dialog and sends the purchase
            // directly.
            MessageBoxDlg.VoidDelegate OnYes = () =>
            {
                BuyItem(ItemInfo.Value6, info.ItemKind);
            };

            // Runs when the first buy dialog is confirmed. With no item in use it buys at once.
            // Otherwise it chains the level check, the price check and the overlap dialog.
            MessageBoxDlg.VoidDelegate OnOkay = () =>
            {
                // 현재 사용중인 버프 아이템 정보와 서버 정보를 신뢰성 있게 있다고 가정함 (우선은 클라 정보로만 판단한다)
                if (false == info.IsUseItem)
                {
                    BuyItem(ItemInfo.Value6, info.ItemKind);
                }
                else
                {
                    // 레벨 제한 조건에 걸리면 막는다
                    bool isLimit = PublicUIMethod.CheckTimeAndLevel(info.CityBuffKind, ItemInfo.Value4, ItemInfo.Value7, info.ItemKind);
                    if (isLimit == false)
                    {
                        return;
                    }

                    // Reached only when an item is already in use. A shortfall shows the gold
                    // warning instead of the second dialog.
                    if (NrTSingleton<User>.Instance.Gold >= ItemInfo.Value6)
                    {
                        string overlapTitle = NTextManager.Instance.GetText("UI_COMMON_NOTICE");
                        string overlapContent = string.Format(NTextManager.Instance.GetText("CITY_BUFF_OVERLAP_ITEM_MESSAGE"), NTextManager.Instance.GetText(ItemInfo.Name),
                                                                                                  NTextManager.Instance.GetText(info.UsingItemName),
                                                                                                  NTextManager.Instance.GetText(ItemInfo.Name),
                                                                                                  NTextManager.Instance.GetText(CityInfo.Comment));
                        string overlapOkay = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
                        string overlapCancel = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

                        MessageBoxDlg overlapDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                        overlapDlg.Set(overlapTitle, overlapContent, overlapOkay, OnYes, overlapCancel, null, MessageBoxDlg.DlgTypeFlag.None);
                    }
                    else
                    {
                        PublicUIMethod.WarningEnoughGold();
                    }
                }
            };

            string title = NTextManager.Instance.GetText("UI_COMMON_BUY");
            string content = string.Format(NTextManager.Instance.GetText("CITY_BUFF_BUY_ITEM"), NTextManager.Instance.GetText(ItemInfo.Name));
            string okay = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES");
            string cancel = NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO");

            MessageBoxDlg dlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
            // The first dialog opens without its open and close tween.
            dlg.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
            dlg.Set(title, content, okay, OnOkay, cancel, null, MessageBoxDlg.DlgTypeFlag.None);
        }
        else
        {
            PublicUIMethod.WarningEnoughGold();
        }
    }

    /// <summary>
    /// 일부 버튼들 Disable시키는 메소드
    /// </summary>
    /// <param name="bGray">boolean value</param>
    void SetBuyButtonGray(bool bGray)
    {
        // Disables the buy button and turns its sprites and labels gray. Passing false re-enables
        // it and restores the colors saved in BindControls.
        GetControl<UIButton>(Components.Button_Buy).enabled = !bGray;
        GetControl<UISprite>(Components.Button_Buy).gray = bGray;
        GetControl<UILabel>(Components.Label_Buy).color = bGray ? Color.gray : _generalColor;

        GetControl<UISprite>(Components.Sprite_Gold).gray = bGray;
        GetControl<UILabel>(Components.Label_Gold).color = bGray ? Color.gray : _goldColor;
    }
}
