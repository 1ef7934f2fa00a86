// The game server stand-in's trade cities: the cities of the TradecityInfo table and their goods'
// quotes (the price a city's row names for each good, the stock it holds), and the player's
// warehouse of trade goods; the trading delegation's shop (the DelegationTradeInfo table's goods).
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>A lot of trade goods in the warehouse: the good, how many, where and at what unit price they were bought.</summary>
        public sealed class TradeGood
        {
            public long TradeID;
            public int Kind;
            public int Count;
            public int CityKind;
            public long BuyPrice;
            public long BuyTime;
        }

        public readonly List<TradeGood> Warehouse = new List<TradeGood>();

        /// <summary>The trading delegation's four slots: the DelegationTradeInfo kind each offers (made at the first look).</summary>
        public int[] DelegationSlots;

        /// <summary>The delegation's refreshes today, and the day (from the epoch) they count for.</summary>
        public short DelegationRefreshCount;
        public long DelegationRefreshDay;
    }

    public sealed partial class GameServer
    {
        /// <summary>The goods a city's stock holds, by city and good; a city starts with the table's average (a guess).</summary>
        readonly Dictionary<(int, int), long> cityStock = new Dictionary<(int, int), long>();

        static IEnumerable<JObject> TradeCities()
        {
            return Tables.Rows("TradecityInfo", "TradecityInfos").Cast<JObject>();
        }

        /// <summary>The goods of a city's row: its kind, its unit price there, whether the city sells it (Third 1).</summary>
        static IEnumerable<(int Kind, long Price, bool Sold)> CityGoods(JObject city)
        {
            foreach (JObject v in (JArray)city["Value"] ?? new JArray())
                yield return ((int)v["First"], (long)v["Second"], (int)v["Third"] == 1);
        }

        long Stock(int city, int good, bool sold)
        {
            lock (cityStock)
            {
                long stock;
                if (!cityStock.TryGetValue((city, good), out stock))
                    stock = sold ? ConstValue("TradecityAveragePopulation") : 0;
                return stock;
            }
        }

        /// <summary>The cities' quotes: each city of the table with its goods' prices and stock, refreshed at the start of the table's period.</summary>
        void GS_QUOTES_TRADE_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_QUOTES_TRADE_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_QUOTES_TRADE_GET_REQ.GetRootAsGS_QUOTES_TRADE_GET_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            List<Offset<QUOTES_TRADECITY>> cities = new List<Offset<QUOTES_TRADECITY>>();
            List<Offset<QUOTES_TRADEITEM>> items = new List<Offset<QUOTES_TRADEITEM>>();
            foreach (JObject city in TradeCities())
            {
                int kind = (int)city["Kind"];
                cities.Add(QUOTES_TRADECITY.CreateQUOTES_TRADECITY(fbb, kind));
                foreach (var good in CityGoods(city))
                    items.Add(QUOTES_TRADEITEM.CreateQUOTES_TRADEITEM(fbb, kind, good.Kind, Stock(kind, good.Kind, good.Sold), good.Price));
            }
            VectorOffset cityVector = GS_QUOTES_TRADE_GET_ACK.CreateQuotesTradeCityVector(fbb, cities.ToArray());
            VectorOffset itemVector = GS_QUOTES_TRADE_GET_ACK.CreateQuotesTradeItemVector(fbb, items.ToArray());
            long period = System.Math.Max(1, ConstValue("TradePublicQuotesRefreshTime"));
            fbb.Finish(GS_QUOTES_TRADE_GET_ACK.CreateGS_QUOTES_TRADE_GET_ACK(fbb, cityVector, itemVector, req.Dummy, Now() - Now() % period).Value);
            Send(user, ePACKET_ID.GS_QUOTES_TRADE_GET_ACK, fbb);
        }

        /// <summary>The trade cities of the table, open to trade (no guild holds them).</summary>
        void GS_TRADECITY_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<TRADECITY>[] cities = TradeCities().Select(c => TRADECITY.CreateTRADECITY(fbb, (int)c["Kind"])).ToArray();
            fbb.Finish(GS_TRADECITY_GET_ACK.CreateGS_TRADECITY_GET_ACK(fbb, GS_TRADECITY_GET_ACK.CreateTradeCityVector(fbb, cities)).Value);
            Send(user, ePACKET_ID.GS_TRADECITY_GET_ACK, fbb);
        }

        long lastTradeID;

        /// <summary>
        /// Goods a trade fleet brought home from the city: kept in the player's warehouse at the unit
        /// price the city's row names for the good, and the client told its warehouse anew.
        /// </summary>
        public void StoreTradeGoods(GameUser user, int kind, int count, int cityKind)
        {
            JObject city = TradeCities().First(c => (int)c["Kind"] == cityKind);
            long price = CityGoods(city).First(g => g.Kind == kind).Price;
            lock (user.Warehouse)
                user.Warehouse.Add(new GameUser.TradeGood { TradeID = System.Threading.Interlocked.Increment(ref lastTradeID), Kind = kind, Count = count, CityKind = cityKind, BuyPrice = price, BuyTime = Now() });
            Send(user, ePACKET_ID.GS_WAREHOUSE_ITEM_GET_ACK, WarehouseItems(user));
        }

        /// <summary>The goods the player keeps in the warehouse.</summary>
        void GS_WAREHOUSE_ITEM_GET_REQ(GameUser user, ByteBuffer body)
        {
            Send(user, ePACKET_ID.GS_WAREHOUSE_ITEM_GET_ACK, WarehouseItems(user));
        }

        static FlatBufferBuilder WarehouseItems(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<WAREHOUSE_ITEM>[] items;
            lock (user.Warehouse)
                items = user.Warehouse.Select(g => WAREHOUSE_ITEM.CreateWAREHOUSE_ITEM(fbb, g.CityKind, g.BuyPrice, g.BuyTime, g.TradeID, g.Count, g.Kind)).ToArray();
            fbb.Finish(GS_WAREHOUSE_ITEM_GET_ACK.CreateGS_WAREHOUSE_ITEM_GET_ACK(fbb, GS_WAREHOUSE_ITEM_GET_ACK.CreateWareHouseItemVector(fbb, items)).Value);
            return fbb;
        }

        const int TDSHOP_SLOTS = 4;
        static readonly System.Random s_delegationDraw = new System.Random();

        static JObject DelegationGood(int kind)
        {
            return Tables.Find("DelegationTradeInfo", "DelegationTradeInfos", "Kind", kind);
        }

        /// <summary>The slots' goods: at first the table's rows in order, the player's own after that.</summary>
        static int[] DelegationSlots(GameUser user)
        {
            if (user.DelegationSlots == null)
                user.DelegationSlots = Tables.Rows("DelegationTradeInfo", "DelegationTradeInfos").Take(TDSHOP_SLOTS).Select(r => (int)r["Kind"]).ToArray();
            return user.DelegationSlots;
        }

        /// <summary>A new good for a slot, drawn by the rows' Prob among the goods no other slot offers (the real server's draw: a guess).</summary>
        static int DrawDelegationGood(IEnumerable<int> taken)
        {
            List<JObject> goods = Tables.Rows("DelegationTradeInfo", "DelegationTradeInfos").Cast<JObject>().Where(r => !taken.Contains((int)r["Kind"])).ToList();
            int pick;
            lock (s_delegationDraw)
                pick = s_delegationDraw.Next(System.Math.Max(1, goods.Sum(r => (int?)r["Prob"] ?? 0)));
            foreach (JObject row in goods)
                if ((pick -= (int?)row["Prob"] ?? 0) < 0)
                    return (int)row["Kind"];
            return (int)goods[0]["Kind"];
        }

        /// <summary>Today's refreshes: none on a new day.</summary>
        static short DelegationRefreshes(GameUser user)
        {
            if (user.DelegationRefreshDay != Now() / 86400)
            {
                user.DelegationRefreshDay = Now() / 86400;
                user.DelegationRefreshCount = 0;
            }
            return user.DelegationRefreshCount;
        }

        /// <summary>A slot's good as the shop lists it: the item, its count, and its price (the row's first TokenQuantity) in the row's TokenKind.</summary>
        static Offset<TDSHOPITEM> DelegationItem(FlatBufferBuilder fbb, int kind, int slot)
        {
            JObject good = DelegationGood(kind);
            return TDSHOPITEM.CreateTDSHOPITEM(fbb, kind, (short)slot, (int)good["ItemKind"], (int)good["ItemQuantity"], (byte)(int)good["TokenKind"], (long)good["TokenQuantity"][0]);
        }

        /// <summary>The trading delegation's goods (no merchant calls: the table has none).</summary>
        void GS_TDSHOP_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                int[] slots = DelegationSlots(user);
                Offset<TDSHOPITEM>[] items = slots.Select((kind, i) => DelegationItem(fbb, kind, i)).ToArray();
                fbb.Finish(GS_TDSHOP_LIST_GET_ACK.CreateGS_TDSHOP_LIST_GET_ACK(fbb, 0, DelegationRefreshes(user), Now(), GS_TDSHOP_LIST_GET_ACK.CreateListVector(fbb, items)).Value);
            }
            Send(user, ePACKET_ID.GS_TDSHOP_LIST_GET_ACK, fbb);
        }

        /// <summary>A slot's good bought for silver or gold (its TokenKind): the price paid, the item kept, a new good in the slot.</summary>
        void GS_TDSHOP_PURCHASE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_REQ req = PROTOCOL.FLATBUFFERS.GS_TDSHOP_PURCHASE_REQ.GetRootAsGS_TDSHOP_PURCHASE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                int[] slots = DelegationSlots(user);
                int slot = req.ShopItemIdx;
                JObject good = slot >= 0 && slot < slots.Length && slots[slot] == req.ShopItemID ? DelegationGood(req.ShopItemID) : null;
                long price = good == null ? 0 : (long)good["TokenQuantity"][0];
                bool gold = good != null && (int)good["TokenKind"] == (int)DEFINE.GameDefine.eRESOURCE_TYPE.GOLD;
                int result = good == null || !gold && (int)good["TokenKind"] != (int)DEFINE.GameDefine.eRESOURCE_TYPE.SILVER ? (int)eRESULT.FAIL
                    : gold ? (user.Gold < price ? (int)eRESULT.NOT_ENOUGH_GOLD : 0)
                    : user.Silver < price ? (int)eRESULT.NOT_ENOUGH_SILVER : 0;
                if (result != 0)
                {
                    fbb.Finish(GS_TDSHOP_PURCHASE_ACK.CreateGS_TDSHOP_PURCHASE_ACK(fbb, result, req.ShopItemID).Value);
                    Send(user, ePACKET_ID.GS_TDSHOP_PURCHASE_ACK, fbb);
                    return;
                }
                if (gold)
                    user.Gold -= price;
                else
                    user.Silver -= price;
                int item = (int)good["ItemKind"], count = (int)good["ItemQuantity"];
                user.Items.TryGetValue(item, out int have);
                user.Items[item] = have + count;
                slots[slot] = DrawDelegationGood(slots.Where((kind, i) => i != slot));
                Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
                Offset<TDSHOPITEM> refill = DelegationItem(fbb, slots[slot], slot);
                fbb.Finish(GS_TDSHOP_PURCHASE_ACK.CreateGS_TDSHOP_PURCHASE_ACK(fbb, 0, req.ShopItemID, asset, user.HonorPoint, user.Exp, 0, item, count, have + count, refill, (short)slot).Value);
            }
            Send(user, ePACKET_ID.GS_TDSHOP_PURCHASE_ACK, fbb);
        }

        /// <summary>
        /// New goods in every slot: free for the first three of a day, then 5 gold more each time
        /// (the cost the shop's button shows for a player without the LeewayShopRefresh buff).
        /// </summary>
        void GS_TDSHOP_REFRESH_REQ(GameUser user, ByteBuffer body)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                long cost = System.Math.Max(0, DelegationRefreshes(user) - 3 + 1) * 5;
                if (user.Gold < cost)
                    fbb.Finish(GS_TDSHOP_REFRESH_ACK.CreateGS_TDSHOP_REFRESH_ACK(fbb, (int)eRESULT.NOT_ENOUGH_GOLD, user.DelegationRefreshCount).Value);
                else
                {
                    user.Gold -= cost;
                    user.DelegationRefreshCount++;
                    int[] slots = DelegationSlots(user);
                    for (int i = 0; i < slots.Length; ++i)
                        slots[i] = DrawDelegationGood(slots.Take(i));
                    Offset<TDSHOPITEM>[] items = slots.Select((kind, i) => DelegationItem(fbb, kind, i)).ToArray();
                    fbb.Finish(GS_TDSHOP_REFRESH_ACK.CreateGS_TDSHOP_REFRESH_ACK(fbb, 0, user.DelegationRefreshCount, Now(), GS_TDSHOP_REFRESH_ACK.CreateListVector(fbb, items), user.Gold).Value);
                }
            }
            Send(user, ePACKET_ID.GS_TDSHOP_REFRESH_ACK, fbb);
        }
    }
}
