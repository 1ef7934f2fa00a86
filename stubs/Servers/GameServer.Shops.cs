// Stand-in for the game server's shops. What a purchase with gold costs and gives comes from the shop
// table row the client reads for it: the resource shop (ShopResourceInfo) sells a resource item
// (ItemInfo type 1, Value1 a resource from 1 food to 4 silver) for ItemPrice gold and adds its
// Value2 of the resource at once, within the storage caps of the player's depot level; an item it
// sells into the inventory (GS_SHOP_ITEM_PURCHASE_REQ) costs the ItemPrice a piece of its ShopStaminaInfo
// row, which the purchase confirm screen and the key item purchase show as its price. The stamina shop
// sells a stamina item (ItemInfo RESOURCE_POINT, Value1 stamina) by its ShopStaminaInfo row's ShopItemId
// for ItemPrice gold and adds Value2 x ItemCount stamina at once; the lord's stamina grows back one a
// StaminaRegenPeriod seconds up to StaminaDefault (LordInfo of his level), as the client counts it.
// The VIP points shop sells a VIP point item (ItemInfo RESOURCE_POINT, Value1 VIP points) for its
// Value6 gold and adds its Value2 VIP points at once.
// The customized shop's packages renew daily at 00:00 UTC (a guess: no table the client reads tells it).
// The payment log (the gold store's visits, tabs, exits and purchases) is kept as the client sends it.
using System;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameServer
    {
        void GS_RESOURCESHOP_PURCHASE_REQ(GameUser user, ByteBuffer body)
        {
            int kind = PROTOCOL.FLATBUFFERS.GS_RESOURCESHOP_PURCHASE_REQ.GetRootAsGS_RESOURCESHOP_PURCHASE_REQ(body).ShopItemID;
            int result;
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                result = BuyResource(user, kind);
                Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_RESOURCESHOP_PURCHASE_ACK.CreateGS_RESOURCESHOP_PURCHASE_ACK(fbb, result, kind, asset).Value);
            }
            Send(user, ePACKET_ID.GS_RESOURCESHOP_PURCHASE_ACK, fbb);
        }

        void GS_SHOP_ITEM_PURCHASE_REQ(GameUser user, ByteBuffer body)
        {
            ITEM want = PROTOCOL.FLATBUFFERS.GS_SHOP_ITEM_PURCHASE_REQ.GetRootAsGS_SHOP_ITEM_PURCHASE_REQ(body).ItemUse;
            int kind = want != null ? want.ItemKind : 0, count = want != null ? want.ItemNum : 0;
            JObject shop = Tables.Find("ShopStaminaInfo", "ShopStaminaInfos", "ItemKind", kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                long price = shop != null ? ((long?)shop["ItemPrice"] ?? 0) * count : 0;
                int result = shop == null || count < 1 ? (int)eRESULT.INVALID_TYPE
                    : user.Gold < price ? (int)eRESULT.NOT_ENOUGH_GOLD : 0;
                int held = 0;
                if (result == 0)
                {
                    user.Gold -= price;
                    held = AddItem(user, kind, count);
                }
                Offset<ITEM> add = ITEM.CreateITEM(fbb, kind, result == 0 ? count : 0);
                Offset<ITEM> cur = ITEM.CreateITEM(fbb, kind, held);
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHOP_ITEM_PURCHASE_ACK.CreateGS_SHOP_ITEM_PURCHASE_ACK(fbb, result,
                    result == 0 ? price : 0, user.Gold, add, cur).Value);
            }
            Send(user, ePACKET_ID.GS_SHOP_ITEM_PURCHASE_ACK, fbb);
        }

        void GS_SHOP_STAMINA_PURCHASE_REQ(GameUser user, ByteBuffer body)
        {
            int id = PROTOCOL.FLATBUFFERS.GS_SHOP_STAMINA_PURCHASE_REQ.GetRootAsGS_SHOP_STAMINA_PURCHASE_REQ(body).ShopItemId;
            JObject shop = Tables.Find("ShopStaminaInfo", "ShopStaminaInfos", "ShopItemId", id);
            JObject item = shop != null ? Tables.Find("ItemInfo", "ItemInfos", "Kind", (int)shop["ItemKind"]) : null;
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                long price = shop != null ? (long?)shop["ItemPrice"] ?? 0 : 0;
                int add = item != null ? ((int?)item["Value2"] ?? 0) * ((int?)shop["ItemCount"] ?? 1) : 0;
                int result = item == null || (int?)item["Type"] != (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_POINT
                    || (int?)item["Value1"] != (int)DEFINE.GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_STAMINA ? (int)eRESULT.INVALID_TYPE
                    : user.Gold < price ? (int)eRESULT.NOT_ENOUGH_GOLD : 0;
                int stamina = user.CurrentStamina();
                if (result == 0)
                {
                    user.Gold -= price;
                    user.Stamina = stamina += add;
                }
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHOP_STAMINA_PURCHASE_ACK.CreateGS_SHOP_STAMINA_PURCHASE_ACK(fbb, result, user.Gold,
                    stamina, user.StaminaTime, result == 0 ? add : 0, result == 0 ? price : 0).Value);
            }
            Send(user, ePACKET_ID.GS_SHOP_STAMINA_PURCHASE_ACK, fbb);
        }

        void GS_SHOP_VIP_POINT_PURCHASE_REQ(GameUser user, ByteBuffer body)
        {
            int kind = PROTOCOL.FLATBUFFERS.GS_SHOP_VIP_POINT_PURCHASE_REQ.GetRootAsGS_SHOP_VIP_POINT_PURCHASE_REQ(body).ShopItemKind;
            JObject item = Tables.Find("ItemInfo", "ItemInfos", "Kind", kind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                long price = item != null ? (long?)item["Value6"] ?? 0 : 0;
                int result = item == null || (int?)item["Type"] != (int)DEFINE.GameDefine.eITEM_TYPE.RESOURCE_POINT
                    || (int?)item["Value1"] != (int)DEFINE.GameDefine.eRESOURCE_TYPE.GS_VIP_POINT ? (int)eRESULT.INVALID_TYPE
                    : user.Gold < price ? (int)eRESULT.NOT_ENOUGH_GOLD : 0;
                if (result == 0)
                {
                    user.Gold -= price;
                    user.VipPoint += (long?)item["Value2"] ?? 0;
                }
                fbb.Finish(PROTOCOL.FLATBUFFERS.GS_SHOP_VIP_POINT_PURCHASE_ACK.CreateGS_SHOP_VIP_POINT_PURCHASE_ACK(fbb, result, user.Gold,
                    user.VipLevel(), user.VipPoint).Value);
            }
            Send(user, ePACKET_ID.GS_SHOP_VIP_POINT_PURCHASE_ACK, fbb);
        }

        void GS_USER_CUSTOMIZED_SHOP_TIME_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK.CreateGS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK(fbb, 0, user.Uid,
                CustomizedShopRefreshTime()).Value);
            Send(user, ePACKET_ID.GS_USER_CUSTOMIZED_SHOP_TIME_GET_ACK, fbb);
        }

        /// <summary>When the customized shop's packages renew next (Unix seconds): the next 00:00 UTC.</summary>
        public static long CustomizedShopRefreshTime()
        {
            return new DateTimeOffset(DateTime.UtcNow.Date.AddDays(1), TimeSpan.Zero).ToUnixTimeSeconds();
        }

        void GS_PAYMENT_LOG_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ req = PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_REQ.GetRootAsGS_PAYMENT_LOG_REQ(body);
            lock (user)
                user.PaymentLog.Add(new[] { req.Reason, req.P0, req.P1, req.P2, req.P3, req.P4, req.P5, req.P6, req.P7 });
            FlatBufferBuilder fbb = new FlatBufferBuilder(16);
            fbb.Finish(PROTOCOL.FLATBUFFERS.GS_PAYMENT_LOG_ACK.CreateGS_PAYMENT_LOG_ACK(fbb, 0).Value);
            Send(user, ePACKET_ID.GS_PAYMENT_LOG_ACK, fbb);
        }

        static int BuyResource(GameUser user, int kind)
        {
            JObject shop = Tables.Find("ShopResourceInfo", "ShopResourceInfos", "ItemKind", kind);
            JObject item = Tables.Find("ItemInfo", "ItemInfos", "Kind", kind);
            int resource = item != null ? (int?)item["Value1"] ?? 0 : 0;
            if (shop == null || (int?)item["Type"] != ITEM_TYPE_RESOURCE || resource < 1 || resource > 4)
                return (int)eRESULT.INVALID_TYPE;
            long price = (long?)shop["ItemPrice"] ?? 0;
            if (user.Gold < price)
                return (int)eRESULT.NOT_ENOUGH_GOLD;
            long gain = (long?)item["Value2"] ?? 0;
            long have = resource == 1 ? user.Food : resource == 2 ? user.Iron : resource == 3 ? user.Oil : user.Silver;
            if (have + gain > StorageCap(user, resource))
                return (int)ErrorCodeData.DEFINE.LIMIT_RESOURCE;

            user.Gold -= price;
            switch (resource)
            {
                case 1: user.Food += gain; break;
                case 2: user.Iron += gain; break;
                case 3: user.Oil += gain; break;
                default: user.Silver += gain; break;
            }
            return 0;
        }
    }

    public sealed partial class GameUser
    {
        /// <summary>The lord's stamina when last set (a new player's none) and when (Unix seconds).</summary>
        public int Stamina;
        public long StaminaTime;

        /// <summary>The payment log's entries: the reason, then its eight values.</summary>
        public readonly System.Collections.Generic.List<long[]> PaymentLog = new System.Collections.Generic.List<long[]>();

        /// <summary>The stamina with what grew back since it was set, up to the level's StaminaDefault.</summary>
        public int CurrentStamina()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            JObject lord = Tables.Find("LordInfo", "LordInfos", "Level", Level);
            long period = lord != null ? (long?)lord["StaminaRegenPeriod"] ?? 0 : 0;
            int max = lord != null ? (int?)lord["StaminaDefault"] ?? 0 : 0;
            if (StaminaTime <= 0 || period <= 0 || Stamina >= max)
                StaminaTime = now;
            else
            {
                long grown = Math.Min(max - Stamina, (now - StaminaTime) / period);
                Stamina += (int)grown;
                StaminaTime = Stamina >= max ? now : StaminaTime + grown * period;
            }
            return Stamina;
        }
    }
}
