/*
 * Shows the two rally-assembly speed-up items, lets the player buy one with gold or use one from
 * inventory, and sends the acceleration request for the current rally. A caller supplies the rally
 * ID and the start and completion times through SetInfo. Open fills both slots from item data and
 * the inventory, and every update UIUpdate closes the form once the completion time has passed.
 * The buy and use handlers refuse to act while the rally ID is not positive, which is the state
 * Close leaves through InitAssembleTimeShortened. Both paths send the same request message,
 * differing in whether gold or an item count is spent.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using UnityEngine;

/// <summary>
/// Groups one item slot's widgets: icon, name, owned count, use and buy buttons, and description.
/// </summary>
public class AssembleTimeShortenedContents
{
    public UISprite BuffSprite;

    public UILabel BuffName;

    public UILabel ItemNum;

    public UIButton UseButton;

    public UIButton BuyButton;

    public UILabel LabelDescription;
}

public class AssembleTimeShortened : UIForm
{
    /// <summary>
    /// BindAssembleTimeShortenedContent reaches the second slot's controls by adding 1 to the first
    /// slot's member. Each numbered 1/2 pair here must therefore stay adjacent and in that order.
    /// </summary>
    public enum Components
    {
        Back_Collider = 0, 
        Button_X, 
        Label_Tittle, 
        Label_detail, 
        Sprite_Buff1, 
        Sprite_Buff2, 
        Label_BuffName1, 
        Label_BuffName2, 
        Label_ItemNum1, 
        Label_ItemNum2, 
        Label_Gold_01, 
        Label_Gold_02, 
        Button_Window1, 
        Button_Window2, 
        Button_Use1, 
        Button_Use2, 
        Button_Buy1, 
        Button_Buy2, 
        Label_Description1, 
        Label_Description2, 
        Sprite_Back1, 
        Sprite_Back2, 
        Label_ItemVol_01, 
        Label_ItemVol_02, 
        Sprite_Dark01, 
        Sprite_Dark02, 
    }

    /// <summary>
    /// These are the two item kinds this form handles. Slot 0 always shows the first kind and slot
    /// 1 the second.
    /// </summary>
    private const int m_ciAssembleTimeShortenedItemKind1 = 4014;

    private const int m_ciAssembleTimeShortenedItemKind2 = 4015;

    /// <summary>
    /// -1 means no rally. Any value of 0 or less blocks buying and using.
    /// </summary>
    private long m_lShipRallyID = -1L;

    public long m_lStartTime;

    /// <summary>
    /// A completion time of 0 or less turns off the per-update expiry check.
    /// </summary>
    public long m_lCompleteTime;

    public int selectItemKind = -1;

    /// <summary>
    /// Indexes 0 and 1 match the two item slots. BindUIControls creates the entries before their
    /// fields are bound.
    /// </summary>
    private ShipAccelerationContents[] assembleTimeShortenedContents = new ShipAccelerationContents[2];

    /// <summary>
    /// The grade frame, quantity label and dark back sprite for each slot, all handed to
    /// UpdateItemGrade.
    /// </summary>
    private UISprite[] _gradeSprite = new UISprite[2];
    private UILabel[] _quantityLabel = new UILabel[2];
    private UISprite[] _backSprite = new UISprite[2];

    
    public override void BindUIControls()
    {
        // The entries must exist before BindAssembleTimeShortenedContent assigns their fields.
        // That call must also follow BindControl, so that GetControl can find the controls.
        for (int i = 0; i < 2; i++)
        {
            assembleTimeShortenedContents[i] = new ShipAccelerationContents();
        }

        base.BindUIControls();
        this.BindControl<Components>();

        BindAssembleTimeShortenedContent();

        _gradeSprite[0] = GetControl<UISprite>(Components.Sprite_Back1);
        _gradeSprite[1] = GetControl<UISprite>(Components.Sprite_Back2);
        _quantityLabel[0] = GetControl<UILabel>(Components.Label_ItemVol_01);
        _quantityLabel[1] = GetControl<UILabel>(Components.Label_ItemVol_02);
        _backSprite[0] = GetControl<UISprite>(Components.Sprite_Dark01);
        _backSprite[1] = GetControl<UISprite>(Components.Sprite_Dark02);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_X, new EventDelegate.Callback(OnClick_Return));
        this.BindEvent<UIButton>(Components.Button_Window1, new EventDelegate.Callback(ClickWindow1));
        this.BindEvent<UIButton>(Components.Button_Window2, new EventDelegate.Callback(ClickWindow2));
        this.BindEvent<UIButton>(Components.Button_Use1, new EventDelegate.Callback(ClickUse1));
        this.BindEvent<UIButton>(Components.Button_Use2, new EventDelegate.Callback(ClickUse2));
        this.BindEvent<UIButton>(Components.Button_Buy1, new EventDelegate.Callback(ClickBuy1));
        this.BindEvent<UIButton>(Components.Button_Buy2, new EventDelegate.Callback(ClickBuy2));
        this.BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // Runs on every update, so the form closes itself once the rally's completion time passes.
        UpdateCheckUsableItemTime();
    }

    public override void Open()
    {
        base.Open();
        IsStatic = true;
        ShowAssembleTimeShortenedItemInfo();
    }

    public override void Close()
    {
        base.Close();
        // Because of this reset, a reopened form rejects buy and use until SetInfo is called
        // again.
        InitAssembleTimeShortened();
    }

    public void InitAssembleTimeShortened()
    {
        m_lShipRallyID = -1L;
        m_lStartTime = 0L;
        m_lCompleteTime = 0L;
    }

    /// <summary>
    /// The stored values are read only by the click handlers and the expiry check, not by
    /// ShowAssembleTimeShortenedItemInfo. This can therefore be called before or after Open.
    /// </summary>
    public void SetInfo(long lShipRallyID, long lLeaderID, long lStartTime, long lCompleteTime)
    {
        m_lShipRallyID = lShipRallyID;
        m_lStartTime = lStartTime;
        m_lCompleteTime = lCompleteTime;
    }

    private void BindAssembleTimeShortenedContent()
    {
        for (int i = 0; i < 2; i++)
        {
            // For i = 1, Components.Sprite_Buff1 + 1 is Sprite_Buff2, and likewise for each pair
            // of controls.
            assembleTimeShortenedContents[i].BuffSprite = GetControl<UISprite>(Components.Sprite_Buff1 + i);
            assembleTimeShortenedContents[i].BuffName = GetControl<UILabel>(Components.Label_BuffName1 + i);
            assembleTimeShortenedContents[i].ItemNum = GetControl<UILabel>(Components.Label_ItemNum1 + i);
            assembleTimeShortenedContents[i].UseButton = GetControl<UIButton>(Components.Button_Use1 + i);
            assembleTimeShortenedContents[i].BuyButton = GetControl<UIButton>(Components.Button_Buy1 + i);
            assembleTimeShortenedContents[i].LabelDescription = GetControl<UILabel>(Components.Label_Description1 + i);
        }
    }

    public void ShowAssembleTimeShortenedItemInfo()
    {
        SetText(Components.Label_Tittle, ValtaNix.NTextManager.Instance.GetText("ASSEMBLE_SPEEDUP"));
        SetText(Components.Label_detail, ValtaNix.NTextManager.Instance.GetText("ASSEMBLE_UI_POPUP"));

        // Each slot first shows as a purchase: count and use button hidden, buy button shown,
        // price taken from Value6. The inventory loop below switches owned items to use mode. A
        // missing item record leaves that slot's widgets as they were.
        Datas.ItemInfoData firstItemInfo = Datas.ItemInfo.Find(m_ciAssembleTimeShortenedItemKind1);

        if (firstItemInfo != null)
        {
            SetSprite(Components.Sprite_Buff1, firstItemInfo.IconAtlas, firstItemInfo.Icon);
            assembleTimeShortenedContents[0].BuffName.text = ValtaNix.NTextManager.Instance.GetText(firstItemInfo.Name);
            assembleTimeShortenedContents[0].ItemNum.gameObject.SetActive(false);
            assembleTimeShortenedContents[0].UseButton.gameObject.SetActive(false);
            assembleTimeShortenedContents[0].BuyButton.gameObject.SetActive(true);
            SetText(Components.Label_Gold_01, string.Format("{0}", firstItemInfo.Value6));
            assembleTimeShortenedContents[0].LabelDescription.text = ValtaNix.NTextManager.Instance.GetText(firstItemInfo.Instruction);
            PublicUIMethod.UpdateItemGrade(firstItemInfo.Kind, _gradeSprite[0], _quantityLabel[0], _backSprite[0]);
        }

        Datas.ItemInfoData secondItemInfo = Datas.ItemInfo.Find(m_ciAssembleTimeShortenedItemKind2);

        if (secondItemInfo != null)
        {
            SetSprite(Components.Sprite_Buff2, secondItemInfo.IconAtlas, secondItemInfo.Icon);
            assembleTimeShortenedContents[1].BuffName.text = ValtaNix.NTextManager.Instance.GetText(secondItemInfo.Name);
            assembleTimeShortenedContents[1].ItemNum.gameObject.SetActive(false);
            assembleTimeShortenedContents[1].UseButton.gameObject.SetActive(false);
            assembleTimeShortenedContents[1].BuyButton.gameObject.SetActive(true);
            SetText(Components.Label_Gold_02, string.Format("{0}", secondItemInfo.Value6));
            assembleTimeShortenedContents[1].LabelDescription.text = ValtaNix.NTextManager.Instance.GetText(secondItemInfo.Instruction);
            PublicUIMethod.UpdateItemGrade(secondItemInfo.Kind, _gradeSprite[1], _quantityLabel[1], _backSprite[1]);
        }

        // Scans the whole item inventory instead of looking up the two kinds directly. It skips
        // null entries, entries without item data, and entries whose UseType is not 0xC.
        List<Item> items = Inventory.Instance.GetItems(GameDefine.eITEM_TYPE.ITEM, false);

        for (int i = 0; i < items.Count; i++)
        {
            if (object.Equals(items[i], null))
            {
                continue;
            }

            Datas.ItemInfoData ownedItemInfo = Datas.ItemInfo.Find(items[i].kind);

            if (object.Equals(ownedItemInfo, null))
            {
                continue;
            }

            if (0xC != ownedItemInfo.UseType)
            {
                continue;
            }

            // A matching owned item shows its count and swaps the buy button for the use button.
            // If the same kind appears twice, the later entry's count is the one shown.
            if (m_ciAssembleTimeShortenedItemKind1 == items[i].kind)
            {
                assembleTimeShortenedContents[0].ItemNum.text = string.Format("{0}", items[i].num);
                assembleTimeShortenedContents[0].ItemNum.gameObject.SetActive(true);
                assembleTimeShortenedContents[0].UseButton.gameObject.SetActive(true);
                assembleTimeShortenedContents[0].BuyButton.gameObject.SetActive(false);
            }
            else if (m_ciAssembleTimeShortenedItemKind2 == items[i].kind)
            {
                assembleTimeShortenedContents[1].ItemNum.text = string.Format("{0}", items[i].num);
                assembleTimeShortenedContents[1].ItemNum.gameObject.SetActive(true);
                assembleTimeShortenedContents[1].UseButton.gameObject.SetActive(true);
                assembleTimeShortenedContents[1].BuyButton.gameObject.SetActive(false);
            }
        }
    }

    public void ClickWindow1()
    {
        selectItemKind = m_ciAssembleTimeShortenedItemKind1;
    }

    public void ClickWindow2()
    {
        selectItemKind = m_ciAssembleTimeShortenedItemKind2;
    }

    void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon();

        Close();
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }


    public void ClickBuy1()
    {
        // Without a rally the click only plays a sound and buys nothing.
        if (0 >= m_lShipRallyID)
        {
            PublicSoundMethod.PlayClickCommon();
            return;
        }

        int eItemKind = m_ciAssembleTimeShortenedItemKind1;
        // Each click buys or uses exactly one item.
        int iItemCount = 1;

        UseGold(eItemKind, iItemCount);
    }

    public void ClickBuy2()
    {
        if (0 >= m_lShipRallyID)
        {
            PublicSoundMethod.PlayClickCommon();
            return;
        }

        int eItemKind = m_ciAssembleTimeShortenedItemKind2;
        int iItemCount = 1;

        UseGold(eItemKind, iItemCount);
    }

    public void ClickUse1()
    {
        // When there is no rally, this handler closes the form, while the other buy and use
        // handlers only play a click.
        if (0 >= m_lShipRallyID)
        {
            Close();
            return;
        }

        int eItemKind = m_ciAssembleTimeShortenedItemKind1;
        int iItemCount = 1;

        UseItem(eItemKind, iItemCount);
    }

    public void ClickUse2()
    {
        // The use sound plays first, even when the guard below then rejects the click.
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE);

        if (0 >= m_lShipRallyID)
        {
            PublicSoundMethod.PlayClickCommon();
            return;
        }

        int eItemKind = m_ciAssembleTimeShortenedItemKind2;
        int iItemCount = 1;

        UseItem(eItemKind, iItemCount);
    }

    private void UseGold(int iItemKind, int iItemCount)
    {
        // Returns without any sound when the kind has no item data.
        Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(iItemKind);

        if (object.Equals(itemInfoData, null))
        {
            return;
        }

        long lSpendGold = itemInfoData.Value6;

        // A price of 0 or less means the item cannot be bought with gold, so only a click sound
        // plays.
        if (0 >= lSpendGold)
        {
            PublicSoundMethod.PlayClickCommon();
            return;
        }

        // With iItemCount 1 and a price of 200, lSpendGold stays 200 and the check below needs at
        // least 200 gold.
        lSpendGold = itemInfoData.Value6 * iItemCount;

        if (User.Instance.Gold < lSpendGold * iItemCount)
        {
            PublicSoundMethod.PlayClickCommon();
            // Shows the not-enough-gold warning, and no request is sent.
            PublicUIMethod.WarningEnoughGold();
            return;
        }

        // Repeats the expiry check just before sending, which closes the form if the rally has
        // already completed.
        UpdateCheckUsableItemTime();

        // In gold mode the request gets the rally ID, the item kind, 0, the gold to spend, the
        // current gold and 0. The lambda writes it into the shared NFlatBufferBuilder.FBB.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ>((PROTOCOL.GAME.ID.ePACKET_ID)346,
                                                                                                          (PROTOCOL.GAME.ID.ePACKET_ID)623,
                                                                                                          () => PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ.
                                                                                                                           CreateGS_WORK_ASSEMBLE_ACCELERATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                                                                                                                                                                   m_lShipRallyID,
                                                                                                                                                                   iItemKind,
                                                                                                                                                                   0,
                                                                                                                                                                   lSpendGold,
                                                                                                                                                                   User.Instance.Gold,
                                                                                                                                                                   0),
                                                                                                          true);
    }

    private void UseItem(int iItemKind, int iUseCount)
    {
        var checkInvenItemNum = 0;
        // The number of this kind the inventory holds.
        checkInvenItemNum = Inventory.Instance.GetItemKindNum(iItemKind);

        // For example, using 1 while holding 0 opens an alarm popup with a localized error and
        // sends nothing.
        if (iUseCount > checkInvenItemNum)
        {
            PopUpAlarmDlg popUp = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");

            // The popup is filled in only if the form manager returned one.
            if (popUp != null)
            {
                popUp.Set(ValtaNix.NTextManager.Instance.GetText("ERROR_WORKSHOP_NOT_SELECTED_ITEM"),
                          "Round_Alarm",
                          UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            }

            PublicSoundMethod.PlayClickCommon();

            return;
        }

        UpdateCheckUsableItemTime();

        // Item mode passes the use count where gold mode passes 0, and 0 where gold mode passes
        // the gold spent. The inventory count checked above goes in as the last argument.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ>((PROTOCOL.GAME.ID.ePACKET_ID)346,
                                                                                                          (PROTOCOL.GAME.ID.ePACKET_ID)623,
                                                                                                          () => PROTOCOL.FLATBUFFERS.GS_WORK_ASSEMBLE_ACCELERATION_REQ.
                                                                                                                           CreateGS_WORK_ASSEMBLE_ACCELERATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB,
                                                                                                                                                                   m_lShipRallyID,
                                                                                                                                                                   iItemKind,
                                                                                                                                                                   iUseCount,
                                                                                                                                                                   0,
                                                                                                                                                                   User.Instance.Gold,
                                                                                                                                                                   checkInvenItemNum),
                                                                                                          true);
    }

    private void UpdateCheckUsableItemTime()
    {
        // Skips the check while no completion time is set, including after Close has reset it to
        // 0.
        if (0 >= m_lCompleteTime)
        {
            return;
        }

        long lLeftTime = PublicMethod.leftUTCDueDay(m_lCompleteTime);

        // The time left is treated as seconds. A negative value means completion is already past
        // and closes the form, while exactly 0 does not.
        TimeSpan timeSpan = TimeSpan.FromSeconds(lLeftTime);

        if (0.0 > timeSpan.TotalSeconds)
        {
            Close();
            return;
        }
    }
}
