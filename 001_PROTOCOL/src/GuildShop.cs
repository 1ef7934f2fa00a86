/*
 * Caches the guild shop state the server sends: refresh count, refresh date, free count and the
 * slot items. Set replaces all of it from a list and toggles a static enable flag that every
 * instance shares. Update_Purchase rewrites one slot after a purchase acknowledgment, using the
 * shop table. SendGetList requests a fresh list, and IsShowRedPoint flags free items.
 */
using System;
using System.Collections.Generic;
using DEFINE;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class GuildShop
{
	#region set
	
	/// <summary>
	/// Static, so one Set call enables or disables the shop for every GuildShop instance; it starts
	/// true before any list arrives.
	/// </summary>
	static bool k_content_enable = true;
	public static bool CONTENT_ENABLE { get { return k_content_enable; } }
	
	short mRefreshCount;
	public short RefreshCount { get { return mRefreshCount; } }
	
	long mRefreshDate;
	public long RefreshDate { get { return mRefreshDate; } }
	
	short mFreeCount;
	public short FreeCount { get { return mFreeCount; } }
	
	List<GuildShopItem> shopItemList = new List<GuildShopItem>();
	
	public void Set(short refreshCount, long refreshDate, short freeCount, List<GuildShopItem> list)
	{
		//============== 내용이 없으면 비활성화
		if (list.Count <= 0) {
			k_content_enable = false;
		} else {
			k_content_enable = true;
		}
		
		mRefreshCount = refreshCount;
		mRefreshDate = refreshDate;
		mFreeCount = freeCount;
		shopItemList = list;
	}
	
	internal void Update_Purchase(GS_GUILD_SHOP_PURCHASE_ACK ack)
	{
		//Show Item
		Datas.GuildShopListInfoData data = Datas.GuildShopListInfo.Find(ack.RefreshItem.ShopItemIndex);
		
		if (data == null) {
			Debug.LogError("Iteminfo is null");
			return;
		}
		
		// Indexes the list by RefreshPos and also writes RefreshPos as the slot index, which keeps
		// list position and slot index equal so GetShopItem finds the slot again; a position
		// outside the list throws.
		shopItemList[ack.RefreshPos].Set(ack.RefreshPos, data.Index, data.NeedShopLevel, 
		                                 data.ProductKind, data.ProductValue, (GameDefine.eRESOURCE_TYPE)data.PriceKind, data.Price, data.Prob);
		mFreeCount = ack.FreeCount;
	}
	
	internal GuildShopItem GetShopItem(int slotIndex)
	{
		// Returns null when no item has that slot index.
		return shopItemList.Find(x => x.slotIndex == slotIndex);
	}
	
	#endregion
	
	#region send
	
	internal void SendGetList()
	{
		// Skips the request only when the shop is disabled and the user has no positive guild id;
		// either condition alone still sends.
		if (!CONTENT_ENABLE 
		    && NrTSingleton<User>.Instance.GUILDID <= 0) return;
		
		PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
		Func<object> createSendPacketBytes = () => {
			var packet = GS_GUILD_SHOP_LIST_GET_REQ.CreateGS_GUILD_SHOP_LIST_GET_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID);
			return packet;
		};
		
		NFlatBufferBuilder.SendBytes<GS_GUILD_SHOP_LIST_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_SHOP_LIST_GET_REQ, 
		                                                        (PROTOCOL.GAME.ID.ePACKET_ID)GS_GUILD_TYPE.GS_GUILD_SHOP_LIST_GET_REQ, 
		                                                        createSendPacketBytes, 
		                                                        false);
	}
	
	#endregion
	
	#region GuildShopItem
	
	public class GuildShopItem
	{
		public short slotIndex;
		public long shopItemIndex;
		public short needShopLevel;
		public int productKind;
		public int productValue;
		public GameDefine.eRESOURCE_TYPE priceKind;
		public int priceValue;
		public short productPer;
		
		public GuildShopItem(short slotIndex, long shopItemIndex, short needShopLevel, int productKind, int productValue,
		                     GameDefine.eRESOURCE_TYPE priceKind, int priceValue, short productPer)
		{
			this.slotIndex = slotIndex;
			this.shopItemIndex = shopItemIndex;
			this.needShopLevel = needShopLevel;
			this.productKind = productKind;
			this.productValue = productValue;
			this.priceKind = priceKind;
			this.priceValue = priceValue;
			this.productPer = productPer;
		}
		public void Set(short slotIndex, long shopItemIndex, short needShopLevel, int productKind, int productValue,
		                GameDefine.eRESOURCE_TYPE priceKind, int priceValue, short productPer)
		{
			this.slotIndex = slotIndex;
			this.shopItemIndex = shopItemIndex;
			this.needShopLevel = needShopLevel; 
			this.productKind = productKind;
			this.productValue = productValue;
			this.priceKind = priceKind;
			this.priceValue = priceValue;
			this.productPer = productPer;
		}
	}
	
	#endregion

    public bool IsShowRedPoint()
    {
        // True when at least one slot costs nothing.
        return shopItemList.Find(x => x.priceValue == 0) != null;
    }
}
