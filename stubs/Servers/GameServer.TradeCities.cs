// The game server stand-in's trade cities: the cities of the TradecityInfo table and their goods'
// quotes (the price a city's row names for each good, the stock it holds), and the player's
// warehouse of trade goods; the trading delegation's shop (the DelegationTradeInfo table's goods).
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using DEFINE;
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

        /// <summary>The merchant calling at the delegation (his picture, 1 on; 0 none), when he came, what he sells (a DelegationTradeInfo kind of his) and how often he sold.</summary>
        public short MerchantIndex;
        public long MerchantCame;
        public int MerchantGood;
        public short MerchantBuyCount;

        /// <summary>The trade goods each trade fleet carries, by its group.</summary>
        public readonly Dictionary<long, List<TradeGood>> FleetCargo = new Dictionary<long, List<TradeGood>>();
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
                user.DelegationSlots = Tables.Rows("DelegationTradeInfo", "DelegationTradeInfos").Where(r => ((int?)r["Npc"] ?? 0) == 0).Take(TDSHOP_SLOTS).Select(r => (int)r["Kind"]).ToArray();
            return user.DelegationSlots;
        }

        /// <summary>A new good for a slot, drawn by the rows' Prob among the goods no other slot offers (the real server's draw: a guess).</summary>
        static int DrawDelegationGood(IEnumerable<int> taken)
        {
            List<JObject> goods = Tables.Rows("DelegationTradeInfo", "DelegationTradeInfos").Cast<JObject>().Where(r => !taken.Contains((int)r["Kind"]) && ((int?)r["Npc"] ?? 0) == 0).ToList();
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

        /// <summary>The trading delegation's goods; while a merchant calls, his good after the four (the list's fifth) and his state.</summary>
        void GS_TDSHOP_LIST_GET_REQ(GameUser user, ByteBuffer body)
        {
            Send(user, ePACKET_ID.GS_TDSHOP_LIST_GET_ACK, DelegationList(user));
        }

        static FlatBufferBuilder DelegationList(GameUser user)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                int[] slots = DelegationSlots(user);
                List<Offset<TDSHOPITEM>> items = slots.Select((kind, i) => DelegationItem(fbb, kind, i)).ToList();
                if (user.MerchantIndex > 0)
                    items.Add(DelegationItem(fbb, user.MerchantGood, TDSHOP_SLOTS));
                fbb.Finish(GS_TDSHOP_LIST_GET_ACK.CreateGS_TDSHOP_LIST_GET_ACK(fbb, 0, DelegationRefreshes(user), Now(), GS_TDSHOP_LIST_GET_ACK.CreateListVector(fbb, items.ToArray()),
                    user.MerchantIndex, user.MerchantCame, user.MerchantBuyCount).Value);
            }
            return fbb;
        }

        /// <summary>A merchant good (a DelegationTradeInfo row with Npc), drawn by the rows' Prob.</summary>
        static int DrawMerchantGood()
        {
            List<JObject> goods = Tables.Rows("DelegationTradeInfo", "DelegationTradeInfos").Cast<JObject>().Where(r => ((int?)r["Npc"] ?? 0) != 0).ToList();
            int pick;
            lock (s_delegationDraw)
                pick = s_delegationDraw.Next(System.Math.Max(1, goods.Sum(r => (int?)r["Prob"] ?? 0)));
            foreach (JObject row in goods)
                if ((pick -= (int?)row["Prob"] ?? 0) < 0)
                    return (int)row["Kind"];
            return (int)goods[0]["Kind"];
        }

        /// <summary>
        /// A merchant calls at the delegation, come at the time given (a test's call: the real server
        /// sends him now and then), with a good of the table's merchant rows; the client hears of him
        /// by the delegation's list.
        /// </summary>
        public void MerchantCalls(GameUser user, long came)
        {
            lock (user)
            {
                user.MerchantIndex = 1;
                user.MerchantCame = came;
                user.MerchantGood = DrawMerchantGood();
                user.MerchantBuyCount = 0;
            }
            Send(user, ePACKET_ID.GS_TDSHOP_LIST_GET_ACK, DelegationList(user));
        }

        /// <summary>The merchant's stay (ConstInfo's BlackmarketNpcStayTime hours) is over: he leaves; before that he stays.</summary>
        void GS_TDSHOP_NPC_TIMEOVER_REQ(GameUser user, ByteBuffer body)
        {
            int result = 0;
            lock (user)
            {
                if (user.MerchantIndex > 0 && Now() < user.MerchantCame + ConstValue("BlackmarketNpcStayTime") * 3600)
                    result = (int)eRESULT.FAIL;
                else
                    user.MerchantIndex = 0;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_TDSHOP_NPC_TIMEOVER_ACK.CreateGS_TDSHOP_NPC_TIMEOVER_ACK(fbb, result).Value);
            Send(user, ePACKET_ID.GS_TDSHOP_NPC_TIMEOVER_ACK, fbb);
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
                bool merchant = slot == TDSHOP_SLOTS && user.MerchantIndex > 0 && user.MerchantGood == req.ShopItemID;
                JObject good = merchant || slot >= 0 && slot < slots.Length && slots[slot] == req.ShopItemID ? DelegationGood(req.ShopItemID) : null;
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
                // A merchant's good sold, he offers another of his (and counts his sales); a slot's, the slot gets a new good.
                int next = merchant ? (user.MerchantGood = DrawMerchantGood()) : (slots[slot] = DrawDelegationGood(slots.Where((kind, i) => i != slot)));
                if (merchant)
                    user.MerchantBuyCount++;
                Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
                Offset<TDSHOPITEM> refill = DelegationItem(fbb, next, slot);
                fbb.Finish(GS_TDSHOP_PURCHASE_ACK.CreateGS_TDSHOP_PURCHASE_ACK(fbb, 0, req.ShopItemID, asset, user.HonorPoint, user.Exp, 0, item, count, have + count, refill, (short)slot,
                    user.MerchantBuyCount, user.MerchantIndex, merchant).Value);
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

        static Dictionary<int, (short X, short Y)> s_ports;

        /// <summary>
        /// The trade cities' ports, by city kind: the dock points of the field map the game ships
        /// (Main/FieldMaps/fieldmap.txt: short cell size, int block divider, the cells as uints, int
        /// port count, then an int id and two floats per port), which the real server shares.
        /// </summary>
        static Dictionary<int, (short X, short Y)> Ports()
        {
            if (s_ports != null)
                return s_ports;
            Dictionary<int, (short, short)> ports = new Dictionary<int, (short, short)>();
            string file = new[] { "FieldMaps/fieldmap.txt", "Data/Resources/Main/FieldMaps/fieldmap.txt" }
                .Select(f => System.IO.Path.Combine(System.AppContext.BaseDirectory, f)).FirstOrDefault(System.IO.File.Exists);
            if (file != null)
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(System.IO.File.OpenRead(file)))
                {
                    short size = reader.ReadInt16();
                    reader.ReadInt32();
                    reader.BaseStream.Seek(4L * size * size, System.IO.SeekOrigin.Current);
                    for (int i = reader.ReadInt32(); i > 0; --i)
                    {
                        int id = reader.ReadInt32();
                        ports[id] = ((short)reader.ReadSingle(), (short)reader.ReadSingle());
                    }
                }
            return s_ports = ports;
        }

        /// <summary>
        /// A fleet sails for a trade city (the port's "Trade voyage"): the ships must be the player's
        /// and at their docks, the city one of the table's with a port. It takes the warehouse's goods
        /// chosen for the freight aboard, reaches the port and waits there to trade.
        /// </summary>
        void GS_FIELD_COMMAND_TRADECITY_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_REQ.GetRootAsGS_FIELD_COMMAND_TRADECITY_REQ(body);
            long[] ships = Enumerable.Range(0, req.ShipIDLength).Select(req.GetShipID).Where(id => id != 0).ToArray();
            (short X, short Y) port;
            bool known = TradeCities().Any(c => (int)c["Kind"] == req.CityKind) & Ports().TryGetValue(req.CityKind, out port);
            GameUser.Fleet fleet = null;
            int result;
            lock (user)
            {
                result = !known ? (int)eRESULT.SAILING_WRONG_TARGET
                    : ships.Length == 0 || ships.Any(id => !user.Ships.Exists(s => s.ShipID == id) || user.Fleets.Exists(f => f.ShipIDs.Contains(id))) ? (int)eRESULT.SAILING_REQUEST_INVALID
                    : 0;
                if (result == 0)
                {
                    long now = Now();
                    fleet = new GameUser.Fleet
                    {
                        GroupIdx = user.Uid * 1000 + ++user.LastFleetIdx,
                        ShipIDs = ships,
                        CommandType = (byte)GameDefine.eFIELD_COMMAND_TYPE.TRADE_CITY,
                        MoveType = (byte)GameDefine.eFIELD_MOVE_GOTO.GOTO_TRADE_CITY,
                        StartX = req.StartX, StartY = req.StartY, EndX = port.X, EndY = port.Y,
                        StartTime = now,
                        ArriveTime = now + SailSeconds(user, ships, req.StartX, req.StartY, port.X, port.Y),
                        Value1 = req.CityKind,
                    };
                    user.Fleets.Add(fleet);
                    List<GameUser.TradeGood> cargo = new List<GameUser.TradeGood>();
                    lock (user.Warehouse)
                        for (int i = 0; i < req.TradeIDLength; ++i)
                        {
                            GameUser.TradeGood good = user.Warehouse.Find(g => g.TradeID == req.GetTradeID(i));
                            int count = good == null ? 0 : System.Math.Min(good.Count, req.GetTradeItemCount(i));
                            if (count <= 0)
                                continue;
                            good.Count -= count;
                            user.Warehouse.RemoveAll(g => g.Count <= 0);
                            cargo.Add(new GameUser.TradeGood { TradeID = good.TradeID, Kind = good.Kind, Count = count, CityKind = good.CityKind, BuyPrice = good.BuyPrice, BuyTime = good.BuyTime });
                        }
                    user.FleetCargo[fleet.GroupIdx] = cargo;
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_FIELD_COMMAND_ACK> data = fleet == null ? default(Offset<GS_FIELD_COMMAND_ACK>) : FieldCommandAck(fbb, user, fleet, new Offset<VECTOR2>[0]);
            fbb.Finish(GS_FIELD_COMMAND_TRADECITY_ACK.CreateGS_FIELD_COMMAND_TRADECITY_ACK(fbb, data, result).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_ACK, fbb);
            if (fleet == null)
                return;
            Send(user, ePACKET_ID.GS_WAREHOUSE_ITEM_GET_ACK, WarehouseItems(user));
            WaitAtCity(user, fleet);
        }

        /// <summary>At its arrival time the fleet reaches the city's port and waits there to trade.</summary>
        static void WaitAtCity(GameUser user, GameUser.Fleet fleet)
        {
            fleet.Timer?.Dispose();
            fleet.Timer = new System.Threading.Timer(_ =>
            {
                lock (user)
                {
                    fleet.MoveType = (byte)GameDefine.eFIELD_MOVE_OCCUPANCY.OCCUPANCY_WAIT_TRADE_CITY;
                    fleet.StartX = fleet.EndX; fleet.StartY = fleet.EndY;
                    fleet.StartTime = fleet.ArriveTime;
                }
                SendFleets(user);
            }, null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// The fleet waiting at a trade city sails on to another (the city's recommendation of where
        /// its goods sell best): from the first city's port to the other's, with its goods aboard,
        /// and waits there to trade.
        /// </summary>
        void GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ.GetRootAsGS_FIELD_COMMAND_TRADECITY_CONTINUE_REQ(body);
            (short X, short Y) port = default;
            bool known = req.ToCityKind != req.FromCityKind && TradeCities().Any(c => (int)c["Kind"] == req.ToCityKind) & Ports().TryGetValue(req.ToCityKind, out port);
            GameUser.Fleet fleet;
            lock (user)
            {
                fleet = known ? FleetAtCity(user, req.ShipGroupID, req.FromCityKind) : null;
                if (fleet != null)
                {
                    long now = Now();
                    fleet.MoveType = (byte)GameDefine.eFIELD_MOVE_GOTO.GOTO_TRADE_CITY_FROM_TRADE_CITY;
                    fleet.StartX = fleet.EndX; fleet.StartY = fleet.EndY;
                    fleet.EndX = port.X; fleet.EndY = port.Y;
                    fleet.StartTime = now;
                    fleet.ArriveTime = now + SailSeconds(user, fleet.ShipIDs, fleet.StartX, fleet.StartY, port.X, port.Y);
                    fleet.Value1 = req.ToCityKind;
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<GS_FIELD_COMMAND_ACK> data = fleet == null ? default(Offset<GS_FIELD_COMMAND_ACK>) : FieldCommandAck(fbb, user, fleet, new Offset<VECTOR2>[0]);
            int result = !known ? (int)eRESULT.SAILING_WRONG_TARGET : fleet == null ? (int)eRESULT.SAILING_REQUEST_INVALID : 0;
            fbb.Finish(GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK.CreateGS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK(fbb, data, result).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_TRADECITY_CONTINUE_ACK, fbb);
            if (fleet == null)
                return;
            SendFleets(user);
            WaitAtCity(user, fleet);
        }

        /// <summary>
        /// The fleet waiting at the trade city sails home (the port's "Return"); at home its goods are
        /// kept in the warehouse and its ships are free.
        /// </summary>
        void GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_COMMAND_WITHDRAW_TRADE_REQ.GetRootAsGS_FIELD_COMMAND_WITHDRAW_TRADE_REQ(body);
            GameUser.Fleet fleet;
            lock (user)
            {
                fleet = user.Fleets.Find(f => f.GroupIdx == req.ShipGroupID && f.MoveType == (byte)GameDefine.eFIELD_MOVE_OCCUPANCY.OCCUPANCY_WAIT_TRADE_CITY);
                if (fleet != null)
                {
                    fleet.ArriveTime = fleet.StartTime + SailSeconds(user, fleet.ShipIDs, fleet.EndX, fleet.EndY, user.CellX, user.CellY);
                    SailHome(user, fleet);
                    fleet.MoveType = (byte)GameDefine.eFIELD_MOVE_RETURN.RETURN_TRADE_CITY;
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK.CreateGS_FIELD_COMMAND_WITHDRAW_TRADE_ACK(fbb, fleet == null ? (int)eRESULT.SAILING_REQUEST_INVALID : 0).Value);
            Send(user, ePACKET_ID.GS_FIELD_COMMAND_WITHDRAW_TRADE_ACK, fbb);
            if (fleet == null)
                return;
            SendFleets(user);
            fleet.Timer = new System.Threading.Timer(_ =>
            {
                List<GameUser.TradeGood> cargo;
                lock (user)
                {
                    user.FleetCargo.TryGetValue(fleet.GroupIdx, out cargo);
                    user.FleetCargo.Remove(fleet.GroupIdx);
                }
                lock (user.Warehouse)
                    user.Warehouse.AddRange(cargo ?? new List<GameUser.TradeGood>());
                Send(user, ePACKET_ID.GS_WAREHOUSE_ITEM_GET_ACK, WarehouseItems(user));
                FleetHome(user, fleet);
            }, null, (fleet.ArriveTime - fleet.StartTime) * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>A trade fleet is called off at once, wherever it sails (a test's call): its ships home, its goods gone.</summary>
        public void RecallTradeFleet(GameUser user, long group)
        {
            GameUser.Fleet fleet;
            lock (user)
            {
                fleet = user.Fleets.Find(f => f.GroupIdx == group);
                user.FleetCargo.Remove(group);
            }
            if (fleet == null)
                return;
            fleet.Timer?.Dispose();
            FleetHome(user, fleet);
        }

        /// <summary>The player's trade fleet waiting at the city, if any.</summary>
        static GameUser.Fleet FleetAtCity(GameUser user, long group, int city)
        {
            return user.Fleets.Find(f => f.GroupIdx == group && f.Value1 == city && f.MoveType == (byte)GameDefine.eFIELD_MOVE_OCCUPANCY.OCCUPANCY_WAIT_TRADE_CITY);
        }

        /// <summary>The room the fleet's goods take (the goods' TradeitemInfo Volume a unit).</summary>
        static int CargoLoad(GameUser user, long group)
        {
            List<GameUser.TradeGood> cargo;
            user.FleetCargo.TryGetValue(group, out cargo);
            return (int)System.Math.Ceiling((cargo ?? new List<GameUser.TradeGood>()).Sum(g => g.Count * ((double?)Tables.Find("TradeitemInfo", "TradeitemInfos", "Kind", g.Kind)?["Volume"] ?? 1)));
        }

        /// <summary>A good of the city as its market lists it: the stock left, the unit price the city's row names.</summary>
        Offset<TRADEITEM> CityItem(FlatBufferBuilder fbb, int city, (int Kind, long Price, bool Sold) good)
        {
            return TRADEITEM.CreateTRADEITEM(fbb, good.Kind, Stock(city, good.Kind, good.Sold), good.Price, true, 0);
        }

        /// <summary>The goods the city sells, for the fleet waiting there, and what the fleet carries.</summary>
        void GS_TRADE_ITEM_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_GET_REQ.GetRootAsGS_TRADE_ITEM_GET_REQ(body);
            JObject city = TradeCities().FirstOrDefault(c => (int)c["Kind"] == req.CityKind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                bool there = city != null && FleetAtCity(user, req.ShipGroupID, req.CityKind) != null;
                Offset<TRADEITEM>[] items = there ? CityGoods(city).Where(g => g.Sold).Select(g => CityItem(fbb, req.CityKind, g)).ToArray() : new Offset<TRADEITEM>[0];
                int load = CargoLoad(user, req.ShipGroupID);
                fbb.Finish(GS_TRADE_ITEM_GET_ACK.CreateGS_TRADE_ITEM_GET_ACK(fbb, there ? 0 : (int)eRESULT.SAILING_REQUEST_INVALID, req.CityKind, req.ShipGroupID, load, load,
                    GS_TRADE_ITEM_GET_ACK.CreateTradeItemVector(fbb, items)).Value);
            }
            Send(user, ePACKET_ID.GS_TRADE_ITEM_GET_ACK, fbb);
        }

        /// <summary>The goods the fleet carries, as the city's sell tab lists them.</summary>
        void GS_SHIPGROUP_TRADE_GET_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ req = PROTOCOL.FLATBUFFERS.GS_SHIPGROUP_TRADE_GET_REQ.GetRootAsGS_SHIPGROUP_TRADE_GET_REQ(body);
            Send(user, ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, ShipGroupTrade(user, req.CityKind, req.ShipGroupID, req.ShowUIType));
        }

        /// <summary>
        /// The goods the fleet carries: each lot's price paid, and the unit price the city asked
        /// about pays for that good (its row's; 0 where the city deals in none).
        /// </summary>
        static FlatBufferBuilder ShipGroupTrade(GameUser user, int city, long group, sbyte showUIType)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            JObject cityRow = TradeCities().FirstOrDefault(c => (int)c["Kind"] == city);
            lock (user)
            {
                List<GameUser.TradeGood> cargo;
                user.FleetCargo.TryGetValue(group, out cargo);
                Offset<SHIPGROUP_TRADEINFO>[] goods = (cargo ?? new List<GameUser.TradeGood>()).Select(g => SHIPGROUP_TRADEINFO.CreateSHIPGROUP_TRADEINFO(fbb, g.BuyPrice,
                    cityRow == null ? 0 : CityGoods(cityRow).FirstOrDefault(q => q.Kind == g.Kind).Price, g.CityKind, 0, group, g.TradeID, g.Count, g.Kind)).ToArray();
                int load = CargoLoad(user, group);
                fbb.Finish(GS_SHIPGROUP_TRADE_GET_ACK.CreateGS_SHIPGROUP_TRADE_GET_ACK(fbb, city, group, GS_SHIPGROUP_TRADE_GET_ACK.CreateShipGroupTradeItemInfoVector(fbb, goods), load, load, showUIType).Value);
            }
            return fbb;
        }

        /// <summary>The city's trading log: the stand-in keeps none.</summary>
        void GS_TRADECITY_LOG_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_TRADECITY_LOG_REQ req = PROTOCOL.FLATBUFFERS.GS_TRADECITY_LOG_REQ.GetRootAsGS_TRADECITY_LOG_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_TRADECITY_LOG_ACK.CreateGS_TRADECITY_LOG_ACK(fbb, 0, req.CityKind, GS_TRADECITY_LOG_ACK.CreateTradeCityLogVector(fbb, new Offset<TRADE_CITY_LOG>[0])).Value);
            Send(user, ePACKET_ID.GS_TRADECITY_LOG_ACK, fbb);
        }

        /// <summary>
        /// The fleet at the city buys goods the city sells at the unit price its row names: the silver
        /// paid, the city's stock less, the goods aboard (a new lot each, bought in that city).
        /// </summary>
        void GS_TRADE_ITEM_BUY_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_REQ req = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_BUY_REQ.GetRootAsGS_TRADE_ITEM_BUY_REQ(body);
            JObject city = TradeCities().FirstOrDefault(c => (int)c["Kind"] == req.CityKind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            List<(int Kind, long Price, bool Sold)> bought = new List<(int, long, bool)>();
            lock (user)
            {
                var goods = Enumerable.Range(0, System.Math.Min(req.TradeItemKindLength, req.TradeItemCountLength))
                    .Select(i => (Good: city == null ? default : CityGoods(city).FirstOrDefault(g => g.Sold && g.Kind == req.GetTradeItemKind(i)), Count: req.GetTradeItemCount(i))).ToList();
                long cost = goods.Sum(g => g.Good.Price * g.Count);
                bool valid = FleetAtCity(user, req.ShipGroupID, req.CityKind) != null && goods.Count > 0
                    && goods.All(g => g.Good.Kind != 0 && g.Count > 0 && g.Count <= Stock(req.CityKind, g.Good.Kind, true)) && cost <= user.Silver;
                if (valid)
                {
                    user.Silver -= cost;
                    if (!user.FleetCargo.ContainsKey(req.ShipGroupID))
                        user.FleetCargo[req.ShipGroupID] = new List<GameUser.TradeGood>();
                    foreach (var g in goods)
                    {
                        lock (cityStock)
                            cityStock[(req.CityKind, g.Good.Kind)] = Stock(req.CityKind, g.Good.Kind, true) - g.Count;
                        user.FleetCargo[req.ShipGroupID].Add(new GameUser.TradeGood { TradeID = System.Threading.Interlocked.Increment(ref lastTradeID), Kind = g.Good.Kind, Count = g.Count, CityKind = req.CityKind, BuyPrice = g.Good.Price, BuyTime = Now() });
                        bought.Add(g.Good);
                    }
                }
                Offset<TRADEITEM>[] items = bought.Select(g => CityItem(fbb, req.CityKind, g)).ToArray();
                fbb.Finish(GS_TRADE_ITEM_BUY_ACK.CreateGS_TRADE_ITEM_BUY_ACK(fbb, user.Silver, req.CityKind, GS_TRADE_ITEM_BUY_ACK.CreateTradeItemVector(fbb, items)).Value);
            }
            Send(user, ePACKET_ID.GS_TRADE_ITEM_BUY_ACK, fbb);
            Send(user, ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, ShipGroupTrade(user, req.CityKind, req.ShipGroupID, 0));
        }

        /// <summary>
        /// The fleet at the city sells goods it carries at the unit price the city's row names for
        /// them: the silver earned, the goods gone from the hold, the city's stock more.
        /// </summary>
        void GS_TRADE_ITEM_SELL_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ req = PROTOCOL.FLATBUFFERS.GS_TRADE_ITEM_SELL_REQ.GetRootAsGS_TRADE_ITEM_SELL_REQ(body);
            JObject city = TradeCities().FirstOrDefault(c => (int)c["Kind"] == req.CityKind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                List<GameUser.TradeGood> cargo;
                user.FleetCargo.TryGetValue(req.ShipGroupID, out cargo);
                (int Kind, long Price, bool Sold) last = default;
                if (city != null && cargo != null && FleetAtCity(user, req.ShipGroupID, req.CityKind) != null)
                    for (int i = 0; i < System.Math.Min(req.TradeIDLength, req.TradeItemCountLength); ++i)
                    {
                        GameUser.TradeGood good = cargo.Find(g => g.TradeID == req.GetTradeID(i));
                        var quote = good == null ? default : CityGoods(city).FirstOrDefault(g => g.Kind == good.Kind);
                        int count = good == null || quote.Kind == 0 ? 0 : System.Math.Min(good.Count, req.GetTradeItemCount(i));
                        if (count <= 0)
                            continue;
                        good.Count -= count;
                        user.Silver += quote.Price * count;
                        lock (cityStock)
                            cityStock[(req.CityKind, good.Kind)] = Stock(req.CityKind, good.Kind, quote.Sold) + count;
                        last = quote;
                    }
                cargo?.RemoveAll(g => g.Count <= 0);
                Offset<TRADEITEM> item = last.Kind == 0 ? default(Offset<TRADEITEM>) : CityItem(fbb, req.CityKind, last);
                fbb.Finish(GS_TRADE_ITEM_SELL_ACK.CreateGS_TRADE_ITEM_SELL_ACK(fbb, user.Silver, req.CityKind, item).Value);
            }
            Send(user, ePACKET_ID.GS_TRADE_ITEM_SELL_ACK, fbb);
            // The sale's answer names the silver, but its handler keeps none: the player's resources come anew.
            FlatBufferBuilder asset = new FlatBufferBuilder(64);
            lock (user)
                asset.Finish(GS_ASSET_UPDATE_NFY.CreateGS_ASSET_UPDATE_NFY(asset, user.Food, user.Iron, user.Oil, user.Silver, user.Gold).Value);
            Send(user, ePACKET_ID.GS_ASSET_UPDATE_NFY, asset);
            Send(user, ePACKET_ID.GS_SHIPGROUP_TRADE_GET_ACK, ShipGroupTrade(user, req.CityKind, req.ShipGroupID, 0));
        }
    }
}
