/*
 * A purchase popup for an item the player needs. The caller passes an item kind and a needed
 * total, and the dialog looks up the item's shop price, subtracts what the inventory already
 * holds, and lets the player pick a quantity with a slider, plus/minus buttons or typed input. All
 * of these inputs write the shared m_iCurInputCount, and each change reprices the gold button.
 * SetItemInfo depends on the controls bound in BindUIControls, because SetUI and UpdateGoldButton
 * read the slider, the label and the shop entry it sets. Pressing buy sends a shop purchase
 * request for the chosen count and closes the popup.
 */
using UnityEngine;
using Datas;
using ValtaNix;

public class KeyItemBuyPopupDlg : UIForm
{
    /// <summary>
    /// BindControl is called with this enum, and GetControl, SetActive, SetText and BindEvent
    /// address the popup's child widgets by its members.
    /// </summary>
    public enum Components
    {
        Button_x,
        Label_Title,

        Contents_01,    //Item이 없을 경우.
        Contents_02,    //Normal Item Info.
        Contents_03,

        Label_ItemVol_1,            //고유값 표시. UI_ITEM_LEVEL%s
        Label_ItemVol_2,            //"소유량: "
        Sprite_Item_1,              //아이템 아이콘.
        Sprite_Item_2,

        Label_ItemNum_1,
        Label_ItemNum_2,


        Label_ItemName_1,           //"아이템 이름."
        Label_ItemName_2,           //"아이템 이름."
        Label_ItemInfo_1,           //"아이템 설명."
        Label_ItemInfo_2,           //"아이템 설명."


        Button_01,
        Button_02,
        Button_03,
        Button_04,

        Label_Button_01,
        Label_Button_04,

        Sprite_Icon_04,

        Input_UseNum_2,                 //사용량 표시.
        Slider_UseItem_2,
        Label_UseNum_2,

        Label_HaveResource_2,       //소유량.

        Button_Sprite_Minus,
        Button_Sprite_Plus,

        Back_Collider,
    }

    public delegate void CallBackFunc();
    /// <summary>
    /// Set from SetItemInfo's callback argument; it may stay null.
    /// </summary>
    CallBackFunc m_CallBackFunc = null;

    Datas.ItemInfoData m_ItemInfo = null;
    Datas.ShopStaminaInfoData m_ShopStaminaInfo = null;
    Item m_HaveItem = null;

    /// <summary>
    /// Item kind that is sent in the purchase request.
    /// </summary>
    int m_iNeedItemKind = 0;
    /// <summary>
    /// Shortfall: the requested total minus the amount already in the inventory.
    /// </summary>
    int m_iNeedItemCount = 0;

    /// <summary>
    /// Quantity currently chosen; it drives both the displayed cost and the purchase count.
    /// </summary>
    int m_iCurInputCount = 1;
    /// <summary>
    /// Upper end of the slider range, the larger of the affordable count and the shortfall.
    /// </summary>
    int m_iSliderMaxItemCount = 1;

    bool TypeKeyBox = false;

    UISlider m_SliderUseNum = null;
    UIInput m_InputItemNum = null;

    UILabel m_GoldLabel = null;

    /// <summary>
    /// Number of units the player's gold covers at the shop price, rounded down.
    /// </summary>
    int m_iAvailableBuyCount = 0;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        m_SliderUseNum = GetControl<UISlider>(Components.Slider_UseItem_2);
        m_InputItemNum = GetControl<UIInput>(Components.Input_UseNum_2);
        m_GoldLabel = GetControl<UILabel>(Components.Label_Button_04);


        // defaultText is shown while the field is empty, so it reads 1 before any value is
        // entered.
        if (null != m_InputItemNum)
        {
            m_InputItemNum.defaultText = "1";
        }
        // Both counts are still 1 here, so the slider is placed for a count of 1 before item info
        // arrives.
        m_SliderUseNum.value = PublicUIMethod.SliderValueFrom1(m_iCurInputCount, m_iSliderMaxItemCount);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // The background collider and the X button both close without buying.
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_Return));
        BindEvent<UIButton>(Components.Button_x, new EventDelegate.Callback(OnClick_Return));

        BindEvent<UIButton>(Components.Button_04, new EventDelegate.Callback(onClick_Item_Buy));

        BindEvent<UISlider>(Components.Slider_UseItem_2, new EventDelegate.Callback(OnSliderUseNum));

        BindEvent<UIButton>(Components.Button_Sprite_Minus, new EventDelegate.Callback(OnMinusButton));
        BindEvent<UIButton>(Components.Button_Sprite_Plus, new EventDelegate.Callback(OnPlusButton));

        if (null != m_InputItemNum)
        {
            // With Return set to submit, a typed quantity is applied through OnSubmitUserNum.
            m_InputItemNum.onReturnKey = UIInput.OnReturnKey.Submit;
            EventDelegate.Add(m_InputItemNum.onSubmit, OnSubmitUserNum);
        }
    }

    /// <summary>
    /// Applies a typed quantity. Text that is not a whole number counts as 1, and the count is
    /// clamped to 1..m_iSliderMaxItemCount before the field and cost are refreshed; with a max of
    /// 6, typing 9 yields 6. Nothing changes when the parsed value already equals the current
    /// count.
    /// </summary>
    void OnSubmitUserNum()
    {
        int inputValue = 1;
        if (m_InputItemNum && !int.TryParse(m_InputItemNum.value, out inputValue))
        {
            inputValue = 1;
        }

        if (inputValue != m_iCurInputCount)
        {
            m_iCurInputCount = inputValue;
            m_iCurInputCount = Mathf.Clamp(inputValue, 1, m_iSliderMaxItemCount);

            if (m_SliderUseNum)
            {
                m_SliderUseNum.value = PublicUIMethod.SliderValueFrom1(inputValue, m_iSliderMaxItemCount);
            }

            if (m_InputItemNum)
            {
                m_InputItemNum.value = string.Format("{0}", m_iCurInputCount);
            }

            UpdateGoldButton();
        }
    }

    public override void Open()
    {
        // Renames the object to the class name, which is the name OpenBuyKeyItemDlg searches for.
        name = GetType().Name;
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    /// <summary>
    /// Reuses a popup that is already open if one is found. Otherwise it opens a new one from the
    /// MainItemPopupDlg resource under UI Root. Either way it then fills the popup with the item
    /// kind and the needed count.
    /// </summary>
    public static void OpenBuyKeyItemDlg(int iNeedItemKind, long lNeedItemCount, CallBackFunc callback = null)
    {
        KeyItemBuyPopupDlg buyDlg = UIFormManager.Instance.FindUIForm<KeyItemBuyPopupDlg>("KeyItemBuyPopupDlg");
        if (null == buyDlg)
        {
            buyDlg = UIFormManager.Instance.OpenUIForm<KeyItemBuyPopupDlg>("MainItemPopupDlg", "UI Root", true);

        }
        if (null != buyDlg)
        {
            buyDlg.SetItemInfo(iNeedItemKind, lNeedItemCount, callback);
        }
    }

    /// <summary>
    /// Shows only the normal info panel and the buy button, and looks up the item and its shop
    /// entry, closing the popup if either is missing. It then derives the counts. Example: need 5,
    /// hold 2, gold 1000, price 150 gives a shortfall of 3, an affordable count of 6 and a slider
    /// max of 6, and the chosen count starts at 3.
    /// </summary>
    public void SetItemInfo(int iNeedItemKind, long lNeedItemCount, CallBackFunc callback)
    {
        //기본 연출은 Normal로 강제 고정.
        SetActive(Components.Contents_01, false);
        SetActive(Components.Contents_02, true);
        SetActive(Components.Contents_03, false);

        SetActive(Components.Button_01, false);
        SetActive(Components.Button_02, false);
        SetActive(Components.Button_03, false);
        SetActive(Components.Button_04, true);

        //내부 데이터 세팅.
        UITextLocalize Label_Title = GetControl<UITextLocalize>(Components.Label_Title);
        if (Label_Title != null) Label_Title.key = "UI_GOLDSHOP_TITLE";

        m_CallBackFunc = callback;

        m_ItemInfo = ItemInfo.Find(iNeedItemKind);
        if (m_ItemInfo == null)
        {
            Close();
            return;
        }

        m_ShopStaminaInfo = ShopStaminaInfo.Find(m_ItemInfo.Kind);
        if (m_ShopStaminaInfo == null)
        {
            Close();
            return;
        }



        long lItemPrice = m_ShopStaminaInfo.ItemPrice;

        long haveItemCount = 0;
        // An item that is not in the inventory counts as zero held.
        m_HaveItem = NrTSingleton<Inventory>.Instance.GetItem(iNeedItemKind);	//소지량 체크.
        if (m_HaveItem != null)
        {
            haveItemCount = m_HaveItem.num;
        }

        m_iNeedItemKind = iNeedItemKind;
        m_iNeedItemCount = (int)(lNeedItemCount - haveItemCount);

        m_iCurInputCount = m_iNeedItemCount;

        m_iAvailableBuyCount = (int)(NrTSingleton<User>.Instance.Gold / lItemPrice);

        // The slider reaches whichever count is larger, so the shortfall stays selectable even
        // when gold cannot cover it; UpdateGoldButton then shows the cost in red.
        m_iSliderMaxItemCount = m_iAvailableBuyCount > m_iNeedItemCount ? m_iAvailableBuyCount : m_iNeedItemCount;

        //UI 세팅.
        SetUI(m_ItemInfo);
    }


    /// <summary>
    /// Hides the count and ownership labels and shows the item's icon, localized name and
    /// description. It then positions the slider for the current count and reprices the buy button.
    /// </summary>
    public void SetUI(Datas.ItemInfoData itemInfo)
    {
        if (null == itemInfo)
            return;

        SetActive(Components.Label_ItemNum_2, false);
        SetActive(Components.Label_ItemVol_2, false);
        SetActive(Components.Label_HaveResource_2, false);

        UISprite Sprite_Item_2 = GetControl<UISprite>(Components.Sprite_Item_2);
        if (null != Sprite_Item_2)
        {
            Sprite_Item_2.atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
            Sprite_Item_2.spriteName = itemInfo.Icon;
        }

        SetText(Components.Label_ItemName_2, NTextManager.Instance.GetText(itemInfo.Name));
        SetText(Components.Label_ItemInfo_2, NTextManager.Instance.GetText(itemInfo.Instruction));

        // Uses the counts set by SetItemInfo to place the slider.
        m_SliderUseNum.value = PublicUIMethod.SliderValueFrom1(m_iCurInputCount, m_iSliderMaxItemCount);

        UpdateGoldButton();
    }

    #region Event Function.

    void OnClick_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Steps the slider up by one unit through the shared helper, then echoes m_iCurInputCount into
    /// the input field.
    /// </summary>
    void OnPlusButton()
    {

        if (m_SliderUseNum)
        {
            PublicUIMethod.SliderButtonPlus1(m_SliderUseNum, m_iSliderMaxItemCount, m_iCurInputCount);
        }

        if (m_InputItemNum)
        {
            m_InputItemNum.value = string.Format("{0}", m_iCurInputCount);
        }
    }

    /// <summary>
    /// Steps the slider down by one unit through the shared helper, then echoes m_iCurInputCount
    /// into the input field.
    /// </summary>
    void OnMinusButton()
    {
        if (m_SliderUseNum)
        {
            PublicUIMethod.SliderButtonMinus1(m_SliderUseNum, m_iSliderMaxItemCount, m_iCurInputCount);
        }

        if (m_InputItemNum)
        {
            m_InputItemNum.value = string.Format("{0}", m_iCurInputCount);
        }

    }

    /// <summary>
    /// Routes slider changes to the key-box handler or the normal handler, depending on TypeKeyBox.
    /// </summary>
    void OnSliderUseNum()
    {
        if (TypeKeyBox)
            OnSlider_KeyBox();
        else
            OnSlider_Normal();
    }

    /// <summary>
    /// Pins an over-range count to the slider's end, then converts the slider position back to a
    /// count clamped to 1..max. It plays the drag sound and mirrors the count into the field and
    /// the gold button.
    /// </summary>
    void OnSlider_Normal()
    {
        if (m_iCurInputCount > m_iSliderMaxItemCount)
        {
            m_iCurInputCount = m_iSliderMaxItemCount;
            m_SliderUseNum.value = 1.0f;
        }

        float FValue = m_SliderUseNum.value;
        float clamp = UnityEngine.Mathf.Clamp(FValue, 0f, 1f);
        int count = PublicUIMethod.SliderCountFrom1(m_SliderUseNum.value, m_iSliderMaxItemCount);
        this.m_iCurInputCount = Mathf.Clamp(count, 1, m_iSliderMaxItemCount);

        //슬라이더 땡길때 사운드.
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        UIInput inputValueUI = GetControl<UIInput>(Components.Input_UseNum_2);
        inputValueUI.value = string.Format("{0}", m_iCurInputCount);

        UpdateGoldButton();
    }

    /// <summary>
    /// Works like the normal handler, but only caps the count at the maximum, snapping the slider
    /// back when the derived count exceeds it.
    /// </summary>
    void OnSlider_KeyBox()
    {
        float FValue = m_SliderUseNum.value;
        float clamp = UnityEngine.Mathf.Clamp(FValue, 0f, 1f);
        int count = PublicUIMethod.SliderCountFrom1(m_SliderUseNum.value, m_iSliderMaxItemCount);
        if (count > m_iSliderMaxItemCount)
        {
            count = m_iSliderMaxItemCount;
            m_SliderUseNum.value = PublicUIMethod.SliderValueFrom1(count, m_iSliderMaxItemCount);
        }

        m_iCurInputCount = count;

        UIInput inputValueUI = GetControl<UIInput>(Components.Input_UseNum_2);
        inputValueUI.value = string.Format("{0}", m_iCurInputCount);

        //슬라이더 땡길때 사운드.
        PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

        UpdateGoldButton();
    }

    /// <summary>
    /// Multiplies the chosen count by the unit price and tints the label red when the total exceeds
    /// the player's gold, white otherwise, then prints the unitized amount. For example, 7 at 150
    /// is 1050, which shows red against 1000 gold.
    /// </summary>
    void UpdateGoldButton()
    {
        if (null == m_GoldLabel)
            return;

        int iTotalCost = m_iCurInputCount * m_ShopStaminaInfo.ItemPrice;

        if (iTotalCost > NrTSingleton<User>.Instance.Gold)
        {
            m_GoldLabel.color = new Color32(0xff, 0x26, 0x26, 0xff);
        }
        else
        {
            m_GoldLabel.color = Color.white;
        }

        m_GoldLabel.text = PublicUIMethod.GetUnitizedString(iTotalCost);
    }


    /// <summary>
    /// Sends the purchase request carrying the item kind, the chosen count and a zero third field.
    /// It then closes at once with the click sound, without waiting for a reply.
    /// </summary>
    void onClick_Item_Buy()
    {
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_SHOP_ITEM_PURCHASE_REQ>(
		    PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_ITEM_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_ITEM_PURCHASE_REQ,
		    () => {
                return PROTOCOL.FLATBUFFERS.GS_SHOP_ITEM_PURCHASE_REQ.CreateGS_SHOP_ITEM_PURCHASE_REQ(
                    FlatBuffers.NFlatBufferBuilder.FBB,
                     PROTOCOL.FLATBUFFERS.ITEM.CreateITEM(FlatBuffers.NFlatBufferBuilder.FBB, m_iNeedItemKind, m_iCurInputCount, 0)
                     );
		    },
		    false);

        OnClick_Return();
    }

    /// <summary>
    /// Marks the item guide tutorial step as cleared, then closes the same way as the return
    /// button.
    /// </summary>
    void OnClick_Button_Ext()
    {
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE, string.Empty, string.Empty);
        OnClick_Return();
    }

    #endregion
}
