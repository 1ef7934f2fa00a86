// Stand-in for the game server's shops. What a purchase with gold costs and gives comes from the shop
// table row the client reads for it: the resource shop (ShopResourceInfo) sells a resource item
// (ItemInfo type 1, Value1 a resource from 1 food to 4 silver) for ItemPrice gold and adds its
// Value2 of the resource at once, within the storage caps of the player's depot level; an item it
// sells into the inventory (GS_SHOP_ITEM_PURCHASE_REQ) costs the ItemPrice a piece of its ShopStaminaInfo
// row, which the purchase confirm screen and the key item purchase show as its price.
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
}
