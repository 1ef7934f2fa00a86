// Stand-in for the game server's guild facilities. The guild shop: a member's own list of goods,
// one a slot of the shop's table row (GuildShopInfo: ShopSlot slots, FreeRefreshCount free
// refreshes, then IncreaseCost gold more each), drawn from the goods table (GuildShopListInfo) in
// the table's order at first and by each row's Prob after a purchase or a refresh; a good is
// bought with its PriceKind (honour points, the player's guild points) for its Price, and its
// ProductValue of the ProductKind item goes into the inventory.
using System;
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>The player's honour points: what he earned in his guild, the guild shop's coin.</summary>
        public long HonorPoint;

        /// <summary>The guild shop's goods, a GuildShopListInfo Index a slot; null until first listed.</summary>
        public long[] GuildShopSlots;

        public short GuildShopRefreshCount;
        public long GuildShopRefreshDate;
    }

    public sealed partial class GameServer
    {
        const int PRICE_HONOR_POINT = (int)DEFINE.GameDefine.eRESOURCE_TYPE.eHONOR_POINT;

        static readonly Random s_draw = new Random();

        static JObject GuildShopInfo()
        {
            return Tables.Find("GuildShopInfo", "GuildShopInfos", "Index", 1);
        }

        static JObject GuildShopGood(long index)
        {
            return Tables.Find("GuildShopListInfo", "GuildShopListInfos", "Index", index);
        }

        /// <summary>The goods the shop's level offers.</summary>
        static List<JObject> GuildShopGoods()
        {
            int level = (int?)GuildShopInfo()["ShopLevel"] ?? 1;
            return Tables.Rows("GuildShopListInfo", "GuildShopListInfos").Cast<JObject>().Where(r => ((int?)r["NeedShopLevel"] ?? 0) <= level).ToList();
        }

        /// <summary>A good drawn by the rows' Prob.</summary>
        static long DrawGuildShopGood()
        {
            List<JObject> goods = GuildShopGoods();
            int total = goods.Sum(r => (int?)r["Prob"] ?? 0), pick;
            lock (s_draw)
                pick = s_draw.Next(Math.Max(1, total));
            foreach (JObject row in goods)
            {
                pick -= (int?)row["Prob"] ?? 0;
                if (pick < 0)
                    return (long)row["Index"];
            }
            return (long)goods[0]["Index"];
        }

        static long[] GuildShopSlots(GameUser user)
        {
            if (user.GuildShopSlots == null)
            {
                List<JObject> goods = GuildShopGoods();
                int slots = (int?)GuildShopInfo()["ShopSlot"] ?? 0;
                user.GuildShopSlots = Enumerable.Range(0, slots).Select(i => (long)goods[i % goods.Count]["Index"]).ToArray();
                user.GuildShopRefreshDate = Now();
            }
            return user.GuildShopSlots;
        }

        static VectorOffset GuildShopItems(FlatBufferBuilder fbb, long[] slots)
        {
            return GS_GUILD_SHOP_LIST_GET_ACK.CreateShopItemsVector(fbb, slots.Select((index, slot) => GUILD_SHOP_ITEM_DB.CreateGUILD_SHOP_ITEM_DB(fbb, index, (byte)slot, 1)).ToArray());
        }

        void GS_GUILD_SHOP_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                if (user.GuildID == 0)
                    fbb.Finish(GS_GUILD_SHOP_LIST_GET_ACK.CreateGS_GUILD_SHOP_LIST_GET_ACK(fbb, Result: (int)eRESULT.GUILD_NO_GUILD).Value);
                else
                {
                    VectorOffset items = GuildShopItems(fbb, GuildShopSlots(user));
                    fbb.Finish(GS_GUILD_SHOP_LIST_GET_ACK.CreateGS_GUILD_SHOP_LIST_GET_ACK(fbb, 0, items, (int)user.GuildShopRefreshDate, user.GuildShopRefreshCount).Value);
                }
            }
            Send(user, ePACKET_ID.GS_GUILD_SHOP_LIST_GET_ACK, fbb);
        }

        void GS_GUILD_SHOP_PURCHASE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_GUILD_SHOP_PURCHASE_REQ req = PROTOCOL.FLATBUFFERS.GS_GUILD_SHOP_PURCHASE_REQ.GetRootAsGS_GUILD_SHOP_PURCHASE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                long[] slots = user.GuildID == 0 ? null : GuildShopSlots(user);
                JObject good = GuildShopGood(req.ShopItemID);
                int slot = req.ShopItemIdx;
                int result = 0;
                if (slots == null)
                    result = (int)eRESULT.GUILD_NO_GUILD;
                else if (good == null || slot < 0 || slot >= slots.Length || slots[slot] != req.ShopItemID || (int)good["PriceKind"] != PRICE_HONOR_POINT)
                    result = (int)eRESULT.GUILD_WRONG_REQUEST;
                else if (user.HonorPoint < (int)good["Price"])
                    result = (int)eRESULT.NOT_ENOUGH_POINT;
                if (result != 0)
                {
                    fbb.Finish(GS_GUILD_SHOP_PURCHASE_ACK.CreateGS_GUILD_SHOP_PURCHASE_ACK(fbb, result).Value);
                    Send(user, ePACKET_ID.GS_GUILD_SHOP_PURCHASE_ACK, fbb);
                    return;
                }
                user.HonorPoint -= (int)good["Price"];
                int kind = (int)good["ProductKind"], count = (int)good["ProductValue"];
                user.Items.TryGetValue(kind, out int have);
                user.Items[kind] = have + count;
                slots[slot] = DrawGuildShopGood();

                Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
                Offset<GUILD_SHOP_ITEM_DB> refill = GUILD_SHOP_ITEM_DB.CreateGUILD_SHOP_ITEM_DB(fbb, slots[slot], (byte)slot, 1);
                fbb.Finish(GS_GUILD_SHOP_PURCHASE_ACK.CreateGS_GUILD_SHOP_PURCHASE_ACK(fbb, 0, (int)req.ShopItemID, asset, user.HonorPoint, user.Exp, 0, kind, count, have + count,
                    refill, (short)slot).Value);
            }
            Send(user, ePACKET_ID.GS_GUILD_SHOP_PURCHASE_ACK, fbb);
        }

        /// <summary>New goods in every slot: free FreeRefreshCount times, then IncreaseCost gold more each time.</summary>
        void GS_GUILD_SHOP_REFRESH_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                JObject info = GuildShopInfo();
                long cost = Math.Max(0, user.GuildShopRefreshCount - ((int?)info["FreeRefreshCount"] ?? 0) + 1) * ((int?)info["IncreaseCost"] ?? 0);
                if (user.GuildID == 0 || user.Gold < cost)
                    fbb.Finish(GS_GUILD_SHOP_REFRESH_ACK.CreateGS_GUILD_SHOP_REFRESH_ACK(fbb, user.GuildID == 0 ? (int)eRESULT.GUILD_NO_GUILD : (int)eRESULT.NOT_ENOUGH_GOLD).Value);
                else
                {
                    user.Gold -= cost;
                    long[] slots = GuildShopSlots(user);
                    for (int i = 0; i < slots.Length; ++i)
                        slots[i] = DrawGuildShopGood();
                    user.GuildShopRefreshCount++;
                    user.GuildShopRefreshDate = Now();
                    VectorOffset items = GuildShopItems(fbb, slots);
                    fbb.Finish(GS_GUILD_SHOP_REFRESH_ACK.CreateGS_GUILD_SHOP_REFRESH_ACK(fbb, 0, user.GuildShopRefreshCount, user.GuildShopRefreshDate, 0, items, user.Gold).Value);
                }
            }
            Send(user, ePACKET_ID.GS_GUILD_SHOP_REFRESH_ACK, fbb);
        }
    }
}
