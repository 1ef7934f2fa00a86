/*
 * Caches, on the client, the delegation trade shop slots and one separate NPC slot, built from
 * server acknowledgements. Set rebuilds everything from a list response, Update_Refresh rebuilds
 * only the regular slots, and Update_Purchase overwrites one slot in place using
 * DelegationShopItem.Set. SendGetList sends the list request and stores a static UI-open flag for
 * code that handles the response. The refresh count drives a refresh limit that Limited applies
 * only when User.IsChina() is true.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelegationShopItem
{
    public int m_i32ID;
    public short m_i16SlotIdx;
    public long m_i64ItemID;
    public int m_i32ItemCount;
    public DEFINE.GameDefine.eRESOURCE_TYPE m_ePriceType;
    public long m_i64PriceAmount;
    public DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE m_eDiscountLevel;

    public DelegationShopItem()
    {
    }

    /// <summary>
    /// Takes itemID as int and stores it in the long field; Set takes the same values so an
    /// existing slot object can be overwritten without allocating a new one.
    /// </summary>
    public DelegationShopItem(int id, short slot, int itemID, int itemCount, DEFINE.GameDefine.eRESOURCE_TYPE ePriceType, long priceAmount,  DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE eDiscountLevel)
    {
        m_i32ID = id;
        m_i16SlotIdx = slot;
        m_i64ItemID = itemID;
        m_i32ItemCount = itemCount;
        m_ePriceType = ePriceType;
        m_i64PriceAmount = priceAmount;
        this.m_eDiscountLevel = eDiscountLevel;
    }

    public void Set(int id, short slot, int itemID, int itemCount, DEFINE.GameDefine.eRESOURCE_TYPE ePriceType, long priceAmount, DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE eDiscountLevel)
    {
        m_i32ID = id;
        m_i16SlotIdx = slot;
        m_i64ItemID = itemID;
        m_i32ItemCount = itemCount;
        m_ePriceType = ePriceType;
        m_i64PriceAmount = priceAmount;
        this.m_eDiscountLevel = eDiscountLevel;
    }
}


public class DelegationShop
{
    /// <summary>
    /// Position in a list response whose entry becomes the NPC item instead of joining the regular
    /// list.
    /// </summary>
    public const int K_NPC_INDEX = 4;
    DelegationShopItem npcItem;
    List<DelegationShopItem> m_listShopItem = new List<DelegationShopItem>();
    short m_i16RefreshCount = 0;
    short m_npcIndex = 0;
    short m_npcBuyCount = 0;
    long m_npcCommingTime = 0;
    
    /// <summary>
    /// Static, so the value is shared by every shop instance until the next SendGetList call.
    /// </summary>
    public static bool uiOpenTrigger = false;
    

    public DelegationShop()
    {
        Init();
    }

    public short NpcIndex
    {
        get{
            return m_npcIndex;
        }
    }

    public long NpcCommingTime
    {
        get
        {
            return m_npcCommingTime;
        }
    }

    public short NpcBuyCount
    {
        get
        {
            return m_npcBuyCount;
        }
    }

    /// <summary>
    /// False when the NPC index is zero or negative, or when more than two purchases have been
    /// made; for example a buy count of 2 still gives true and 3 gives false.
    /// </summary>
    public bool NpcEnable
    {
        get
        {
            if (m_npcIndex <=0)
                return false;
            if (m_npcBuyCount > 2)
                return false;
            return true;
        }
    }

    void Init()
    {
        Clear();
        ClearNpc();
    }

    /// <summary>
    /// Leaves the NPC item and NPC state unchanged; ClearNpc handles those.
    /// </summary>
    public void Clear()
    {
        this.m_listShopItem.Clear();
        m_i16RefreshCount = 0;
    }

    /// <summary>
    /// SetNpc(0, 0, 0) zeroes the index and buy count, but a coming time of 0 is not positive, so
    /// m_npcCommingTime keeps its previous value.
    /// </summary>
    public void ClearNpc()
    {
        npcItem = null;
        SetNpc(0, 0, 0);
    }

    /// <summary>
    /// Returns null for an index at or past the end; a negative index is not checked here and must
    /// not be passed.
    /// </summary>
    public DelegationShopItem GetShopItem(int index)
    {
        if (index < m_listShopItem.Count)
            return m_listShopItem[index];

        return null;
    }

    public DelegationShopItem GetNpcItem()
    {
        return npcItem; 
    }

    public void Set(PROTOCOL.FLATBUFFERS.GS_TDSHOP_LIST_GET_ACK ack)
    {
        Clear();
        ClearNpc();
        // i counts raw response positions, including skipped ones, so entry 4 always goes to the
        // NPC slot and list positions move down whenever earlier entries are skipped.
        for (int i = 0; i < ack.ListLength; i++)
        {
            PROTOCOL.FLATBUFFERS.TDSHOPITEM packetItem = ack.GetList(i);
            if (packetItem == null)
                continue;

            if (packetItem.ItemID <= 0)
                continue;

            Datas.ItemInfoData itemData = Datas.ItemInfo.Find(packetItem.ItemID);
            if (itemData == null)
                continue;

            // Only this method drops entries that have no delegation trade data; Update_Refresh
            // does not look this data up.
            Datas.DelegationTradeInfoData tradeData = Datas.DelegationTradeInfo.Find(packetItem.ShopItemID);

            if (tradeData == null)
                continue;

            DelegationShopItem shopItem = new DelegationShopItem(packetItem.ShopItemID, packetItem.ShopSlotIdx, packetItem.ItemID, packetItem.ItemCount, (DEFINE.GameDefine.eRESOURCE_TYPE)packetItem.PriceType, packetItem.PriceAmountDiscount, (DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE)packetItem.DiscountType);

            if (i == K_NPC_INDEX)
            {
                npcItem = shopItem;
            }
            else
            {
                this.m_listShopItem.Add(shopItem);
            }
        }
        this.m_i16RefreshCount = ack.CurRefreshCount;

        // NPC state from the response is applied only when the NPC entry survived the filters;
        // otherwise the NPC fields are zeroed.
        if(npcItem != null)
            SetNpc(ack.NpcState, ack.NpcCommingTime, ack.NpcBuyCount);
        else
            SetNpc(0, 0, 0);
    }

    /// <summary>
    /// The packet is built inside a delegate handed to SendBytes rather than built here; the
    /// select-icon sound plays before the request goes out.
    /// </summary>
    internal void SendGetList(bool uiOpen = false)
    {
        uiOpenTrigger = uiOpen;
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
        System.Func<object> createPacket = () =>
        {
            object req = PROTOCOL.FLATBUFFERS.GS_TDSHOP_LIST_GET_REQ.CreateGS_TDSHOP_LIST_GET_REQ(
                FlatBuffers.NFlatBufferBuilder.FBB,
                NrTSingleton<User>.Instance.UID);
            return req;
        };

        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TDSHOP_LIST_GET_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_LIST_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TDSHOP_LIST_GET_REQ, createPacket, false);
    }

    /// <summary>
    /// Rebuilds only the regular list: npcItem and NPC state are untouched, and there is no
    /// K_NPC_INDEX split, so every valid entry lands in the list.
    /// </summary>
    public void Update_Refresh(PROTOCOL.FLATBUFFERS.GS_TDSHOP_REFRESH_ACK ack)
    {
        Clear();
        for (int i = 0; i < ack.ListLength; i++)
        {
            PROTOCOL.FLATBUFFERS.TDSHOPITEM packetItem = ack.GetList(i);
            if (packetItem == null)
                continue;

            if (packetItem.ItemID <= 0)
                continue;

            Datas.ItemInfoData itemData = Datas.ItemInfo.Find(packetItem.ItemID);
            if (itemData == null)
                continue;

            this.m_listShopItem.Add(new DelegationShopItem(packetItem.ShopItemID, packetItem.ShopSlotIdx, packetItem.ItemID, packetItem.ItemCount, (DEFINE.GameDefine.eRESOURCE_TYPE)packetItem.PriceType, packetItem.PriceAmountDiscount, (DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE)packetItem.DiscountType));

        }
        this.m_i16RefreshCount = ack.CurRefreshCount;
    }

    /// <summary>
    /// RefreshPos indexes the regular list; when isNpc is true, npcItem must already be set,
    /// because the bounds check applies only to the regular list.
    /// </summary>
    public void Update_Purchase(PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_ACK ack, bool isNpc = false)
    {
        if (!isNpc && this.m_listShopItem.Count <= ack.RefreshPos)
            return;
        if(isNpc)
            npcItem.Set(ack.RefreshItem.ShopItemID, ack.RefreshItem.ShopSlotIdx, ack.RefreshItem.ItemID, ack.RefreshItem.ItemCount, (DEFINE.GameDefine.eRESOURCE_TYPE)ack.RefreshItem.PriceType, ack.RefreshItem.PriceAmountDiscount, (DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE)ack.RefreshItem.DiscountType);
        else
            m_listShopItem[ack.RefreshPos].Set(ack.RefreshItem.ShopItemID, ack.RefreshItem.ShopSlotIdx, ack.RefreshItem.ItemID, ack.RefreshItem.ItemCount, (DEFINE.GameDefine.eRESOURCE_TYPE)ack.RefreshItem.PriceType, ack.RefreshItem.PriceAmountDiscount, (DEFINE.GameDefine.eTDSHOP_DISCOUNT_TYPE)ack.RefreshItem.DiscountType);
        // Updated in both branches directly rather than through SetNpc, so the coming time and the
        // building's head-up dialog are not touched here.
        m_npcIndex = ack.NpcBuyIndex;
        this.m_npcBuyCount = ack.NpcBuyCount;
    }


    public void UpdateRefreshCount(short count)
    {
        m_i16RefreshCount = count;
    }

    public int GetRefreshCount()
    {
        return m_i16RefreshCount;
    }

    /// <summary>
    /// False outside China; in China, true once the refresh count reaches MarketLimitCountChina.
    /// </summary>
    public bool Limited()
    {
        if (User.IsChina() == false)
            return false;
        if (m_i16RefreshCount >= Datas.ConstInfo.MarketLimitCountChina)
        {
            return true;
        }
        return false;
    }

    public void PopupLimitMessage()
    {
        PublicUIMethod.SetPopUpAlarmMsg(string.Format(ValtaNix.NTextManager.Instance.GetText("UI_ERROR_BARTER_LIMIT"), RemainRefreshCount()));
    }

    /// <summary>
    /// For example, a limit of 5 with 3 refreshes gives 2; the result goes negative if the count
    /// exceeds the limit.
    /// </summary>
    public short RemainRefreshCount()
    {
        return (short)(Datas.ConstInfo.MarketLimitCountChina - m_i16RefreshCount);
    }

    /// <summary>
    /// The coming time is stored only when positive, so the default of -1 and a value of 0 both
    /// keep the earlier time.
    /// </summary>
    public void SetNpc(short npcState, long npcCommingTime = -1, short npcBuyCount = 0)
    {
        m_npcIndex = npcState;
        this.m_npcBuyCount = npcBuyCount;
        if (npcCommingTime > 0)
        {
            m_npcCommingTime = npcCommingTime;
        }
        // After the NPC state changes, calls ShowHeadupDlg(false) on the trading delegation
        // building when a territory controller exists.
        if (TerritoryController.Instance)
        {
            TerritoryBuildingController diplomacy = TerritoryController.Instance.GetBuildingController_ByKind(DEFINE.GameDefine.KIND_BUILD_TRADING_DELEGATION);
            if (diplomacy != null)
                diplomacy.ShowHeadupDlg(false);
        }
    }
}
