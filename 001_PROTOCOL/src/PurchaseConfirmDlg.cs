/*
 * Drives a popup that either confirms using an item kind from the inventory or offers to buy it
 * with gold. OpenPopup stores the kind and calls UpdateData, which shows one of three panels based
 * on how many the inventory holds, fills in the price, sets the maximum and current counts, and
 * may pre-select enough items to cover a resource shortfall. UpdateData_Description rebuilds the
 * result labels from CurItemCount and recomputes AvailableCount. The slider, +/- buttons and text
 * input change CurItemCount, then refresh the labels and clamp the count to AvailableCount. The
 * confirm and gold buttons close the popup and send a FlatBuffers request chosen by the item's
 * type and use type.
 */
using UnityEngine;
using System;
using Datas;
using ValtaNix;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;


public class PurchaseConfirmDlg : UIForm
{
    /// <summary>
    /// Each member is passed to BindControl and later used as the key for GetControl, SetActive,
    /// SetText and BindEvent. GoldUse, MultiItemUse and OneItemUse are the three panels that
    /// UpdateData switches between.
    /// </summary>
    public enum Components
    {
        Back_Collider,
        Button_Exit,

        GoldUse,
        MultiItemUse,
        OneItemUse,

        Label_Title,

        Button_GoldUse,
        Label_GoldUse,
        Label_Goldnum,

        Slider_Use,
        Button_Sprite_Sub,
        Button_Sprite_Add,
        Label_Slide,
        Input_UseNum,
        Label_UseNum,
        Label_Have,
        Label_Comment,
        Button_Confirm,
        Label_OneUse,
        Button_Confirm2,
    }

    public PurchaseConfirmDlg() { }
    public override void             BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        // The slider is cached once so later methods can set its value directly. UpdateData checks
        // it for null before configuring it.
        sliderUseNum = GetControl<UISlider>(Components.Slider_Use);
    }

    public override void             BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Exit        , OnClick_Exit);
        BindEvent<UIButton>(Components.Back_Collider      , OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_Confirm     , OnClick_ButtonConfirm);
        // Both confirm buttons go to the same handler, so the request sent does not depend on
        // which panel was showing.
        BindEvent<UIButton>(Components.Button_Confirm2    , OnClick_ButtonConfirm);
        BindEvent<UIButton>(Components.Button_GoldUse     , OnClick_ButtonGoldUse);

        BindEvent<UIButton>(Components.Button_Sprite_Sub, OnClick_Minus);
        BindEvent<UIButton>(Components.Button_Sprite_Add, OnClick_Plus);
        BindEvent<UISlider>(Components.Slider_Use, OnSliderUseNum);

        // Typed counts are handled on submit, not on every keystroke.
        BindEvent<UIInput>(Components.Input_UseNum, OnSubmitUserNum);
    }


    public override void             Init()
    {
        base.Init();
    }
    /// <summary>
    /// Every later handler reads this kind, so the popup must be opened through here before its
    /// buttons are used.
    /// </summary>
    public void OpenPopup(int itemKind)
    {
        this.itemKind = itemKind;

        UpdateData();

    }

    public void UpdateData()
    {
        // All three panels are hidden first so that exactly one is visible after the branch below.
        SetActive( Components.GoldUse, false);
        SetActive(Components.MultiItemUse, false);
        SetActive(Components.OneItemUse, false);

        int cnt = 0;
        cnt = NrTSingleton<Inventory>.Instance.GetItemNum(itemKind);

        // With one item held, the one-item panel shows; with several, the multi-item panel shows.
        // With zero or a negative count, the gold purchase panel shows.
        if (cnt == 1)
        {
            SetActive(Components.OneItemUse, true);
        }
        else if (cnt > 1)
        {
            SetActive(Components.MultiItemUse, true);

        }
        else
        {
            
            SetActive(Components.GoldUse, true);
        }

        // The title reads as a use confirmation when the item is held and as a purchase
        // confirmation otherwise.
        if(cnt > 0)
        {
            SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_SHOP_USE_CONFIRM_TITLE"));


        }
        else
        {
            SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_SHOP_BUY_CONFIRM_TITLE"));
        }

        ItemInfoData info = ItemInfo.Find(itemKind);

        // If the kind is missing from ItemInfo, the panels and title are already set, but the
        // counts, slider and descriptions keep whatever they held before.
        if (info == null)
            return;
        // The price label comes from a different source per type. For a point-use resource package
        // it is the stamina shop table. For any other package it is the resource shop table. For
        // stamina points it is the stamina shop table, and for VIP points or VIP skill items it is
        // Value6. Any other type leaves the label untouched.
        if(info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_PACKAGE)
        {
            if(info.UseType == (int)DEFINE.GameDefine.eITEM_USE_TYPE.POINT)
            {
                ShopStaminaInfoData shopItemData = ShopStaminaInfo.Find(itemKind);

                if (shopItemData != null)
                {
                    SetText(Components.Label_Goldnum, shopItemData.ItemPrice.ThousandSeparateString());
                }
            }
            else
            {
                ShopResourceInfoData shopItemData = ShopResourceInfo.Find(itemKind);

                if (shopItemData != null)
                {
                    SetText(Components.Label_Goldnum, shopItemData.ItemPrice.ThousandSeparateString());
                }
            }
        }
        else if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_POINT)
        {
            switch ((DEFINE.GameDefine.eRESOURCE_TYPE)info.Value1)
            {
                case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_STAMINA:
                    {
                        ShopStaminaInfoData shopItemData = ShopStaminaInfo.Find(itemKind);

                        if (shopItemData != null)
                        {
                            SetText(Components.Label_Goldnum, shopItemData.ItemPrice.ThousandSeparateString());
                        }
                    }
                    break;
                case DEFINE.GameDefine.eRESOURCE_TYPE.GS_VIP_POINT:
                    {
                        SetText(Components.Label_Goldnum, info.Value6.ThousandSeparateString());
                    }
                    break;
            }
        }
        else if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.ITEM && info.UseType == (int)DEFINE.GameDefine.eITEM_USE_TYPE.VIP_SKILL)
        {
            // This lookup only decides whether the label is set; the text comes from info.Value6,
            // the same value the VIP point branch shows.
            ItemInfoData shopInfo = ItemInfo.Find(itemKind);

            if (shopInfo != null)
            {
                SetText(Components.Label_Goldnum, info.Value6.ThousandSeparateString());
            }
        }

        // Multi-use items may be used up to the whole inventory stack, and all others exactly
        // once. The count always starts at 1. A zero stack gives a maximum of 0.
        if (info.CanMultiUseInInventory())
        {
            int invenCnt = NrTSingleton<Inventory>.Instance.GetItemNum(itemKind);

            MaxItemCount = invenCnt;
            CurItemCount = 1;
        }
        else
        {
            MaxItemCount = 1;
            CurItemCount = 1;
        }

        GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}",CurItemCount);

        // The slider and input appear only for items usable from the inventory with more than one
        // selectable. In either case the slider is reset to its start position so a previous
        // kind's position does not carry over.
        if (null != sliderUseNum && info.CanUseInInventory())
        {
            if (MaxItemCount > 1)
            {
                sliderUseNum.value = 0.0f;
                SetActive(Components.Slider_Use, true);
                SetActive(Components.Input_UseNum, true);
            }
            else
            {
                sliderUseNum.value = 0.0f;
                SetActive(Components.Slider_Use, false);
                SetActive(Components.Input_UseNum, false);
            }
        }
        else
        {
            SetActive(Components.Slider_Use, false);
            SetActive(Components.Input_UseNum, false);
        }
        SetText(Components.Label_Have, " / " + MaxItemCount.ThousandSeparateString());

        // With several held, the count is pre-set to cover the gap between the user's needed and
        // current food, iron, oil or silver. Value1 selects the resource, and any other value
        // leaves needCnt at 0, so no pre-selection happens.
        if (cnt > 1)
        {
            long needCnt = 0;
            switch (info.Value1)
            {
                case (int)DEFINE.GameDefine.eRESOURCE_TYPE.FOOD:
                    needCnt = NrTSingleton<User>.Instance.NeedFood - NrTSingleton<User>.Instance.Food;
                    break;
                case (int)DEFINE.GameDefine.eRESOURCE_TYPE.IRON:
                    needCnt = NrTSingleton<User>.Instance.NeedIron - NrTSingleton<User>.Instance.Iron;
                    break;
                case (int)DEFINE.GameDefine.eRESOURCE_TYPE.OIL:
                    needCnt = NrTSingleton<User>.Instance.NeedOil - NrTSingleton<User>.Instance.Oil;
                    break;
                case (int)DEFINE.GameDefine.eRESOURCE_TYPE.SILVER:
                    needCnt = NrTSingleton<User>.Instance.NeedSilver - NrTSingleton<User>.Instance.Silver;
                    break;

                default:
                    break;
            }

            if(needCnt > 0)
            {
                // This is rounded-up division by Value2, the amount per item. A need of 2500 at
                // 1000 per item gives (2499 / 1000) + 1 = 3 items, then the result is capped at
                // the stack size.
                int fullCurItemCount = (int)((needCnt -1) / info.Value2)+1;

                if(fullCurItemCount > MaxItemCount)
                {
                    fullCurItemCount = MaxItemCount;
                }

                CurItemCount = fullCurItemCount;

                // The description runs before the slider is positioned, so the capacity clamp
                // inside it has already lowered CurItemCount when needed.
                UpdateData_Description();

                sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
                GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}", CurItemCount);


            }
        }


        

        // This runs again unconditionally so the labels match the count even when no pre-selection
        // took place.
        UpdateData_Description();
    }

    /// <summary>
    /// Rebuilds every count-dependent label from CurItemCount. For package and stamina types it
    /// also lowers CurItemCount to the recomputed AvailableCount, so callers must re-read
    /// CurItemCount afterwards.
    /// </summary>
    void UpdateData_Description()
    {
        ItemInfoData info = ItemInfo.Find(itemKind);

        // 사용 여부 확인 할땐 디테일정보를 넣지 않아 아템이름만 보이도록 수정
        string descriptionMessage = string.Format(NTextManager.Instance.GetText("UI_SHOP_USE_CONFIRM_CONTENTS"), NTextManager.Instance.GetText(info.Name));
        // The same text goes to both panels' labels, so whichever panel is visible shows it.
        SetText(Components.Label_Comment, descriptionMessage);
        SetText(Components.Label_OneUse, descriptionMessage);

        if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_PACKAGE)
        {
            if (info.UseType == (int)DEFINE.GameDefine.eITEM_USE_TYPE.POINT)
            {
                // Point packages have no capacity limit here. The label shows the held amount of
                // item Value1 plus Value2 per selected item; holding 5 with Value2 = 10 and 3
                // selected shows 35.
                AvailableCount = MaxItemCount;

                CurItemCount = AvailableCount < CurItemCount ? AvailableCount : CurItemCount;
                long useCnt = info.Value2 * CurItemCount;
                SetText(Components.Label_Slide, (NrTSingleton<Inventory>.Instance.GetItemNum(info.Value1) + useCnt));
            }
            else
            {

                // The depot's level selects its DepotInfo row. The free space is that row's
                // maximum minus the user's current stock of the resource. The helper receives the
                // per-item amount and this space and may adjust AvailableCount by reference.
                int level = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(DEFINE.GameDefine.KIND_BUILD_DEPOT);
                DepotInfoData depotInfo = DepotInfo.Find(level);
                long useCnt = 0;

                AvailableCount = MaxItemCount;
                if (info.Value1 == (int)DEFINE.GameDefine.eRESOURCE_TYPE.FOOD)
                {
                    useCnt = depotInfo.MaxFood - NrTSingleton<User>.Instance.Food;

                    PublicUIMethod.SliderLimitedCount(info.Value2, useCnt, ref AvailableCount);
                }
                else if (info.Value1 == (int)DEFINE.GameDefine.eRESOURCE_TYPE.IRON)
                {
                    useCnt = depotInfo.MaxIron - NrTSingleton<User>.Instance.Iron;
                    PublicUIMethod.SliderLimitedCount(info.Value2, useCnt, ref AvailableCount);
                }
                else if (info.Value1 == (int)DEFINE.GameDefine.eRESOURCE_TYPE.OIL)
                {
                    useCnt = depotInfo.MaxOil - NrTSingleton<User>.Instance.Oil;

                    PublicUIMethod.SliderLimitedCount(info.Value2, useCnt, ref AvailableCount);
                }
                else if (info.Value1 == (int)DEFINE.GameDefine.eRESOURCE_TYPE.SILVER)
                {
                    useCnt = depotInfo.MaxSilver - NrTSingleton<User>.Instance.Silver;
                    PublicUIMethod.SliderLimitedCount(info.Value2, useCnt, ref AvailableCount);
                }

                // The count is cut to what fits, so choosing 8 when only 4 fit leaves CurItemCount
                // at 4.
                CurItemCount = AvailableCount < CurItemCount ? AvailableCount : CurItemCount;

                // The total granted amount, Value2 times the count, is passed to the territory
                // formatter for display.
                long val = (long)(info.Value2 * CurItemCount);
                SetText(Components.Label_Slide, NrTSingleton<Territory>.Instance.ToResourceFormat(info, val));

            }
        }

        if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_POINT)
        {
            if (info.Value1 == (int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_STAMINA)
            {
                long useCnt = 0;
                // The room left is the lord's maximum stamina minus current stamina, and it limits
                // the count the same way storage space does for resources.
                useCnt = NrTSingleton<User>.Instance.LORD.GetMaxStamina() - NrTSingleton<User>.Instance.LORD.GetStamina();
                AvailableCount = MaxItemCount;
                PublicUIMethod.SliderLimitedCount(info.Value2, useCnt, ref AvailableCount);

                CurItemCount = AvailableCount < CurItemCount ? AvailableCount : CurItemCount;

                int val = (int)(info.Value2 * CurItemCount);
                SetText(Components.Label_Slide, PublicUIMethod.ToStaminaFormat(info, val));
            }
            else if (info.Value1 == (int)DEFINE.GameDefine.eRESOURCE_TYPE.GS_VIP_POINT)
            {
                // VIP points have no limit. The label shows the raw product without the thousands
                // formatting used elsewhere.
                AvailableCount = MaxItemCount;

                SetText(Components.Label_Slide, (info.Value2 * CurItemCount).ToString());
            }
        }


        if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.ITEM)
        {
            if (info.UseType == (int)DEFINE.GameDefine.eITEM_USE_TYPE.VIP_SKILL)
            {
                // For VIP skills AvailableCount follows the current count, so the clamps in the
                // input handlers never reduce it.
                AvailableCount = CurItemCount;

                // Value4 is taken as seconds per item, and the product is widened to long before
                // multiplying. The result is shown as zero-padded days and hours: 0 days and 5
                // hours gives "05h", and 1 day and 3 hours gives "01d 03h".
                int dayCount = PublicMethod.GetDayFromSec((long)info.Value4 * CurItemCount);
                int hourCount = PublicMethod.GetHourFromSec((long)info.Value4 * CurItemCount);

                string strDay = "+ ";
                if (dayCount == 0)
                {
                    strDay = hourCount.ToString("D2") + "h";
                }
                else
                    strDay = dayCount.ToString("D2") + "d " + hourCount.ToString("D2") + "h";

                SetText(Components.Label_Slide, strDay);
            }
        }

        // The gold-use text is rebuilt on every call, whichever panel is showing, by appending the
        // use suffix to the formatted purchase message.
        string strGoldUse = string.Format(NTextManager.Instance.GetText("UI_SHOP_BUY_CONFIRM_CONTENTS"), NTextManager.Instance.GetText(info.Name));
        strGoldUse += NTextManager.Instance.GetText("UI_SHOP_BUY_CONFIRM_CONTENTS_USE");

        SetText(Components.Label_GoldUse, strGoldUse);
    }
    public enum STATE
    {
        BREAD,
        OIL,
        IRON,
        SILVER,
    }

    void OnClick_TabBread()
    {
        
    }
    void OnClick_TabWood()
    {
       
    }
    void OnClick_TabIron()
    {
        
    }
    void OnClick_TabSilver()
    {
        
    }


    void OnClick_Plus()
    {
        PublicSoundMethod.PlayClickCommon();
        // CurItemCount is passed by value, so this call cannot change it. The count only changes
        // through a handler such as OnSliderUseNum.
        PublicUIMethod.SliderButtonPlus1(sliderUseNum, MaxItemCount, CurItemCount);
    }

    void OnClick_Minus()
    {
        PublicSoundMethod.PlayClickCommon();
        PublicUIMethod.SliderButtonMinus1(sliderUseNum, MaxItemCount, CurItemCount);
    }

    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon();
        // Closing by the exit button plays a click sound, but closing by tapping the backdrop
        // below does not.
        UIFormManager.Instance.CloseUIForm<PurchaseConfirmDlg>("PurchaseConfirmDlg");
    }

    void OnClick_EmptySpace()
    {
        UIFormManager.Instance.CloseUIForm<PurchaseConfirmDlg>("PurchaseConfirmDlg");
    }

    void OnSliderUseNum()
    {
        // The value is clamped to 0..1 before converting it to a count, so the conversion never
        // sees an out-of-range position.
        sliderUseNum.value = Mathf.Clamp(sliderUseNum.value, 0.0f, 1.0f);
        int curNum = PublicUIMethod.SliderCountFrom1(sliderUseNum.value, MaxItemCount);
        //일단 사람 눈으로 보기에 같은 숫자임으로 개수 동기화
        if (curNum != CurItemCount)
        {
            CurItemCount = curNum;

            PublicSoundMethod.PlaySliderMoveing(AudioManager.ePlayType.NONE);

            // The description is refreshed first so AvailableCount is current before the check
            // below. For example, with a maximum of 10 and room for 4, moving to 7 snaps the count
            // and slider back to 4.
            UpdateData_Description();

            if(curNum>AvailableCount)
            {
                CurItemCount = AvailableCount;
                sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
            }

            GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}",CurItemCount);

        }
    }

    void OnSubmitUserNum()
    {
        int result = 0;
        // Unparsable text becomes 0, which the clamp below turns into 1. Typing "abc" therefore
        // selects one item.
        if (false == Int32.TryParse(GetControl<UIInput>(Components.Input_UseNum).value, out result))
        {
            result = 0;
        }

        // The raw typed value is compared, not the clamped one. Typing 50 with a current count of
        // 10 and a maximum of 10 still runs the update and rewrites the field to 10.
        if (result != CurItemCount)
        {
            CurItemCount = Mathf.Clamp(result, 1, MaxItemCount);

            sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);

            UpdateData_Description();

            // The raw value is checked against the refreshed AvailableCount, and if it is larger,
            // the count and slider are pulled back to the limit.
            if (result > AvailableCount)
            {
                CurItemCount = AvailableCount;
                sliderUseNum.value = PublicUIMethod.SliderValueFrom1(CurItemCount, MaxItemCount);
            }
            GetControl<UIInput>(Components.Input_UseNum).value = string.Format("{0}",CurItemCount);
        }
    }
    /// <summary>
    /// Closes the popup before sending. ITEM-type kinds go to the VIP skill request, which decides
    /// between using items and paying gold. Every other type sends an item-use request with the
    /// current count followed by the maximum.
    /// </summary>
    void OnClick_ButtonConfirm()
    {
        ItemInfoData data = ItemInfo.Find(itemKind);

        if (data == null)
        {
            return;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem", AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<PurchaseConfirmDlg>("PurchaseConfirmDlg");

        switch ((DEFINE.GameDefine.eITEM_TYPE)data.Type)
        {
            case DEFINE.GameDefine.eITEM_TYPE.ITEM:
                {
                    Send_GS_ACTIVE_VIP_SKILL_REQ(itemKind);
                }
                break;
            default:
                {

                    Send_GS_ITEM_USE_REQ(itemKind, CurItemCount, MaxItemCount);
                }
                break;
        }


    }

    /// <summary>
    /// The popup closes before the gold check, so a failed check leaves it closed with only a click
    /// sound.
    /// </summary>
    void OnClick_ButtonGoldUse()
    {
        UIFormManager.Instance.CloseUIForm<PurchaseConfirmDlg>("PurchaseConfirmDlg");

        if (false == MessageBoxDlg.Check_ShopResourceGold(itemKind))
        {
            PublicSoundMethod.PlayClickCommon();
            return;
        }
        PublicSoundMethod.PlayBuyGold();

        ItemInfoData info = ItemInfo.Find(itemKind);

        // The branch mirrors UpdateData's price selection, so the request matches the price that
        // was shown.
        if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_PACKAGE)
        {
            if (info.UseType == (int)DEFINE.GameDefine.eITEM_USE_TYPE.POINT)
            {
                Send_GS_SHOP_ITEM_PURCHASE_REQ(itemKind);

            }
            else
            {
                Send_GS_RESOURCESHOP_PURCHASE_REQ(itemKind);
            }
        }
        else if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_POINT)
        {
            switch ((DEFINE.GameDefine.eRESOURCE_TYPE)info.Value1)
            {
                case DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_STAMINA:
                    // When stamina is already full, a notice is shown and nothing is sent.
                    if (NrTSingleton<User>.Instance.LORD.IsFullStamina())
                    {
                        MessageBoxDlg msgDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

                        msgDlg.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_LORD_STAMINA_IS_ALREADY_FULL"),
                                                        NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
                    }
                    else
                    {
                        ShopStaminaInfoData shopInfo = ShopStaminaInfo.Find(itemKind);

                        if (shopInfo != null)
                        {
                            // The stamina purchase is keyed by the shop table's ShopItemId rather
                            // than the item kind.
                            Send_GS_SHOP_STAMINA_PURCHASE_REQ(shopInfo.ShopItemId);
                        }
                    }
                    break;
                case DEFINE.GameDefine.eRESOURCE_TYPE.GS_VIP_POINT:
                    Send_GS_GS_VIP_POINT_PURCHASE_REQ(itemKind);

                    break;
                default:
                    break;
            }
        }
        else if (info.Type == (int)DEFINE.GameDefine.eITEM_TYPE.ITEM)
        {
            // Only VIP skill items are handled under ITEM, and they take the same path as the
            // confirm button.
            switch ((DEFINE.GameDefine.eITEM_USE_TYPE)info.UseType)
            {
                case DEFINE.GameDefine.eITEM_USE_TYPE.VIP_SKILL:
                    {
                        Send_GS_ACTIVE_VIP_SKILL_REQ(itemKind);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The request ID and its expected acknowledgment ID are passed together, and the lambda builds
    /// the body on the shared NFlatBufferBuilder.FBB.
    /// </summary>
    public void Send_GS_ITEM_USE_REQ(int itemKind,int itemCount,int itemCurCount)
    {
        NFlatBufferBuilder.SendBytes<GS_ITEM_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_ACK, () =>
        {
            var fbb = NFlatBufferBuilder.FBB;

            // FlatBuffers requires nested tables to be finished before the table that references
            // them, so USE_ITEM is built before the request.
            var useItemOffset = USE_ITEM.CreateUSE_ITEM(fbb, itemKind, itemCount, itemCurCount);

            var offset = GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ(fbb, useItemOffset, 0, 0L);

            return offset;
        });
    }

    /// <summary>
    /// Uses CurItemCount items when the inventory allows it. Otherwise it sends zero items and pays
    /// the item's Value6 in gold instead. If gold is also short, it shows a notice and sends
    /// nothing.
    /// </summary>
    public void Send_GS_ACTIVE_VIP_SKILL_REQ(int useItemKind)
    {
        int useGold = 0;

        int itemKind = 0;
        int useItemCount = 0;

        itemKind = useItemKind;
        useItemCount = CurItemCount;

        if(false == NrTSingleton<Inventory>.Instance.GetUseEnable(useItemKind, CurItemCount))
        {
            useItemCount = 0;

            ItemInfoData itemInfoData = ItemInfo.Find(useItemKind);

            if(itemInfoData.Value6 <= NrTSingleton<User>.Instance.Gold)
            {
                useGold = itemInfoData.Value6;
            }
            else
            {
                MessageBoxDlg msgUI = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

                msgUI.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH"),
                                                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);

                return;
            }
        }

        // The lambda captures the adjusted locals, so it sends whichever choice, items or gold,
        // was made above.
        NFlatBufferBuilder.SendBytes<GS_ACTIVE_VIP_SKILL_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_VIP_SKILL_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ACTIVE_VIP_SKILL_ACK, () => 
        {
            return GS_ACTIVE_VIP_SKILL_REQ.CreateGS_ACTIVE_VIP_SKILL_REQ(NFlatBufferBuilder.FBB, itemKind, useItemCount, useGold);
        });
    }

    public void Send_GS_RESOURCESHOP_PURCHASE_REQ(int itemKind)
    {
        NFlatBufferBuilder.SendBytes<GS_RESOURCESHOP_PURCHASE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_RESOURCESHOP_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_RESOURCESHOP_PURCHASE_ACK, () =>
        {
            var      fbb = NFlatBufferBuilder.FBB;
            // The client asset table is created before the request table because the request
            // stores its offset.
            var assetOffset = User.GetClientAssetOffset();
            var    offset = GS_RESOURCESHOP_PURCHASE_REQ.CreateGS_RESOURCESHOP_PURCHASE_REQ(fbb, itemKind, assetOffset);
            return offset; 
        });
    }

    public void Send_GS_SHOP_ITEM_PURCHASE_REQ(int itemkind)
    {
        NFlatBufferBuilder.SendBytes<GS_SHOP_ITEM_PURCHASE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_ITEM_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_ITEM_PURCHASE_ACK, () =>
         {
             // The ITEM table is created before the request that references it, using the kind and
             // the fixed values shown.
             var item = ITEM.CreateITEM(NFlatBufferBuilder.FBB, itemkind, 1, 0);

             var offset = GS_SHOP_ITEM_PURCHASE_REQ.CreateGS_SHOP_ITEM_PURCHASE_REQ(NFlatBufferBuilder.FBB, item);

             return offset;
         });
    }

    public void Send_GS_GS_VIP_POINT_PURCHASE_REQ(int itemKind)
    {
        ItemInfoData info = ItemInfo.Find(itemKind);

        if(info == null)
        {
            return;
        }

        // The gold check mirrors the VIP skill path and shows the same not-enough-cash notice
        // instead of sending.
        if(NrTSingleton<User>.Instance.Gold < info.Value6)
        {
            MessageBoxDlg msgUI = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

            msgUI.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH"),
                                            NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null);
            return;
        }



        NFlatBufferBuilder.SendBytes<GS_SHOP_VIP_POINT_PURCHASE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_VIP_POINT_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_VIP_POINT_PURCHASE_ACK, () => 
        {
            // This request carries the user's UID along with the item kind.
            return GS_SHOP_VIP_POINT_PURCHASE_REQ.CreateGS_SHOP_VIP_POINT_PURCHASE_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, itemKind,0);
        });
    }

    public void Send_GS_SHOP_STAMINA_PURCHASE_REQ(int shopItemId)
    {
        NFlatBufferBuilder.SendBytes<GS_SHOP_STAMINA_PURCHASE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_STAMINA_PURCHASE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_SHOP_STAMINA_PURCHASE_ACK, () =>
        {
            var fbb = NFlatBufferBuilder.FBB;
            var assetOffset = User.GetClientAssetOffset();
            var offset = GS_SHOP_STAMINA_PURCHASE_REQ.CreateGS_SHOP_STAMINA_PURCHASE_REQ(fbb, NrTSingleton<User>.Instance.UID, shopItemId, assetOffset);
            return offset;
        });
    }

    /// <summary>
    /// Set only by OpenPopup and read by every refresh and send method.
    /// </summary>
    private int itemKind;

    private UISlider sliderUseNum;
    /// <summary>
    /// These starting values are replaced in UpdateData. MaxItemCount is the stack size, or 1 for
    /// single-use items, and it bounds the slider and typed input.
    /// </summary>
    private int             MaxItemCount = 10;
    /// <summary>
    /// Recomputed by UpdateData_Description as the count that fits in storage or stamina. The
    /// slider and input handlers pull CurItemCount back to it.
    /// </summary>
    private int           AvailableCount = 10;
    private int             CurItemCount = 1;
}
